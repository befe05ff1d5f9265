namespace Xceed.Chart.Core
{
  /// <summary>
  /// How an axis constant line is drawn.
  /// </summary>
  public enum ConstLineStyle
  {
    /// <summary>A line across the chart.</summary>
    Line,
    /// <summary>A plane across the chart.</summary>
    Plane
  }
}
