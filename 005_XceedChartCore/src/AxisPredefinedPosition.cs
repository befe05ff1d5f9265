using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Predefined place of an axis on the chart box. The first three are vertical positions, the
  /// next three horizontal ones (in the order of the add-axis form's combo boxes), the last three
  /// depth positions.
  /// </summary>
  public enum AxisPredefinedPosition
  {
    FrontLeft,
    FrontRight,
    BackRight,
    FrontBottom,
    FrontTop,
    BackTop,
    BottomRight,
    TopRight,
    TopLeft
  }
}
