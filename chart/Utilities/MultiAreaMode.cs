using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// How several area series of one chart are combined.
  /// </summary>
  public enum MultiAreaMode
  {
    /// <summary>Each area is drawn on its own.</summary>
    Series,
    /// <summary>Areas are stacked on each other.</summary>
    Stacked,
    /// <summary>Areas are stacked and scaled to 100 percent.</summary>
    StackedPercent
  }
}
