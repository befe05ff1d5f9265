/*
 * Draws the chart's front wall in the OpenGL scene: its grid lines always, and, when the wall is
 * visible, a filled slab with stripes. The slab is built from one reused scene quad. It is placed
 * with the inner and outer X, Y and Z extents read from the chart. Its face at fBeginZ reaches
 * into the floor and side-wall margins only where those walls have a visible width and a
 * transparent fill. The face at fOuterBeginZ and, for a nonzero wall width, the top, bottom, left
 * and right edge faces close the slab.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Front wall of the chart box; it fills in the grid-line and polygon passes that VerticalWall
  /// declares.
  /// </summary>
  [Serializable]

  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class FrontWall : VerticalWall
  {
    [EditorBrowsable( EditorBrowsableState.Never )]
    public FrontWall()
    {
      // The wall starts hidden, so RenderPolygons draws no body until m_bVisible is set.
      m_Type = ChartWallType.Front;
      m_bVisible = false;
    }

    /// <summary>
    /// Draws horizontal and vertical grid lines, each twice, once with the flag true and once
    /// false; the helpers decide what the flag selects.
    /// </summary>
    internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
    {
      RenderHorizontalGridLines( scene, ref w, true );
      RenderHorizontalGridLines( scene, ref w, false );
      RenderVerticalGridLines( scene, ref w, true );
      RenderVerticalGridLines( scene, ref w, false );
    }

    /// <summary>
    /// Only a visible wall gets polygons, and the stripes are rendered after the body they lie on.
    /// </summary>
    internal override void RenderPolygons( SceneGL scene, RenderPass rm )
    {
      if( m_bVisible )
      {
        RenderWallBody( scene );
        RenderHorizontalStripes( scene );
        RenderVerticalStripes( scene );
      }
    }

    /// <summary>
    /// Each group of four SetXYZ calls overwrites all vertices of the same scene quad before
    /// Render, so every face must set all four. Nothing is drawn when the scene can't render the
    /// fill effect.
    /// </summary>
    private void RenderWallBody( SceneGL scene )
    {
      if( scene.CanRenderFE(m_FillEffect) )
      {
        scene.ActivateFillEffect(m_FillEffect);
        scene.SetEventSink( m_Interactivity, 0 );

        // Polygon offset shifts the wall's depth values so that lines drawn in the same plane are
        // less likely to z-fight with it.
        scene.PolygonOffsetNF( 1.0f, 2.0f );

        GLQuad quad = scene.Quad;

        // fLeftVisibleWidth is read from the Left wall and fRightVisibleWidth from the Right wall.
        // The locals rightWall and leftWall hold those walls under the opposite names, and each
        // transparency test below uses the same wall its width came from.
        ChartWall rightWall = m_Chart.Wall( ChartWallType.Left );
        ChartWall leftWall = m_Chart.Wall( ChartWallType.Right );
        ChartWall floorWall = m_Chart.Wall( ChartWallType.Floor );
        float fLeftVisibleWidth = rightWall.GetVisibleWidth();
        float fRightVisibleWidth = leftWall.GetVisibleWidth();
        float fBackVisibleWidth = floorWall.GetVisibleWidth();
        float fBeginX = m_Chart.m_fBeginX;
        float fEndX = m_Chart.m_fEndX;
        float fOuterBeginX = m_Chart.m_fOuterBeginX;
        float fOuterEndX = m_Chart.m_fOuterEndX;
        float fBeginY = m_Chart.m_fBeginY;
        float fEndY = m_Chart.m_fEndY;
        float fOuterBeginY = m_Chart.m_fOuterBeginY;
        float fBeginZ = m_Chart.m_fBeginZ;
        float fOuterBeginZ = m_Chart.m_fOuterBeginZ;

        // Selects the front/back texture face. SetTopBottomTextureFace and SetLeftRightTextureFace
        // switch it again later, so each call must come before its group of quads.
        SetFrontBackTextureFace( scene );

        // Face at fBeginZ covering the plot area: X from fBeginX to fEndX and Y from fBeginY to
        // fEndY.
        quad.v1.SetXYZ( fEndX, fBeginY, fBeginZ );
        quad.v2.SetXYZ( fBeginX, fBeginY, fBeginZ );
        quad.v3.SetXYZ( fBeginX, fEndY, fBeginZ );
        quad.v4.SetXYZ( fEndX, fEndY, fBeginZ );

        quad.Render();

        // Extends the face down over the floor's thickness, from fOuterBeginY to fBeginY, but only
        // when the floor has a visible width and a transparent fill.
        if( ( fBackVisibleWidth > 0 ) && ( floorWall.FillEffect.IsTransparent() ) )
        {
          quad.v1.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
          quad.v2.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
          quad.v3.SetXYZ( fBeginX, fBeginY, fBeginZ );
          quad.v4.SetXYZ( fEndX, fBeginY, fBeginZ );
          quad.Render();
        }

        // Extends the face over the Left wall's thickness, from fOuterBeginX to fBeginX. The
        // nested block adds the lower corner square whenever the floor has a visible width.
        if( fLeftVisibleWidth > 0 && ( rightWall.FillEffect.IsTransparent() ) )
        {
          quad.v1.SetXYZ( fBeginX, fBeginY, fBeginZ );
          quad.v2.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
          quad.v3.SetXYZ( fOuterBeginX, fEndY, fBeginZ );
          quad.v4.SetXYZ( fBeginX, fEndY, fBeginZ );
          quad.Render();

          if( fBackVisibleWidth > 0 )
          {
            quad.v1.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
            quad.v2.SetXYZ( fOuterBeginX, fOuterBeginY, fBeginZ );
            quad.v3.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
            quad.v4.SetXYZ( fBeginX, fBeginY, fBeginZ );
            quad.Render();
          }
        }

        // Mirror of the left extension, from fEndX out to fOuterEndX, using the Right wall's width
        // and fill.
        if( fRightVisibleWidth > 0 && ( leftWall.FillEffect.IsTransparent() ) )
        {
          quad.v1.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
          quad.v2.SetXYZ( fEndX, fBeginY, fBeginZ );
          quad.v3.SetXYZ( fEndX, fEndY, fBeginZ );
          quad.v4.SetXYZ( fOuterEndX, fEndY, fBeginZ );
          quad.Render();

          if( fBackVisibleWidth > 0 )
          {
            quad.v1.SetXYZ( fOuterEndX, fOuterBeginY, fBeginZ );
            quad.v2.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
            quad.v3.SetXYZ( fEndX, fBeginY, fBeginZ );
            quad.v4.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
            quad.Render();
          }
        }

        // The face at fOuterBeginZ is skipped only when the wall has zero width and a transparent
        // fill. Its vertex order runs opposite to the fBeginZ face, for example v1 and v2 swap
        // fBeginX and fEndX. Its margin pieces depend only on the neighbouring walls' widths, not
        // on their transparency.
        if( m_fWidth > 0 || ( !m_FillEffect.IsTransparent() ) )
        {
          // Geometry
          // we need to render these in reverse order for lighting correctness
          quad.v1.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
          quad.v2.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
          quad.v3.SetXYZ( fEndX, fEndY, fOuterBeginZ );
          quad.v4.SetXYZ( fBeginX, fEndY, fOuterBeginZ );

          quad.Render();

          if( fBackVisibleWidth > 0 )
          {
            quad.v1.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
            quad.v2.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
            quad.v3.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
            quad.v4.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
            quad.Render();
          }

          if( fLeftVisibleWidth > 0 )
          {
            quad.v1.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
            quad.v2.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
            quad.v3.SetXYZ( fBeginX, fEndY, fOuterBeginZ );
            quad.v4.SetXYZ( fOuterBeginX, fEndY, fOuterBeginZ );
            quad.Render();

            if( fBackVisibleWidth > 0 )
            {
              quad.v1.SetXYZ( fOuterBeginX, fOuterBeginY, fOuterBeginZ );
              quad.v2.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
              quad.v3.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
              quad.v4.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
              quad.Render();
            }
          }

          if( fRightVisibleWidth > 0 )
          {
            quad.v1.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
            quad.v2.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
            quad.v3.SetXYZ( fOuterEndX, fEndY, fOuterBeginZ );
            quad.v4.SetXYZ( fEndX, fEndY, fOuterBeginZ );
            quad.Render();

            if( fBackVisibleWidth > 0 )
            {
              quad.v1.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
              quad.v2.SetXYZ( fOuterEndX, fOuterBeginY, fOuterBeginZ );
              quad.v3.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
              quad.v4.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
              quad.Render();
            }
          }
        }

        // With a nonzero m_fWidth the edge faces span Z from fOuterBeginZ to fBeginZ. Top and
        // bottom are split at fBeginX and fEndX into three pieces; the sides are split at fBeginY
        // into two. This matches the pieces of the front and back faces, and all of them are drawn
        // whatever the neighbouring widths are.
        if( m_fWidth > 0 )
        {
          // Apply texture to top and bottom faces.
          SetTopBottomTextureFace( scene );

          // Topside
          quad.v1.SetXYZ( fOuterBeginX, fEndY, fOuterBeginZ );
          quad.v2.SetXYZ( fBeginX, fEndY, fOuterBeginZ );
          quad.v3.SetXYZ( fBeginX, fEndY, fBeginZ );
          quad.v4.SetXYZ( fOuterBeginX, fEndY, fBeginZ );
          quad.Render();

          quad.v1.SetXYZ( fBeginX, fEndY, fOuterBeginZ );
          quad.v2.SetXYZ( fEndX, fEndY, fOuterBeginZ );
          quad.v3.SetXYZ( fEndX, fEndY, fBeginZ );
          quad.v4.SetXYZ( fBeginX, fEndY, fBeginZ );
          quad.Render();

          quad.v1.SetXYZ( fEndX, fEndY, fOuterBeginZ );
          quad.v2.SetXYZ( fOuterEndX, fEndY, fOuterBeginZ );
          quad.v3.SetXYZ( fOuterEndX, fEndY, fBeginZ );
          quad.v4.SetXYZ( fEndX, fEndY, fBeginZ );
          quad.Render();

          // Bottomside
          quad.v1.SetXYZ( fOuterBeginX, fOuterBeginY, fOuterBeginZ );
          // The bottom pieces sit at fOuterBeginY, below the floor margin, rather than at fBeginY.
          quad.v2.SetXYZ( fOuterBeginX, fOuterBeginY, fBeginZ );
          quad.v3.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
          quad.v4.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
          quad.Render();

          quad.v1.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
          quad.v2.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
          quad.v3.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
          quad.v4.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
          quad.Render();

          quad.v1.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
          quad.v2.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
          quad.v3.SetXYZ( fOuterEndX, fOuterBeginY, fBeginZ );
          quad.v4.SetXYZ( fOuterEndX, fOuterBeginY, fOuterBeginZ );
          quad.Render();

          // Apply texture to left and right faces.
          SetLeftRightTextureFace( scene );

          // Leftside
          quad.v1.SetXYZ( fOuterBeginX, fOuterBeginY, fBeginZ );
          quad.v2.SetXYZ( fOuterBeginX, fOuterBeginY, fOuterBeginZ );
          quad.v3.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
          quad.v4.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
          quad.Render();

          quad.v1.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
          quad.v2.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
          quad.v3.SetXYZ( fOuterBeginX, fEndY, fOuterBeginZ );
          quad.v4.SetXYZ( fOuterBeginX, fEndY, fBeginZ );
          quad.Render();

          // Rightside
          quad.v1.SetXYZ( fOuterEndX, fOuterBeginY, fOuterBeginZ );
          // The right side repeats the left side at fOuterEndX with the vertex order reversed.
          quad.v2.SetXYZ( fOuterEndX, fOuterBeginY, fBeginZ );
          quad.v3.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
          quad.v4.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
          quad.Render();

          quad.v1.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
          quad.v2.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
          quad.v3.SetXYZ( fOuterEndX, fEndY, fBeginZ );
          quad.v4.SetXYZ( fOuterEndX, fEndY, fOuterBeginZ );
          quad.Render();
        }
      }
    }

    private void RenderWallBorders( ref WallsRenderInfo w )
    {
    }
  }
}
