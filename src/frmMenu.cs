/*
 * Acts as the start screen: a full-form picture with a Game menu for a new game, high scores and
 * exit, plus an About item. A new game opens the game form modally only when NewDisplay finds the
 * primary screen's working area to be exactly 480 by 588. Otherwise it shows a message instead,
 * and the picture's paint handler overlays a warning. Each dialog opened here is disposed as soon
 * as it returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace BassGuitarHero
{
	public class frmMenu : System.Windows.Forms.Form
	{
		private MainMenu mainMenu1;
		private PictureBox pictureBox1;
		private System.ComponentModel.IContainer components = null;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem menuItem4;
		private MenuItem menuItem5;

		private int _myWorkingSpaceHeight = 0;
		private int _myWorkingSpaceWidth = 0;

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		//***********************************************
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMenu));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 

			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem5);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.menuItem2);
			this.menuItem1.MenuItems.Add(this.menuItem3);
			this.menuItem1.MenuItems.Add(this.menuItem4);
			this.menuItem1.Text = "Game";
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "New Game";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "High Scores";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "Exit";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "About";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(240, 268);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// frmMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBox1);
			this.Menu = this.mainMenu1;
			this.Name = "frmMenu";
			this.Text = "Bass Guitar Hero";
			this.ResumeLayout(false);
		}
		//***********************************************
		public frmMenu()
		{
			InitializeComponent();
			// The VGA device shows this 96 DPI design full screen at 192 DPI. Scale it where the
			// runtime has not (Mono does not scale by DPI).
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			// The same 192 DPI scaling as the other forms: at 96 DPI the factor is 2.
			Scale(new SizeF(192F / CurrentAutoScaleDimensions.Width, 192F / CurrentAutoScaleDimensions.Height));
		}
		//***********************************************
		public void GetWorkingSpace()
		{
			// Get the working area excluding taskbar
			Screen scr = Screen.PrimaryScreen;
			Rectangle rect = scr.WorkingArea;
			MyWorkingSpaceHeight = rect.Height;
			MyWorkingSpaceWidth = rect.Width;
		}
		//***********************************************
		public int MyWorkingSpaceHeight
		{
			get
			{
				return (_myWorkingSpaceHeight);
			}
			set
			{
				_myWorkingSpaceHeight = value;
			}
		}

		//***********************************************
		public int MyWorkingSpaceWidth
		{
			get
			{
				return (_myWorkingSpaceWidth);
			}
			set
			{
				_myWorkingSpaceWidth = value;
			}
		}

		//***********************************************
		public bool NewDisplay
		{
			get
			{
				GetWorkingSpace();
				// Re-reads the working area on each call, so the result follows the current screen
				// rather than the one at startup.
				if (MyWorkingSpaceWidth == 480 && MyWorkingSpaceHeight == 588)
					return true;
				else
					return false;
			}
		}

		//***********************************************
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			if (NewDisplay)
			{
				frmMain game = new frmMain();
				// ShowDialog blocks until the game form closes, so it is disposed only after the
				// round is over.
				game.ShowDialog();
				game.Dispose();
			}
			else
				MessageBox.Show("Your PocketPC must have the VGA resolution to play","VGA Required");
		}

		//***********************************************
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Built without a score, unlike at the end of a round, where the final score is passed
			// in.
			frmHighScores myScores = new frmHighScores();
			myScores.ShowDialog();
			myScores.Dispose();
		}

		//***********************************************
		// Exit the program...
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// This form is the one passed to Application.Run, so closing it ends the program.
			Close();
		}

		//***********************************************
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			frmAbout myAbout = new frmAbout();
			myAbout.ShowDialog();
			myAbout.Dispose();
		}

		//***********************************************
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (!NewDisplay)
			{
				// Drawn on the picture box's surface at half the form's height, measured from the
				// picture's top; it is redrawn on every paint of the picture.
				e.Graphics.DrawString("VGA Resolution is Required to play!", new Font("Arial", 12, FontStyle.Bold),
					new SolidBrush(Color.Black), 10, this.Height / 2);
			}
		}
	}
}
