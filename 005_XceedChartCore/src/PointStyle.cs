namespace Xceed.Chart.Core
{
  /// <summary>
  /// Shape of a marker or point.
  /// </summary>
  public enum PointStyle
  {
    /// <summary>A box.</summary>
    Bar,
    /// <summary>A cylinder.</summary>
    Cylinder,
    /// <summary>A cone.</summary>
    Cone,
    /// <summary>A cone standing on its tip.</summary>
    InvertedCone,
    /// <summary>A pyramid.</summary>
    Pyramid,
    /// <summary>A pyramid standing on its tip.</summary>
    InvertedPyramid,
    /// <summary>A sphere.</summary>
    Sphere,
    /// <summary>An ellipse.</summary>
    Ellipse,
    /// <summary>A cross.</summary>
    Cross,
    /// <summary>A diagonal cross.</summary>
    DiagonalCross,
    /// <summary>A star.</summary>
    Star
  }
}
