using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// How empty data points are displayed.
  /// </summary>
  public enum EmptyDataPointsAppearanceMode
  {
    Normal,
    DifferentAppearance,
    Marker
  }
}
