using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Implemented by the Windows Forms control that hosts a chart device (ChartControl).
  /// </summary>
  public interface IFormControlCallback
  {
    /// <summary>
    /// Returns the active chart of the control, or null.
    /// </summary>
    object GetChart();
  }
}
