/*
 * Runs one round of the game. On load it asks for an MP3 or WAV file, starts a worker thread that
 * plays it to the end, and enables a 10 ms timer. On each tick, GameTic may respawn one of four
 * lane balls, moves the visible ones down, and hides those past the bottom line, taking a point
 * for any that were not hit; the form then repaints through a back buffer. The four lane buttons
 * score a hit when their ball is within one radius of the bottom line. The round ends when
 * playback returns in GO or through the Stop menu, and bExit decides which of the two shows the
 * score.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Media;


namespace BassGuitarHero
{
	//***********************************************	
	public class frmMain : Form
	{
		public Thread playAsync;
		public System.ComponentModel.ComponentResourceManager resourceManager;
		public System.Media.SoundPlayer sndPlayer;
		/// <summary>
		/// Created in the load handler once a file is chosen and null until then, which is why the
		/// closed handler checks it.
		/// </summary>
		public LorlatiaSoundPlayer soundPlayer;
		public System.Media.SoundPlayer sndHit;
		public System.Media.SoundPlayer sndMiss;
		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private Button btnE;
		private Button btnA;
		private Button btnD;
		private Button btnG;
		private System.Windows.Forms.Timer timer1;
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// One ball per lane, each reused: hidden when it passes MaxY and reset by its Create
		/// method when GameTic picks its lane again.
		/// </summary>
		Ball myEBall = new Ball();
		Ball myABall = new Ball();
		Ball myDBall = new Ball();
		Ball myGBall = new Ball();
		/// <summary>
		/// Set by the Stop menu and by the closed handler; once set, GO shows no score after
		/// playback returns.
		/// </summary>
		private bool _exit = false;
		/// <summary>
		/// Read and written only through MyScore, which clamps negatives on read.
		/// </summary>
		private int _score = 0;
		private bool _gameOver = false;
		private string sFilename = String.Empty;
		private System.ComponentModel.IContainer components = null;

		//***********************************************
		public frmMain()
		{
			InitializeComponent();
			// The VGA device shows this 96 DPI design full screen at 192 DPI. Scale it where the
			// runtime has not (Mono does not scale by DPI).
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Scale(new SizeF(192F / CurrentAutoScaleDimensions.Width, 192F / CurrentAutoScaleDimensions.Height));
			// The designer enables the timer; it is turned off here so balls do not move before
			// the load handler has a song playing.
			timer1.Enabled = false;
			resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			myEBall.Radius = 10;
			// Only the E ball starts visible; the other three stay hidden until GameTic picks
			// their lane.
			CreateMyEBall();

			System.Reflection.Assembly myAssembly = this.GetType().Assembly;
			// The hit and miss sounds come from embedded resources, looked up by their manifest
			// names.
			sndHit = new SoundPlayer(myAssembly.GetManifestResourceStream
				("BassGuitarHero.HIT.wav"));
			sndMiss = new SoundPlayer(myAssembly.GetManifestResourceStream
				("BassGuitarHero.Miss.wav"));
		}
		//***********************************************
		void PlaySync()
		{
			soundPlayer.Play();  // thread blocks until sound is over
		}
		//***********************************************
		protected bool bExit
		{
			get
			{
				return _exit;
			}
			set
			{
				_exit = value;
			}
		}
		//***********************************************
		private void GO()
		{
			try
			{
				// Runs on the worker thread started in the load handler and blocks here until
				// playback ends, either at the song's end or after Stop.
				soundPlayer.Play();  // thread blocks until sound is over
				timer1.Enabled = false;
				UpdateTextDelegate textUpdate = new UpdateTextDelegate
					(
					delegate ()
						{
							this.Text = string.Format("Game Over - Score{0}",
							  MyScore.ToString());
						}
					);

				// The title update is marshalled to the UI thread through Invoke. Any exception in
				// this method ends the thread without a message.
				if (!bExit)
				{
					this.Invoke(textUpdate);
					frmHighScores myScores = new frmHighScores(MyScore);
					myScores.ShowDialog();
					MyScore = 0;
				}


			}
			catch
			{
				// ignore exceptions
			}

		}
		//***********************************************
		private void CreateMyGBall()
		{
			myGBall.Visible = true;
			myGBall.MaxX = 230;
			myGBall.MaxY = 438;
			myGBall.Radius = 10;
			myGBall.Color = new SolidBrush(System.Drawing.Color.Yellow);
			// X is a fixed lane offset minus the E ball's radius for every lane, here 274 - 10 =
			// 264. The G ball does not drift, so it stays at that X.
			myGBall.Position.X = 274 - myEBall.Radius;
			myGBall.Position.Y = 105;
			myGBall.Visible = true;
			myGBall.Scored = false;
		}

		//***********************************************
		private void CreateMyDBall()
		{
			myDBall.Visible = true;
			myDBall.MaxX = 230;
			myDBall.MaxY = 438;
			myDBall.Radius = 10;
			myDBall.Color = new SolidBrush(System.Drawing.Color.Blue);
			myDBall.Position.X = 264 - myEBall.Radius;
			myDBall.Position.Y = 105;
			myDBall.Visible = true;
			myDBall.Scored = false;
		}

		//***********************************************
		private void CreateMyABall()
		{
			myABall.Visible = true;
			myABall.MaxX = 244;
			myABall.MaxY = 438;
			myABall.Radius = 10;
			myABall.Color = new SolidBrush(System.Drawing.Color.Green);
			myABall.Position.X = 256 - myEBall.Radius;
			myABall.Position.Y = 105;
			myABall.Visible = true;
			myABall.Scored = false;
		}

		//***********************************************
		private void CreateMyEBall()
		{
			myEBall.Visible = true;
			myEBall.MaxX = 230;
			myEBall.MaxY = 438;
			myEBall.Radius = 10;
			myEBall.Color = new SolidBrush(System.Drawing.Color.Red);
			// Every Create method puts its ball back at Y 105 with Scored cleared, so a respawned
			// ball can again be hit or cost a point.
			myEBall.Position.X = 243 - myEBall.Radius;
			myEBall.Position.Y = 105;
			myEBall.Visible = true;
			myEBall.Scored = false;
		}

		//***********************************************
		public int MyScore
		{
			get
			{
				// A negative score is clamped on read and written back. From 0, MyScore -= 1
				// stores -1, but the next read returns and stores 0, so the shown score never
				// drops below 0.
				if (_score < 0)
					_score = 0;
				return (_score);
			}
			set
			{
				_score = value;
			}
		}
		//***********************************************
		public bool GameOver
		{
			get => _gameOver;
			set => _gameOver = value;
		}
		//***********************************************
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// to avoid nasty flickering
		}

		//***********************************************
		private Bitmap myBackBuffer = null;
		/// <summary>
		/// The back buffer and its Graphics are kept between paints and rebuilt only when the
		/// client size changes, disposing the old pair first.
		/// </summary>
		private Graphics myBackBufferGraphics = null;

		//***********************************************
		private void PrepareBackBuffer()
		{
			// for use with double buffering

			if (myBackBuffer == null ||
				myBackBuffer.Width != ClientSize.Width ||
				myBackBuffer.Height != ClientSize.Height)
			{
				// establish new back buffer
				DisposeBackBuffer();
				myBackBuffer = new Bitmap(ClientSize.Width, ClientSize.Height,
								System.Drawing.Imaging.PixelFormat.Format32bppRgb);
				myBackBufferGraphics = Graphics.FromImage(myBackBuffer);
			}
		}
		//***********************************************
		private void DisposeBackBuffer()
		{
			// for use with double buffering

			if (myBackBuffer != null)
			{
				myBackBuffer.Dispose();
				myBackBuffer = null;
			}
			if (myBackBufferGraphics != null)
			{
				myBackBufferGraphics.Dispose();
				myBackBufferGraphics = null;
			}
		}
		//***********************************************
		protected override void OnPaint(PaintEventArgs e)
		{
			// call base event
			base.OnPaint(e);

			Pen blackPen = new Pen(Color.Black, 2);

			PrepareBackBuffer();

			// clear backbuffer
			myBackBufferGraphics.Clear(SystemColors.Window);

			// The background is drawn first so the balls land on top. A missing resource makes
			// GetObject return null and DrawImage throw. GetObject makes a new bitmap each time.
			using (Bitmap background = (Bitmap)resourceManager.GetObject("PPCVGABass"))
				myBackBufferGraphics.DrawImage(background, 0, 0);

			// draw the balls

			if (myEBall.Visible == true)
			{
				// Each ball is a fixed 20 by 20 ellipse, twice the radius of 10 set by the Create
				// methods, drawn from its rounded top-left position.
				myBackBufferGraphics.FillEllipse(myEBall.Color,
					(int)Math.Round(myEBall.Position.X),
					(int)Math.Round(myEBall.Position.Y), 20, 20);
				myBackBufferGraphics.DrawEllipse(blackPen,
					(int)Math.Round(myEBall.Position.X),
					(int)Math.Round(myEBall.Position.Y), 20, 20);
			}
			if (myABall.Visible == true)
			{
				myBackBufferGraphics.FillEllipse(myABall.Color,
					(int)Math.Round(myABall.Position.X),
					(int)Math.Round(myABall.Position.Y), 20, 20);
				myBackBufferGraphics.DrawEllipse(blackPen,
					(int)Math.Round(myABall.Position.X),
					(int)Math.Round(myABall.Position.Y), 20, 20);
			}
			if (myDBall.Visible == true)
			{
				myBackBufferGraphics.FillEllipse(myDBall.Color,
					(int)Math.Round(myDBall.Position.X),
					(int)Math.Round(myDBall.Position.Y), 20, 20);
				myBackBufferGraphics.DrawEllipse(blackPen,
					(int)Math.Round(myDBall.Position.X),
					(int)Math.Round(myDBall.Position.Y), 20, 20);
			}
			if (myGBall.Visible == true)
			{
				myBackBufferGraphics.FillEllipse(myGBall.Color,
					(int)Math.Round(myGBall.Position.X),
					(int)Math.Round(myGBall.Position.Y), 20, 20);
				myBackBufferGraphics.DrawEllipse(blackPen,
					(int)Math.Round(myGBall.Position.X),
					(int)Math.Round(myGBall.Position.Y), 20, 20);
			}

			// copy back buffer onto screen

			e.Graphics.DrawImage(myBackBuffer, 0, 0);
			blackPen.Dispose();
		}
		//***********************************************
		private void GameTic()
		{
			this.Text = string.Format("Score: {0}", MyScore.ToString());
			// A new Random is made each tick. Next(0, 4) excludes its upper bound, so it yields
			// lanes 0 to 3.
			Random rnd = new Random();

			switch (rnd.Next(0, 4))
			{
				case 0:

					// A lane whose ball is still in flight is left alone, so each lane has at most
					// one ball on screen.
					if (myEBall.Visible == false)
					{
						CreateMyEBall();
					}
					break;

				case 1:

					if (myABall.Visible == false)
					{
						CreateMyABall();
					}
					break;

				case 2:

					if (myDBall.Visible == false)
					{
						CreateMyDBall();
					}
					break;

				case 3:

					if (myGBall.Visible == false)
					{
						CreateMyGBall();
					}
					break;

				case 4:
					break;

			}

			// Visible balls move 13.6 pixels down per tick; E, A and D also drift 0.8 left, but G
			// does not.
			if (myEBall.Visible == true)
			{
				myEBall.Position.Y += 13.6; //13.6
				myEBall.Position.X -= .8;
			}

			if (myABall.Visible == true)
			{
				myABall.Position.Y += 13.6; //13.6
				myABall.Position.X -= .8;
			}

			if (myDBall.Visible == true)
			{
				myDBall.Position.Y += 13.6; //13.6
				myDBall.Position.X -= .8;
			}

			if (myGBall.Visible == true)
			{
				myGBall.Position.Y += 13.6;
			}

			// From Y 105, a ball reaches 431.4 after 24 ticks and 445 after 25, which passes MaxY
			// 438 and hides it. If no hit set Scored, the score drops by 1.
			if (myEBall.Visible && myEBall.Position.Y > myEBall.MaxY)
			{
				myEBall.Visible = false;
				if (!myEBall.Scored)
				{
					MyScore -= 1;
				}
			}
			if (myABall.Visible && myABall.Position.Y > myABall.MaxY)
			{
				myABall.Visible = false;
				if (!myABall.Scored)
				{
					MyScore -= 1;
				}
			}
			if (myDBall.Visible && myDBall.Position.Y > myDBall.MaxY)
			{
				myDBall.Visible = false;
				if (!myDBall.Scored)
				{
					MyScore -= 1;
				}
			}
			if (myGBall.Visible && myGBall.Position.Y > myGBall.MaxY)
			{
				myGBall.Visible = false;
				if (!myGBall.Scored)
				{
					MyScore -= 1;
				}
			}
		}
		//***********************************************
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// move all balls a little bit and invalidate the view
			GameTic();

			// Invalidate only queues a repaint; OnPaint then draws the moved balls from the back
			// buffer.
			Invalidate();
		}
		//***********************************************
		private void btnE_Click(object sender, EventArgs e)
		{
			// The window is a visible ball with Y above MaxY minus Radius, 428. With the steps
			// above, only the position after tick 24, 431.4, qualifies, for about one 10 ms tick.
			// A hit adds 4 and sets Scored, which cancels the penalty when the ball leaves. A
			// second press in the same window adds 4 again, and any press outside it costs 1.
			if (myEBall.Visible && myEBall.Position.Y > myEBall.MaxY - myEBall.Radius)
			{
				myEBall.Scored = true;
				sndHit.Play();
				MyScore += 4;
			}
			else
			{
				MyScore -= 1;
				sndMiss.Play();
			}

		}

		//***********************************************

		private void btnA_Click(object sender, EventArgs e)
		{
			// Same hit rule as the E button, applied to the A lane.
			if (myABall.Visible && myABall.Position.Y > myABall.MaxY - myABall.Radius)
			{
				myABall.Scored = true;
				sndHit.Play();
				MyScore += 4;
			}
			else
			{
				MyScore -= 1;
				sndMiss.Play();
			}
		}
		//***********************************************
		private void btnD_Click(object sender, EventArgs e)
		{
			// Same hit rule as the E button, applied to the D lane.
			if (myDBall.Visible && myDBall.Position.Y > myDBall.MaxY - myDBall.Radius)
			{
				myDBall.Scored = true;
				MyScore += 4;
				sndHit.Play();
			}
			else
			{
				MyScore -= 1;
				sndMiss.Play();
			}
		}
		//***********************************************
		private void btnG_Click(object sender, EventArgs e)
		{
			// Same hit rule as the E button, applied to the G lane.
			if (myGBall.Visible && myGBall.Position.Y > myGBall.MaxY - myGBall.Radius)
			{
				myGBall.Scored = true;
				MyScore += 4;
				sndHit.Play();
			}
			else
			{
				MyScore -= 1;
				sndMiss.Play();
			}

		}
		//***********************************************
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		//***********************************************
		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			// Closing the game form ends the song, so the playback thread ends with it and shows no
			// score.
			bExit = true;
			if (soundPlayer != null)
				soundPlayer.Stop();
		}
		//***********************************************
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// The timer stops first so no further misses are counted. bExit is set before Stop ends
			// playback, so the woken playback thread leaves the score to this handler, and the game
			// form closes after the score is shown.
			timer1.Enabled = false;
			UpdateTextDelegate textUpdate = new UpdateTextDelegate
				(
				delegate ()
					{
						this.Text = string.Format("Game Over - Score{0}",
						  MyScore.ToString());
					}
				);


			if (!bExit)
			{
				bExit = true;
				soundPlayer.Stop();
				this.Invoke(textUpdate);
				frmHighScores myScores = new frmHighScores(MyScore);
				myScores.ShowDialog();
				MyScore = 0;
			}
			// Close runs after the dialog returns, so frmMain_Closed finds bExit already set.
			Close();
		}

		//***********************************************
		private delegate void UpdateTextDelegate();
		//***********************************************
		private void frmMain_Load(object sender, EventArgs e)
		{
			openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			openFileDialog1.Filter = "MP3 files (*.mp3)|*.mp3|Wave files (*.wav)|*.wav";
			// The dialog is created fresh here, so its FileName starts empty; cancelling leaves it
			// empty and the check below closes the form.
			openFileDialog1.ShowDialog();
			sFilename = openFileDialog1.FileName;

			if (sFilename == String.Empty)
			{
				MessageBox.Show("You have to select a WAV or MP3 file", "No File Selected");
				Close();
			}
			else
			{
				soundPlayer = new LorlatiaSoundPlayer();

				soundPlayer.SoundLocation = sFilename;

				// The song plays on its own thread because Play blocks until the end, which keeps
				// the UI thread free for the timer and buttons.
				Thread playAsync = new Thread(GO);
				playAsync.Start();

				// Ticks start only now, once playback has been started.
				timer1.Enabled = true;
			}
		}

		//***********************************************
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}


		//***********************************************
		//***********************************************
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.btnE = new System.Windows.Forms.Button();
			this.btnA = new System.Windows.Forms.Button();
			this.btnD = new System.Windows.Forms.Button();
			this.btnG = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();

			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.menuItem1.Text = "Stop";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);

			this.btnE.BackColor = System.Drawing.Color.Red;
			this.btnE.Location = new System.Drawing.Point(60, 238);
			this.btnE.Name = "btnE";
			this.btnE.Size = new System.Drawing.Size(30, 30);
			this.btnE.TabIndex = 0;
			this.btnE.Text = "E";
			this.btnE.Click += new System.EventHandler(this.btnE_Click);

			this.btnA.BackColor = System.Drawing.Color.Green;
			this.btnA.Location = new System.Drawing.Point(90, 238);
			this.btnA.Name = "btnA";
			this.btnA.Size = new System.Drawing.Size(30, 30);
			this.btnA.TabIndex = 1;
			this.btnA.Text = "A";
			this.btnA.Click += new System.EventHandler(this.btnA_Click);

			this.btnD.BackColor = System.Drawing.Color.Blue;
			this.btnD.Location = new System.Drawing.Point(120, 238);
			this.btnD.Name = "btnD";
			this.btnD.Size = new System.Drawing.Size(30, 30);
			this.btnD.TabIndex = 2;
			this.btnD.Text = "D";
			this.btnD.Click += new System.EventHandler(this.btnD_Click);

			this.btnG.BackColor = System.Drawing.Color.Yellow;
			this.btnG.Location = new System.Drawing.Point(150, 238);
			this.btnG.Name = "btnG";
			this.btnG.Size = new System.Drawing.Size(30, 30);
			this.btnG.TabIndex = 3;
			this.btnG.Text = "G";
			this.btnG.Click += new System.EventHandler(this.btnG_Click);

			this.timer1.Enabled = true;
			this.timer1.Interval = 10;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

			this.openFileDialog1.FileName = "openFileDialog1";
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.btnG);
			this.Controls.Add(this.btnD);
			this.Controls.Add(this.btnA);
			this.Controls.Add(this.btnE);
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.Text = "Bass Guitar Hero";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Closed += new System.EventHandler(this.frmMain_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
