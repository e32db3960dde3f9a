/*
 * Runs the program's entry point on a second thread, inspects the menu form once it shows, and
 * clicks Exit. The program must end within 10 s, with the picture loaded, NewDisplay set, and the
 * Game and About menus built.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BassGuitarHero.Tests
{
	public class MenuTests
	{
		[Fact]
		public void ProgramRunsTheMenuWithItsPictureAndExitEndsIt()
		{
			frmMenu menu = null;
			Image picture = null;
			bool vga = false;
			Forms.Answer(f => f is frmMenu, f =>
			{
				menu = (frmMenu)f;
				picture = Forms.Field<PictureBox>(menu, "pictureBox1").Image;
				vga = menu.NewDisplay;
				Forms.Click(menu, "menuItem4_Click");
			});
			// Invoke passes no arguments, so this call works only while the entry point takes
			// none.
			var main = new Thread(() => typeof(frmMenu).Assembly.EntryPoint.Invoke(null, null));
			main.Start();

			Assert.True(main.Join(10000), "the program did not end on Exit");
			Assert.NotNull(picture);
			Assert.True(vga);
			Assert.Equal(new[] { "Game", "About" }, menu.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			Assert.Equal(new[] { "New Game", "High Scores", "Exit" },
				menu.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Select(m => m.Text));
		}
	}
}
