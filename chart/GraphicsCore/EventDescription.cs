using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// A mouse event as the device hands it to the interactivity operations.
  /// </summary>
  public struct EventDescription
  {
    /// <summary>The device the event happened on.</summary>
    public GraphicsDeviceBase m_Device;
    /// <summary>The event arguments (MouseEventArgs for mouse events).</summary>
    public EventArgs m_EventArgs;
    /// <summary>The mouse action.</summary>
    public MouseAction m_nMouseAction;
  }
}
