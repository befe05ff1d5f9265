using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Moves the chart by dragging the mouse.
  /// </summary>
  [Serializable]
  public class OffsetDragOperation : DragOperation
  {
  }
}
