// Stand-in for the OpenGL renderer: it takes the calls and draws nothing.
// Primitives handed to it are kept in RecordedPrimitives so that callers can be checked.
using System;
using System.Collections.Generic;
using System.Drawing;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// OpenGL render device: the base of the GL scene. It owns one shared instance of each
  /// primitive; callers set a primitive's geometry and render it.
  /// </summary>
  public class GLDevice : GraphicsDeviceBase
  {
    #region Fields

    private List<GLPrimitiveRecord> m_arrRecordedPrimitives = new List<GLPrimitiveRecord>();
    private FillEffect m_FillEffect;
    private LineProperties m_LineProperties;
    private RenderPass m_CurrentPass;
    private bool m_bAlphaPassIsRequested;
    private GLCamera m_Camera = new GLCamera();

    private GLBar m_Bar;
    private GLAxisParallelPrimitive m_Cone;
    private GLAxisParallelPrimitive m_InvertedCone;
    private GLAxisParallelPrimitive m_Pyramid;
    private GLAxisParallelPrimitive m_InvertedPyramid;
    private GLAxisParallelPrimitive m_Cylinder;
    private GLAxisParallelPrimitive m_Sphere;
    private GLAxisParallelPrimitive m_Sphere1;
    private GLAxisParallelPrimitive m_Sphere2;
    private GLAxisParallelPrimitive m_Sphere3;
    private GLEllipse m_Ellipse;
    private GLAxisParallelPrimitive m_Cross;
    private GLAxisParallelPrimitive m_DiagonalCross;
    private GLAxisParallelPrimitive m_Star;
    private GLEdgeBar m_SmoothEdgeBar;
    private GLEdgeBar m_CutEdgeBar;
    private GLIntersectedPrimitive m_IntersectedCone;
    private GLIntersectedPrimitive m_IntersectedPyramid;
    private GLAxisParallelPrimitive m_Rectangle2D;
    private GLAxisParallelPrimitive m_Ellipse2D;
    private GLAxisParallelPrimitive m_Diamond2D;
    private GLAxisParallelPrimitive m_Triangle2D;
    private GLAxisParallelPrimitive m_InvertedTriangle2D;
    private GLSegmentPrimitive m_Pie;
    private GLSegmentPrimitive m_SmoothEdgePie;
    private GLSegmentPrimitive m_TorusSegment;
    private GLLine m_Line;
    private GLLineArray m_LineArray;
    private GLPoint m_Point;
    private GLTriangle m_Triangle;
    private GLTriangle m_Triangle2S;
    private GLQuad m_Quad;
    private GLQuad m_Quad2S;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the device and its shared primitives.
    /// </summary>
    public GLDevice()
    {
      m_Bar = new GLBar(this);
      m_Cone = new GLAxisParallelPrimitive(this, "Cone");
      m_InvertedCone = new GLAxisParallelPrimitive(this, "InvertedCone");
      m_Pyramid = new GLAxisParallelPrimitive(this, "Pyramid");
      m_InvertedPyramid = new GLAxisParallelPrimitive(this, "InvertedPyramid");
      m_Cylinder = new GLAxisParallelPrimitive(this, "Cylinder");
      m_Sphere = new GLAxisParallelPrimitive(this, "Sphere");
      m_Sphere1 = new GLAxisParallelPrimitive(this, "Sphere1");
      m_Sphere2 = new GLAxisParallelPrimitive(this, "Sphere2");
      m_Sphere3 = new GLAxisParallelPrimitive(this, "Sphere3");
      m_Ellipse = new GLEllipse(this);
      m_Cross = new GLAxisParallelPrimitive(this, "Cross");
      m_DiagonalCross = new GLAxisParallelPrimitive(this, "DiagonalCross");
      m_Star = new GLAxisParallelPrimitive(this, "Star");
      m_SmoothEdgeBar = new GLEdgeBar(this, "SmoothEdgeBar");
      m_CutEdgeBar = new GLEdgeBar(this, "CutEdgeBar");
      m_IntersectedCone = new GLIntersectedPrimitive(this, "IntersectedCone");
      m_IntersectedPyramid = new GLIntersectedPrimitive(this, "IntersectedPyramid");
      m_Rectangle2D = new GLAxisParallelPrimitive(this, "Rectangle2D");
      m_Ellipse2D = new GLAxisParallelPrimitive(this, "Ellipse2D");
      m_Diamond2D = new GLAxisParallelPrimitive(this, "Diamond2D");
      m_Triangle2D = new GLAxisParallelPrimitive(this, "Triangle2D");
      m_InvertedTriangle2D = new GLAxisParallelPrimitive(this, "InvertedTriangle2D");
      m_Pie = new GLSegmentPrimitive(this, "Pie");
      m_SmoothEdgePie = new GLSegmentPrimitive(this, "SmoothEdgePie");
      m_TorusSegment = new GLSegmentPrimitive(this, "TorusSegment");
      m_Line = new GLLine(this);
      m_LineArray = new GLLineArray(this);
      m_Point = new GLPoint(this);
      m_Triangle = new GLTriangle(this, "Triangle");
      m_Triangle2S = new GLTriangle(this, "Triangle2S");
      m_Quad = new GLQuad(this, "Quad");
      m_Quad2S = new GLQuad(this, "Quad2S");
    }

    #endregion

    #region Recording

    /// <summary>
    /// Primitives handed to the device, in call order.
    /// </summary>
    public List<GLPrimitiveRecord> RecordedPrimitives
    {
      get { return m_arrRecordedPrimitives; }
    }

    /// <summary>
    /// Records a primitive with the active fill colour, or line colour for a border.
    /// </summary>
    internal void Record(string sKind, bool bBorder, Vector[] arrVertices, string sText = null)
    {
      Color color = Color.Empty;
      if (bBorder)
      {
        if (m_LineProperties != null)
        {
          color = m_LineProperties.Color;
        }
      }
      else if (m_FillEffect != null)
      {
        color = m_FillEffect.Color;
      }
      m_arrRecordedPrimitives.Add(new GLPrimitiveRecord(sKind, bBorder, arrVertices, color, sText));
    }

    #endregion

    #region Primitives

    /// <summary>Box primitive.</summary>
    public GLBar Bar { get { return m_Bar; } }
    /// <summary>Cone primitive.</summary>
    public GLAxisParallelPrimitive Cone { get { return m_Cone; } }
    /// <summary>Cone pointing down.</summary>
    public GLAxisParallelPrimitive InvertedCone { get { return m_InvertedCone; } }
    /// <summary>Pyramid primitive.</summary>
    public GLAxisParallelPrimitive Pyramid { get { return m_Pyramid; } }
    /// <summary>Pyramid pointing down.</summary>
    public GLAxisParallelPrimitive InvertedPyramid { get { return m_InvertedPyramid; } }
    /// <summary>Cylinder primitive.</summary>
    public GLAxisParallelPrimitive Cylinder { get { return m_Cylinder; } }
    /// <summary>Sphere (ellipsoid) primitive.</summary>
    public GLAxisParallelPrimitive Sphere { get { return m_Sphere; } }
    /// <summary>Sphere of the first level of detail.</summary>
    public GLAxisParallelPrimitive Sphere1 { get { return m_Sphere1; } }
    /// <summary>Sphere of the second level of detail.</summary>
    public GLAxisParallelPrimitive Sphere2 { get { return m_Sphere2; } }
    /// <summary>Sphere of the third level of detail.</summary>
    public GLAxisParallelPrimitive Sphere3 { get { return m_Sphere3; } }
    /// <summary>Ellipse primitive.</summary>
    public GLEllipse Ellipse { get { return m_Ellipse; } }
    /// <summary>Upright cross.</summary>
    public GLAxisParallelPrimitive Cross { get { return m_Cross; } }
    /// <summary>Diagonal cross.</summary>
    public GLAxisParallelPrimitive DiagonalCross { get { return m_DiagonalCross; } }
    /// <summary>Star.</summary>
    public GLAxisParallelPrimitive Star { get { return m_Star; } }
    /// <summary>Box with smoothed edges.</summary>
    public GLEdgeBar SmoothEdgeBar { get { return m_SmoothEdgeBar; } }
    /// <summary>Box with cut edges.</summary>
    public GLEdgeBar CutEdgeBar { get { return m_CutEdgeBar; } }
    /// <summary>Slice of a cone.</summary>
    public GLIntersectedPrimitive IntersectedCone { get { return m_IntersectedCone; } }
    /// <summary>Slice of a pyramid.</summary>
    public GLIntersectedPrimitive IntersectedPyramid { get { return m_IntersectedPyramid; } }
    /// <summary>Flat rectangle (legend marks).</summary>
    public GLAxisParallelPrimitive Rectangle2D { get { return m_Rectangle2D; } }
    /// <summary>Flat ellipse (legend marks).</summary>
    public GLAxisParallelPrimitive Ellipse2D { get { return m_Ellipse2D; } }
    /// <summary>Flat diamond (legend marks).</summary>
    public GLAxisParallelPrimitive Diamond2D { get { return m_Diamond2D; } }
    /// <summary>Flat triangle (legend marks).</summary>
    public GLAxisParallelPrimitive Triangle2D { get { return m_Triangle2D; } }
    /// <summary>Flat triangle pointing down (legend marks).</summary>
    public GLAxisParallelPrimitive InvertedTriangle2D { get { return m_InvertedTriangle2D; } }
    /// <summary>Pie slice.</summary>
    public GLSegmentPrimitive Pie { get { return m_Pie; } }
    /// <summary>Pie slice with smoothed edges.</summary>
    public GLSegmentPrimitive SmoothEdgePie { get { return m_SmoothEdgePie; } }
    /// <summary>Torus segment.</summary>
    public GLSegmentPrimitive TorusSegment { get { return m_TorusSegment; } }
    /// <summary>Line segment.</summary>
    public GLLine Line { get { return m_Line; } }
    /// <summary>Batch of line segments.</summary>
    public GLLineArray LineArray { get { return m_LineArray; } }
    /// <summary>Single point.</summary>
    public GLPoint Point { get { return m_Point; } }
    /// <summary>Triangle.</summary>
    public GLTriangle Triangle { get { return m_Triangle; } }
    /// <summary>Triangle lit on both sides.</summary>
    public GLTriangle Triangle2S { get { return m_Triangle2S; } }
    /// <summary>Quadrilateral.</summary>
    public GLQuad Quad { get { return m_Quad; } }
    /// <summary>Quadrilateral lit on both sides.</summary>
    public GLQuad Quad2S { get { return m_Quad2S; } }

    #endregion

    #region State

    /// <summary>
    /// Camera of the device.
    /// </summary>
    public GLCamera Camera
    {
      get { return m_Camera; }
    }

    /// <summary>
    /// Pass being rendered.
    /// </summary>
    public RenderPass CurrentPass
    {
      get { return m_CurrentPass; }
      set { m_CurrentPass = value; }
    }

    /// <summary>
    /// Set by series that hold translucent parts, so that an alpha pass follows.
    /// </summary>
    public bool AlphaPassIsRequested
    {
      get { return m_bAlphaPassIsRequested; }
      set { m_bAlphaPassIsRequested = value; }
    }

    /// <summary>
    /// Texture of the active fill effect; the stand-in has none.
    /// </summary>
    public Texture CurrentTexture
    {
      get { return null; }
    }

    /// <summary>
    /// Size of the camera viewport: the surface less the viewport margins.
    /// </summary>
    public Size CameraSurfaceDimensions
    {
      get
      {
        if (m_RenderSurface == null)
        {
          return Size.Empty;
        }
        Size size = m_RenderSurface.SurfaceDimensions;
        return new Size(size.Width - (int)(m_CameraViewportMargin.Left + m_CameraViewportMargin.Right),
          size.Height - (int)(m_CameraViewportMargin.Top + m_CameraViewportMargin.Bottom));
      }
    }

    /// <summary>
    /// Render mode; the stand-in always renders normally.
    /// </summary>
    public DeviceRenderMode RenderMode
    {
      get { return DeviceRenderMode.Normal; }
    }

    #endregion

    #region Rendering

    /// <summary>
    /// Binds the device to a control and runs the frame each time the control paints.
    /// </summary>
    public override void Init(bool bExpose, System.Windows.Forms.Control ctrl, Size clientSize, int nBitsPerPixel, bool bTransparentBackground)
    {
      UnhookControl();
      base.Init(bExpose, ctrl, clientSize, nBitsPerPixel, bTransparentBackground);
      ctrl.Paint += new System.Windows.Forms.PaintEventHandler(OnControlPaint);
    }

    /// <summary>
    /// Unbinds the device from its control.
    /// </summary>
    public override void Dispose()
    {
      UnhookControl();
      base.Dispose();
    }

    private void UnhookControl()
    {
      if (m_Control != null)
      {
        m_Control.Paint -= new System.Windows.Forms.PaintEventHandler(OnControlPaint);
      }
    }

    private void OnControlPaint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      m_RenderSurface = new RenderSurface(m_Control.ClientSize);
      OnRender();
    }

    /// <summary>
    /// True when the device renders to a bitmap rather than into the control's window.
    /// </summary>
    public bool IsBitmapRenderSurface()
    {
      return !m_bExpose;
    }

    /// <summary>
    /// Runs the frame on a surface of the bitmap's size. The stand-in leaves the bitmap as it is.
    /// </summary>
    public override void RenderToBitmap(Bitmap bitmap)
    {
      RenderSurface oldSurface = m_RenderSurface;
      bool bOldExpose = m_bExpose;
      m_RenderSurface = new RenderSurface(bitmap.Size);
      m_bExpose = false;
      try
      {
        OnRender();
      }
      finally
      {
        m_RenderSurface = oldSurface;
        m_bExpose = bOldExpose;
      }
    }

    #endregion

    #region Render state

    /// <summary>Makes the fill effect the active one.</summary>
    public void ActivateFillEffect(FillEffect fillEffect)
    {
      m_FillEffect = fillEffect;
    }

    /// <summary>Makes the line properties the active ones.</summary>
    public void ActivateLineProperties(LineProperties lineProps)
    {
      m_LineProperties = lineProps;
    }

    /// <summary>Sets the polygon offset that keeps the lines of lineProps visible on fills.</summary>
    public void ActivateOffsetNF(LineProperties lineProps)
    {
    }

    /// <summary>Whether the fill effect can be drawn.</summary>
    public bool CanRenderFE(FillEffect fillEffect)
    {
      return fillEffect != null;
    }

    /// <summary>Sets up the lights; the stand-in records each light of an enabled model (position, diffuse colour).</summary>
    public void ActivateLightModel(LightModel lightModel)
    {
      if (!lightModel.m_bEnableLighting)
      {
        return;
      }
      foreach (LightSource lightSource in lightModel.m_LightSources)
      {
        m_arrRecordedPrimitives.Add(new GLPrimitiveRecord("Light", false, new Vector[] { lightSource.m_Position }, lightSource.m_Diffuse));
      }
    }

    /// <summary>Attributes what follows to the event sink (hit testing).</summary>
    public void SetEventSink(IObjectEventSink eventSink, int nSubObject)
    {
    }

    /// <summary>Starts 2D drawing over the scene.</summary>
    public void Activate2DRendering()
    {
    }

    /// <summary>Ends 2D drawing.</summary>
    public void Deactivate2DRendering()
    {
    }

    /// <summary>Starts drawing 2D lines.</summary>
    public void Activate2DLines(bool bSmooth)
    {
    }

    /// <summary>Ends drawing 2D lines.</summary>
    public void Deactivate2DLines()
    {
    }

    /// <summary>Starts drawing 2D polygons.</summary>
    public void Activate2DPolygons(bool bTransparent)
    {
    }

    /// <summary>Ends drawing 2D polygons.</summary>
    public void Deactivate2DPolygons()
    {
    }

    /// <summary>Starts the solid pass.</summary>
    public void ActivatePolygonRendering()
    {
    }

    /// <summary>Ends the solid pass.</summary>
    public void DeactivatePolygonRendering()
    {
    }

    /// <summary>Starts the alpha pass.</summary>
    public void ActivateAlphaRendering()
    {
    }

    /// <summary>Ends the alpha pass.</summary>
    public void DeactivateAlphaRendering()
    {
    }

    /// <summary>Starts the line pass.</summary>
    public void ActivateLineRendering()
    {
    }

    /// <summary>Ends the line pass.</summary>
    public void DeactivateLineRendering()
    {
    }

    /// <summary>
    /// Text output: draws the text in the rectangle (under the current transform) with the
    /// active fill effect. The stand-in records a "Text" primitive: the rectangle's corners, the
    /// fill colour and the text.
    /// </summary>
    public void RenderText(string sText, Font font, RectangleF rect, StringFormat stringFormat)
    {
      Record("Text", false, new Vector[] { new Vector(rect.Left, rect.Top, 0), new Vector(rect.Right, rect.Bottom, 0) }, sText);
    }

    /// <summary>Sends the queued vertices.</summary>
    public void FlushArrays()
    {
    }

    /// <summary>Saves the model transform.</summary>
    public void BeginTransform()
    {
    }

    /// <summary>Restores the model transform.</summary>
    public void EndTransform()
    {
    }

    /// <summary>Moves the model; recorded as a "Translation" to (x, y, z).</summary>
    public void SetTranslationNF(float x, float y, float z)
    {
      Record("Translation", false, new Vector[] { new Vector(x, y, z) });
    }

    /// <summary>Rotates the model by the angle in degrees around the axis (x, y, z); recorded as a "Rotation" about that axis.</summary>
    public void SetRotationNF(float fAngle, float x, float y, float z)
    {
      Record("Rotation", false, new Vector[] { new Vector(x, y, z) });
    }

    /// <summary>Turns a clip plane on: it keeps the side of the point that the normal faces. Recorded as a "ClipPlane" with the point and the normal.</summary>
    public void EnableClipPlaneNF(int nPlane, Vector vPoint, Vector vNormal)
    {
      Record("ClipPlane", false, new Vector[] { vPoint, vNormal });
    }

    /// <summary>Turns a clip plane off.</summary>
    public void DisableClipPlaneNF(int nPlane)
    {
    }

    /// <summary>Sets the polygon offset.</summary>
    public void PolygonOffsetNF(float fFactor, float fUnits)
    {
    }

    /// <summary>Turns the polygon offset on.</summary>
    public void EnablePolygonOffsetNF()
    {
    }

    /// <summary>Turns the polygon offset off.</summary>
    public void DisablePolygonOffsetNF()
    {
    }

    /// <summary>Makes vertex colours drive the material.</summary>
    public void EnableColorMaterialNF()
    {
    }

    /// <summary>Stops vertex colours driving the material.</summary>
    public void DisableColorMaterialNF()
    {
    }

    /// <summary>Lights both sides of polygons; returns whether culling must be turned off afterwards.</summary>
    public bool EnableTwoSidedRenderingNF()
    {
      return false;
    }

    /// <summary>Lights front sides only again.</summary>
    public void DisableTwoSidedRenderingNF(bool bDisableCulling)
    {
    }

    #endregion
  }
}
