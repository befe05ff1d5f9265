using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// How a numeric scale places its major ticks.
  /// </summary>
  public enum MajorTickModeNumeric
  {
    /// <summary>Steps are computed from the data range.</summary>
    Auto,
    /// <summary>A fixed step set by the user.</summary>
    CustomStep,
    /// <summary>The steps are taken from a list of custom steps.</summary>
    IrregularSteps,
    /// <summary>Ticks are placed at the custom labels.</summary>
    FromLabel
  }
}
