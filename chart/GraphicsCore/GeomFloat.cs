using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Float geometry helpers. The drawing code imports the name only; no member is used yet.
  /// </summary>
  public sealed class GeomFloat
  {
    private GeomFloat()
    {
    }
  }
}
