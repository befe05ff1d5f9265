namespace Xceed.Chart.Core
{
  /// <summary>
  /// How an axis maps its values.
  /// </summary>
  public enum AxisScaleMode
  {
    /// <summary>Categories: one unit per data point.</summary>
    Dimension,
    /// <summary>Linear numeric values.</summary>
    Numeric,
    /// <summary>Logarithmic numeric values.</summary>
    Logarithmic,
    /// <summary>Date and time values.</summary>
    DateTime,
    /// <summary>Same as Dimension.</summary>
    Dimensional = Dimension,
    /// <summary>Same as Dimension.</summary>
    Categorized = Dimension
  }
}
