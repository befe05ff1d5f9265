using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// The pass a scene is rendering. The chart runs four passes (solid, alpha, line, text); the
  /// other names are aliases the drawing code uses for the same passes. In the 2D path the alpha
  /// pass doubles as the shadow pass (Series.RenderShadows2D renders with Transparency).
  /// </summary>
  public enum RenderPass
  {
    /// <summary>Opaque polygons.</summary>
    SolidPass = 0,
    /// <summary>Translucent polygons; shadows in 2D.</summary>
    AlphaPass = 1,
    /// <summary>Lines and contours.</summary>
    LinePass = 2,
    /// <summary>Texts drawn over the chart.</summary>
    TextPass = 3,

    FirstPass = SolidPass,
    OpaquePass = SolidPass,
    Polygons = SolidPass,
    OPAQUE_P = SolidPass,
    RP_1 = SolidPass,
    Fill = SolidPass,
    Color = SolidPass,

    SecondPass = AlphaPass,
    Transparency = AlphaPass,
    TransparentPolygons = AlphaPass,
    Alpha = AlphaPass,
    GlowingLevel1 = AlphaPass,
    ShadowPass = AlphaPass,
    Shadow = AlphaPass,
    Shadows = AlphaPass,
    Shadow_0 = AlphaPass,
    SHADOW_P = AlphaPass,
    DropShadow = AlphaPass,
    RPS_2 = AlphaPass,

    Lines = LinePass,
    LinesPass = LinePass,
    Border = LinePass,
    OpaqueContours = LinePass,
    RP_2 = LinePass,

    ThirdPass = TextPass,
    Texts = TextPass,
    DataText = TextPass
  }
}
