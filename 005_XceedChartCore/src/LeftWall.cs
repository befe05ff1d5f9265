/*
 * Renders the left wall of a 3D chart through the GL scene as a slab whose inner face lies at x =
 * m_fBeginX and whose outer face lies at m_fOuterBeginX, reaching below the floor top to
 * m_fOuterBeginY. RenderPolygons draws the filled faces and RenderLines queues the borders and
 * grid lines. Both read the chart's shared plane coordinates and consult the floor, front and back
 * walls. Which extra faces and edges are drawn depends on this wall's width and transparency and
 * on the floor's visible width, so the thickness is drawn only where it can be seen.
 */
using System;
using Xceed.Chart.GraphicsCore;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class LeftWall : VerticalWall
    {
		[EditorBrowsable( EditorBrowsableState.Never )]
		public LeftWall()
		{
			m_Type = ChartWallType.Left;
		}

        //#####################################################################
        // 
        internal override void RenderLines(SceneGL scene, ref WallsRenderInfo w)
        {
            // Borders are queued first, then the horizontal and vertical grid lines, each grid
            // method called once with true and once with false.
            RenderWallBorders(scene, ref w);
            RenderHorizontalGridLines(scene, ref w, true);
            RenderHorizontalGridLines(scene, ref w, false);
            RenderVerticalGridLines(scene, ref w, true);
            RenderVerticalGridLines(scene, ref w, false);
        }

        //#####################################################################
        // 
        internal override void RenderPolygons(SceneGL scene, RenderPass rm)
        {
            // A hidden wall draws neither body nor stripes; the border path checks visibility on
            // its own in RenderWallBorders.
            if (!m_bVisible) return;

            // The body is emitted before both stripe passes, so the stripes come after the fill
            // they lie on.
            RenderWallBody(scene);
            RenderHorizontalStripes(scene);
            RenderVerticalStripes(scene);
        }

        //#####################################################################
        // 
        private void RenderWallBody(SceneGL scene)
        {
            ChartWall FloorWall = null;
            ChartWall BackWall = null;
            ChartWall FrontWall = null;
            GLQuad Quad;

            // If the fill effect cannot be rendered, the whole body is skipped before any scene
            // state (fill, offset, event sink) is changed.
            if (!scene.CanRenderFE(m_FillEffect))
                return;

            scene.ActivateFillEffect(m_FillEffect);
            // Pushes the wall polygons back in depth (factor 1, units 2), so lines drawn on the
            // same plane by RenderLines are not lost in the depth test.
            scene.PolygonOffsetNF(1.0f, 2.0f);
            scene.SetEventSink(m_Interactivity, 0);

            // A single shared quad is reused for every face. All four vertices are overwritten
            // before each Render, so no face inherits corners from the previous one.
            Quad = scene.Quad;

            BackWall = m_Chart.Wall(ChartWallType.Back);
            FrontWall = m_Chart.Wall(ChartWallType.Front);
            FloorWall = m_Chart.Wall(ChartWallType.Floor);

            // A floor with visible thickness means a lower band exists between m_fOuterBeginY and
            // m_fBeginY, and several faces below extend into it.
            float visibleFloorWidth = FloorWall.GetVisibleWidth();
            float fThisPlaneBeginX = m_Chart.m_fBeginX;
            float fThisPlaneOuterBeginX = m_Chart.m_fOuterBeginX;
            float fPlaneBeginY = m_Chart.m_fBeginY;
            float fPlaneEndY = m_Chart.m_fEndY;
            float fPlaneOuterBeginY = m_Chart.m_fOuterBeginY;
            float fPlaneEndZ = m_Chart.m_fEndZ;
            float fPlaneBeginZ = m_Chart.m_fBeginZ;

            // The texture's direction should be face left. Also called the left view.
            SetLeftRightTextureFace(scene);

            // Draw the inside side of the left wall
            Quad.v1.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneBeginZ);
            Quad.v2.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneEndZ);
            Quad.v3.SetXYZ(fThisPlaneBeginX, fPlaneEndY, fPlaneEndZ);
            Quad.v4.SetXYZ(fThisPlaneBeginX, fPlaneEndY, fPlaneBeginZ);
            Quad.Render();

            // Draw Left wall's Outer side, if there is a floor wall and the material is transparent.
            // The left wall's Outer side is a floor wall, so the floor's transparent defines if we should draw this side of the quad.
            if ((visibleFloorWidth > 0) && (FloorWall.FillEffect.IsTransparent()))
            {
                // Lower inner strip, in the same X plane as the inner face, covering the floor
                // thickness from m_fOuterBeginY up to m_fBeginY.
                Quad.v1.SetXYZ(fThisPlaneBeginX, fPlaneOuterBeginY, fPlaneBeginZ);
                Quad.v2.SetXYZ(fThisPlaneBeginX, fPlaneOuterBeginY, fPlaneEndZ);
                Quad.v3.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneEndZ);
                Quad.v4.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneBeginZ);
                Quad.Render();
            }

            // If the Left wall has a width or is opaque
            // then draw its outer side's Quads.
            if ((m_fWidth > 0) || (!m_FillEffect.IsTransparent()))
            {
                // The outer face lists Z from end to begin, the reverse of the inner face, so its
                // winding faces the opposite way. It is drawn when the wall has thickness or is
                // opaque.
                Quad.v1.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneEndZ);
                Quad.v2.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneBeginZ);
                Quad.v3.SetXYZ(fThisPlaneOuterBeginX, fPlaneEndY, fPlaneBeginZ);
                Quad.v4.SetXYZ(fThisPlaneOuterBeginX, fPlaneEndY, fPlaneEndZ);
                Quad.Render();

                // The lower outer band beside the floor thickness is drawn whenever the upper
                // outer face is, whatever the floor width.
                Quad.v1.SetXYZ(fThisPlaneOuterBeginX, fPlaneOuterBeginY, fPlaneEndZ);
                Quad.v2.SetXYZ(fThisPlaneOuterBeginX, fPlaneOuterBeginY, fPlaneBeginZ);
                Quad.v3.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneBeginZ);
                Quad.v4.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneEndZ);
                Quad.Render();
            }

            // With zero width the wall is a single plane and has no caps or ends. Each
            // texture-face call below stays in effect for every quad that follows it, so it must
            // come before its group of faces.
            if (m_fWidth > 0)
            {
                // A width represents the top side and a hole, so draw the physical faces

                // The texture's direction should be face top. Also called the top view.
                SetTopBottomTextureFace(scene);

                // Draw the top side
                Quad.v1.SetXYZ(fThisPlaneOuterBeginX, fPlaneEndY, fPlaneBeginZ);
                // Top cap at m_fEndY, spanning the wall thickness between the outer and inner X
                // across the full depth.
                Quad.v2.SetXYZ(fThisPlaneBeginX, fPlaneEndY, fPlaneBeginZ);
                Quad.v3.SetXYZ(fThisPlaneBeginX, fPlaneEndY, fPlaneEndZ);
                Quad.v4.SetXYZ(fThisPlaneOuterBeginX, fPlaneEndY, fPlaneEndZ);
                Quad.Render();

                // Draw the bottom side
                Quad.v1.SetXYZ(fThisPlaneBeginX, fPlaneOuterBeginY, fPlaneBeginZ);
                // The bottom cap sits at m_fOuterBeginY, the lowest point of the slab, not at the
                // floor's top.
                Quad.v2.SetXYZ(fThisPlaneOuterBeginX, fPlaneOuterBeginY, fPlaneBeginZ);
                Quad.v3.SetXYZ(fThisPlaneOuterBeginX, fPlaneOuterBeginY, fPlaneEndZ);
                Quad.v4.SetXYZ(fThisPlaneBeginX, fPlaneOuterBeginY, fPlaneEndZ);
                Quad.Render();

                // The texture's direction should be face front. Also called the front view.
                SetFrontBackTextureFace(scene);

                // If the front wall is hidden or transparent draw the front side.
                if ((!FrontWall.m_bVisible) ||
                     (FrontWall.FillEffect.IsTransparent()))
                {
                    // Draw the Front side
                    Quad.v1.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneBeginZ);
                    // Front end at z = m_fBeginZ. It is skipped only when the front wall is
                    // visible and opaque.
                    Quad.v2.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneBeginZ);
                    Quad.v3.SetXYZ(fThisPlaneBeginX, fPlaneEndY, fPlaneBeginZ);
                    Quad.v4.SetXYZ(fThisPlaneOuterBeginX, fPlaneEndY, fPlaneBeginZ);
                    Quad.Render();

                    // Floor's Width != 0, so draw the lower part of the Front side
                    if (visibleFloorWidth > 0)
                    {
                        // Lower front end covering the floor band, added only when the floor has
                        // visible thickness.
                        Quad.v1.SetXYZ(fThisPlaneOuterBeginX, fPlaneOuterBeginY, fPlaneBeginZ);
                        Quad.v2.SetXYZ(fThisPlaneBeginX, fPlaneOuterBeginY, fPlaneBeginZ);
                        Quad.v3.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneBeginZ);
                        Quad.v4.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneBeginZ);
                        Quad.Render();
                    }
                }

                // Back end at z = m_fEndZ, under the same rule as the front end but checked
                // against the back wall.
                if ((!BackWall.m_bVisible) ||
                        (BackWall.FillEffect.IsTransparent()))
                {
                    // Draw the Back side
                    Quad.v1.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneEndZ);
                    Quad.v2.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneEndZ);
                    Quad.v3.SetXYZ(fThisPlaneOuterBeginX, fPlaneEndY, fPlaneEndZ);
                    Quad.v4.SetXYZ(fThisPlaneBeginX, fPlaneEndY, fPlaneEndZ);
                    Quad.Render();

                    // Floor's Width != 0, so draw the lower part of the Back side
                    if (visibleFloorWidth > 0)
                    {
                        // Lower back end over the floor band, again only when the floor has
                        // visible thickness.
                        Quad.v1.SetXYZ(fThisPlaneBeginX, fPlaneOuterBeginY, fPlaneEndZ);
                        Quad.v2.SetXYZ(fThisPlaneOuterBeginX, fPlaneOuterBeginY, fPlaneEndZ);
                        Quad.v3.SetXYZ(fThisPlaneOuterBeginX, fPlaneBeginY, fPlaneEndZ);
                        Quad.v4.SetXYZ(fThisPlaneBeginX, fPlaneBeginY, fPlaneEndZ);
                        Quad.Render();
                    }
                }
            }
        }

        //#####################################################################
        // 
        private void RenderWallBorders(SceneGL scene, ref WallsRenderInfo w)
        {
            // Borders need a visible wall and a renderable border style; if either fails, no
            // segment is queued at all, including the thickness edges.
            if (m_bVisible && m_Border.CanRender())
            {
                // The floor's visible width is read again here because RenderWallBorders runs from
                // RenderLines, separately from the body pass.
                float fVisibleFloorWidth = m_Chart.Wall
                    (ChartWallType.Floor).GetVisibleWidth();
                // Line style and event sink are set before any segment is added, so every segment
                // queued below shares this border's properties and interactivity.
                scene.ActivateLineProperties ( m_Border ) ;
                scene.SetEventSink(m_Interactivity, 0);
                // Segments build up in the scene's shared line array and are emitted together by
                // RenderBorder at the end.
                GLLineArray lines = scene.LineArray;

                w.z23x2y3.Draw(lines);
                w.y23x2z3.Draw(lines);
                w.y23x2z2.Draw(lines);
                // With visible floor thickness, the three segments y12x2z2, y12x2z3 and z23x2y1
                // are drawn; without it, z23x2y2 is drawn instead.
                if (fVisibleFloorWidth > 0)
                {
                    w.y12x2z2.Draw(lines);
                    w.y12x2z3.Draw(lines);
                    w.z23x2y1.Draw(lines);
                }
                else
                {
                    w.z23x2y2.Draw(lines);
                }

                // A wall with thickness adds eight more segments from w for its outer side and
                // caps.
                if (m_fWidth > 0)
                {
                    w.x12y3z2.Draw(lines);
                    w.x12y3z3.Draw(lines);
                    w.x12y1z2.Draw(lines);
                    w.x12y1z3.Draw(lines);

                    w.y13x1z2.Draw(lines);
                    w.y13x1z3.Draw(lines);
                    w.z23x1y1.Draw(lines);
                    w.z23x1y3.Draw(lines);
                }
                lines.RenderBorder();
            }
        }
   
    }
}
