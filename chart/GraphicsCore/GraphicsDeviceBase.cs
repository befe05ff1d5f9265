using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore.SVG;
using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Base of the rendering devices (the GDI+ scene and the OpenGL scene). It holds the settings
  /// pushed from the chart settings, the render surface, the interactivity operations, and
  /// projects points through the view. The scenes draw the frame in OnRender.
  /// </summary>
  public class GraphicsDeviceBase
  {
    #region Fields

    /// <summary>True when the background of the control shows through.</summary>
    public bool m_bTransparentBackground;
    /// <summary>True when antialiasing is on.</summary>
    protected internal bool m_bEnableAntialiasing;
    /// <summary>True when jittering (multi-pass antialiasing) is on.</summary>
    protected internal bool m_bEnableJittering;
    /// <summary>Deviation of the jittering passes, in pixels.</summary>
    protected internal float m_fJitteringDeviation;
    /// <summary>Number of jittering passes.</summary>
    protected internal int m_nJitteringSteps;
    /// <summary>True when the selection rendering is cached.</summary>
    protected internal bool m_bCacheSelectionRendering;
    /// <summary>True when large bitmaps are rendered in portions.</summary>
    protected internal bool m_bRenderLargeBitmapsOnPortions;
    /// <summary>Scale of 2D objects (texts, legend cells, markers); 1 by default.</summary>
    public float m_fScale2DObjects = 1.0f;
    /// <summary>Source blending factor.</summary>
    public int m_nSourceFactor;
    /// <summary>Destination blending factor.</summary>
    public int m_nDestinationFactor;
    /// <summary>Margins of the camera viewport inside the surface, in pixels.</summary>
    public RectangleF m_CameraViewportMargin;
    /// <summary>The interactivity operations the device runs.</summary>
    public InteractivityOperationsCollectionBase m_InteractivityOperations;
    /// <summary>The control hosting the device, which the operations call back.</summary>
    public IFormControlCallback m_pFormControlCallback;
    /// <summary>The surface rendered to; null until Init.</summary>
    public RenderSurface m_RenderSurface;
    /// <summary>The control the device was initialised on.</summary>
    protected Control m_Control;
    /// <summary>True when the device renders into the control's window itself.</summary>
    protected bool m_bExpose;
    /// <summary>Draws selection areas.</summary>
    protected SelectionRenderer m_SelectionRenderer;
    /// <summary>Provides fonts to the text drawing.</summary>
    protected ChartTextRenderer m_TextRenderer;

    #endregion

    #region Properties

    /// <summary>Antialiasing on or off.</summary>
    public bool EnableAntialiasing
    {
      get { return m_bEnableAntialiasing; }
      set { m_bEnableAntialiasing = value; }
    }

    /// <summary>Jittering on or off.</summary>
    public bool EnableJittering
    {
      get { return m_bEnableJittering; }
      set { m_bEnableJittering = value; }
    }

    /// <summary>Deviation of the jittering passes, in pixels.</summary>
    public float JitteringDeviation
    {
      get { return m_fJitteringDeviation; }
      set { m_fJitteringDeviation = value; }
    }

    /// <summary>Number of jittering passes.</summary>
    public int JitteringSteps
    {
      get { return m_nJitteringSteps; }
      set { m_nJitteringSteps = value; }
    }

    /// <summary>Caching of the selection rendering.</summary>
    public bool CacheSelectionRendering
    {
      get { return m_bCacheSelectionRendering; }
      set { m_bCacheSelectionRendering = value; }
    }

    /// <summary>Rendering of large bitmaps in portions.</summary>
    public bool RenderLargeBitmapsOnPortions
    {
      get { return m_bRenderLargeBitmapsOnPortions; }
      set { m_bRenderLargeBitmapsOnPortions = value; }
    }

    /// <summary>Scale of 2D objects.</summary>
    public float Scale2DObjects
    {
      get { return m_fScale2DObjects; }
      set { m_fScale2DObjects = value; }
    }

    /// <summary>Transparent background on or off.</summary>
    public bool TransparentBackground
    {
      get { return m_bTransparentBackground; }
      set { m_bTransparentBackground = value; }
    }

    /// <summary>Draws selection areas on this device.</summary>
    public SelectionRenderer SelectionRenderer
    {
      get { return m_SelectionRenderer; }
    }

    /// <summary>Provides the fonts of text styles.</summary>
    public ChartTextRenderer TextRenderer
    {
      get { return m_TextRenderer; }
    }

    #endregion

    #region Initialisation

    /// <summary>
    /// Creates the device and its selection renderer.
    /// </summary>
    public GraphicsDeviceBase()
    {
      m_SelectionRenderer = new SelectionRenderer( this );
      m_TextRenderer = new ChartTextRenderer( this );
    }

    /// <summary>
    /// Binds the device to a control. bExpose tells whether the device renders into the
    /// control's window; the colour depth nBitsPerPixel is not used.
    /// </summary>
    public virtual void Init( bool bExpose, Control ctrl, Size clientSize, int nBitsPerPixel, bool bTransparentBackground )
    {
      UnhookMouse();
      ctrl.MouseDown += new MouseEventHandler( OnControlMouseDown );
      ctrl.MouseMove += new MouseEventHandler( OnControlMouseMove );
      ctrl.MouseUp += new MouseEventHandler( OnControlMouseUp );
      m_bExpose = bExpose;
      m_Control = ctrl;
      m_bTransparentBackground = bTransparentBackground;
      m_pFormControlCallback = ctrl as IFormControlCallback;
      m_RenderSurface = new RenderSurface( clientSize );
    }

    /// <summary>
    /// Releases the surface and the link to the control.
    /// </summary>
    public virtual void Dispose()
    {
      UnhookMouse();
      m_TextRenderer.Clear();
      m_RenderSurface = null;
      m_Control = null;
      m_pFormControlCallback = null;
    }

    #endregion

    #region Mouse

    private void UnhookMouse()
    {
      if( m_Control != null )
      {
        m_Control.MouseDown -= new MouseEventHandler( OnControlMouseDown );
        m_Control.MouseMove -= new MouseEventHandler( OnControlMouseMove );
        m_Control.MouseUp -= new MouseEventHandler( OnControlMouseUp );
      }
    }

    private void OnControlMouseDown( object sender, MouseEventArgs e )
    {
      OnMouseAction( MouseAction.ButtonDown, e );
    }

    private void OnControlMouseMove( object sender, MouseEventArgs e )
    {
      OnMouseAction( MouseAction.Move, e );
    }

    private void OnControlMouseUp( object sender, MouseEventArgs e )
    {
      OnMouseAction( MouseAction.ButtonUp, e );
    }

    /// <summary>
    /// Hands a mouse action to the interactivity operations in order, until one of them stops
    /// relaying it.
    /// </summary>
    private void OnMouseAction( MouseAction nMouseAction, MouseEventArgs e )
    {
      if( m_InteractivityOperations == null )
      {
        return;
      }

      EventDescription eventDescription = new EventDescription();
      eventDescription.m_Device = this;
      eventDescription.m_EventArgs = e;
      eventDescription.m_nMouseAction = nMouseAction;

      foreach( InteractivityOperation operation in m_InteractivityOperations.ToArray() )
      {
        bool bRelayToParent = true;
        operation.OnMouseAction( ref eventDescription, ref bRelayToParent );

        if( !bRelayToParent )
        {
          break;
        }
      }
    }

    #endregion

    #region Rendering

    /// <summary>
    /// Draws the frame; the scenes override it (the base draws nothing).
    /// </summary>
    public virtual void OnRender()
    {
    }

    /// <summary>
    /// Draws what the interactivity operations show over the frame.
    /// </summary>
    public virtual void RenderOverlay()
    {
    }

    /// <summary>
    /// Marks the control for repainting.
    /// </summary>
    public virtual void Invalidate()
    {
      if( m_Control != null )
      {
        m_Control.Invalidate();
      }
    }

    /// <summary>
    /// Makes the device render the chart again.
    /// </summary>
    public virtual void Refresh()
    {
      Invalidate();
    }

    /// <summary>
    /// Renders the chart into the bitmap.
    /// </summary>
    public virtual void RenderToBitmap( Bitmap bitmap )
    {
      RenderSurface oldSurface = m_RenderSurface;
      m_RenderSurface = new RenderSurface( bitmap.Size );

      try
      {
        OnRender();
      }
      finally
      {
        m_RenderSurface = oldSurface;
      }
    }

    /// <summary>
    /// Renders the chart into the bitmap and keeps the bitmap as the device's surface.
    /// </summary>
    public virtual void RenderToBitmapAndLeaveSurface( Bitmap bitmap )
    {
      RenderToBitmap( bitmap );
      m_RenderSurface = new RenderSurface( bitmap.Size );
    }

    /// <summary>
    /// Renders the chart into the bitmap in shades of gray.
    /// </summary>
    public virtual void RenderToGrayBitmap( Bitmap bitmap )
    {
      RenderToBitmap( bitmap );

      // Luminance weights of the RGB channels (ITU-R BT.601).
      ColorMatrix grayMatrix = new ColorMatrix( new float[][]
      {
        new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
        new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
        new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
        new float[] { 0, 0, 0, 1, 0 },
        new float[] { 0, 0, 0, 0, 1 }
      } );

      using( Bitmap copy = (Bitmap) bitmap.Clone() )
      using( ImageAttributes attributes = new ImageAttributes() )
      using( Graphics graphics = Graphics.FromImage( bitmap ) )
      {
        attributes.SetColorMatrix( grayMatrix );
        graphics.DrawImage( copy, new Rectangle( 0, 0, bitmap.Width, bitmap.Height ),
          0, 0, copy.Width, copy.Height, GraphicsUnit.Pixel, attributes );
      }
    }

    /// <summary>
    /// Renders the chart as an SVG document of the given size.
    /// </summary>
    public virtual string RenderSVGDocument( Size dimensions, SVGRenderSettings svgRenderSettings )
    {
      return new SVGWriter().GetDocument( dimensions );
    }

    #endregion

    #region Projection and hit testing

    /// <summary>
    /// Projects a model point to client coordinates (pixels; depth in z) through the view.
    /// </summary>
    public virtual void Project( ViewBase view, ref Vector vecModelPoint, ref Vector vecClientPoint )
    {
      view.ProjectPoint( ref vecModelPoint, ref vecClientPoint );
    }

    /// <summary>
    /// Maps a client point (pixels; depth in z) back to model coordinates through the view.
    /// Returns false when the view has no invertible transform.
    /// </summary>
    public virtual bool UnProject( ViewBase view, ref Vector vecViewPoint, ref Vector vecModelPoint )
    {
      return view.UnProjectPoint( ref vecViewPoint, ref vecModelPoint );
    }

    /// <summary>
    /// Returns the object drawn at the client point; the base device draws nothing, so it finds
    /// none.
    /// </summary>
    public virtual EventSinkDescription GetSelectedObject( int x, int y )
    {
      return new EventSinkDescription();
    }

    #endregion
  }
}
