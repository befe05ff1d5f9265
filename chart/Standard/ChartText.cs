using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsCore.SVG;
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

    // A font never changes once made, so every text starts with the same one and copies share
    // theirs: fonts left to the finalizer are freed by libgdiplus on the finalizer thread, which
    // races with the drawing of texts.
    private static readonly Font m_DefaultFont = new Font( "Arial", 10 );

    internal Font m_Font = m_DefaultFont;
    internal FillEffect m_FillEffect = new FillEffect( Color.Black );
    internal Backplane m_Backplane = new Backplane();
    internal HorzAlign m_HorzAlign = HorzAlign.Center;
    internal VertAlign m_VertAlign = VertAlign.Center;
    internal PointF m_Offset = PointF.Empty;
    internal float m_fOrientation;

    [NonSerialized]
    internal StringFormat m_StringFormat;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a black Arial text with no backplane (callers that want one switch it on).
    /// </summary>
    public ChartText()
    {
      m_Backplane.m_bVisible = false;
    }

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
      GraphicsDeviceGDI deviceGDI = device as GraphicsDeviceGDI;
      Font font = device.TextRenderer.GetSharedFont( this ).m_Font;

      if( deviceGDI != null && deviceGDI.m_Graphics != null )
      {
        return deviceGDI.m_Graphics.MeasureString( sText, font, PointF.Empty, StringFormat );
      }

      using( Bitmap bitmap = new Bitmap( 1, 1 ) )
      using( Graphics graphics = Graphics.FromImage( bitmap ) )
      {
        return graphics.MeasureString( sText, font, PointF.Empty, StringFormat );
      }
    }

    /// <summary>
    /// Draws the text at a model point of the view (a client point when view is null) through
    /// the 3D device, placed, turned and backed as Render2D does it.
    /// </summary>
    public void Render( GLDevice device, ViewBase view, Vector position, string sText )
    {
      if( sText == null || sText.Length == 0 )
      {
        return;
      }

      Vector vecClient = position;

      if( view != null )
      {
        device.Project( view, ref position, ref vecClient );
      }

      SizeF size = MeasureString( device, sText );
      PointF ptCenter = GetCenterOffset( size );
      RectangleF rcText = new RectangleF( -size.Width / 2, -size.Height / 2, size.Width, size.Height );

      device.BeginTransform();
      device.SetTranslationNF( vecClient.x + m_Offset.X + ptCenter.X, vecClient.y + m_Offset.Y + ptCenter.Y, vecClient.z );
      device.SetRotationNF( -m_fOrientation, 0, 0, 1 );

      if( m_Backplane.m_bVisible )
      {
        m_Backplane.Render( device, Rectangle.Inflate( Rectangle.Round( rcText ), m_Backplane.m_Inflate.Width, m_Backplane.m_Inflate.Height ), 0 );
      }

      device.ActivateFillEffect( m_FillEffect );
      device.RenderText( sText, device.TextRenderer.GetSharedFont( this ).m_Font, rcText, StringFormat );
      device.EndTransform();
    }

    /// <summary>
    /// Draws the text at a client point through the GDI+ device.
    /// </summary>
    /// <remarks>
    /// The alignments tell where the anchor lies on the box holding the (turned) text (Left: on
    /// its left edge, Center: in its middle, ...); the offset moves the anchor. The text turns
    /// around the centre of that box.
    /// </remarks>
    public void Render2D( GraphicsDeviceGDI device, PointF position, string sText )
    {
      if( sText == null || sText.Length == 0 )
      {
        return;
      }

      Graphics graphics = device.m_Graphics;
      Font font = device.TextRenderer.GetSharedFont( this ).m_Font;
      SizeF size = MeasureString( device, sText );
      PointF ptCenter = GetCenterOffset( size );
      float x = -size.Width / 2;
      float y = -size.Height / 2;

      System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
      graphics.TranslateTransform( position.X + m_Offset.X + ptCenter.X, position.Y + m_Offset.Y + ptCenter.Y );
      graphics.RotateTransform( -m_fOrientation );

      if( m_Backplane.m_bVisible )
      {
        Rectangle rcText = Rectangle.Round( new RectangleF( x, y, size.Width, size.Height ) );
        m_Backplane.Render2D( device, Rectangle.Inflate( rcText, m_Backplane.m_Inflate.Width, m_Backplane.m_Inflate.Height ) );
      }

      using( GraphicsPath path = new GraphicsPath() )
      {
        // The characters are filled like a shape, so every fill effect applies to them.
        path.AddString( sText, font.FontFamily, (int) font.Style, graphics.DpiY * font.SizeInPoints / 72,
          new RectangleF( x, y, size.Width + 1, size.Height ), StringFormat );

        RectangleF bounds = path.GetBounds();
        FillEffect oldFillEffect = device.m_ActiveFillEffect;
        SVGWriter svgWriter = device.m_SVGWriter;

        // An SVG document gets the text as text, not as the outlines of its characters.
        device.m_SVGWriter = null;
        device.ActivateFillEffect( m_FillEffect );
        device.FillPath( path, bounds );
        device.ActivateFillEffect( oldFillEffect );
        device.m_SVGWriter = svgWriter;

        if( svgWriter != null )
        {
          svgWriter.AddText( sText, font, m_FillEffect.Color, new PointF( bounds.Left, y ), graphics.Transform );
        }
      }

      graphics.Restore( state );
    }

    /// <summary>
    /// Where the centre of the box holding the (turned) text lies from the anchor: the
    /// alignments tell where the anchor lies on that box.
    /// </summary>
    private PointF GetCenterOffset( SizeF size )
    {
      double dAngle = m_fOrientation * Math.PI / 180;
      float fBoxWidth = (float) ( Math.Abs( size.Width * Math.Cos( dAngle ) ) + Math.Abs( size.Height * Math.Sin( dAngle ) ) );
      float fBoxHeight = (float) ( Math.Abs( size.Width * Math.Sin( dAngle ) ) + Math.Abs( size.Height * Math.Cos( dAngle ) ) );
      PointF ptCenter = PointF.Empty;
      HorzAlign horzAlign = m_HorzAlign;

      // A right-to-left text starts at its anchor and runs leftwards.
      if( ( StringFormat.FormatFlags & StringFormatFlags.DirectionRightToLeft ) != 0 && horzAlign != HorzAlign.Center )
        horzAlign = ( horzAlign == HorzAlign.Left ) ? HorzAlign.Right : HorzAlign.Left;

      if( horzAlign == HorzAlign.Left )
        ptCenter.X = fBoxWidth / 2;
      else if( horzAlign == HorzAlign.Right )
        ptCenter.X = -fBoxWidth / 2;

      if( m_VertAlign == VertAlign.Top )
        ptCenter.Y = fBoxHeight / 2;
      else if( m_VertAlign == VertAlign.Bottom )
        ptCenter.Y = -fBoxHeight / 2;

      return ptCenter;
    }

    /// <summary>
    /// Returns a deep copy of the text settings.
    /// </summary>
    public object Clone()
    {
      ChartText clone = (ChartText)MemberwiseClone();

      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      clone.m_Backplane = (Backplane)m_Backplane.Clone();
      clone.m_StringFormat = ( m_StringFormat == null ) ? null : (StringFormat)m_StringFormat.Clone();

      return clone;
    }

    #endregion
  }
}
