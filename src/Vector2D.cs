namespace BassGuitarHero
{
  /// <summary>
  /// The position of a ball (see Ball.Position).
  /// </summary>
  internal struct Vector2D
  {
    /// <summary>
    /// Mutable struct: assignment copies it, so editing a copy leaves the original unchanged.
    /// </summary>
    public double X;
    public double Y;

    public Vector2D(double x, double y)
    {
      this.X = x;
      this.Y = y;
    }
  }
}
