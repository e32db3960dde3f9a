/*
 * Checks the high-score dialog against the HighScores.xml beside the program: how the table is
 * listed, how a new score is ranked and saved, and how a reset writes the defaults. Each test
 * instance reads the file when it is built and writes it back in Dispose, so a test that rewrites
 * the table leaves the original for the next one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace BassGuitarHero.Tests
{
	/// <summary>
	/// Works on the table beside the tests' copy of the program and puts it back afterwards.
	/// </summary>
	public class HighScoresTests : IDisposable
	{
		static readonly string table = Path.Combine(
			Path.GetDirectoryName(typeof(frmHighScores).Assembly.Location), "HighScores.xml");
		readonly string saved = File.ReadAllText(table);

		public void Dispose() => File.WriteAllText(table, saved);

		/// <summary>
		/// The arguments alternate score and name for Player1 to Player5 in file order, so ten are
		/// needed.
		/// </summary>
		static void WriteTable(params object[] scoresAndNames)
		{
			var xml = new XmlDocument();
			xml.AppendChild(xml.CreateElement("HighScores"));
			for (int i = 0; i < 5; i++)
			{
				xml.DocumentElement.AppendChild(xml.CreateElement("Player" + (i + 1) + "Score")).InnerText =
					scoresAndNames[2 * i].ToString();
				xml.DocumentElement.AppendChild(xml.CreateElement("Player" + (i + 1) + "Name")).InnerText =
					(string)scoresAndNames[2 * i + 1];
			}
			xml.DocumentElement.AppendChild(xml.CreateElement("MinValue")).InnerText = "2";
			xml.Save(table);
		}

		static string[] Shown(frmHighScores dialog) =>
			Forms.Field<ListBox>(dialog, "listBox1").Items.Cast<string>().ToArray();

		/// <summary>
		/// Returns the text of the first element with that name anywhere in the saved file.
		/// </summary>
		static string Saved(string element) => new XmlDocument { InnerXml = File.ReadAllText(table) }
			.SelectSingleNode("//" + element).InnerText;

		[Fact]
		public void TheTableIsShownHighestFirst()
		{
			// The table is written out of order, so the expected list shows that the dialog sorts
			// it.
			WriteTable(2, "Eve", 30, "Ann", 5, "Dan", 20, "Bob", 10, "Cid");
			using (var dialog = new frmHighScores())
			{
				dialog.Show();
				Assert.Equal(new[] { "Ann (30)", "Bob (20)", "Cid (10)", "Dan (5)", "Eve (2)" }, Shown(dialog));
				Forms.Click(dialog, "menuItem1_Click");
				Assert.False(dialog.Visible);
			}
		}

		[Fact]
		public void ANewHighScoreGoesInAtItsRankWithTheNameAndKeepsFive()
		{
			// A score of 1 does not ask for a name, but 9 does.
			using (var low = new frmHighScores(1))
				Assert.False(low.showName);

			using (var dialog = new frmHighScores(9))
			{
				dialog.Show();
				Assert.True(dialog.showName);
				Forms.Field<TextBox>(dialog, "txtName").Text = "Ann";
				Forms.Click(dialog, "btnAdd_Click");

				// The new 9 goes in ahead of the equal Player2 (9), and the lowest entry drops so
				// that five remain.
				Assert.Equal(new[] { "Player1 (10)", "Ann (9)", "Player2 (9)", "Player3 (8)", "Player4 (7)" },
					Shown(dialog));
			}
			Assert.Equal("Ann", Saved("Player2Name"));
			// MinValue is saved as the new fifth score, 7.
			Assert.Equal("7", Saved("MinValue"));
		}

		[Fact]
		public void ResetScoresWritesAndShowsTheDefaultTable()
		{
			WriteTable(2, "Eve", 30, "Ann", 5, "Dan", 20, "Bob", 10, "Cid");
			using (var dialog = new frmHighScores())
			{
				dialog.Show();
				Forms.Click(dialog, "menuItem2_Click");

				Assert.Equal(new[] { "Player1 (10)", "Player2 (9)", "Player3 (8)", "Player4 (7)", "Player5 (1)" },
					Shown(dialog));
			}
			// After a reset, the file holds the default names, and MinValue holds 1, the lowest
			// default score.
			Assert.Equal("Player5", Saved("Player5Name"));
			Assert.Equal("1", Saved("MinValue"));
		}
	}
}
