using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Zooms the chart by dragging the mouse.
  /// </summary>
  [Serializable]
  public class ZoomDragOperation : DragOperation
  {
  }
}
