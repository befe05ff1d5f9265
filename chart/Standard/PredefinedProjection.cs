/*
 * Names the predefined projections of a chart view: orthogonal and perspective families with
 * elevated, rotated, tilted, half and horizontal variants, plus plain horizontal and vertical-bar
 * layouts.
 */
using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Predefined projections of a chart view.
  /// </summary>
  public enum PredefinedProjection
  {
    Orthogonal,
    OrthogonalElevated,
    OrthogonalHorizontalLeft,
    OrthogonalHorizontalRight,
    OrthogonalHalf,
    OrthogonalHalfHorizontalLeft,
    OrthogonalHalfHorizontalRight,
    OrthogonalHalfRotated,
    OrthogonalHalfElevated,
    OrthogonalTop,
    Perspective,
    PerspectiveHorizontalLeft,
    PerspectiveHorizontalRight,
    PerspectiveRotated,
    PerspectiveElevated,
    PerspectiveTilted,
    HorizontalLeft,
    HorizontalRight,
    VerticalBar
  }
}
