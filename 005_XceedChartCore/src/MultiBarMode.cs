namespace Xceed.Chart.Core
{
  /// <summary>
  /// How several bar series share the category slots.
  /// </summary>
  public enum MultiBarMode
  {
    /// <summary>Each series in its own depth row.</summary>
    Series,
    /// <summary>Series placed side by side.</summary>
    Clustered,
    /// <summary>Series stacked on each other.</summary>
    Stacked,
    /// <summary>Series stacked and scaled to 100 percent.</summary>
    StackedPercent
  }
}
