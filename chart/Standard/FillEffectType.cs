using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Kind of fill described by a FillEffect.
  /// </summary>
  public enum FillEffectType
  {
    Solid,
    Gradient,
    AdvancedGradient,
    Hatch,
    Image
  }
}
