using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// How a device renders the current pass (normal, without shadows, into a metafile).
  /// </summary>
  public enum DeviceRenderMode
  {
    Normal,
    NoShadow,
    Metafile
  }
}
