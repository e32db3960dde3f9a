/*
 * Paints the About form into a bitmap through its own Paint handler, then checks that a pixel near
 * the top is almost black and one near the bottom almost pure red.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace BassGuitarHero.Tests
{
	public class AboutTests
	{
		[Fact]
		public void AboutPaintsABlackToRedGradient()
		{
			using (var about = new frmAbout())
			using (var screen = new Bitmap(about.ClientSize.Width, about.ClientSize.Height))
			{
				using (Graphics graphics = Graphics.FromImage(screen))
					Forms.Call(about, "frmAbout_Paint", about, new PaintEventArgs(graphics, about.ClientRectangle));

				Color top = screen.GetPixel(200, 1), bottom = screen.GetPixel(200, screen.Height - 2);
				Assert.True(top.R < 10 && top.G == 0 && top.B == 0, top.ToString());
				Assert.True(bottom.R > 245 && bottom.G == 0 && bottom.B == 0, bottom.ToString());
			}
		}
	}
}
