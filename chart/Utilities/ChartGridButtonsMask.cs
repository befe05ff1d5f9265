using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Buttons and combo boxes shown by the chart grid control; values can be combined.
  /// </summary>
  [Flags]
  public enum ChartGridButtonsMask
  {
    /// <summary>The combo box that selects the chart.</summary>
    SelectChart = 0x01,
    /// <summary>The combo box that selects the series.</summary>
    SelectSeries = 0x02,
    /// <summary>The button that shows the series appearance.</summary>
    ShowAppearance = 0x04,
    /// <summary>The button that shows the series interactivity.</summary>
    ShowInteractivity = 0x08,
    /// <summary>The button that writes the grid into the series.</summary>
    UpdateSeriesFromGrid = 0x10,
    /// <summary>The button that reloads the grid from the series.</summary>
    UpdateGridFromSeries = 0x20,
    /// <summary>The button that binds the grid to the chart.</summary>
    BindToChart = 0x40,
    /// <summary>Every button.</summary>
    All = SelectChart | SelectSeries | ShowAppearance | ShowInteractivity | UpdateSeriesFromGrid | UpdateGridFromSeries | BindToChart
  }
}
