using System;

namespace Xceed.Chart.GraphicsCore.SVG
{
  /// <summary>
  /// Settings of an SVG export.
  /// </summary>
  [Serializable]
  public class SVGRenderSettings
  {
  }
}
