using System;
using System.Windows.Forms;

namespace BassGuitarHero
{
	/// <summary>
	/// Entry point; the menu form is the main window, so closing it ends the application.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[MTAThread]
		static void Main()
		{
			// Run returns only after the menu form has closed.
			Application.Run(new frmMenu());
		}
	}
}
