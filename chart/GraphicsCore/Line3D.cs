using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// A 3D line (ray) given by an origin and a direction; the points are Origin + t * Direction.
  /// </summary>
  [Serializable]
  public struct Line3D
  {
    /// <summary>A point of the line.</summary>
    public Vector Origin;
    /// <summary>Direction of the line (not necessarily normalized).</summary>
    public Vector Direction;
  }
}
