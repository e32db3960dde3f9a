using System.Drawing;

namespace BassGuitarHero
{
	/// <summary>
	/// A note falling in one lane. A new ball is hidden with every value zero.
	/// </summary>
	internal class Ball
	{
		public bool Visible;
		public int MaxX;
		public int MaxY;
		public int Radius;
		public Brush Color;
		// A field, so that Position.X and Position.Y change the ball itself (see Vector2D).
		public Vector2D Position;
		public bool Scored;
	}
}
