using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Predefined light schemes of a light model.
  /// </summary>
  public enum LightScheme
  {
    None,
    SoftTopLeftCorner,
    SoftFrontal,
    SoftTopRightCorner,
    ShinyTopLeftCorner,
    ShinyFrontal,
    ShinyTopRightCorner,
    MetallicLustre,
    NorthernLights,
    LightScheme1
  }
}
