using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// The camera of the GDI+ scene: it fits the scene (its dimensions and offset in model units)
  /// into the viewport, moves the Graphics origin to the centre of the scene and turns it by the
  /// viewer rotation.
  /// </summary>
  public class CameraGDI
  {
    #region Construction

    /// <summary>
    /// Creates the camera of a scene.
    /// </summary>
    public CameraGDI( ChartSceneBaseGDI scene )
    {
      m_Scene = scene;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Switches the camera transform on or off. With a view, the scene is fitted into the view's
    /// margins, the view is given the model-to-client transform and the origin moves to the
    /// scene centre, turned clockwise by the viewer rotation; without one, what follows is drawn
    /// in surface pixels (legends, labels).
    /// </summary>
    public void Activate( View view, bool bEnable )
    {
      Graphics graphics = m_Scene.m_Graphics;

      graphics.ResetTransform();

      if( !bEnable )
      {
        return;
      }

      if( view != null )
      {
        Fit( view );
        view.SetModelToClientTransform( new float[]
          {
            m_fCos * m_fModelScaleX, m_fSin * m_fModelScaleY, 0, m_fCenterX,
            m_fSin * m_fModelScaleX, -m_fCos * m_fModelScaleY, 0, m_fCenterY,
            0, 0, 1, 0,
            0, 0, 0, 1
          } );
        graphics.TranslateTransform( m_fCenterX, m_fCenterY );
        graphics.RotateTransform( view.m_fViewerRotation );
      }
    }

    /// <summary>
    /// Fits the scene dimensions into the view's margins (percent of the viewport, which is the
    /// camera surface minus the viewport margins) and places the scene centre, moved by the scene
    /// offset. The scale is the same on both axes unless the margin mode is Stretch; the view's
    /// zoom multiplies it.
    /// </summary>
    private void Fit( View view )
    {
      RectangleF rcMargin = m_Scene.m_CameraViewportMargin;
      Size surface = m_Scene.CameraSurfaceDimensions;
      float fWidth = surface.Width - ( rcMargin.Left + rcMargin.Right );
      float fHeight = surface.Height - ( rcMargin.Top + rcMargin.Bottom );
      RectangleF rcPercent = view.GetMarginsRect();
      float fLeft = rcMargin.Left + fWidth * rcPercent.X / 100;
      float fTop = rcMargin.Top + fHeight * rcPercent.Y / 100;

      fWidth = fWidth * rcPercent.Width / 100;
      fHeight = fHeight * rcPercent.Height / 100;

      // The scene turned by the viewer rotation (clockwise on screen) is fitted by its bounding
      // box; once turned past 45 degrees, model x runs along the height and model y along the width.
      double dAngle = view.m_fViewerRotation * Math.PI / 180;
      m_fCos = (float) Math.Cos( dAngle );
      m_fSin = (float) Math.Sin( dAngle );
      float fCos = Math.Abs( m_fCos );
      float fSin = Math.Abs( m_fSin );
      float fSceneWidth = m_vecSceneDimensions.x * fCos + m_vecSceneDimensions.y * fSin;
      float fSceneHeight = m_vecSceneDimensions.x * fSin + m_vecSceneDimensions.y * fCos;

      m_fModelScaleX = ( fSceneWidth > 0 ) ? fWidth / fSceneWidth : 1;
      m_fModelScaleY = ( fSceneHeight > 0 ) ? fHeight / fSceneHeight : 1;

      if( fSin > fCos )
      {
        float fScale = m_fModelScaleX;
        m_fModelScaleX = m_fModelScaleY;
        m_fModelScaleY = fScale;
      }

      if( view.m_nMarginMode != MarginMode.Stretch )
      {
        m_fModelScaleX = m_fModelScaleY = Math.Min( m_fModelScaleX, m_fModelScaleY );
      }

      // The zoom (percent) scales the fitted scene about its centre.
      m_fModelScaleX *= view.Zoom / 100;
      m_fModelScaleY *= view.Zoom / 100;

      float fOffsetX = m_vecSceneOffset.x * m_fModelScaleX;
      float fOffsetY = m_vecSceneOffset.y * m_fModelScaleY;

      m_fCenterX = fLeft + fWidth / 2 + m_fCos * fOffsetX + m_fSin * fOffsetY;
      m_fCenterY = fTop + fHeight / 2 + m_fSin * fOffsetX - m_fCos * fOffsetY;
    }

    #endregion

    #region Fields

    /// <summary>The size of the scene, in model units.</summary>
    public Vector m_vecSceneDimensions;

    /// <summary>The offset of the scene centre, in model units.</summary>
    public Vector m_vecSceneOffset;

    /// <summary>The horizontal scale of the last fit (device units per model unit).</summary>
    public float m_fModelScaleX = 1;

    /// <summary>The vertical scale of the last fit (device units per model unit).</summary>
    public float m_fModelScaleY = 1;

    private float m_fCenterX;
    private float m_fCenterY;
    private float m_fCos = 1;
    private float m_fSin;
    private ChartSceneBaseGDI m_Scene;

    #endregion
  }
}
