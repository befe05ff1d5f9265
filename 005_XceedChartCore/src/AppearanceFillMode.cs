namespace Xceed.Chart.Core
{
  /// <summary>
  /// Where the fill effects and line properties of a series' data points come from.
  /// </summary>
  public enum AppearanceFillMode
  {
    /// <summary>One appearance for the whole series.</summary>
    Series,
    /// <summary>One appearance per data point, cycled.</summary>
    DataPoints,
    /// <summary>The predefined palette colors.</summary>
    Predefined
  }
}
