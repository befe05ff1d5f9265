namespace Xceed.Chart.Core
{
  /// <summary>
  /// Type of the values a data series holds.
  /// </summary>
  public enum DataSeriesType
  {
    /// <summary>Numbers.</summary>
    Double,
    /// <summary>Strings.</summary>
    String,
    /// <summary>Booleans.</summary>
    Bool,
    /// <summary>Fill effects.</summary>
    FillEffect,
    /// <summary>Line properties.</summary>
    LineProperties,
    /// <summary>Cursor types.</summary>
    CursorType
  }
}
