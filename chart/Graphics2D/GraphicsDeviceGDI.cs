using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;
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
      m_bStripBorder = false;

      if( m_ActivePen.PrimaryPen != null )
      {
        m_ActivePen.PrimaryPen.Dispose();
        m_ActivePen.PrimaryPen = null;
      }

      if( lineProps != null && lineProps.CanRender() )
      {
        m_ActivePen.PrimaryPen = new Pen( lineProps.Color, lineProps.Width );
      }
    }

    /// <summary>
    /// Activates the line properties for a border drawn in the given shape.
    /// </summary>
    public void ActivateLineProperties( object lineProps, LineShape shape )
    {
      ActivateLineProperties( (LineProperties) lineProps, RenderScaling.NONE );
      m_bStripBorder = ( shape == LineShape.Strip );
    }

    /// <summary>
    /// Makes the shadow the one shapes cast; null casts none.
    /// </summary>
    public void ActivateShadow( ShadowBase shadow )
    {
      m_ActiveShadow = shadow;
    }

    /// <summary>
    /// Makes the pen that line shadows are drawn with from the shadow.
    /// </summary>
    public void ActivateShadowPen( Shadow shadow )
    {
      throw new NotImplementedException();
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

        default:
          throw new NotImplementedException();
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
      }
    }

    /// <summary>
    /// Draws the shadow of a path with the active shadow.
    /// </summary>
    internal void RenderShadowPath( GraphicsPath path )
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Draws the shadow of a line with the active shadow.
    /// </summary>
    internal void RenderLineShadow( PointF v1, PointF v2, LineProperties lineProps )
    {
      throw new NotImplementedException();
    }

    #endregion

    #region Fields

    /// <summary>The Graphics being drawn on.</summary>
    internal Graphics m_Graphics;

    /// <summary>The pen of the active line properties.</summary>
    internal GDIPen m_ActivePen;

    /// <summary>The active fill effect.</summary>
    internal FillEffect m_ActiveFillEffect;

    /// <summary>The active shadow.</summary>
    internal ShadowBase m_ActiveShadow;

    /// <summary>True when borders are drawn as a strip (see LineShape).</summary>
    internal bool m_bStripBorder;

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
