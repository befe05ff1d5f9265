namespace Xceed.Chart.Core
{
  /// <summary>
  /// How a surface series fills its cells.
  /// </summary>
  public enum SurfaceFillStyle
  {
    /// <summary>The surface is not filled.</summary>
    None,
    /// <summary>One fill for the whole surface.</summary>
    Uniform,
    /// <summary>Each zone of the palette gets its own colour.</summary>
    Zone
  }
}
