/*
 * Shows the About dialog: a form scaled for the device's DPI whose Paint handler draws a
 * black-to-red gradient and then white text lines with the program name, the developer line, a web
 * address and the version string. The text layout has two variants. NewDisplay picks one on each
 * paint, and it re-reads the primary screen's working area through GetWorkingSpace every time. The
 * only wired menu item closes the form with a Yes dialog result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;

namespace BassGuitarHero
{
	public class frmAbout : System.Windows.Forms.Form
	{
	
		/// <summary>
		/// Drawn as the last text line in both layouts, and read on each paint, so a value set
		/// before ShowDialog is the one shown.
		/// </summary>
		public string sVersion = "2.5";
		private int _myWorkingSpaceHeight = 0;
		private int _myWorkingSpaceWidth = 0;
		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The VGA device shows this 96 DPI design full screen at 192 DPI. Scale it where the
			// runtime has not (Mono does not scale by DPI).
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			// Divides 192 by the DPI the form runs at. At 96 DPI the factor is 2 and the 240 by
			// 268 client becomes 480 by 536. At 192 DPI the factor is 1 and nothing changes.
			Scale(new SizeF(192F / CurrentAutoScaleDimensions.Width, 192F / CurrentAutoScaleDimensions.Height));
		}
		/// <summary>
		/// Stores the primary screen's working area, which leaves out the taskbar, in the two
		/// properties below. NewDisplay calls this before each comparison, so it never compares
		/// stale values.
		/// </summary>
		public void GetWorkingSpace()
		{
			// Get the working area excluding taskbar
			Screen scr = Screen.PrimaryScreen;
			Rectangle rect = scr.WorkingArea;
			MyWorkingSpaceHeight = rect.Height;
			MyWorkingSpaceWidth = rect.Width;
		}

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

		public bool NewDisplay
		{
			get
			{
				GetWorkingSpace();
				// True only for a working area of exactly 480 by 588; any other size, larger
				// included, picks the compact layout.
				if (MyWorkingSpaceWidth == 480 && MyWorkingSpaceHeight == 588)
					return true;
				else
					return false;
			}
		}
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Wired to the Close menu item; DialogResult is set to Yes before Close so a ShowDialog
		/// caller receives Yes.
		/// </summary>
		private void menuItem1_Click_1(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			Close();
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();

			this.SuspendLayout();

			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.menuItem1.Text = "Close";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click_1);

			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(142, 165);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(98, 103);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBox1);
			this.Menu = this.mainMenu1;
			this.Name = "frmAbout";
			this.Text = "About Bass Guitar Hero";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAbout_Paint);
			this.ResumeLayout(false);
		}
		#endregion

		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private PictureBox pictureBox1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The gradient is rendered into an off-screen bitmap the size of the whole form and copied
		/// to the screen at 0,0 before any text, so the text lands on top. The text positions below
		/// are raw pixel offsets that the DPI scaling in the constructor does not change.
		/// </summary>
		private void frmAbout_Paint(object sender, PaintEventArgs e)
		{
			// create a image large enought to fit the background
			Bitmap image = new Bitmap(this.Width, this.Height);

			// create a graphics object for the image
			Graphics imageGraphics = Graphics.FromImage(image);

			// draw linear gradient background in the image
			GradientFill.Fill(imageGraphics,
				this.ClientRectangle, Color.Black, Color.Red,
				GradientFill.FillDirection.TopToBottom);

			// Copy the contents of the iamge to the actual background
			e.Graphics.DrawImage(image, 0, 0);

			// Release the graphics object for the image - we are done with it
			imageGraphics.Dispose();

			// Release the image - we are done with it
			image.Dispose();
			Font myFont = new Font("Garamond", 18, FontStyle.Regular);
			Font myFontAlt = new Font("Garamond", 12, FontStyle.Regular);

			Font myFontAltSmall = new Font("Tahoma,", 9, FontStyle.Regular);
			// The full-size layout spreads its lines over about 500 pixels and has no e-mail line,
			// while the compact layout fits five lines within about 200.
			if (NewDisplay)
			{
				e.Graphics.DrawString("Bass Guitar Hero", myFont, new SolidBrush(Color.White), 0, 10);
				e.Graphics.DrawString("http://www.game-maker.example", myFontAltSmall, new SolidBrush(Color.White), 0, 275);
				e.Graphics.DrawString(sVersion, myFontAltSmall, new SolidBrush(Color.White), 0, 495);
				e.Graphics.DrawString("Developed by:  Jane Doe", myFontAlt, new SolidBrush(Color.White), 0, 153);
			}
			else
			{
				e.Graphics.DrawString("Bass Guitar Hero", myFont, new SolidBrush(Color.White), 0, 10);
				e.Graphics.DrawString("Developed by:  Jane Doe", myFontAlt, new SolidBrush(Color.White), 0, 53);
				e.Graphics.DrawString("eMail: jane.doe@mail.example", myFontAltSmall, new SolidBrush(Color.White), 0, 88);
				e.Graphics.DrawString(sVersion, myFontAltSmall, new SolidBrush(Color.White), 0, 195);
				e.Graphics.DrawString("http://www.game-maker.example", myFontAltSmall, new SolidBrush(Color.White), 0, 123);
			}
			// The fonts are created on every paint, so they are released here each time.
			myFont.Dispose();
			myFontAlt.Dispose();
			myFontAltSmall.Dispose();
		}
	}
}
