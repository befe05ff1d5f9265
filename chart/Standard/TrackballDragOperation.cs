using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Rotates the chart by dragging the mouse.
  /// </summary>
  [Serializable]
  public class TrackballDragOperation : DragOperation
  {
  }
}
