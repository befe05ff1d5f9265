using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Vertical direction of a data point or label.
  /// </summary>
  public enum VerticalOrientation
  {
    Up,
    Down,
    Above = Up,
    Below = Down
  }
}
