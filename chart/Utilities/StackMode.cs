using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Stacking of series values in a stack group.
  /// </summary>
  public enum StackMode
  {
    /// <summary>Values are not stacked.</summary>
    None,
    /// <summary>Values are stacked on each other.</summary>
    Stack,
    /// <summary>Values are stacked and scaled to 100 percent.</summary>
    StackPercent
  }
}
