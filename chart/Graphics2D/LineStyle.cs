namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// The dash pattern of a line.
  /// </summary>
  public enum LineStyle
  {
    /// <summary>A continuous line.</summary>
    Solid
  }
}
