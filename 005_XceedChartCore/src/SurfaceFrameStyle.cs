namespace Xceed.Chart.Core
{
  /// <summary>
  /// How a surface series draws its frame.
  /// </summary>
  public enum SurfaceFrameStyle
  {
    /// <summary>No frame.</summary>
    None,
    /// <summary>A dot at each data point.</summary>
    Dots,
    /// <summary>Lines along the cells.</summary>
    Contour
  }
}
