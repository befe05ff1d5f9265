using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsCore.SVG;
using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// A device that draws with GDI+: it holds the shapes, the active fill effect, pen and shadow,
  /// and the Graphics the shapes are drawn on.
  /// </summary>
  public class GraphicsDeviceGDI : GraphicsDeviceBase
  {
    #region Construction

    /// <summary>
    /// Creates the device and its shapes.
    /// </summary>
    public GraphicsDeviceGDI()
    {
      m_ActivePen = new GDIPen();
      m_Line = new Line( this );
      m_Rectangle = new ChartRectangle( this );
      m_Ellipse = new Ellipse( this );
      m_Triangle = new Triangle( this, false );
      m_InvertedTriangle = new Triangle( this, true );
      m_Cross = new Cross( this, false );
      m_DiagonalCross = new Cross( this, true );
      m_Diamond = new Diamond( this );
      m_Pentagram = new Pentagram( this );
    }

    #endregion

    #region Properties

    /// <summary>
    /// The size of the surface the camera draws on, in pixels (empty without a surface).
    /// </summary>
    public Size CameraSurfaceDimensions
    {
      get { return ( m_RenderSurface == null ) ? Size.Empty : m_RenderSurface.SurfaceDimensions; }
    }

    /// <summary>The line shape.</summary>
    public Line Line
    {
      get { return m_Line; }
    }

    /// <summary>The rectangle shape.</summary>
    public ChartRectangle Rectangle
    {
      get { return m_Rectangle; }
    }

    /// <summary>The ellipse shape.</summary>
    public ShapeBase Ellipse
    {
      get { return m_Ellipse; }
    }

    /// <summary>The triangle shape, apex up.</summary>
    public ShapeBase Triangle
    {
      get { return m_Triangle; }
    }

    /// <summary>The triangle shape, apex down.</summary>
    public ShapeBase InvertedTriangle
    {
      get { return m_InvertedTriangle; }
    }

    /// <summary>The upright cross shape.</summary>
    public ShapeBase Cross
    {
      get { return m_Cross; }
    }

    /// <summary>The diagonal cross shape.</summary>
    public ShapeBase DiagonalCross
    {
      get { return m_DiagonalCross; }
    }

    /// <summary>The diamond shape.</summary>
    public ShapeBase Diamond
    {
      get { return m_Diamond; }
    }

    /// <summary>The five-pointed star shape.</summary>
    public ShapeBase Pentagram
    {
      get { return m_Pentagram; }
    }

    /// <summary>
    /// The smoothing (antialiasing) mode of the drawing.
    /// </summary>
    public SmoothingMode SmoothingMode
    {
      get { return m_SmoothingMode; }
      set
      {
        m_SmoothingMode = value;

        if( m_Graphics != null )
        {
          m_Graphics.SmoothingMode = value;
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Makes the fill effect the one shapes are filled with; null fills nothing.
    /// </summary>
    public void ActivateFillEffect( FillEffect fillEffect )
    {
      m_ActiveFillEffect = fillEffect;
    }

    /// <summary>
    /// Makes a pen from the line properties the one lines and borders are drawn with; null (or
    /// properties that cannot render) draws no border.
    /// </summary>
    public void ActivateLineProperties( LineProperties lineProps, RenderScaling scaling )
    {
      if( m_ActivePen.PrimaryPen != null )
      {
        m_ActivePen.PrimaryPen.Dispose();
        m_ActivePen.PrimaryPen = null;
      }

      if( lineProps != null && lineProps.CanRender() )
      {
        m_ActivePen.PrimaryPen = new Pen( lineProps.Color, lineProps.Width * m_fScale2DObjects );
      }
    }

    /// <summary>
    /// Activates the line properties for a border; the shape does not change how it is drawn.
    /// </summary>
    public void ActivateLineProperties( object lineProps, LineShape shape )
    {
      ActivateLineProperties( (LineProperties) lineProps, RenderScaling.NONE );
    }

    /// <summary>
    /// Makes the shadow the one shapes cast; null casts none.
    /// </summary>
    public void ActivateShadow( ShadowBase shadow )
    {
      m_ActiveShadow = shadow;
    }

    /// <summary>
    /// Makes the shadow the one lines cast (RenderLineShadow draws it); the same as ActivateShadow.
    /// </summary>
    public void ActivateShadowPen( Shadow shadow )
    {
      m_ActiveShadow = shadow;
    }

    /// <summary>
    /// Sets the object that what is drawn next belongs to, for hit testing.
    /// </summary>
    public void SetEventSink( IObjectEventSink eventSink, int nIndex )
    {
      m_EventSink = eventSink;
      m_nEventSinkIndex = nIndex;
    }

    #endregion

    #region Rendering

    /// <summary>
    /// Renders the chart into the bitmap. Formats GDI+ cannot draw on (16 bits) get the chart
    /// drawn on a 32 bit copy first.
    /// </summary>
    public override void RenderToBitmap( Bitmap bitmap )
    {
      if( bitmap.PixelFormat == PixelFormat.Format32bppArgb || bitmap.PixelFormat == PixelFormat.Format32bppRgb ||
        bitmap.PixelFormat == PixelFormat.Format24bppRgb )
      {
        using( Graphics graphics = Graphics.FromImage( bitmap ) )
        {
          RenderToGraphics( graphics, bitmap.Size );
        }

        return;
      }

      using( Bitmap copy = new Bitmap( bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb ) )
      {
        RenderToBitmap( copy );
        CopyPixels( copy, bitmap );
      }
    }

    /// <summary>
    /// Renders the chart as an SVG document: what is drawn on a bitmap of the given size is
    /// recorded as SVG paths and texts.
    /// </summary>
    public override string RenderSVGDocument( Size dimensions, SVGRenderSettings svgRenderSettings )
    {
      m_SVGWriter = new SVGWriter();

      try
      {
        using( Bitmap bitmap = new Bitmap( dimensions.Width, dimensions.Height, PixelFormat.Format32bppArgb ) )
        {
          RenderToBitmap( bitmap );
        }

        return m_SVGWriter.GetDocument( dimensions );
      }
      finally
      {
        m_SVGWriter = null;
      }
    }

    /// <summary>
    /// Renders the chart on a Graphics whose surface has the given size.
    /// </summary>
    internal void RenderToGraphics( Graphics graphics, Size size )
    {
      RenderSurface oldSurface = m_RenderSurface;
      Graphics oldGraphics = m_Graphics;

      m_RenderSurface = new RenderSurface( size );
      m_Graphics = graphics;
      m_Graphics.SmoothingMode = m_SmoothingMode;

      try
      {
        OnRender();
      }
      finally
      {
        m_RenderSurface = oldSurface;
        m_Graphics = oldGraphics;
      }
    }

    /// <summary>
    /// Copies the pixels of a bitmap into a bitmap of another format, both locked as 32 bit
    /// pixels (GDI+ converts them when the target is unlocked). A 16 bit target gets the colours
    /// brought to its 5 bits of red and blue and 6 (5-5-5: 5) of green.
    /// </summary>
    internal static void CopyPixels( Bitmap source, Bitmap target )
    {
      System.Drawing.Rectangle rc = new System.Drawing.Rectangle( 0, 0, target.Width, target.Height );
      BitmapData sourceData = source.LockBits( rc, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
      BitmapData targetData = target.LockBits( rc, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb );
      byte[] arrRow = new byte[ rc.Width * 4 ];
      bool b16Bits = Image.GetPixelFormatSize( target.PixelFormat ) == 16;
      int nGreenBits = ( target.PixelFormat == PixelFormat.Format16bppRgb565 ) ? 6 : 5;

      for( int y = 0; y < rc.Height; y++ )
      {
        System.Runtime.InteropServices.Marshal.Copy( new IntPtr( sourceData.Scan0.ToInt64() + y * sourceData.Stride ), arrRow, 0, arrRow.Length );

        // Blue, green, red and alpha bytes.
        for( int i = 0; b16Bits && i < arrRow.Length; i += 4 )
        {
          arrRow[ i ] = ToLevel( arrRow[ i ], 5 );
          arrRow[ i + 1 ] = ToLevel( arrRow[ i + 1 ], nGreenBits );
          arrRow[ i + 2 ] = ToLevel( arrRow[ i + 2 ], 5 );
        }

        System.Runtime.InteropServices.Marshal.Copy( arrRow, 0, new IntPtr( targetData.Scan0.ToInt64() + y * targetData.Stride ), arrRow.Length );
      }

      source.UnlockBits( sourceData );
      target.UnlockBits( targetData );
    }

    /// <summary>
    /// The colour byte kept to its nBits high bits, which are repeated below them (so that 0
    /// and 255 stay as they are).
    /// </summary>
    private static byte ToLevel( byte nValue, int nBits )
    {
      int nLevel = nValue >> ( 8 - nBits );

      return (byte) ( ( nLevel << ( 8 - nBits ) ) | ( nLevel >> ( 2 * nBits - 8 ) ) );
    }

    #endregion

    #region Drawing helpers

    /// <summary>
    /// Fills a path with the active fill effect, spread over the given bounds.
    /// </summary>
    internal void FillPath( GraphicsPath path, RectangleF bounds )
    {
      FillEffect fe = m_ActiveFillEffect;

      if( fe == null )
      {
        return;
      }

      switch( fe.Type )
      {
        case FillEffectType.Solid:
          using( Brush brush = new SolidBrush( fe.Color ) )
          {
            m_Graphics.FillPath( brush, path );
          }
          break;

        case FillEffectType.Gradient:
          if( bounds.Width > 0 && bounds.Height > 0 )
          {
            using( Brush brush = new LinearGradientBrush( bounds, fe.BeginColor, fe.EndColor, fe.GradientStyle ) )
            {
              m_Graphics.FillPath( brush, path );
            }
          }
          break;

        case FillEffectType.AdvancedGradient:
          if( bounds.Width > 0 && bounds.Height > 0 && fe.AdvancedGradient != null && fe.AdvancedGradient.Length > 1 )
          {
            using( LinearGradientBrush brush = new LinearGradientBrush( bounds, fe.BeginColor, fe.EndColor, fe.GradientStyle ) )
            {
              ColorBlend blend = new ColorBlend( fe.AdvancedGradient.Length );
              blend.Colors = fe.AdvancedGradient;

              for( int i = 0; i < blend.Positions.Length; i++ )
              {
                blend.Positions[ i ] = (float) i / ( blend.Positions.Length - 1 );
              }

              brush.InterpolationColors = blend;
              m_Graphics.FillPath( brush, path );
            }
          }
          break;

        case FillEffectType.Hatch:
          // The hatch lines take the begin colour, the space between them the end colour.
          using( Brush brush = new HatchBrush( fe.HatchStyle, fe.BeginColor, fe.EndColor ) )
          {
            m_Graphics.FillPath( brush, path );
          }
          break;

        case FillEffectType.Image:
          if( fe.Bitmap != null && bounds.Width > 0 && bounds.Height > 0 )
          {
            using( TextureBrush brush = new TextureBrush( fe.Bitmap ) )
            {
              brush.TranslateTransform( bounds.X, bounds.Y );

              // Tiled images keep their size; every other mapping stretches the image over the bounds.
              if( fe.Mapping != System.Windows.Forms.ImageLayout.Tile )
              {
                brush.ScaleTransform( bounds.Width / fe.Bitmap.Width, bounds.Height / fe.Bitmap.Height );
              }

              m_Graphics.FillPath( brush, path );
            }
          }
          break;
      }

      RecordSelectionArea( path, 0 );

      // An SVG document gets solid and gradient fills; the others are filled with their first
      // colour.
      if( m_SVGWriter != null && fe.Type == FillEffectType.Gradient && bounds.Width > 0 && bounds.Height > 0 )
      {
        m_SVGWriter.AddGradientPath( path, m_Graphics.Transform, bounds, fe.GradientStyle, fe.BeginColor, fe.EndColor );
      }
      else if( m_SVGWriter != null )
      {
        m_SVGWriter.AddPath( path, m_Graphics.Transform, ( fe.Type == FillEffectType.Solid ) ? fe.Color : fe.BeginColor, Color.Empty, 0 );
      }
    }

    /// <summary>
    /// Outlines a path with the active pen.
    /// </summary>
    internal void DrawPath( GraphicsPath path )
    {
      if( m_ActivePen.PrimaryPen != null )
      {
        m_Graphics.DrawPath( m_ActivePen.PrimaryPen, path );
        RecordSelectionArea( path, m_ActivePen.PrimaryPen.Width );

        if( m_SVGWriter != null )
        {
          m_SVGWriter.AddPath( path, m_Graphics.Transform, Color.Empty, m_ActivePen.PrimaryPen.Color, m_ActivePen.PrimaryPen.Width );
        }
      }
    }

    /// <summary>
    /// Draws a line with the active pen.
    /// </summary>
    internal void DrawLine( PointF v1, PointF v2 )
    {
      if( m_ActivePen.PrimaryPen != null )
      {
        m_Graphics.DrawLine( m_ActivePen.PrimaryPen, v1, v2 );

        if( m_arrRecordedAreas != null || m_SVGWriter != null )
        {
          using( GraphicsPath path = new GraphicsPath() )
          {
            path.AddLine( v1, v2 );
            RecordSelectionArea( path, m_ActivePen.PrimaryPen.Width );

            if( m_SVGWriter != null )
            {
              m_SVGWriter.AddPath( path, m_Graphics.Transform, Color.Empty, m_ActivePen.PrimaryPen.Color, m_ActivePen.PrimaryPen.Width );
            }
          }
        }
      }
    }

    /// <summary>
    /// Draws the shadow of a path with the active shadow.
    /// </summary>
    internal void RenderShadowPath( GraphicsPath path )
    {
      if( !CastsShadow() )
      {
        return;
      }

      GraphicsState state = m_Graphics.Save();
      m_Graphics.TranslateTransform( c_fShadowOffset, c_fShadowOffset );

      using( Brush brush = new SolidBrush( c_ShadowColor ) )
      {
        m_Graphics.FillPath( brush, path );
      }

      m_Graphics.Restore( state );
    }

    /// <summary>
    /// Draws the shadow of a line with the active shadow.
    /// </summary>
    internal void RenderLineShadow( PointF v1, PointF v2, LineProperties lineProps )
    {
      if( !CastsShadow() || lineProps == null || !lineProps.CanRender() )
      {
        return;
      }

      using( Pen pen = new Pen( c_ShadowColor, lineProps.Width * m_fScale2DObjects ) )
      {
        m_Graphics.DrawLine( pen, v1.X + c_fShadowOffset, v1.Y + c_fShadowOffset, v2.X + c_fShadowOffset, v2.Y + c_fShadowOffset );
      }
    }

    /// <summary>
    /// True when the active shadow is drawn: a solid shadow, on a device that draws shadows.
    /// </summary>
    private bool CastsShadow()
    {
      Shadow shadow = m_ActiveShadow as Shadow;
      ChartSceneBaseGDI scene = this as ChartSceneBaseGDI;

      if( scene != null && scene.RenderMode != DeviceRenderMode.Normal )
      {
        return false;
      }

      return shadow != null && shadow.Type == ShadowType.Solid;
    }

    #endregion

    #region Hit testing

    /// <summary>
    /// Returns the object drawn topmost at the client point. The chart is rendered off screen at
    /// the surface size while each shape drawn with an event sink is recorded in device pixels;
    /// with CacheSelectionRendering the record is kept until the device is invalidated or resized.
    /// </summary>
    public override EventSinkDescription GetSelectedObject( int x, int y )
    {
      Size size = CameraSurfaceDimensions;

      if( size.Width <= 0 || size.Height <= 0 )
      {
        return new EventSinkDescription();
      }

      if( !m_bCacheSelectionRendering || m_arrSelectionAreas == null || m_SelectionSize != size )
      {
        m_arrRecordedAreas = new ArrayList();
        m_EventSink = null;

        try
        {
          using( Bitmap bitmap = new Bitmap( 1, 1 ) )
          using( Graphics graphics = Graphics.FromImage( bitmap ) )
          {
            RenderToGraphics( graphics, size );
          }

          m_arrSelectionAreas = m_arrRecordedAreas;
          m_SelectionSize = size;
        }
        finally
        {
          m_arrRecordedAreas = null;
        }
      }

      for( int i = m_arrSelectionAreas.Count - 1; i >= 0; i-- )
      {
        SelectionArea area = (SelectionArea) m_arrSelectionAreas[ i ];

        if( area.Contains( x, y ) )
        {
          return new EventSinkDescription( area.m_EventSink, area.m_nID );
        }
      }

      return new EventSinkDescription();
    }

    /// <summary>
    /// Drops the recorded selection before the control is repainted.
    /// </summary>
    public override void Invalidate()
    {
      m_arrSelectionAreas = null;
      base.Invalidate();
    }

    /// <summary>
    /// While the selection is recorded, adds the path (filled when fPenWidth is 0, else its
    /// outline) in device pixels with the active event sink.
    /// </summary>
    private void RecordSelectionArea( GraphicsPath path, float fPenWidth )
    {
      if( m_arrRecordedAreas == null || m_EventSink == null )
      {
        return;
      }

      SelectionArea area = new SelectionArea();
      area.m_Path = (GraphicsPath) path.Clone();
      area.m_fPenWidth = fPenWidth;
      area.m_EventSink = m_EventSink;
      area.m_nID = m_nEventSinkIndex;

      using( Matrix transform = m_Graphics.Transform )
      {
        area.m_Path.Transform( transform );
      }

      m_arrRecordedAreas.Add( area );
    }

    /// <summary>
    /// A shape recorded for hit testing and the object it was drawn for.
    /// </summary>
    private class SelectionArea
    {
      public GraphicsPath m_Path;
      public float m_fPenWidth;
      public IObjectEventSink m_EventSink;
      public int m_nID;

      /// <summary>
      /// True when the point is inside the filled shape, or within a few pixels of the outline.
      /// </summary>
      public bool Contains( int x, int y )
      {
        if( m_fPenWidth == 0 )
        {
          return m_Path.IsVisible( x, y );
        }

        using( Pen pen = new Pen( Color.Black, Math.Max( m_fPenWidth, 5 ) ) )
        {
          return m_Path.IsOutlineVisible( x, y, pen );
        }
      }
    }

    #endregion

    #region Fields

    /// <summary>The shapes recorded at the last selection render, topmost last; null when none is kept.</summary>
    private ArrayList m_arrSelectionAreas;

    /// <summary>The surface size of the recorded selection.</summary>
    private Size m_SelectionSize;

    /// <summary>The list shapes are recorded in during the selection render; null otherwise.</summary>
    private ArrayList m_arrRecordedAreas;

    /// <summary>Offset of shadows from what casts them, in pixels.</summary>
    private const float c_fShadowOffset = 4;

    /// <summary>Colour of shadows (half transparent black).</summary>
    private static readonly Color c_ShadowColor = Color.FromArgb( 128, 0, 0, 0 );

    /// <summary>Records what is drawn as SVG while an SVG document is rendered; null otherwise.</summary>
    internal SVGWriter m_SVGWriter;

    /// <summary>The Graphics being drawn on.</summary>
    internal Graphics m_Graphics;

    /// <summary>The pen of the active line properties.</summary>
    internal GDIPen m_ActivePen;

    /// <summary>The active fill effect.</summary>
    internal FillEffect m_ActiveFillEffect;

    /// <summary>The active shadow.</summary>
    internal ShadowBase m_ActiveShadow;

    /// <summary>The object hit testing reports for what is drawn next.</summary>
    internal IObjectEventSink m_EventSink;

    /// <summary>The index passed with the event sink.</summary>
    internal int m_nEventSinkIndex;

    private SmoothingMode m_SmoothingMode;
    private Line m_Line;
    private ChartRectangle m_Rectangle;
    private ShapeBase m_Ellipse;
    private ShapeBase m_Triangle;
    private ShapeBase m_InvertedTriangle;
    private ShapeBase m_Cross;
    private ShapeBase m_DiagonalCross;
    private ShapeBase m_Diamond;
    private ShapeBase m_Pentagram;

    #endregion
  }
}
