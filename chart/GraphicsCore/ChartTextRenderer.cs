using System;
using System.Collections.Generic;
using System.Drawing;

using Xceed.Chart.Standard;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Gives the devices' text drawing the fonts of text styles, at the device's scale of 2D
  /// objects.
  /// </summary>
  public class ChartTextRenderer
  {
    #region Fields

    private GraphicsDeviceBase m_Device;
    private float m_fScale = 1;
    private Dictionary<Font, SharedFont> m_SharedFonts = new Dictionary<Font, SharedFont>();

    #endregion

    /// <summary>
    /// Creates the text renderer of a device.
    /// </summary>
    public ChartTextRenderer( GraphicsDeviceBase device )
    {
      m_Device = device;
    }

    /// <summary>
    /// Returns the shared font of the text style: its font grown by the device's scale of 2D
    /// objects. Fonts made for a scale are kept, and disposed once the scale changes.
    /// </summary>
    public virtual SharedFont GetSharedFont( ChartText textProps )
    {
      if( m_fScale != m_Device.m_fScale2DObjects )
      {
        Clear();
        m_fScale = m_Device.m_fScale2DObjects;
      }

      SharedFont sharedFont;

      if( !m_SharedFonts.TryGetValue( textProps.Font, out sharedFont ) )
      {
        Font font = textProps.Font;

        if( m_fScale != 1 )
        {
          font = new Font( font.FontFamily, font.Size * m_fScale, font.Style, font.Unit );
        }

        sharedFont = new SharedFont( font );
        m_SharedFonts.Add( textProps.Font, sharedFont );
      }

      return sharedFont;
    }

    /// <summary>
    /// Disposes the fonts made for the scale.
    /// </summary>
    public void Clear()
    {
      if( m_fScale != 1 )
      {
        foreach( SharedFont sharedFont in m_SharedFonts.Values )
        {
          sharedFont.m_Font.Dispose();
        }
      }

      m_SharedFonts.Clear();
    }
  }
}
