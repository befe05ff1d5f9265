namespace Xceed.Chart.Graphics2D.Shapes
{
  /// <summary>
  /// How the border of a shape is drawn.
  /// </summary>
  public enum LineShape
  {
    /// <summary>The border is drawn as a strip that follows the shape's elevation.</summary>
    Strip
  }
}
