/*
 * Helper types for drawing surface series. SurfaceRenderOrderInfo walks a grid's cells or points
 * in one of four corner-to-corner orders, and SurfacePoint sends its vertex to GLSurfacePolygon at
 * most once. SurfaceSeriesInteractivity turns a hit cell ID back into chart, series and cell
 * indices. WallsRenderInfo builds the frame lines around the chart walls from the chart's inner
 * and outer bounds, then switches off lines chosen for each plainly positioned axis, based on
 * which walls have visible width. Each WallLine adds itself to a GLLineArray once through Draw and
 * then turns itself off.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Traversal state read by GetNextQuadIndices: a start, a stop bound and a step on each axis,
	/// plus the increments applied when a row ends.
	/// </summary>
	internal struct SurfaceRenderOrderInfo
	{
		internal int nInitialX, nInitialZ;
		internal int nBoundX, nBoundZ;
		internal int nIncrementX, nIncrementZ;
		internal int nExternalIncrementX, nExternalIncrementZ;

		/// <summary>
		/// Sets up a walk over cells, whose indices run from 0 to nSize-2 on each axis, so each
		/// start and bound sits one lower than in InitForPoints. Only x steps inside a row, and z
		/// moves by nExternalIncrementZ when a row wraps. An order not listed here leaves the
		/// fields as they were. Example: FrontRight2BackLeft with nSizeX 4 and nSizeZ 3 starts at
		/// (2,0), with an x bound of -1 and a z bound of 2.
		/// </summary>
		internal void InitForSegments( RenderOrder order, int nSizeX, int nSizeZ )
		{
			switch( order )
			{
				case RenderOrder.FrontRight2BackLeft:
					nInitialX = nSizeX - 2;
					nInitialZ = 0;
					nBoundX = -1;
					nBoundZ = nSizeZ - 1;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackLeft2FrontRight:
					nInitialX = 0;
					nInitialZ = nSizeZ - 2;
					nBoundX = nSizeX - 1;
					nBoundZ = -1;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
				case RenderOrder.FrontLeft2BackRight:
					nInitialX = 0;
					nInitialZ = 0;
					nBoundX = nSizeX - 1;
					nBoundZ = nSizeZ - 1;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackRight2FrontLeft:
					nInitialX = nSizeX - 2;
					nInitialZ = nSizeZ - 2;
					nBoundX = -1;
					nBoundZ = -1;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
			}
		}

		/// <summary>
		/// Uses the same four orders as InitForSegments, but over points 0 to nSize-1. Each start
		/// is therefore nSize-1 or 0, and each bound is one past the last point, either nSize or
		/// -1.
		/// </summary>
		internal void InitForPoints( RenderOrder order, int nSizeX, int nSizeZ )
		{
			switch( order )
			{
				case RenderOrder.FrontRight2BackLeft:
					nInitialX = nSizeX - 1;
					nInitialZ = 0;
					nBoundX = -1;
					nBoundZ = nSizeZ;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackLeft2FrontRight:
					nInitialX = 0;
					nInitialZ = nSizeZ - 1;
					nBoundX = nSizeX;
					nBoundZ = -1;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
				case RenderOrder.FrontLeft2BackRight:
					nInitialX = 0;
					nInitialZ = 0;
					nBoundX = nSizeX;
					nBoundZ = nSizeZ;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackRight2FrontLeft:
					nInitialX = nSizeX - 1;
					nInitialZ = nSizeZ - 1;
					nBoundX = -1;
					nBoundZ = -1;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
			}
		}

		/// <summary>
		/// Moves to the next index in place. With the 4 by 3 FrontRight2BackLeft segment setup:
		/// (2,0) → (1,0) → (0,0), then x reaches -1, so x resets to 2 and z becomes 1. After the
		/// last row it returns a position whose z equals nBoundZ (2), and it does not stop there by
		/// itself.
		/// </summary>
		internal void GetNextQuadIndices( ref int x, ref int z )
		{
			x += nIncrementX;
			z += nIncrementZ;
			if (x == nBoundX)
			{
				x = nInitialX;
				z += nExternalIncrementZ;
			} // if
			else if (z == nBoundZ)
			{
				z = nInitialZ;
				x += nExternalIncrementX;
			} // else if
		} // GetNextQuadIndices
	}

	#region SurfaceSeriesInteractivity
	/// <summary>
	///  Class used to provide interactivity with SurfaceSeries.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SurfaceSeriesInteractivity : SeriesInteractivity
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public SurfaceSeriesInteractivity()
		{
			// Each instance takes a number from UniqueNumberCounter. The four DataSeries hold
			// per-point tooltip, cursor, URL and new-window values, each tagged with its
			// DataSeriesMask. The modes and defaults below get their starting values here.
			m_nUniqueNumber = UniqueNumberCounter.GetNextUniqueNumber();
			m_Tooltips = new DataSeries( DataSeriesType.String, "Tooltip", DataSeriesMask.Tooltips );
			m_Cursors = new DataSeries( DataSeriesType.CursorType, "Cursor", DataSeriesMask.Cursors );
			m_URLs = new DataSeries( DataSeriesType.String, "URL", DataSeriesMask.URLs );
			m_OpenInNewWindow = new DataSeries( DataSeriesType.Bool, "Open In New Window", DataSeriesMask.OpenInNewWindow );
			m_TooltipMode = SeriesTooltipMode.Formatted;
			m_CursorMode = SeriesCursorMode.Default;
			m_DefaultCursor = CursorType.Default;
			m_URLMode = SeriesURLMode.Default;
			m_sDefaultURL = "";
			m_OpenInNewWindowMode = SeriesOpenInNewWindowMode.Default;
			m_bDefaultOpenInNewWindow = true;
		} // SurfaceSeriesInteractivity

		public override void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = m_Series;
			objectDescription.m_nChartElement = ChartElement.Series;
			// The four indices are the chart's position in its collection, the series' position in
			// its collection, and then the cell column and row taken from nID.
			objectDescription.m_arrIndices = new int[4];
			objectDescription.m_arrIndices[0] = m_Series.m_Chart.m_ChartCollection.IndexOf( m_Series.m_Chart );
			objectDescription.m_arrIndices[1] = m_Series.m_SeriesCollection.IndexOf( m_Series );

			// nID counts cells with nCellCountX per row: with 10 cells across, nID 23 gives column
			// 3 and row 2. A count of 0 makes the % operator throw DivideByZeroException, and a
			// series that is not a SurfaceSeriesBase fails the cast.
			int nCellCountX = ((SurfaceSeriesBase)m_Series).GetCellCountX();
			objectDescription.m_arrIndices[2] = nID % nCellCountX;
			objectDescription.m_arrIndices[3] = nID / nCellCountX;
		} // GetObjectDescription
	}
	#endregion SurfaceSeriesInteractivity

	#region WallLine

	/// <summary>
	/// One frame line, plus a flag saying whether it still has to be drawn. The constructor sets
	/// the flag to true.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public struct WallLine
	{
		public bool bMustRender;

		public float x1;
		public float x2;
		public float y1;
		public float y2;
		public float z1;
		public float z2;

		/// <summary>
		/// The six arguments are stored under the same names and passed to GLLineArray.AddLine in
		/// that same order.
		/// </summary>
		public WallLine( float x1, float x2, float y1, float y2, float z1, float z2 )
		{
			this.bMustRender = true;
			this.x1 = x1;
			this.x2 = x2;
			this.y1 = y1;
			this.y2 = y2;
			this.z1 = z1;
			this.z2 = z2;
		}

		/// <summary>
		/// Adds the line at most once, because the flag is cleared after the first call. WallLine
		/// is a struct, so this holds only when Draw runs on the stored field and not on a copy of
		/// it.
		/// </summary>
		public void Draw( GLLineArray line )
		{
			if (this.bMustRender)
			{
				line.AddLine( x1, x2, y1, y2, z1, z2 );
				this.bMustRender = false;
			}
		}
	}
	#endregion WallLine

	#region WallsRenderInfo

	/// <summary>
	/// Coordinates 1 and 4 come from the chart's outer bounds, and 2 and 3 from its inner ones. For
	/// z, values 2 and 1 are the end values and 3 and 4 the begin values. y has only the outer
	/// begin y1 plus the inner y2 and y3.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	public struct WallsRenderInfo
	{
		public float x1, x2, x3, x4;
		public float z1, z2, z3, z4;
		public float y1, y2, y3;

		public WallLine z23x2y1;
		public WallLine z23x2y2;
		public WallLine z23x2y3;
		public WallLine z23x3y1;
		public WallLine z23x3y2;
		public WallLine z23x3y3;
		public WallLine z23x1y1;
		public WallLine z23x1y3;
		public WallLine z23x4y1;
		public WallLine z23x4y3;

		public WallLine z12x1y1;
		public WallLine z12x1y3;
		public WallLine z12x4y1;
		public WallLine z12x4y3;

		public WallLine x12y1z2;
		public WallLine x12y1z3;
		public WallLine x12y3z2;
		public WallLine x12y3z3;

		public WallLine x23y1z2;
		public WallLine x23y1z3;
		public WallLine x23y2z2;
		public WallLine x23y2z3;
		public WallLine x34y3z2;
		public WallLine x23y3z2;
		public WallLine x23y3z3;
		public WallLine x34y3z3;
		public WallLine x34y1z2;
		public WallLine x34y1z3;

		public WallLine x14y3z1;

		public WallLine y12x2z2;
		public WallLine y12x2z3;
		public WallLine y12x3z2;
		public WallLine y12x3z3;

		public WallLine y13x1z2;
		public WallLine y13x1z3;
		public WallLine y23x2z2;
		public WallLine y23x2z3;
		public WallLine y23x3z2;
		public WallLine y23x3z3;
		public WallLine y13x4z2;
		public WallLine y13x4z3;

		public WallLine y13x1z1;
		public WallLine y13x4z1;

		/// <summary>
		/// Every line is built first, which sets its flag, and only then are flags cleared per
		/// axis; the reverse order would turn cleared lines back on. Each call replaces the lines
		/// from an earlier call, so cleared flags do not carry over.
		/// </summary>
		internal void CalcRenderInfo( Chart chart )
		{
			this.x2 = chart.m_fBeginX; this.x3 = chart.m_fEndX;
			this.x1 = chart.m_fOuterBeginX; this.x4 = chart.m_fOuterEndX;
			this.z2 = chart.m_fEndZ; this.z3 = chart.m_fBeginZ;
			this.z1 = chart.m_fOuterEndZ; this.z4 = chart.m_fOuterBeginZ;
			this.y2 = chart.m_fBeginY; this.y3 = chart.m_fEndY;
			this.y1 = chart.m_fOuterBeginY;

			this.x12y1z2 = new WallLine( x1, y1, z2, x2, y1, z2 );
			this.x12y1z3 = new WallLine( x1, y1, z3, x2, y1, z3 );
			this.x12y3z2 = new WallLine( x1, y3, z2, x2, y3, z2 );
			this.x12y3z3 = new WallLine( x1, y3, z3, x2, y3, z3 );

			this.x23y1z2 = new WallLine( x2, y1, z2, x3, y1, z2 );
			this.x23y1z3 = new WallLine( x2, y1, z3, x3, y1, z3 );
			this.x23y2z2 = new WallLine( x2, y2, z2, x3, y2, z2 );
			this.x23y2z3 = new WallLine( x2, y2, z3, x3, y2, z3 );
			this.x23y3z2 = new WallLine( x2, y3, z2, x3, y3, z2 );
			this.x23y3z3 = new WallLine( x2, y3, z3, x3, y3, z3 );

			this.x34y3z2 = new WallLine( x3, y3, z2, x4, y3, z2 );
			this.x34y3z3 = new WallLine( x3, y3, z3, x4, y3, z3 );
			this.x34y1z2 = new WallLine( x3, y1, z2, x4, y1, z2 );
			this.x34y1z3 = new WallLine( x3, y1, z3, x4, y1, z3 );

			this.x14y3z1 = new WallLine( x1, y3, z1, x4, y3, z1 );

			this.y12x2z2 = new WallLine( x2, y1, z2, x2, y2, z2 );
			this.y12x2z3 = new WallLine( x2, y1, z3, x2, y2, z3 );
			this.y12x3z2 = new WallLine( x3, y1, z2, x3, y2, z2 );
			this.y12x3z3 = new WallLine( x3, y1, z3, x3, y2, z3 );

			this.y13x1z2 = new WallLine( x1, y1, z2, x1, y3, z2 );
			this.y13x1z3 = new WallLine( x1, y1, z3, x1, y3, z3 );
			this.y23x2z2 = new WallLine( x2, y2, z2, x2, y3, z2 );
			this.y23x2z3 = new WallLine( x2, y2, z3, x2, y3, z3 );
			this.y23x3z2 = new WallLine( x3, y2, z2, x3, y3, z2 );
			this.y23x3z3 = new WallLine( x3, y2, z3, x3, y3, z3 );
			this.y13x4z2 = new WallLine( x4, y1, z2, x4, y3, z2 );
			this.y13x4z3 = new WallLine( x4, y1, z3, x4, y3, z3 );

			this.y13x1z1 = new WallLine( x1, y3, z1, x1, y1, z1 );
			this.y13x4z1 = new WallLine( x4, y1, z1, x4, y3, z1 );

			this.z23x1y1 = new WallLine( x1, y1, z2, x1, y1, z3 );
			this.z23x1y3 = new WallLine( x1, y3, z2, x1, y3, z3 );
			this.z23x2y1 = new WallLine( x2, y1, z2, x2, y1, z3 );
			this.z23x2y2 = new WallLine( x2, y2, z2, x2, y2, z3 );
			this.z23x2y3 = new WallLine( x2, y3, z2, x2, y3, z3 );
			this.z23x3y1 = new WallLine( x3, y1, z2, x3, y1, z3 );
			this.z23x3y2 = new WallLine( x3, y2, z2, x3, y2, z3 );
			this.z23x3y3 = new WallLine( x3, y3, z2, x3, y3, z3 );
			this.z23x4y1 = new WallLine( x4, y1, z2, x4, y1, z3 );
			this.z23x4y3 = new WallLine( x4, y3, z2, x4, y3, z3 );

			this.z12x1y1 = new WallLine( x1, y1, z1, x1, y1, z2 );
			this.z12x1y3 = new WallLine( x1, y3, z1, x1, y3, z2 );
			this.z12x4y1 = new WallLine( x4, y1, z1, x4, y1, z2 );
			this.z12x4y3 = new WallLine( x4, y3, z1, x4, y3, z2 );

			// Special axes, and axes moved from their default place, change nothing. For the
			// others, the predefined position picks a Disable method, and positions not listed
			// disable nothing. Several axes may clear the same line, since clearing only sets the
			// flag to false.
			for(int i=0;i<chart.m_Axes.Count;i++)
			{
				Axis axis = (Axis)chart.m_Axes[i];
				if (!axis.IsSpecialAxis() && this.IsAxisNormallyPositioned( axis ))
				{
					switch ( axis.m_PredefinedPos )
					{
						case AxisPredefinedPosition.FrontLeft:
							this.DisableFrontLeftLines( chart );
							break;
						case AxisPredefinedPosition.FrontRight:
							this.DisableFrontRightLines( chart );
							break;
						case AxisPredefinedPosition.BackRight:
							this.DisableBackRightLines( chart );
							break;
						case AxisPredefinedPosition.FrontBottom:
							this.DisableFrontBottomLines( chart );
							break;
						case AxisPredefinedPosition.FrontTop:
							this.DisableFrontTopLines( chart );
							break;
						case AxisPredefinedPosition.BackTop:
							this.DisableBackTopLines( chart );
							break;
						case AxisPredefinedPosition.BottomRight:
							this.DisableBottomRightLines( chart );
							break;
						case AxisPredefinedPosition.TopRight:
							this.DisableTopRightLines( chart );
							break;
						case AxisPredefinedPosition.TopLeft:
							this.DisableTopLeftLines( chart );
							break;
					}
				}
			}
		}

		/// <summary>
		/// When the left wall shows width, the one line built at x1 is dropped. Otherwise the two
		/// lines built at x2 are dropped instead.
		/// </summary>
		private void DisableFrontLeftLines( Chart chart )
		{
			if (chart.Wall( ChartWallType.Left ).GetVisibleWidth() > 0)
			{
				this.y13x1z3.bMustRender = false;
			}
			else
			{
				this.y12x2z3.bMustRender = false;
				this.y23x2z3.bMustRender = false;
			}
		}

		/// <summary>
		/// Mirrors DisableFrontLeftLines on the right wall: the line at x4 or the two at x3.
		/// </summary>
		private void DisableFrontRightLines( Chart chart )
		{
			if (chart.Wall( ChartWallType.Right ).GetVisibleWidth() > 0)
			{
				this.y13x4z3.bMustRender = false;
			}
			else
			{
				this.y12x3z3.bMustRender = false;
				this.y23x3z3.bMustRender = false;
			}
		}

		/// <summary>
		/// The back wall is checked before the right wall. With both visible, only y13x4z1 is
		/// dropped. y13x4z2 goes only when the back wall has no width and the right wall has some,
		/// and with neither, the two lines at x3 go.
		/// </summary>
		private void DisableBackRightLines( Chart chart )
		{
			ChartWall wall1 = chart.Wall( ChartWallType.Back );
			ChartWall wall2 =chart.Wall( ChartWallType.Right );

			float widthBack = wall1.GetVisibleWidth();
			float widthRight = wall2.GetVisibleWidth();

			if (widthBack > 0)
			{
				this.y13x4z1.bMustRender = false;
			}
			else if (widthRight > 0)
			{
				this.y13x4z2.bMustRender = false;
			}
			else
			{
				this.y12x3z2.bMustRender = false;
				this.y23x3z2.bMustRender = false;
			}
		}

		/// <summary>
		/// x12y1z3 and x34y1z3 are dropped whatever the floor. The floor width then picks between
		/// x23y1z3 and x23y2z3.
		/// </summary>
		private void DisableFrontBottomLines( Chart chart )
		{
			float widthFloor = chart.Wall( ChartWallType.Floor ).GetVisibleWidth();

			this.x12y1z3.bMustRender = false;
			this.x34y1z3.bMustRender = false;

			if(widthFloor > 0)
				this.x23y1z3.bMustRender = false;
			else
				this.x23y2z3.bMustRender = false;
		}

		private void DisableFrontTopLines( Chart chart )
		{
			float widthFront = chart.Wall( ChartWallType.Front ).GetVisibleWidth();

			// Only an exactly zero front width drops the three lines. With a visible front wall,
			// this axis position leaves every line on.
			if (widthFront == 0)
			{
				this.x12y3z3.bMustRender = false;
				this.x23y3z3.bMustRender = false;
				this.x34y3z3.bMustRender = false;
			}
		}

		/// <summary>
		/// A visible back wall drops the single x14y3z1 line. Otherwise the three pieces x12y3z2,
		/// x23y3z2 and x34y3z2 go.
		/// </summary>
		private void DisableBackTopLines( Chart chart )
		{
			float widthBack = chart.Wall( ChartWallType.Back ).GetVisibleWidth();

			if (widthBack > 0)
			{
				this.x14y3z1.bMustRender = false;
			}
			else
			{
				this.x23y3z2.bMustRender = false;
				this.x12y3z2.bMustRender = false;
				this.x34y3z2.bMustRender = false;
			}
		}

		/// <summary>
		/// z12x4y1 always goes. The right wall is tested before the floor, so with both visible
		/// only z23x4y1 is dropped, and z23x3y2 goes only when neither wall has width.
		/// </summary>
		private void DisableBottomRightLines( Chart chart )
		{
			ChartWall wall1 = chart.Wall( ChartWallType.Floor );
			ChartWall wall2 = chart.Wall( ChartWallType.Right );

			float widthFloor = wall1.GetVisibleWidth();
			float widthRight = wall2.GetVisibleWidth();

			this.z12x4y1.bMustRender = false;

			if (widthRight > 0)
				this.z23x4y1.bMustRender = false;
			else if (widthFloor > 0)
				this.z23x3y1.bMustRender = false;
			else
				this.z23x3y2.bMustRender = false;
		}

		/// <summary>
		/// z12x1y3 always goes, and the left wall width picks between the line at x1 and the one at
		/// x2.
		/// </summary>
		private void DisableTopLeftLines( Chart chart )
		{
			float widthLeft = chart.Wall( ChartWallType.Left ).GetVisibleWidth();

			this.z12x1y3.bMustRender = false;

			if (widthLeft > 0)
				this.z23x1y3.bMustRender = false;
			else
				this.z23x2y3.bMustRender = false;
		}

		/// <summary>
		/// z12x4y3 always goes, and the right wall width picks between the line at x4 and the one
		/// at x3.
		/// </summary>
		private void DisableTopRightLines( Chart chart )
		{
			float widthRight = chart.Wall( ChartWallType.Right ).GetVisibleWidth();

			this.z12x4y3.bMustRender = false;

			if (widthRight > 0)
				this.z23x4y3.bMustRender = false;
			else
				this.z23x3y3.bMustRender = false;
		}

		/// <summary>
		/// True only for a visible axis with no position offset, a ruler spanning 0 to 100 percent,
		/// and no active X, Y or Z axis position. Any other setting leaves the wall lines as built.
		/// </summary>
		private bool IsAxisNormallyPositioned( Axis axis )
		{
			return ( axis.m_bVisible &&
				axis.m_fPositionOffset == 0.0f &&
				axis.m_AxisRuler.m_nPositionStartPercent == 0 &&
				axis.m_AxisRuler.m_nPositionEndPercent == 100
				&& axis.m_arrAxisPositions.GetActiveXAxis() == null &&
				axis.m_arrAxisPositions.GetActiveYAxis() == null &&
				axis.m_arrAxisPositions.GetActiveZAxis() == null );
		}
	}
	#endregion WallsRenderInfo

	/// <summary>
	/// Holds a point's value and vertex. The flag keeps the vertex from reaching GLSurfacePolygon
	/// more than once, however many times AddVertex is called.
	/// </summary>
	internal class SurfacePoint
	{
		internal bool m_bRendered = false;
		internal double m_dValue;
		internal Vector m_vec;

		internal void AddVertex()
		{
			if (!m_bRendered)
			{
				GLSurfacePolygon.Vertex( ref m_vec );
				m_bRendered = true;
			}
		}
	}
}
