using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// When the data cursor follows the mouse.
  /// </summary>
  public enum DataCursorMode
  {
    MouseMove,
    MouseDrag
  }
}
