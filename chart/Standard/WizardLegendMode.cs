using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Legend content chosen on the wizard's legend page.
  /// </summary>
  public enum WizardLegendMode
  {
    SeriesData,
    CustomData
  }
}
