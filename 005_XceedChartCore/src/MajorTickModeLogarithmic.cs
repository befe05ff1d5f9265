using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// How the major ticks of a logarithmic scale are placed: on powers of the base or on absolute
  /// values, with an automatic or custom step, or from the labels.
  /// </summary>
  public enum MajorTickModeLogarithmic
  {
    PowAutoStep,
    PowCustomStep,
    AbsAutoStep,
    AbsCustomStep,
    FromLabel
  }
}
