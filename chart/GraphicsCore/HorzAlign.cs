using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Horizontal alignment of a text to its anchor point. Near and Far are seen from the element
  /// the text belongs to: a Near text ends at the anchor (right aligned), a Far text starts there.
  /// </summary>
  public enum HorzAlign
  {
    Left,
    Center,
    Right,

    Near = Right,
    Far = Left
  }
}
