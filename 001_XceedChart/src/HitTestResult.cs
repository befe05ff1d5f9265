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

    #region Properties

    /// <summary>
    /// Kind of the element hit; 0 when the point hits no element.
    /// </summary>
    public ChartElement ChartElement
    {
      get { return m_ObjectDescription.m_nChartElement; }
    }

    /// <summary>
    /// The element hit (for a data point, its series), or null.
    /// </summary>
    public object Object
    {
      get { return m_ObjectDescription.m_Object; }
    }

    /// <summary>
    /// Indices locating the element: the chart's index first, then e.g. the series' index and the
    /// data point's index, or the axis index; null when nothing was hit.
    /// </summary>
    public int[] Indices
    {
      get { return m_ObjectDescription.m_arrIndices; }
    }

    #endregion
  }
}
