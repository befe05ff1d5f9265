using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Kind of projection used by a chart view.
  /// </summary>
  public enum ProjectionType
  {
    Orthogonal,
    Perspective
  }
}
