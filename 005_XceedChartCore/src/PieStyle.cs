namespace Xceed.Chart.Core
{
  /// <summary>
  /// The shape of the slices of a pie series.
  /// </summary>
  public enum PieStyle
  {
    /// <summary>Flat slices.</summary>
    Pie,
    /// <summary>Slices with rounded edges.</summary>
    SmoothEdgePie,
    /// <summary>Ring segments.</summary>
    Torus
  }
}
