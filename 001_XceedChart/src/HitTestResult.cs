using System;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
  /// <summary>
  /// Result of ChartControl.HitTest: the description of the chart element under the point.
  /// </summary>
  public class HitTestResult
  {
    #region Members

    internal ObjectDescription m_ObjectDescription;
    internal ChartControlBase m_BaseControl;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the result from the description filled by the element hit and the control hit.
    /// </summary>
    public HitTestResult(ref ObjectDescription objectDesc, ChartControlBase baseControl)
    {
      m_ObjectDescription = objectDesc;
      m_BaseControl = baseControl;
    }

    #endregion
  }
}
