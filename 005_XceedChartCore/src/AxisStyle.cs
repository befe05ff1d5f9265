using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// How an axis is drawn: a line (no width), a bar or a tube.
  /// </summary>
  public enum AxisStyle
  {
    /// <summary>A line; the axis has no width.</summary>
    Line,
    /// <summary>A bar of the axis width.</summary>
    Bar,
    /// <summary>A tube of the axis width.</summary>
    Tube,

    Lines = Line,
    Integrated = Line
  }
}
