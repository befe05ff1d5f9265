using System;
using System.Drawing;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// A font prepared for a text style, with its line spacing in pixels.
  /// </summary>
  public class SharedFont
  {
    /// <summary>The font.</summary>
    public Font m_Font;
    /// <summary>Distance between two text lines, in pixels.</summary>
    public float m_fLineSpacing;

    /// <summary>
    /// Creates the shared font of font.
    /// </summary>
    public SharedFont( Font font )
    {
      m_Font = font;
      m_fLineSpacing = font.GetHeight();
    }
  }
}
