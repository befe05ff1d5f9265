using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Mouse action carried by an EventDescription.
  /// </summary>
  public enum MouseAction
  {
    Move,
    ButtonDown,
    ButtonUp
  }
}
