namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where a surface is placed on its axis.
  /// </summary>
  public enum SurfacePositionMode
  {
    /// <summary>At the beginning of the axis.</summary>
    AxisBegin,
    /// <summary>At the end of the axis.</summary>
    AxisEnd,
    /// <summary>At a custom value.</summary>
    CustomValue
  }
}
