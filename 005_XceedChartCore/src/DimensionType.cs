namespace Xceed.Chart.Core
{
  /// <summary>
  /// A dimension of the chart's model space.
  /// </summary>
  public enum DimensionType
  {
    /// <summary>The X dimension.</summary>
    XDimension,
    /// <summary>The Y dimension.</summary>
    YDimension,
    /// <summary>The Z (depth) dimension.</summary>
    ZDimension,
    /// <summary>The category dimension: the X dimension.</summary>
    Category = XDimension
  }
}
