/*
 * Draws the right-hand wall of a 3D chart in OpenGL: the wall's inner face at the chart's end X,
 * and, when the wall has width, its outer face and edge faces at the outer end X. Geometry comes
 * from the chart's begin, end and outer bounds. The floor, front and back walls decide which extra
 * faces are needed. Line work (borders and grid lines) and polygons are drawn through separate
 * overrides, each taking the shared WallsRenderInfo edge set or the scene.
 */
namespace Xceed.Chart.Core
{
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.GraphicsCore;
  using System.Runtime.InteropServices;
  using System.ComponentModel;

	[ System.Serializable()  ]
	[ ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
  [ EditorBrowsable( EditorBrowsableState.Never ) ]
  public class RightWall : VerticalWall
	{
		//
		// ---- Constructor ----
		//
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public RightWall() : base()
		{
			// The wall starts invisible, so by default its body isn't filled. RenderWallBorders
			// also checks m_bVisible.
			m_Type = ChartWallType.Right;

			// Default with this wall types, only borders appear
			m_bVisible = false;
		}

    // 
    // ---- Internal Methods ----
    // 
    internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
    {
      // Grid lines are drawn twice per direction, once with the flag true and once with it false.
      this.RenderWallBorders( scene, ref w );
      this.RenderHorizontalGridLines( scene, ref w, true );
      this.RenderHorizontalGridLines( scene, ref w, false );
      this.RenderVerticalGridLines( scene, ref w, true );
      this.RenderVerticalGridLines( scene, ref w, false );
    }

    internal override void RenderPolygons( SceneGL scene, RenderPass rm )
    {
      // RenderPolygons ignores the render pass argument. All body faces depend only on visibility.
      if( m_bVisible )
      {
        this.RenderWallBody( scene );
        this.RenderHorizontalStripes( scene );
        this.RenderVerticalStripes( scene );
      }
    }

    // 
    // ---- Private Methods ----
    // 
    private void RenderWallBody( SceneGL scene )
    {
      if( scene.CanRenderFE( m_FillEffect ) )
      {
        scene.ActivateFillEffect( m_FillEffect );
        scene.SetEventSink( this.m_Interactivity, 0 );

        scene.PolygonOffsetNF(1, 2);
        GLQuad quad = scene.Quad;

        ChartWall wallBack = m_Chart.Wall( ChartWallType.Back );
        ChartWall wallFront = m_Chart.Wall( ChartWallType.Front );
        ChartWall wallFloor = m_Chart.Wall( ChartWallType.Floor );

        // A visible floor width above zero means the floor has thickness, so the wall must extend
        // down to the outer begin Y to meet it.
        float fFloorVisibleWidth = wallFloor.GetVisibleWidth();

        float fMxx = m_Chart.m_fEndX;
        float fOMxx = m_Chart.m_fOuterEndX; 
        float fmyy = m_Chart.m_fBeginY; 
        float fMyy = m_Chart.m_fEndY; 
        float fOmyy = m_Chart.m_fOuterBeginY; 
        float fMzz = m_Chart.m_fEndZ; 
        float fmzz = m_Chart.m_fBeginZ; 

        SetLeftRightTextureFace( scene );

        // This is the inner face at end X, spanning the chart's Y and Z range.
        quad.v1.SetXYZ( fMxx, fmyy, fMzz );
        quad.v2.SetXYZ( fMxx, fmyy, fmzz );
        quad.v3.SetXYZ( fMxx, fMyy, fmzz );
        quad.v4.SetXYZ( fMxx, fMyy, fMzz );
        quad.Render();
          
        //Handle Only one side of the floor
        if( fFloorVisibleWidth > 0 && wallFloor.FillEffect.IsTransparent() )
        {
          quad.v1.SetXYZ( fMxx, fOmyy, fMzz );
          quad.v2.SetXYZ( fMxx, fOmyy, fmzz );
          quad.v3.SetXYZ( fMxx, fmyy, fmzz );
          quad.v4.SetXYZ( fMxx, fmyy, fMzz );
          quad.Render();            
        }

        //Render the width of the chart
        if( m_fWidth > 0 || !m_FillEffect.IsTransparent() )
        {
          quad.v1.SetXYZ( fOMxx, fmyy, fmzz );
          quad.v2.SetXYZ( fOMxx, fmyy, fMzz );
          quad.v3.SetXYZ( fOMxx, fMyy, fMzz );
          quad.v4.SetXYZ( fOMxx, fMyy, fmzz );
          quad.Render();

          //Handle Only one side of the floor
          if( fFloorVisibleWidth > 0 )
          {
            quad.v1.SetXYZ( fOMxx, fOmyy, fmzz );
            quad.v2.SetXYZ( fOMxx, fOmyy, fMzz );
            quad.v3.SetXYZ( fOMxx, fmyy, fMzz );
            quad.v4.SetXYZ( fOMxx, fmyy, fmzz );
            quad.Render();
          }
        }

        // With width, the top and bottom edges (at end Y and outer begin Y) join the inner and
        // outer faces.
        if( m_fWidth > 0 )
        {
          SetTopBottomTextureFace( scene );

          quad.v1.SetXYZ( fMxx, fMyy, fmzz );
          quad.v2.SetXYZ( fOMxx, fMyy, fmzz );
          quad.v3.SetXYZ( fOMxx, fMyy, fMzz );
          quad.v4.SetXYZ( fMxx, fMyy, fMzz );
          quad.Render();

          quad.v1.SetXYZ( fOMxx, fOmyy, fmzz );
          quad.v2.SetXYZ( fMxx, fOmyy, fmzz );
          quad.v3.SetXYZ( fMxx, fOmyy, fMzz );
          quad.v4.SetXYZ( fOMxx, fOmyy, fMzz );
          quad.Render();
          
          SetFrontBackTextureFace( scene );
          // The front edge face is needed only when the front wall is hidden or transparent, since
          // otherwise that wall covers it.
          if( !wallFront.m_bVisible || wallFront.FillEffect.IsTransparent() )
          {
            quad.v1.SetXYZ( fMxx, fmyy, fmzz );
            quad.v2.SetXYZ( fOMxx, fmyy, fmzz );
            quad.v3.SetXYZ( fOMxx, fMyy, fmzz );
            quad.v4.SetXYZ( fMxx, fMyy, fmzz );
            quad.Render();

            // Handle the floor side
            if( fFloorVisibleWidth > 0 )
            {
              quad.v1.SetXYZ( fMxx, fOmyy, fmzz );
              quad.v2.SetXYZ( fOMxx, fOmyy, fmzz );
              quad.v3.SetXYZ( fOMxx, fmyy, fmzz );
              quad.v4.SetXYZ( fMxx, fmyy, fmzz );
              quad.Render();
            }
          }

          // The same rule applies to the back edge face and the back wall.
          if( !wallBack.m_bVisible || wallBack.FillEffect.IsTransparent() )
          {
            quad.v1.SetXYZ( fOMxx, fmyy, fMzz );
            quad.v2.SetXYZ( fMxx, fmyy, fMzz );
            quad.v3.SetXYZ( fMxx, fMyy, fMzz );
            quad.v4.SetXYZ( fOMxx, fMyy, fMzz );
            quad.Render();

            // Handle the floor side;
            if( fFloorVisibleWidth > 0 )
            {
              quad.v1.SetXYZ( fOMxx, fOmyy, fMzz );
              quad.v2.SetXYZ( fMxx, fOmyy, fMzz );
              quad.v3.SetXYZ( fMxx, fmyy, fMzz );
              quad.v4.SetXYZ( fOMxx, fmyy, fMzz );
              quad.Render();
            }
          }
        }
      }
    }

    private void RenderWallBorders( SceneGL scene, ref WallsRenderInfo w )
    {
      // Borders need the wall to be visible and a border that can render. All edges are collected
      // into one line array and drawn by a single RenderBorder call.
      if( m_bVisible && m_Border.CanRender() )
      {
        float fFloorVisibleWidth = m_Chart.Wall( ChartWallType.Floor ).GetVisibleWidth(); 

        scene.ActivateLineProperties( m_Border );
        scene.SetEventSink( this.m_Interactivity, 0 );
        GLLineArray lines = scene.LineArray;

        w.z23x3y3.Draw( lines );
        w.y23x3z3.Draw( lines );
        w.y23x3z2.Draw( lines );

        // With floor thickness, the border follows the floor's side edges. Without it, a single
        // bottom edge is drawn.
        if( fFloorVisibleWidth > 0 )
        {
          // Floor has a thickness, hence borders
          w.y12x3z2.Draw( lines );
          w.y12x3z3.Draw( lines );
          w.z23x3y1.Draw( lines );
        }
        else
        {
          w.z23x3y2.Draw( lines );
        }

        // A wall with width gets the extra edges of its outer face and its connecting edges.
        if( m_fWidth > 0 )
        {
          w.x34y3z2.Draw( lines );
          w.x34y3z3.Draw( lines );
          w.x34y1z2.Draw( lines );
          w.x34y1z3.Draw( lines );
          w.y13x4z2.Draw( lines );
          w.y13x4z3.Draw( lines );
          w.z23x4y1.Draw( lines );
          w.z23x4y3.Draw( lines );
        }

        lines.RenderBorder(); 
      }
    }
	}
}
