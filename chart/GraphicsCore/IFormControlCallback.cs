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

    /// <summary>
    /// Returns the view of the active chart, or null.
    /// </summary>
    ViewBase GetView();

    /// <summary>
    /// Raises the control's ViewChange event.
    /// </summary>
    void OnViewChange();
  }
}
