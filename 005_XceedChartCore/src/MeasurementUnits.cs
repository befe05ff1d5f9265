using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Units of shape sizes: model units or units of the axis scale.
  /// </summary>
  public enum MeasurementUnits
  {
    Model,
    Scale
  }
}
