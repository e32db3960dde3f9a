namespace BassGuitarHero
{
	/// <summary>
	/// One name and its score in the high-score table.
	/// </summary>
	public class Scores
	{
		public Scores(string name, int score)
		{
			Name = name;
			Score = score;
		}

		public string Name { get; set; }

		public int Score { get; set; }
	}
}
