/*
 * Each test gets a fresh frmMain, which Dispose releases afterwards. The tests drive the game by
 * calling GameTic and the button handlers directly, then check the score, the title and the lane
 * balls. The song tests write a silent WAV file and run GO on a second thread. Meanwhile the test
 * thread handles the form's messages, and Forms.Answer closes the dialogs that appear.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BassGuitarHero.Tests
{
	public class GameTests : IDisposable
	{
		readonly frmMain game = new frmMain();

		public void Dispose() => game.Dispose();

		/// <summary>
		/// Reads a lane's private ball, so "E" gives myEBall; Ball is a class, so changes made
		/// through the result reach the game.
		/// </summary>
		Ball Lane(string name) => Forms.Field<Ball>(game, "my" + name + "Ball");

		void Tick(int times)
		{
			for (int i = 0; i < times; i++)
				Forms.Call(game, "GameTic");
		}

		// A silent 8 kHz, 8-bit mono WAV file of the given length.
		static string Song(double seconds)
		{
			// Putting the length in the name keeps songs of different lengths in separate files.
			string path = Path.Combine(Path.GetTempPath(), "song" + seconds + ".wav");
			// At 8000 one-byte samples a second, 0.2 s gives 1600 data bytes.
			int bytes = (int)(seconds * 8000);
			using (var writer = new BinaryWriter(File.Create(path)))
			{
				writer.Write(Encoding.ASCII.GetBytes("RIFF"));
				// The RIFF size counts everything after this field: 4 for "WAVE", 24 for the fmt
				// chunk and 8 for the data header make 36, plus the samples.
				writer.Write(36 + bytes);
				writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
				writer.Write(16);
				writer.Write((short)1);
				writer.Write((short)1);
				writer.Write(8000);
				// This is the byte rate, which LorlatiaSoundPlayer divides the data size by, so
				// 1600 bytes last 0.2 s.
				writer.Write(8000);
				writer.Write((short)1);
				writer.Write((short)8);
				writer.Write(Encoding.ASCII.GetBytes("data"));
				writer.Write(bytes);
				writer.Write(new byte[bytes]);
			}
			return path;
		}

		[Fact]
		public void CancellingTheFileDialogShowsTheMessageAndClosesTheGame()
		{
			bool told = false;
			// Both answerers run at once: the first closes the file dialog titled Open, and the
			// second records the message box that follows.
			Forms.Answer(f => f.Text == "Open", f => f.Close());
			Forms.Answer(f => f.Text == "No File Selected", f =>
			{
				told = true;
				f.Close();
			});

			// ShowDialog runs a modal loop on this thread, so only the background answerers can
			// close the dialogs.
			game.ShowDialog();

			Assert.True(told);
			Assert.False(game.Visible);
			Assert.Null(game.soundPlayer);
		}

		[Fact]
		public void TheBallsFallOverTheBackground()
		{
			// After one tick, the pixel 10 px right of and below the E ball's Position must be red
			// in the painted frame.
			Tick(1);
			using (var screen = new Bitmap(game.ClientSize.Width, game.ClientSize.Height))
			{
				using (Graphics graphics = Graphics.FromImage(screen))
					Forms.Call(game, "OnPaint", new PaintEventArgs(graphics, game.ClientRectangle));

				Ball e = Lane("E");
				Assert.Equal(Color.Red.ToArgb(), screen.GetPixel((int)e.Position.X + 10, (int)e.Position.Y + 10).ToArgb());
			}
		}

		[Fact]
		public void APressWhileTheBallIsInTheHitWindowScoresFour()
		{
			// After 24 ticks the E ball is in the hit window, and the title still reads a score of
			// 0.
			Tick(24);
			Assert.Equal("Score: 0", game.Text);

			Forms.Click(game, "btnE_Click");

			Assert.Equal(4, game.MyScore);
		}

		[Fact]
		public void AnyOtherPressCostsOneAndTheScoreNeverReadsBelowZero()
		{
			// Starting at 1, the first miss shows the one-point cost and the second shows the
			// score staying at 0.
			game.MyScore = 1;
			Forms.Click(game, "btnE_Click");
			Assert.Equal(0, game.MyScore);
			Forms.Click(game, "btnE_Click");
			Assert.Equal(0, game.MyScore);

			Tick(24);
			Forms.Click(game, "btnE_Click");
			Assert.Equal(4, game.MyScore);

			// Past the bottom, the hidden ball can no longer be hit.
			Tick(1);
			game.MyScore = 4;
			Forms.Click(game, "btnE_Click");
			Assert.Equal(3, game.MyScore);
		}

		[Fact]
		public void ABallThatPassesTheBottomUnhitCostsOne()
		{
			// Keep the other lanes falling, so that only the E ball reaches the bottom.
			foreach (string lane in new[] { "A", "D", "G" })
			{
				// Kept visible with an unreachable MaxY, these balls never pass the bottom.
				Lane(lane).Visible = true;
				Lane(lane).MaxY = int.MaxValue;
			}
			game.MyScore = 5;

			// By the 25th tick the unhit E ball has passed the bottom, so it is hidden and 5 drops
			// to 4.
			Tick(25);
			Assert.False(Lane("E").Visible);
			Assert.Equal(4, game.MyScore);

			// Past the bottom and hidden, it costs nothing more until its lane starts it again.
			for (int i = 0; i < 10; i++)
			{
				Lane("E").Visible = false;
				Lane("E").Position.Y = 445;
				Tick(1);
			}
			Assert.Equal(4, game.MyScore);
		}

		[Fact]
		public void TheEndOfTheSongEndsTheGameWithTheHighScoreDialog()
		{
			frmHighScores dialog = null;
			Forms.Answer(f => f is frmHighScores, f =>
			{
				dialog = (frmHighScores)f;
				f.Close();
			});
			// A 0.2 s song lets GO finish within the wait below.
			game.soundPlayer = new LorlatiaSoundPlayer { SoundLocation = Song(0.2) };
			game.MyScore = 3;
			// Reading Handle creates the window before GO starts on another thread.
			_ = game.Handle;

			var play = new Thread(() => Forms.Call(game, "GO"));
			play.Start();
			// Handles the form's messages for up to 500 × 20 ms, about 10 s, while GO plays.
			for (int i = 0; i < 500 && play.IsAlive; i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}

			Assert.False(play.IsAlive);
			Assert.Equal("Game Over - Score3", game.Text);
			Assert.Equal(3, dialog.NewHighScore);
			Assert.Equal(0, game.MyScore);
		}

		[Fact]
		public void StopEndsTheSongShowsOneHighScoreDialogAndClosesTheGame()
		{
			int dialogs = 0;
			Forms.Answer(f => f is frmHighScores, f =>
			{
				dialogs++;
				f.Close();
			});
			// A 30 s song keeps GO blocked in Play unless the player is stopped.
			game.soundPlayer = new LorlatiaSoundPlayer { SoundLocation = Song(30) };
			_ = game.Handle;
			var play = new Thread(() => Forms.Call(game, "GO"));
			play.Start();

			// The menu item must stop the song, so GO returns within 5 s after showing exactly one
			// dialog, and the form ends up disposed.
			Forms.Click(game, "menuItem1_Click");

			Assert.True(play.Join(5000), "the song did not stop");
			Assert.Equal(1, dialogs);
			Assert.True(game.IsDisposed);
		}

		[Fact]
		public void ClosingTheGameEndsTheSong()
		{
			game.soundPlayer = new LorlatiaSoundPlayer { SoundLocation = Song(30) };
			_ = game.Handle;
			var play = new Thread(() => Forms.Call(game, "GO"));
			play.Start();

			// Closing must stop the player, or Play would hold the GO thread for the whole 30 s.
			game.Close();

			Assert.True(play.Join(5000), "the song played on");
		}
	}
}
