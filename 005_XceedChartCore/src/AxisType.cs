using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Axis ids usable wherever an axis is looked up by its int id (AxisCollection.GetAxis).
  /// </summary>
  public sealed class AxisType
  {
    /// <summary>Id of the polar axis.</summary>
    public const int PolarAxis = (int) StandardAxis.PolarAxis;

    private AxisType()
    {
    }
  }
}
