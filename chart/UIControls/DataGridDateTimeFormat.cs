namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// How a DataGridDateTimeColumnStyle shows its dates.
  /// </summary>
  public enum DataGridDateTimeFormat
  {
    /// <summary>Short date pattern.</summary>
    ShortDate,
    /// <summary>Long date pattern.</summary>
    LongDate,
    /// <summary>Short time pattern.</summary>
    ShortTime,
    /// <summary>Long time pattern.</summary>
    LongTime,
    /// <summary>The custom format string given to the column.</summary>
    Custom
  }
}
