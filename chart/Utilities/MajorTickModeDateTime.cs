using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// How a date-time scale places its major ticks.
  /// </summary>
  public enum MajorTickModeDateTime
  {
    /// <summary>Steps are computed from the data range.</summary>
    Auto,
    /// <summary>A fixed time span step set by the user.</summary>
    CustomStep,
    /// <summary>The steps are taken from a list of custom steps.</summary>
    IrregularSteps,
    /// <summary>Ticks are placed at manually set values.</summary>
    Manual,
    /// <summary>One tick per month.</summary>
    Months
  }
}
