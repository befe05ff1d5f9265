using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Base of the shadow settings a device can activate (Standard.Shadow derives from it).
  /// </summary>
  [Serializable]
  public abstract class ShadowBase
  {
  }
}
