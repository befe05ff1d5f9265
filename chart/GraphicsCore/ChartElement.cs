using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Kind of chart element hit by a test. Zero stands for no element.
  /// </summary>
  public enum ChartElement
  {
    Series = 1,
    SeriesArea,
    Axis,
    AxisStripe,
    ChartWall,
    Legend,
    LegendDataItem
  }
}
