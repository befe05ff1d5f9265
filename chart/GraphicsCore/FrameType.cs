using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Frame drawn around the control background.
  /// </summary>
  public enum FrameType
  {
    /// <summary>No frame.</summary>
    None,
    /// <summary>A standard (bevelled) frame.</summary>
    Standard,
    /// <summary>An image frame.</summary>
    Image,

    StandardFrame = Standard
  }
}
