namespace Xceed.Chart.Core
{
  /// <summary>
  /// How a line series draws its segments.
  /// </summary>
  public enum LineSeriesStyle
  {
    /// <summary>A plain line.</summary>
    Line,
    /// <summary>A flat tape (a plain line in 2D).</summary>
    Tape,
    /// <summary>A tube (a rotated rectangle in 2D).</summary>
    Tube,
    /// <summary>Ellipsoids along the segment (a rotated ellipse in 2D).</summary>
    Ellipsoid
  }
}
