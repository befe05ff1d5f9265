using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Describes the chart element found by a hit test: its kind, the object itself and the indices
  /// that locate it (e.g. chart index, then axis index).
  /// </summary>
  public class ObjectDescription
  {
    /// <summary>Kind of element; 0 when nothing was hit.</summary>
    public ChartElement m_nChartElement;
    /// <summary>The element object.</summary>
    public object m_Object;
    /// <summary>Indices locating the element in its collections.</summary>
    public int[] m_arrIndices;
  }
}
