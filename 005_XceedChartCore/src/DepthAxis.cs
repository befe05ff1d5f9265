/*
 * Places and draws an axis whose ruler runs along the chart's Z direction, and maps values on it
 * to Z coordinates in the GL scene. CalculateCenterAndDimensions must run first: it sets
 * m_CenterVector and m_DimensionsVector. The begin, end and direction vectors are built from these
 * two, and so are every tick, constant line, custom label and the volumetric body. Each render
 * method converts values with GetValueCoordinate. It then drops any coordinate outside the ruler
 * before drawing, and the constant-line passes call FlushArrays after their loop. Render2D draws
 * nothing for this axis.
 */
using System;
using SysGDI = System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

using GeomFloat = Xceed.Chart.GraphicsCore.GeomFloat;
using GLAxisParallelPrimitive = Xceed.Chart.GraphicsGL.GLAxisParallelPrimitive;
using PropertyChanger = Xceed.Chart.Utilities.PropertyChanger;
using ReflectorReplicator = Xceed.Chart.Utilities.ReflectorReplicator;
using RenderPass = Xceed.Chart.GraphicsCore.RenderPass;


namespace Xceed.Chart.Core
{
	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	internal class DepthAxis: Axis
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DepthAxis()
		{
			// The axis starts in dimension scale mode with depth orientation. It then registers
			// four sync positions, whose axis ids are added in the order 0, 1, 3, 2.
			ScaleMode = AxisScaleMode.Dimension;
			m_AxisOrientation = AxisOrientation.Depth;
			AxisPosition pos = new AxisPosition();
			pos.m_SyncAxisId = 0;
			m_arrAxisPositions.Add(pos);
			pos = new AxisPosition();
			pos.m_SyncAxisId = 1;
			m_arrAxisPositions.Add(pos);
			pos = new AxisPosition();
			pos.m_SyncAxisId = 3;
			m_arrAxisPositions.Add(pos);
			pos = new AxisPosition();
			pos.m_SyncAxisId = 2;
			m_arrAxisPositions.Add(pos);
		}
		
		/// <summary>
		/// Narrows [rMin, rMax] to the tightest positive span offered by any displayed series. Each
		/// series inflates a fresh copy of the incoming range. A candidate wins only if its span is
		/// above zero and below the best so far, which starts at 10. For example, if the spans are
		/// 4, 0 and 2, the range from the series with span 2 is kept. If no series qualifies, the
		/// range is returned unchanged.
		/// </summary>
		private void ApplyEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			double dCurrentMin, dCurrentMax, dCandidateMin, dCandidateMax;
			double dCurrentDif;
			double dTestDif;
			int nSer;

			dCurrentMin = rMin;
			dCurrentMax = rMax;

			dCurrentDif = 10;

			for( nSer = m_Chart.Series.GetFirstDisplayed();
				nSer != -1;
				nSer = m_Chart.Series.GetNextDisplayed(nSer) )
			{
				dCandidateMin = rMin;
				dCandidateMax = rMax;

				m_Chart.Series[nSer].GetEqualMinMaxInflate( ref dCandidateMin, ref dCandidateMax );

				dTestDif = dCandidateMax - dCandidateMin;

				if( ( dTestDif > 0 ) &&
					( dTestDif < dCurrentDif ) )
				{
					dCurrentMin = dCandidateMin;
					dCurrentMax = dCandidateMax;
					dCurrentDif = dTestDif;
				}
			}

			rMin = dCurrentMin;
			rMax = dCurrentMax;
		}
		
		protected void CalcConstLineY( AxisConstLine cl,
			ref Vector vecBegin, ref Vector vecEnd )
		{
			Axis axisY;
			double dValue;
			// The Y extent comes from another axis only when begin/end is enabled and the
			// referenced axis is a VerticalAxis. In every other case the line spans the chart's
			// full Y range, m_fBeginY to m_fEndY.
			if( cl.m_bEnableBeginEnd )
			{
				axisY = m_Chart.Axis( cl.m_BeginEndAxisId );
				if( axisY is VerticalAxis )
				{
					// Each value is clamped to that axis's scale before conversion. The resulting
					// coordinates are clamped to its ruler, so the line never extends past the
					// visible part of the vertical axis.
					dValue = cl.m_dBeginValue;
					axisY.ClampToScale( ref dValue );
					vecBegin.y = axisY.m_AxisRuler.GetValueCoordinate( dValue ); 
					dValue = cl.m_dEndValue;
					axisY.ClampToScale( ref dValue );
					vecEnd.y = axisY.m_AxisRuler.GetValueCoordinate( dValue ); 
					
					axisY.ClampToRuler( ref vecBegin.y );
					axisY.ClampToRuler( ref vecEnd.y );
					return;
				}
			}
			vecBegin.y = m_Chart.m_fBeginY;
			vecEnd.y = m_Chart.m_fEndY;
		}
		
		internal override void CalculateCenterAndDimensions()
		{
			float fBegin;
			float fEnd;
			Axis axesXY;
			double dSyncValue;
			AxisPosition pos;

			// A 0% start or 100% end snaps that end to the chart's outer Z bound. Any other
			// percentage uses the ruler's own begin or end.
			if( m_AxisRuler.m_nPositionStartPercent == 0 )
			{
				fBegin = m_Chart.m_fOuterBeginZ;
			}
			else
			{
				fBegin = m_AxisRuler.m_fBegin;
			}
			
			if( m_AxisRuler.m_nPositionEndPercent == 100 )
			{
				fEnd = m_Chart.m_fOuterEndZ;
			}
			else
			{
				fEnd = m_AxisRuler.m_fEnd;
			}
			
			m_DimensionsVector.x = m_fWidth;
			m_DimensionsVector.y = m_fWidth; 
			// The depth is begin minus end, and the Z center is their midpoint. For example, begin
			// 10 and end 2 give depth 8 and center z 6. GetBeginVector and GetEndVector rely on
			// this to recover 10 and 2.
			m_DimensionsVector.z = fBegin - fEnd;
			
			m_CenterVector.z = fBegin - m_DimensionsVector.z / 2;
			
			// X and Y are first set from the predefined corner. Any position not listed here
			// leaves them as they were.
			switch( m_PredefinedPos )
			{
				case AxisPredefinedPosition.BottomRight:
					m_CenterVector.x = m_Chart.m_fOuterEndX;
					m_CenterVector.y = m_Chart.m_fOuterBeginY;
					break;
				
				case AxisPredefinedPosition.TopRight:
					m_CenterVector.x = m_Chart.m_fOuterEndX;
					m_CenterVector.y = m_Chart.m_fEndY;
					break;
				
				case AxisPredefinedPosition.TopLeft:
					m_CenterVector.x = m_Chart.m_fOuterBeginX;
					m_CenterVector.y = m_Chart.m_fEndY;
					break;
			}

			// An active sync position overrides the corner placement. The axis is pinned to the
			// coordinate of the clamped value on the synced axis, first for Y and then for X. The
			// position offset is added to Y after this override.
			pos = m_arrAxisPositions.GetActiveYAxis();
			if( pos != null )
			{
				axesXY = m_Chart.Axis( pos.m_SyncAxisId );
				
				dSyncValue = pos.m_dValue;
				axesXY.ClampToScale( ref dSyncValue );
				m_CenterVector.y = axesXY.GetValueCoordinate( dSyncValue );
			}
			
			pos = m_arrAxisPositions.GetActiveXAxis();
			if( pos != null )
			{
				axesXY = m_Chart.Axis( pos.m_SyncAxisId );
				
				dSyncValue = pos.m_dValue;
				axesXY.ClampToScale( ref dSyncValue );
				m_CenterVector.x = axesXY.GetValueCoordinate( dSyncValue );
			}
			
			m_CenterVector.y += m_fPositionOffset;
		}

		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			
			// Only the left wall, right wall and floor are accepted as walls for this axis. The
			// list is rebuilt on each call, so repeated calls leave no duplicates.
			m_arrAllowedWalls.Clear();
			m_arrAllowedWalls.Add( ChartWallType.Left );
			m_arrAllowedWalls.Add( ChartWallType.Right );
			m_arrAllowedWalls.Add( ChartWallType.Floor );
		}
		
		internal override Vector GetBeginVector()
		{
			Vector vecBegin = m_CenterVector;
			// Adding half the depth to the center z gives the ruler begin, the larger z value,
			// computed in CalculateCenterAndDimensions.
			vecBegin.z += m_DimensionsVector.z / 2;
			return vecBegin;
		}
		
		internal override Vector GetDirectionVector()
		{
			Vector vecDirection;
			vecDirection = new Vector();
			
			Vector vecMin, vecMax;
			vecMin = GetBeginVector();
			vecMax = GetEndVector();
			vecDirection.Subtract( ref vecMin, ref vecMax );
			
			return vecDirection;
		}
		
		internal override Vector GetEndVector()
		{
			Vector vecEnd = m_CenterVector;
			vecEnd.z -= m_DimensionsVector.z / 2;
			return vecEnd;
		}
		
		/// <summary>
		/// Each series index owns a slot of one unit centered on it. For example, nSeries 2 maps
		/// the values 1.5 and 2.5. When the scale total is zero, the slot is the chart's whole Z
		/// range instead.
		/// </summary>
		internal void GetSeriesBeginEnd( int nSeries, ref float rfBegin, ref float rfEnd )
		{
			if( m_Scale.GetTotal() == 0.0 )
			{
				rfBegin = m_Chart.m_fBeginZ;
				rfEnd = m_Chart.m_fEndZ;
			}
			else
			{
				rfBegin = GetValueCoordinate( nSeries - 0.5 );
				rfEnd = GetValueCoordinate( nSeries + 0.5 );
			}

			// The swap guarantees rfBegin >= rfEnd whatever direction the ruler runs.
			if( rfBegin < rfEnd )
			{
				float tmp;
				tmp = rfBegin;
				rfBegin = rfEnd;
				rfEnd = tmp;
			}
		}
		
		internal override bool GetTextOrigin( ref Vector vecOrigin, int nIndex, double dValue, float fOffset )
		{
			vecOrigin.x = m_CenterVector.x;
			vecOrigin.y = m_CenterVector.y + fOffset;
			// Text sits at the axis center in X, raised by fOffset in Y, at the value's depth.
			// Values whose coordinate falls outside the ruler report false so that no text is
			// placed.
			vecOrigin.z = GetValueCoordinate( dValue );
			
			if( !IsCoordinateInRuler(vecOrigin.z) )
			{
				return false;
			}
			
			// Staggering shifts labels into m_nStaggerLevels rows by index modulo the level count.
			// For example, with 3 levels, index 4 lands in row 1, one m_fStaggerOffset step away.
			// The step goes down at BottomRight and up at the top positions.
			if( m_bStaggerTexts )
			{
				switch( m_PredefinedPos )
				{
					case AxisPredefinedPosition.BottomRight:
					vecOrigin.y -= m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
					return true;
					
					case AxisPredefinedPosition.TopLeft:
					case AxisPredefinedPosition.TopRight:
					vecOrigin.y += m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
					return true;
				}
			}
			return true;
		}
		
		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			
		}
		
		protected void RenderConstLineBorders( SceneGL scene, AxisConstLine cl,
			ref Vector v1, ref Vector v2 )
		{
			scene.ActivateLineProperties( cl.m_LineProps );

			float fX;

			switch( cl.Style )
			{
				// A line style keeps the axis X, clamped into [m_fBeginX, m_fEndX], so the line
				// stays inside the plot even when the axis sits on an outer edge.
				case ConstLineStyle.Line:
				fX = m_CenterVector.x;
				if( fX < m_Chart.m_fBeginX )
				{
					fX = m_Chart.m_fBeginX;
				}
				else if( fX > m_Chart.m_fEndX )
				{
					fX = m_Chart.m_fEndX;
				}
				scene.Line.v1.SetXYZ( fX, v1.y, v1.z );
				scene.Line.v2.SetXYZ( fX, v2.y, v2.z );
				scene.Line.RenderBorder();
				break;
				
				// A plane style outlines a quad. The quad spans the full chart width in X, between
				// the two Y/Z end points.
				case ConstLineStyle.Plane:
				scene.Quad2S.v1.SetXYZ( m_Chart.m_fBeginX, v1.y, v1.z );
				scene.Quad2S.v2.SetXYZ( m_Chart.m_fEndX, v1.y, v1.z );
				scene.Quad2S.v3.SetXYZ( m_Chart.m_fEndX, v2.y, v2.z );
				scene.Quad2S.v4.SetXYZ( m_Chart.m_fBeginX, v2.y, v2.z );
				
				scene.Quad2S.RenderBorder();
				break;
			}
		}
		
		protected void RenderConstLinePolygons( SceneGL scene, AxisConstLine cl,
			ref Vector v1, ref Vector v2 )
		{
			scene.ActivateFillEffect( cl.m_FillEffect );
			scene.ActivateOffsetNF( cl.m_LineProps );
			
			GLQuad quad;
			Texture txtr;

			quad = scene.Quad2S;
			
			// The filled quad spans the full chart width at the constant line's depth. Its Y runs
			// between the bounds from CalcConstLineY.
			quad.v1.SetXYZ( m_Chart.m_fBeginX, v1.y, v1.z );
			quad.v2.SetXYZ( m_Chart.m_fEndX, v1.y, v1.z );
			quad.v3.SetXYZ( m_Chart.m_fEndX, v2.y, v2.z );
			quad.v4.SetXYZ( m_Chart.m_fBeginX, v2.y, v2.z );
			
			txtr = scene.CurrentTexture;
			quad.Render();
		}
		
		protected override void RenderConstLinesBorders( SceneGL scene )
		{
			Vector v1;
			Vector v2;
			AxisConstLine cl;
			int i;

			v1 = new Vector();
			v2 = new Vector();
			
			v1.x = v2.x = m_CenterVector.x;
			
			for( i = 0; i < m_AxisConstlines.Count; i++ )
			{
				cl = (AxisConstLine) m_AxisConstlines[i];
				// A line is drawn only when its line properties can render and its value lies in
				// the scale. Both end points share one Z, so the border is a Y-parallel segment or
				// plane at that depth.
				if( cl.m_LineProps.CanRender()
					&& IsValueInScale( cl.m_dValue ) )
				{
					v1.z = v2.z = GetValueCoordinate( cl.m_dValue );
					if( IsCoordinateInRuler( v1.z ) == true )
					{
						CalcConstLineY( cl, ref v1, ref v2 );
						
						RenderConstLineBorders( scene, cl, ref v1, ref v2 );
					}
				}
			}

			scene.FlushArrays();
		}
		
		protected override void RenderConstLinesPolygons( SceneGL scene )
		{
			Vector v1;
			Vector v2;
			AxisConstLine cl;
			int i;

			v1 = new Vector();
			v2 = new Vector();
			
			v1.x = v2.x = m_CenterVector.x;
			
			for( i = 0; i < m_AxisConstlines.Count; i++ )
			{
				cl = (AxisConstLine) m_AxisConstlines[i];
				// Line-style constant lines have no fill, so only plane styles whose fill effect
				// the scene can render reach the polygon pass.
				if( cl.Style != ConstLineStyle.Line &&
					IsValueInScale( cl.m_dValue ) &&
					scene.CanRenderFE( cl.m_FillEffect ) )
				{
					v1.z = v2.z = GetValueCoordinate( cl.m_dValue );
					if( IsCoordinateInRuler( v1.z ) == true )
					{
						CalcConstLineY( cl, ref v1, ref v2 );
						RenderConstLinePolygons( scene, cl, ref v1, ref v2 );
					}
				}
			}

			scene.FlushArrays();
		}
		
		protected override void RenderCustomLabels( SceneGL scene )
		{
			Vector v;
			AxisLabel label;
			int i;
			double dAngle;
			float fDX, fDY;

			v = new Vector();
			
			for( i = 0; i < m_AxisCustomLabels.Count; i++ )
			{
				label = (AxisLabel) m_AxisCustomLabels[i];
				
				// Labels with empty text or out-of-scale values are skipped.
				if( label.m_sText.Length != 0 &&
					IsValueInScale( label.m_dValue ) )
				{
					v.z = GetValueCoordinate( label.m_dValue );
					if( IsCoordinateInRuler( v.z ) == true )
					{
						// The label is offset from the axis center in the X/Y plane, at m_nAngle
						// degrees and a distance of m_fOffset. For example, 90 degrees with offset
						// 10 gives roughly dx 0 and dy 10.
						dAngle = CommonFunctions.Degree2Rad( label.m_nAngle );
						fDX = (float) System.Math.Cos( dAngle ) * label.m_fOffset;
						fDY = (float) System.Math.Sin( dAngle ) * label.m_fOffset;
						
						v.x = m_CenterVector.x + fDX;
						v.y = m_CenterVector.y + fDY;
						
						label.TextProps.Render( scene, m_Chart.m_View, v, label.m_sText );
					}
				}
			}
		}
		
		protected override void RenderCustomLabelsLines( SceneGL scene )
		{
			GLLine line;
			int i;
			AxisLabel label;
			double dAngle;
			float fDX, fDY;

			line = scene.Line;
			
			for( i = 0; i < m_AxisCustomLabels.Count; i++ )
			{
				label = (AxisLabel) m_AxisCustomLabels[i];
				
				if( label.LineProps.CanRender() &&
					label.m_sText.Length != 0 &&
					IsValueInScale( label.m_dValue ) )
				{
					// The leader line runs from the axis center to the same angle/offset point
					// that RenderCustomLabels uses. It therefore ends where the label text is
					// anchored, and it stays at the label's depth.
					line.v1.z = GetValueCoordinate( label.m_dValue );
					if( IsCoordinateInRuler( line.v1.z ) == true )
					{
						line.v1.x = m_CenterVector.x;
						line.v1.y = m_CenterVector.y;
						
						dAngle = CommonFunctions.Degree2Rad( label.m_nAngle );
						fDX = (float) System.Math.Cos( dAngle ) * label.m_fOffset;
						fDY = (float) System.Math.Sin( dAngle ) * label.m_fOffset;
						
						line.v2.x = line.v1.x + fDX;
						line.v2.y = line.v1.y + fDY;
						line.v2.z = line.v1.z;
						
						scene.ActivateLineProperties( label.LineProps );
						line.RenderBorder();
					}
				}
			}
		}
		
		protected override void RenderMajorTicks( SceneGL scene )
		{
			float fValueCoord;
			int i;
			Vector v1, v2;
			Vector v3, v4;
			float fOffset;

			// Non-integrated axes start ticks at the surface of the axis body, half its width from
			// the center. Integrated axes start them at the center itself.
			fOffset = m_AxisStyle == AxisStyle.Integrated
				? 0
				: m_fWidth / 2;
			
			v1.x = m_CenterVector.x + fOffset;
			v2.x = v1.x;
			v3.x = v1.x;
			v4.x = v1.x;
			
			// At BottomRight, inner ticks grow toward +Y from the upper face and outer ticks
			// toward -Y from the lower face. The top positions mirror this. For example, with
			// width 4, center y 0 and outer length 3, outer ticks run from -2 to -5. Any other
			// position draws no ticks.
			switch( m_PredefinedPos )
			{
				case AxisPredefinedPosition.BottomRight:
				v1.y = m_CenterVector.y + fOffset;
				v2.y = v1.y + m_fInnerTickLength;
				v3.y = m_CenterVector.y - fOffset;
				v4.y = v3.y - m_fOuterTickLength;
				break;
				
				case AxisPredefinedPosition.TopLeft:
				case AxisPredefinedPosition.TopRight:
				v1.y = m_CenterVector.y - fOffset;
				v2.y = v1.y - m_fInnerTickLength;
				v3.y = m_CenterVector.y + fOffset;
				v4.y = v3.y + m_fOuterTickLength;
				break;

				default:
				return;
			}
			
			if( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
			{
				scene.ActivateLineProperties( m_InnerTickLineProps );
				
				for( i = 0; i < m_Scale.m_arrMajorTicks.Count; i++ )
				{
					// Only Z changes per tick. Ticks outside the ruler are skipped, and inner and
					// outer ticks use separate passes and line properties.
					fValueCoord = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[i] ) );
					if( IsCoordinateInRuler( fValueCoord ) == true )
					{
						v1.z = fValueCoord;
						v2.z = fValueCoord;
						scene.Line.v1 = v1;
						scene.Line.v2 = v2;
						scene.Line.RenderBorderOverlap();
					}
				}
			}
			
			if( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
			{
				scene.ActivateLineProperties( m_OuterTickLineProps );
				
				for( i = 0; i < m_Scale.m_arrMajorTicks.Count; i++ )
				{
					fValueCoord = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[i] ) );
					if( IsCoordinateInRuler( fValueCoord ) == true )
					{
						v3.z = fValueCoord;
						v4.z = fValueCoord;
						scene.Line.v1 = v3;
						scene.Line.v2 = v4;
						scene.Line.RenderBorderOverlap();
					}
				}
			}
		}
		
		protected override void RenderMinorTicks( SceneGL scene )
		{
			Vector v1, v2;
			int i;
			float fMinorTick;
			float fOffset;
			
			if( CanRenderMinorTicks() )
			{
				fOffset = m_AxisStyle == AxisStyle.Integrated
					? 0
					: m_fWidth / 2;
				
				v1 = new Vector();
				v2 = new Vector();
				v1.x = m_CenterVector.x + fOffset;
				v2.x = v1.x;
				
				// Minor ticks are drawn only on the outer side, in the same direction as the outer
				// major ticks.
				switch( m_PredefinedPos )
				{
					case AxisPredefinedPosition.BottomRight:
					v1.y = m_CenterVector.y - fOffset;
					v2.y = v1.y - m_fMinorTickLength;
					break;
					
					case AxisPredefinedPosition.TopLeft:
					case AxisPredefinedPosition.TopRight:
					v1.y = m_CenterVector.y + fOffset;
					v2.y = v1.y + m_fMinorTickLength;
					break;

					default:
					return;
				}
				
				scene.ActivateLineProperties( m_MinorTickLineProps );
				
				for( i = 0; i < m_Scale.m_arrMinorTicks.Count; i++ )
				{
					fMinorTick = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMinorTicks[i] ) );
					if( IsCoordinateInRuler( fMinorTick ) == true )
					{
						v1.z = fMinorTick;
						v2.z = fMinorTick;
						scene.Line.v1 = v1;
						scene.Line.v2 = v2;
						scene.Line.RenderBorderOverlap();
					}
				}
			}
		}
		
		protected override void RenderVolumetricAxis( SceneGL scene, GLAxisParallelPrimitive prim,
			bool bBorders )
		{
			Vector vecCenter = m_CenterVector;
			Vector vecDims = m_DimensionsVector;
			
			prim.Center.SetXYZ( 0, 0, 0 );
			// The primitive is built at the origin with its y and z extents exchanged. It is then
			// moved to the axis center and turned 90 degrees about X, which brings the depth
			// extent back along the chart's Z. BeginTransform and EndTransform keep this transform
			// local to the axis body.
			prim.Dimensions.SetXYZ( vecDims.x, vecDims.z, vecDims.y );
			
			scene.BeginTransform();
			
			scene.SetTranslationNF( vecCenter.x, vecCenter.y, vecCenter.z );
			scene.SetRotationNF( 90f, 1, 0, 0 );

			if( bBorders )
			{
				prim.RenderBorder();
			}
			else
			{
				prim.Render();
			}
			
			scene.EndTransform();
		}
	}
}
