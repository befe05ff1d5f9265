using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// How the chart view fits into its margins rectangle. Listed in the order of the chart
  /// editor's margin fit combo box.
  /// </summary>
  public enum MarginMode
  {
    /// <summary>The margins are not applied.</summary>
    None,
    /// <summary>The chart keeps its aspect and fits into the margins.</summary>
    Fit,
    /// <summary>The chart is stretched to fill the margins.</summary>
    Stretch
  }
}
