using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Orientation of a chart; it selects the predefined projection of the chart view.
  /// </summary>
  public enum PredefinedChartStyle
  {
    /// <summary>Vertical chart (the default).</summary>
    Vertical,
    /// <summary>Horizontal chart, shown with the HorizontalLeft projection.</summary>
    HorizontalLeft,
    /// <summary>Horizontal chart, shown with the HorizontalRight projection.</summary>
    HorizontalRight
  }
}
