/*
 * Draws the floor of a 3D chart as a slab, with stripes and gridlines on it. RenderPolygons fills
 * the slab body, then adds stripes for the horizontal axes and then for the depth axis.
 * RenderLines draws the borders, then major and minor gridlines for the horizontal axes, then for
 * the depth axis. A gridline that falls exactly on a plot edge shares a flag in WallsRenderInfo
 * with that edge's border segment. It is drawn only while that flag is still set, and drawing it
 * clears the flag, so the edge gets at most one such line. Polygon offsets keep the stripes clear
 * of the slab so they do not collide with it in the depth buffer.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class ChartFloor : ChartWall
	{
		//------------------------------------------------------------------
		/// <summary>
		/// Internal use only.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartFloor( )
			: base( )
		{
			m_Type = ChartWallType.Floor;
		}

		//------------------------------------------------------------------
		private void RenderCategoriesGridlines( SceneGL scene, ref WallsRenderInfo w, bool bMajor )
		{
			// Each gridline runs along the depth direction on the floor plane (y = begin Y), from
			// begin Z to end Z, at the x of one tick.
			Vector f = new Vector( );
			Vector l = new Vector( );
			f.y = l.y = m_Chart.m_fBeginY;
			f.z = m_Chart.m_fBeginZ;
			l.z = m_Chart.m_fEndZ;
			TypedArrayList ticks;
			int i;
			float value;
			foreach( Axis axis in m_Chart.m_Axes )
			{
				if( axis.m_AxisOrientation == AxisOrientation.Horizontal )
				{
					if( bMajor )
					{
						// An axis is skipped entirely when it is not shown on the floor or its
						// line properties cannot render, so no line properties are activated for
						// it.
						if( ( !axis.GetMajorShowAtWall( ChartWallType.Floor ) ) ||
							( !axis.m_MajorLineProps.CanRender( ) ) )
						{
							continue;
						}

						ticks = axis.m_Scale.m_arrMajorTicks;

						scene.ActivateLineProperties( axis.m_MajorLineProps );
					}
					else
					{
						if( ( !axis.GetMinorShowAtWall( ChartWallType.Floor ) ) ||
							( !axis.m_MinorLineProps.CanRender( ) ) )
						{
							continue;
						}

						ticks = axis.m_Scale.m_arrMinorTicks;

						scene.ActivateLineProperties( axis.m_MinorLineProps );
					}

					scene.SetEventSink( axis.m_Interactivity, 0 );

					for( i = 0; i < ticks.Count; i++ )
					{
						// Tick values are converted to scene x coordinates; ticks that fall
						// outside the axis ruler are dropped.
						value = axis.GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

						if( axis.IsCoordinateInRuler( value ) )
						{
							// The exact float match means only a tick landing precisely on the
							// begin X or end X edge is treated as that edge. If its flag was
							// already cleared, the line is skipped.
							if( value == m_Chart.m_fBeginX )
							{
								if( !w.z23x2y2.bMustRender )
									continue;
								w.z23x2y2.bMustRender = false;
							}
							else if( value == m_Chart.m_fEndX )
							{
								if( !w.z23x3y2.bMustRender )
									continue;
								w.z23x3y2.bMustRender = false;
							}

							f.x = value;
							l.x = value;
							scene.LineArray.AddLine( f.x, l.x, f.y, l.y, f.z, l.z );
						}
					}

					// Lines are batched per axis and flushed here, while that axis's line
					// properties are still active.
					scene.LineArray.RenderBorder( );
				}
			}
		}

		//------------------------------------------------------------------
		private void RenderCategoriesStripes( SceneGL scene )
		{
			// Each horizontal-axis stripe becomes a bar that spans the full chart depth and the
			// floor thickness m_fWidth.
			StripeBar bar = new StripeBar( );

			// Offset the stripes a little bit to reduce pixel collisions
			scene.PolygonOffsetNF( fStripesPOFactor1, fStripesPOUnits1 );

			bar.Dimensions.y = m_fWidth;

			bar.Dimensions.z = m_Chart.m_fDepth;

			// The bar hangs just below the plot. For example, with a chart height of 50 and a
			// width of 4, the center is at -27, so the bar spans -29 to -25; its top sits at
			// -height/2.
			bar.Center.y = -( m_Chart.m_fHeight + m_fWidth ) / 2;
			bar.Center.z = 0;

			bar.SkipLeftRight( );

			float v1, v2;
			foreach( Axis axis in m_Chart.m_Axes )
			{
				if( axis.m_AxisOrientation == AxisOrientation.Horizontal )
				{
					foreach( AxisStripe stripe in axis.m_AxisStripes )
					{
						if( stripe.GetShowAtWall( ChartWallType.Floor ) &&
							scene.CanRenderFE( stripe.m_FillEffect ) )
						{
							scene.SetEventSink( stripe.m_Interactivity, 0 );

							axis.GetStriplineCoordinates( stripe, out v1, out v2 );

							// Abs keeps the size positive when the axis yields v2 < v1. For
							// example, v1 = 10 and v2 = 4 give a width of 6 and a center of 7.
							bar.Dimensions.x = Math.Abs( v2 - v1 );

							bar.Center.x = ( v2 + v1 ) / 2;

							scene.ActivateFillEffect( stripe.m_FillEffect );

							bar.Render( scene );
						}
					}
				}
			}
		}

		//------------------------------------------------------------------
		internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
		{
			// Borders go first, and the gridline passes then consult and clear the same edge flags
			// in w.
			RenderWallBorders( scene, ref w );

			RenderCategoriesGridlines( scene, ref w, true );

			RenderCategoriesGridlines( scene, ref w, false );

			RenderSeriesGridlines( scene, ref w, true );

			RenderSeriesGridlines( scene, ref w, false );
		}

		//------------------------------------------------------------------
		internal override void RenderPolygons(
			SceneGL scene,
			RenderPass rm )
		{
			// An invisible floor skips its body and stripes, but RenderLines still draws its
			// gridlines.
			if( m_bVisible )
			{
				RenderWallBody( scene );

				RenderCategoriesStripes( scene );

				RenderSeriesStripes( scene );
			}
		}

		//------------------------------------------------------------------
		private void RenderSeriesGridlines( SceneGL scene, ref WallsRenderInfo w, bool bMajor )
		{
			// Depth-axis gridlines run along x from begin X to end X at floor height, one per tick
			// z. The method returns early when the axis is hidden on the floor or its lines cannot
			// render.
			Axis axis = m_Chart.m_Axes.GetAxis( (int)StandardAxis.Depth );

			TypedArrayList ticks;
			if( bMajor )
			{
				if( ( !axis.GetMajorShowAtWall( ChartWallType.Floor ) ) ||
					( !axis.m_MajorLineProps.CanRender( ) ) )
				{
					return;
				}

				ticks = axis.m_Scale.m_arrMajorTicks;

				scene.ActivateLineProperties( axis.m_MajorLineProps );
			}
			else
			{
				if( ( !axis.GetMinorShowAtWall( ChartWallType.Floor ) ) ||
					( !axis.m_MinorLineProps.CanRender( ) ) )
				{
					return;
				}

				ticks = axis.m_Scale.m_arrMinorTicks;

				scene.ActivateLineProperties( axis.m_MinorLineProps );
			}

			scene.SetEventSink( axis.m_Interactivity, 0 );

			Vector f = new Vector( ), l = new Vector( );
			f.x = m_Chart.m_fBeginX;
			f.y = m_Chart.m_fBeginY;

			l.x = m_Chart.m_fEndX;
			l.y = f.y;

			float value;
			for( int i = 0; i < ticks.Count; i++ )
			{
				value = axis.GetValueCoordinate( CommonFunctions.ToDouble( ticks[ i ] ) );

				if( axis.IsCoordinateInRuler( value ) )
				{
					// Begin Z pairs with the x23y2z3 flag and end Z with x23y2z2, matching the
					// border segments that share those edges.
					if( value == m_Chart.m_fBeginZ )
					{
						if( !w.x23y2z3.bMustRender )
							continue;
						w.x23y2z3.bMustRender = false;
					}
					else if( value == m_Chart.m_fEndZ )
					{
						if( !w.x23y2z2.bMustRender )
							continue;
						w.x23y2z2.bMustRender = false;
					}
					f.z = value;
					l.z = value;
					scene.LineArray.AddLine( f.x, l.x, f.y, l.y, f.z, l.z );
				}
			}

			scene.LineArray.RenderBorder( );
		}

		//------------------------------------------------------------------
		private void RenderSeriesStripes( SceneGL scene )
		{
			// Depth-axis stripes span the whole chart width centered on x = 0, with the same
			// vertical placement as the horizontal stripes. Only their z extent comes from the
			// stripe.
			StripeBar bar = new StripeBar( );

			Axis axis = m_Chart.Axis( StandardAxis.Depth );

			// Offset the stripes a little bit to reduce pixel collisions
			scene.PolygonOffsetNF( 0.5f, 1f );

			bar.Dimensions.x = m_Chart.m_fWidth;
			bar.Dimensions.y = m_fWidth;

			bar.Center.x = 0;
			bar.Center.y = -( m_Chart.m_fHeight + m_fWidth ) / 2;

			bar.SkipFrontBack( );

			foreach( AxisStripe stripe in axis.m_AxisStripes )
			{
				if( stripe.GetShowAtWall( ChartWallType.Floor ) &&
					scene.CanRenderFE( stripe.m_FillEffect ) )
				{
					float v1, v2;
					axis.GetStriplineCoordinates( stripe, out v1, out v2 );

					// Same Abs and midpoint derivation as the horizontal stripes, applied to z.
					bar.Dimensions.z = Math.Abs( v2 - v1 );

					bar.Center.z = ( v2 + v1 ) / 2;

					scene.ActivateFillEffect( stripe.m_FillEffect );

					scene.SetEventSink( stripe.m_Interactivity, 0 );

					bar.Render( scene );
				}
			}
		}

		//------------------------------------------------------------------
		private void RenderWallBody( SceneGL scene )
		{
			if( scene.CanRenderFE( m_FillEffect ) )
			{
				scene.ActivateFillEffect( m_FillEffect );
				scene.SetEventSink( m_Interactivity, 0 );

				// Note that z0 holds end Z and z5 holds begin Z, and that y5 is the outer begin Y,
				// the bottom of the slab. FloorSpecialRender receives these bounds first.
				GLQuad quad = scene.Quad;
				ChartWall wallr = m_Chart.Wall( ChartWallType.Back );
				ChartWall wallf = m_Chart.Wall( ChartWallType.Front );
				ChartWall walll = m_Chart.Wall( ChartWallType.Left );
				ChartWall wallR = m_Chart.Wall( ChartWallType.Right );
				float x0 = m_Chart.m_fBeginX;
				float x5 = m_Chart.m_fEndX;
				float y0 = m_Chart.m_fBeginY;
				float y5 = m_Chart.m_fOuterBeginY;
				float z0 = m_Chart.m_fEndZ;
				float z5 = m_Chart.m_fBeginZ;

				quad.FloorSpecialRender(
					x0,
					x5,
					z0,
					z5,
					y0,
					y5 );

				// The bottom face, at y5, is drawn when the slab has thickness or when the fill is
				// opaque.
				if( ( m_fWidth > 0 ) || !m_FillEffect.IsTransparent( ) )
				{
					this.SetTopBottomTextureFace( scene );

					scene.PolygonOffsetNF( 0.5f, 1f );

					quad.v1.SetXYZ( x5, y5, z5 );
					quad.v2.SetXYZ( x0, y5, z5 );
					quad.v3.SetXYZ( x0, y5, z0 );
					quad.v4.SetXYZ( x5, y5, z0 );
					quad.Render( );
				}

				// Offset the wall bodies a little bit to avoid z-order collisions between the walls
				// The offseting should also be enough to make the stripes appear in front of the walls,
				// eliminating the need to use GL_ALWAYS depth test function
				scene.PolygonOffsetNF( 1f, 2f );

				// The side faces exist only for a thick slab. Each is drawn only when the
				// adjoining wall is hidden or transparent, since a visible opaque wall would cover
				// it.
				if( m_fWidth > 0 )
				{
					this.SetFrontBackTextureFace( scene );

					// Front side
					if( ( !wallf.m_bVisible ) ||
						( wallf.FillEffect.IsTransparent( ) ) )
					{
						quad.v1.SetXYZ( x0, y5, z5 );
						quad.v2.SetXYZ( x5, y5, z5 );
						quad.v3.SetXYZ( x5, y0, z5 );
						quad.v4.SetXYZ( x0, y0, z5 );
						quad.Render( );
					}

					// Back side
					if( ( !wallr.m_bVisible ) ||
						( wallr.FillEffect.IsTransparent( ) ) )
					{
						quad.v1.SetXYZ( x5, y5, z0 );
						quad.v2.SetXYZ( x0, y5, z0 );
						quad.v3.SetXYZ( x0, y0, z0 );
						quad.v4.SetXYZ( x5, y0, z0 );
						quad.Render( );
					}

					this.SetLeftRightTextureFace( scene );

					// Left Wall
					if( ( !walll.m_bVisible ) ||
						( walll.FillEffect.IsTransparent( ) ) )
					{
						quad.v1.SetXYZ( x0, y5, z0 );
						quad.v2.SetXYZ( x0, y5, z5 );
						quad.v3.SetXYZ( x0, y0, z5 );
						quad.v4.SetXYZ( x0, y0, z0 );
						quad.Render( );
					}

					// Right Wall
					if( ( !wallR.m_bVisible ) ||
						( wallR.FillEffect.IsTransparent( ) ) )
					{
						quad.v1.SetXYZ( x5, y5, z5 );
						quad.v2.SetXYZ( x5, y5, z0 );
						quad.v3.SetXYZ( x5, y0, z0 );
						quad.v4.SetXYZ( x5, y0, z5 );
						quad.Render( );
					}
				}
			}
		}

		//------------------------------------------------------------------
		private void RenderWallBorders( SceneGL scene, ref WallsRenderInfo w )
		{
			// The four top-rim segments at y2 are always drawn. The vertical edges and the bottom
			// rim at y1 are added only when the floor has thickness.
			if( m_bVisible && m_Border.CanRender( ) )
			{
				scene.ActivateLineProperties( m_Border );
				scene.SetEventSink( m_Interactivity, 0 );

				GLLineArray array = scene.LineArray;

				// bottom wall borders
				w.x23y2z2.Draw( array );

				w.x23y2z3.Draw( array );

				// top wall borders
				w.z23x2y2.Draw( array );

				w.z23x3y2.Draw( array );

				if( m_fWidth > 0 )
				{
					w.y12x3z2.Draw( array );
					w.y12x2z2.Draw( array );

					w.y12x2z3.Draw( array );
					w.y12x3z3.Draw( array );

					w.x23y1z2.Draw( array );
					w.x23y1z3.Draw( array );

					w.z23x2y1.Draw( array );
					w.z23x3y1.Draw( array );
				}

				// One flush renders all the queued border segments with the floor's border
				// properties.
				array.RenderBorder( );
			}
		}
	}
}
