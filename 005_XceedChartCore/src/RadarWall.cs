/*
 * Draws the background area of a radar chart: the polygon whose corners are the ends of the radar
 * axis spokes, taken from the radar axis category count. The OpenGL path builds it as a fan of
 * triangles from the centre and can add a second copy at zero height. The GDI+ path fills one
 * polygon. Both paths set the wall's interactivity sink before drawing so that hits map to the
 * wall.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.GraphicsGL;

  [ Serializable()  ]
  [ ClassInterface( ClassInterfaceType.AutoDual )]
  public class RadarWall : Xceed.Chart.Core.ChartWall
  {
    // ---- Constructor ----
    //
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public RadarWall() : base()
    {
      m_Type = ChartWallType.Radar;
    }

    // ---- Internal Methods ----
    //
    internal void Render( SceneGL scene, RenderPass rm )
    {
      // Nothing is drawn in the first and third passes. Every other pass draws the wall.
      switch( rm )
      {
        case RenderPass.FirstPass:
        case RenderPass.ThirdPass:
          break;
        
        default:
          if( m_bVisible && scene.CanRenderFE( m_FillEffect ) )
          {
              
            RadarAxis axis = (RadarAxis) m_Chart.Axis( StandardAxis.Radar );

            scene.SetEventSink( this.m_Interactivity, 0 );

            for( int i = 0; i < axis.m_nCategoryCount; i++ )
            {
              scene.Triangle2S.v1.SetXYZ( 0, 0, axis.m_fCenterElevation );

              // The last triangle wraps back to spoke 0 to close the fan. For example, with 5
              // categories, i = 4 uses spokes 4 and 0.
              if( i == ( axis.m_nCategoryCount - 1 ) )
              {
                scene.Triangle2S.v2 = axis.GetRadianEndVector( 0, 0 );
              }
              else
              {
                scene.Triangle2S.v2 = axis.GetRadianEndVector( i + 1, 0 );
              }
              scene.Triangle2S.v3 = axis.GetRadianEndVector( i, 0 );
              scene.RenderPrimitive( scene.Triangle2S, m_FillEffect, m_Border );

              // When the centre is raised, the same triangle is drawn again with its apex at zero
              // height. This covers the surface between the raised centre and the flat wall.
              if( axis.m_fCenterElevation > 0 )
              {
                scene.Triangle2S.v1.SetXYZ( 0, 0, 0 );
                scene.RenderPrimitive( scene.Triangle2S, m_FillEffect, m_Border );
              }
            }
          }
        break;
      }
    }

    /// <summary>
    /// The GDI+ path of the radar wall: the polygon through the spoke ends, drawn under
    /// everything else; the text pass draws nothing.
    /// </summary>
    internal void Render2D( SceneGDI scene, RenderPass rp )
    {
      if( rp == RenderPass.TextPass || !m_bVisible )
        return;

      RadarAxis axis = (RadarAxis) m_Chart.Axis( StandardAxis.Radar );

      // Fewer than three spokes can't enclose an area, so nothing is drawn.
      if( axis.m_nCategoryCount < 3 )
        return;

      System.Drawing.PointF[] arrPoints = new System.Drawing.PointF[ axis.m_nCategoryCount ];

      for( int i = 0; i < axis.m_nCategoryCount; i++ )
      {
        Vector vecEnd = axis.GetRadianEndVector( i, 0 );
        arrPoints[ i ] = scene.ModelScaleNR( vecEnd.x, vecEnd.y );
      }

      scene.SetEventSink( this.m_Interactivity, 0 );
      scene.ActivateFillEffect( m_FillEffect );
      scene.ActivateLineProperties( m_Border, 0 );
      scene.Polygon.m_arrPoints = arrPoints;
      // The bounding rectangle is taken from the points before Render, so the fill effect covers
      // the polygon's extent.
      scene.Polygon.SetRectFromPoints();
      scene.Polygon.Render();
    }
  }
}
