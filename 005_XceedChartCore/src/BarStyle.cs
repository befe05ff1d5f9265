using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Shape of the bars.
  /// </summary>
  public enum BarStyle
  {
    Bar,
    CutEdgeBar,
    SmoothEdgeBar,
    Cylinder,
    Cone,
    InvertedCone,
    Pyramid,
    InvertedPyramid,
    Ellipsoid,
    Cube
  }
}
