namespace Xceed.Chart.Core
{
  /// <summary>
  /// Stacking of a bar cluster; the values equal those of StackMode, which is cast to it.
  /// </summary>
  public enum MultiBarStackMode
  {
    /// <summary>Bars not stacked.</summary>
    Normal,
    /// <summary>Bars stacked on each other.</summary>
    Stacked,
    /// <summary>Bars stacked and scaled to 100 percent.</summary>
    StackedPercent
  }
}
