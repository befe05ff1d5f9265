using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// How a chart is looked at: projection, elevation, rotation, zoom, depth offsets and the
  /// margins of the chart inside the control.
  /// </summary>
  [Serializable]
  public class View : ViewBase, ICloneable
  {
    #region Fields

    internal ProjectionType m_Projection = ProjectionType.Perspective;
    internal float m_fElevation = 15.0f;
    internal float m_fRotation = -20.0f;
    internal float m_fViewerRotation;
    internal float m_fZoom = 100.0f;
    internal float m_fXDepth = 0.25f;
    internal float m_fYDepth = 0.25f;
    internal MarginMode m_nMarginMode;
    internal RectangleF m_MarginsRect = new RectangleF( 10, 10, 80, 80 );

    // Projection, elevation, rotation and depth factor (of XDepth/YDepth 0.25) of each
    // PredefinedProjection value up to PerspectiveTilted, in enum order.
    private static readonly float[,] s_arrPredefined = new float[,]
    {
      { 0, 0, 0, 1 }, { 0, 15, 0, 1 }, { 0, 0, -15, 1 }, { 0, 0, 15, 1 },
      { 0, 0, 0, 0.5f }, { 0, 0, -15, 0.5f }, { 0, 0, 15, 0.5f }, { 0, 0, -30, 0.5f },
      { 0, 15, 0, 0.5f }, { 0, 90, 0, 0 },
      { 1, 15, -20, 0 }, { 1, 0, -30, 0 }, { 1, 0, 30, 0 }, { 1, 15, -45, 0 },
      { 1, 35, -20, 0 }, { 1, 25, -35, 0 }
    };

    #endregion

    #region Properties

    /// <summary>
    /// Orthogonal or perspective projection.
    /// </summary>
    public ProjectionType Projection
    {
      get { return m_Projection; }
      set { m_Projection = value; }
    }

    /// <summary>
    /// Elevation of the viewer, in degrees.
    /// </summary>
    public float Elevation
    {
      get { return m_fElevation; }
      set { m_fElevation = value; }
    }

    /// <summary>
    /// Rotation of the chart around its vertical axis, in degrees.
    /// </summary>
    public float Rotation
    {
      get { return m_fRotation; }
      set { m_fRotation = value; }
    }

    /// <summary>
    /// Rotation of the viewer around the viewing direction, in degrees.
    /// </summary>
    public float ViewerRotation
    {
      get { return m_fViewerRotation; }
      set { m_fViewerRotation = value; }
    }

    /// <summary>
    /// Zoom in percent.
    /// </summary>
    public float Zoom
    {
      get { return m_fZoom; }
      set { m_fZoom = value; }
    }

    /// <summary>
    /// Horizontal depth offset of the orthogonal projection (fraction of the chart depth).
    /// </summary>
    public float XDepth
    {
      get { return m_fXDepth; }
      set { m_fXDepth = value; }
    }

    /// <summary>
    /// Vertical depth offset of the orthogonal projection (fraction of the chart depth).
    /// </summary>
    public float YDepth
    {
      get { return m_fYDepth; }
      set { m_fYDepth = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns the margins of the chart inside the control, in percent.
    /// </summary>
    public RectangleF GetMarginsRect()
    {
      return m_MarginsRect;
    }

    /// <summary>
    /// Sets the margins of the chart inside the control, in percent.
    /// </summary>
    public void SetMarginsRect( RectangleF rect )
    {
      m_MarginsRect = rect;
    }

    /// <summary>
    /// Applies one of the predefined projections. HorizontalLeft, HorizontalRight and
    /// VerticalBar only turn the viewer to suit the chart style.
    /// </summary>
    public void SetPredefinedProjection( PredefinedProjection projection )
    {
      switch( projection )
      {
        case PredefinedProjection.HorizontalLeft:
          m_fViewerRotation = 90.0f;
          return;

        case PredefinedProjection.HorizontalRight:
          m_fViewerRotation = 270.0f;
          return;

        case PredefinedProjection.VerticalBar:
          m_fViewerRotation = 0.0f;
          return;
      }

      int nIndex = (int)projection;

      m_Projection = ( s_arrPredefined[ nIndex, 0 ] == 0 ) ? ProjectionType.Orthogonal : ProjectionType.Perspective;
      m_fElevation = s_arrPredefined[ nIndex, 1 ];
      m_fRotation = s_arrPredefined[ nIndex, 2 ];
      m_fXDepth = 0.25f * s_arrPredefined[ nIndex, 3 ];
      m_fYDepth = m_fXDepth;
    }

    /// <summary>
    /// Returns a copy of the view.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    #endregion
  }
}
