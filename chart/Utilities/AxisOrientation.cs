using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Direction in which an axis runs.
  /// </summary>
  public enum AxisOrientation
  {
    /// <summary>Runs along the Y direction.</summary>
    Vertical,
    /// <summary>Runs along the X direction.</summary>
    Horizontal,
    /// <summary>Runs along the Z direction.</summary>
    Depth
  }
}
