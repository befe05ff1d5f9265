using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Predefined positions of a legend.
  /// </summary>
  public enum PredefinedLegendStyle
  {
    Top,
    Bottom,
    Left,
    Right,
    TopRight,
    TopLeft,
    BottomRight,
    BottomLeft
  }
}
