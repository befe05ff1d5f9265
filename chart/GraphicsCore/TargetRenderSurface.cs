using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Surface the device renders to: an off-screen bitmap copied to the control, or the control
  /// window itself.
  /// </summary>
  public enum TargetRenderSurface
  {
    /// <summary>Off-screen bitmap.</summary>
    Bitmap,
    /// <summary>The window of the control.</summary>
    Window,

    Default = Bitmap,
    WindowsControl = Window
  }
}
