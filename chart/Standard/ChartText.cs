using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Appearance of a text: font, fill, backplane, alignment, offset and orientation.
  /// </summary>
  [Serializable]
  public class ChartText : ICloneable
  {
    #region Fields

    internal Font m_Font = new Font( "Arial", 10 );
    internal FillEffect m_FillEffect = new FillEffect( Color.Black );
    internal Backplane m_Backplane = new Backplane();
    internal HorzAlign m_HorzAlign = HorzAlign.Center;
    internal VertAlign m_VertAlign = VertAlign.Center;
    internal PointF m_Offset = PointF.Empty;
    internal float m_fOrientation;

    [NonSerialized]
    internal StringFormat m_StringFormat;

    #endregion

    #region Properties

    /// <summary>
    /// Font of the text.
    /// </summary>
    public Font Font
    {
      get { return m_Font; }
      set { m_Font = value; }
    }

    /// <summary>
    /// Fill of the text characters.
    /// </summary>
    public FillEffect FillEffect
    {
      get { return m_FillEffect; }
    }

    /// <summary>
    /// Backplane drawn behind the text.
    /// </summary>
    public Backplane Backplane
    {
      get { return m_Backplane; }
    }

    /// <summary>
    /// Horizontal alignment relative to the anchor point.
    /// </summary>
    public HorzAlign HorzAlign
    {
      get { return m_HorzAlign; }
      set { m_HorzAlign = value; }
    }

    /// <summary>
    /// Vertical alignment relative to the anchor point.
    /// </summary>
    public VertAlign VertAlign
    {
      get { return m_VertAlign; }
      set { m_VertAlign = value; }
    }

    /// <summary>
    /// Offset of the text from its anchor point, in pixels.
    /// </summary>
    public PointF Offset
    {
      get { return m_Offset; }
      set { m_Offset = value; }
    }

    /// <summary>
    /// Rotation of the text in degrees.
    /// </summary>
    public float Orientation
    {
      get { return m_fOrientation; }
      set { m_fOrientation = value; }
    }

    /// <summary>
    /// String format used to lay out the text (not saved; created on first use).
    /// </summary>
    public StringFormat StringFormat
    {
      get
      {
        if( m_StringFormat == null )
          m_StringFormat = new StringFormat();

        return m_StringFormat;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Measures the text as drawn on the device.
    /// </summary>
    public SizeF MeasureString( GraphicsDeviceBase device, string sText )
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Draws the text at a model point through the 3D device.
    /// </summary>
    public void Render( GLDevice device, ViewBase view, Vector position, string sText )
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Draws the text at a client point through the GDI+ device.
    /// </summary>
    public void Render2D( GraphicsDeviceGDI device, PointF position, string sText )
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Returns a deep copy of the text settings.
    /// </summary>
    public object Clone()
    {
      ChartText clone = (ChartText)MemberwiseClone();

      clone.m_Font = (Font)m_Font.Clone();
      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      clone.m_Backplane = (Backplane)m_Backplane.Clone();
      clone.m_StringFormat = ( m_StringFormat == null ) ? null : (StringFormat)m_StringFormat.Clone();

      return clone;
    }

    #endregion
  }
}
