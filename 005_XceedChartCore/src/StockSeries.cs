/*
 * Keeps open, high, low and close prices as four parallel data series and draws each point as a
 * filled candle (Bar style) or as ticks on a vertical line (Stick style), in both the 3D and 2D
 * scenes. The open series is the base class's value series, so it is shared with the base. Each
 * AddStock call appends to every series together, which keeps index i a complete point. Counting,
 * Y-axis range, label formatting and legend building all use the same flags (ShowOpen, ShowClose,
 * ShowHighLow, CandleStyle) to choose which series matter. The render methods cast the current
 * data point to StockDataPoint, whose projected open, close, high and low Y values and X extents
 * must already be set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual ),
	Serializable]
	public class StockSeries : XYScatterSeries
	{
		#region Constructor

		/// <exclude/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public StockSeries()
		{
			// The inherited value series acts as the open series, so it is only renamed here.
			// High, low and close get their own series, and their masks are what GetDataSeries and
			// SetDataSeries match on.
			m_Values.Name = "Open Values";
			m_HighValues = new DataSeries( DataSeriesType.Double, "High Value", DataSeriesMask.HighValues );
			m_LowValues = new DataSeries( DataSeriesType.Double, "Low Value", DataSeriesMask.LowValues );
			m_CloseValues = new DataSeries( DataSeriesType.Double, "Close Value", DataSeriesMask.CloseValues );
			// set the default color to the fill effects and lines
			m_UpFillEffect = new FillEffect();
			m_UpFillEffect.SetSolidColor( Color.Gray );
			m_DownFillEffect = new FillEffect();
			m_DownFillEffect.SetSolidColor( Color.Red );
			m_UpLineProps = new LineProperties();
			m_UpLineProps.Color = Color.Gray;
			m_DownLineProps = new LineProperties();
			m_DownLineProps.Color = Color.Red;
			// The high-low line keeps the default LineProperties; only the up and down styles get
			// colors.
			m_HighLowLineProps = new LineProperties();
			m_sDownLabel = "down";
			m_sUpLabel = "up";
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Appends one value to each of the four series so all of them grow by one. No X value is
		/// added, so when UseXValues is on, GetCategoriesCount is capped by the shorter XValues
		/// series.
		/// </summary>
		public void AddStock( double open, double high, double low, double close )
		{
			m_Values.Add( open );
			m_HighValues.Add( high );
			m_LowValues.Add( low );
			m_CloseValues.Add( close );
		}

		/// <summary>
		/// Same as the four-value overload, but also appends x so XValues grows in step with the
		/// prices.
		/// </summary>
		public void AddStock( double open, double high, double low, double close, double x )
		{
			m_Values.Add( open );
			m_HighValues.Add( high );
			m_LowValues.Add( low );
			m_CloseValues.Add( close );
			m_XValues.Add( x );
		}

		public void AddStock( double open, double high, double low, double close, double x, FillEffect fe, LineProperties lp )
		{
			m_Values.Add( open );
			m_HighValues.Add( high );
			m_LowValues.Add( low );
			m_CloseValues.Add( close );
			m_XValues.Add( x );
			// A null fill effect or line properties skips that append, so those appearance lists
			// can end up shorter than the number of points.
			if ( fe != null )
				m_Appearance.m_FillEffects.Add( fe );
			if ( lp != null )
				m_Appearance.m_LineProperties.Add( lp );
		}

		#endregion

		#region Implementation methods

		/// <exclude/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			// create a current datapoint if it doesn't exist.  
			// created in the case of StockSeries, 
			// because we have to use it during the auto axis
			// detection process to see which datapoints are autoscaled
			if ( m_CurDataPoint == null )
				m_CurDataPoint = new StockDataPoint();
		}

		/// <summary>
		/// Returns the number of points that can be drawn: the length of the shortest series that
		/// is actually used. High and low always count. Open and close count only when shown or
		/// when the Bar style needs them for the body. For example, with 10 highs, 10 lows, 8
		/// opens, ShowOpen off, Stick style and 10 closes, the result is 10. With the Bar style it
		/// is 8.
		/// </summary>
		internal override int GetCategoriesCount()
		{
			int count = Math.Min( HighValues.Count, LowValues.Count );

			if ( m_bShowOpen || m_CandleStyle == CandleStyle.Bar )
				count = Math.Min( count, OpenValues.Count );

			if ( m_bShowClose || m_CandleStyle == CandleStyle.Bar )
				count = Math.Min( count, CloseValues.Count );

			if ( m_bUseXValues )
				count = Math.Min( count, XValues.Count );

			return count;
		}

		/// <exclude/>
		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			// Adds high, low and close to the base collection when the include and exclude masks
			// allow. Lengths are made equal only when forceAlign is set. Otherwise an unequal
			// collection is returned as it is.
			DataSeriesCollection col = base.GetDataSeries( included, excluded, forceAlign );
			if ( IsDataSeriesIncluded( included, excluded, DataSeriesMask.HighValues ) )
				col.Add( HighValues );
			if ( IsDataSeriesIncluded( included, excluded, DataSeriesMask.LowValues ) )
				col.Add( LowValues );
			if ( IsDataSeriesIncluded( included, excluded, DataSeriesMask.CloseValues ) )
				col.Add( CloseValues );

			if ( !col.IsAligned() )
			{
				if ( forceAlign )
					col.Align();
			}
			return col;
		}

		/// <summary>
		/// Widens the range by one unit on each side, for example 5..5 becomes 4..6.
		/// </summary>
		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			rMin -= 1.0;
			rMax += 1.0;
		}

		internal override string GetFormattedString( int index, string format )
		{
			// A null format gives an empty string before any token is replaced.
			if ( format == null )
				return "";
			string str = format;

			// Stock tokens are replaced with the values at index first, then the up/down labels.
			// Only what is left is passed to the base formatter.
			ReplaceFormatCommandSeries( "<open>", m_Values, index, ref str );
			ReplaceFormatCommandSeries( "<high>", m_HighValues, index, ref str );
			ReplaceFormatCommandSeries( "<low>", m_LowValues, index, ref str );
			ReplaceFormatCommandSeries( "<close>", m_CloseValues, index, ref str );

			str = ReplaceUpDownLabels( index, str );

			return base.GetFormattedString( index, str );
		}

		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			// Only when margin inflation is on: clears any earlier inflation and widens the axis
			// by the candle width in model units.
			if ( m_bInflateMargins )
			{
				info.Reset();
				info.InflateWithSizeWidth( axis, m_fCandleWidth );
			}
		
		}

		internal override void GetLegendLineInfo( out LineProperties lp )
		{
			// Stick candles draw the legend line with the current point's line properties. Bar
			// candles use the high-low line properties.
			if ( m_CandleStyle == CandleStyle.Stick )
				lp = m_CurDataPoint.m_LineProps;
			else
				lp = m_HighLowLineProps;
		}

		internal override bool HasLegendLine()
		{
			// Only the Stick style shows a line in the legend. Bar shows a rectangle mark instead.
			return m_CandleStyle == CandleStyle.Stick;
		}

		internal override LegendMarkShape GetLegendMarkShape()
		{
			// Stick shows no mark. Bar, and any other style value, falls through to a rectangle.
			switch ( m_CandleStyle )
			{
				case CandleStyle.Stick:
					return LegendMarkShape.None;
				case CandleStyle.Bar:
					return LegendMarkShape.Rectangle;
			}
			return LegendMarkShape.Rectangle;
		}

		internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			// For the Y dimension, scans open, high, low and close (indices 0 to 3). Open and
			// close are skipped only when the style is Stick and they are hidden. High and low are
			// skipped whenever ShowHighLow is off. The first value that is not DBNull seeds the
			// maximum, and later values replace it when larger. If nothing qualifies, the result
			// is DBNull. Example: Stick, ShowOpen off, ShowClose on, ShowHighLow off leaves only
			// close. Other dimensions use the base logic.
			if ( DimType == DimensionType.YDimension )
			{
				bool bReset = true;
				object max = DBNull.Value;
				DataSeries[] arrSeries = new DataSeries[4] { m_Values, m_HighValues, m_LowValues, m_CloseValues };
				for ( int i = 0; i < 4; ++i )
				{
					if ( ( m_bShowOpen || m_CandleStyle != CandleStyle.Stick || i!=0 )
						&& ( m_bShowClose || m_CandleStyle != CandleStyle.Stick || i!=3 )
						&& ( m_bShowHighLow || ( i != 1 && i != 2 ) ) )
					{
						object val = arrSeries[i].GetMaxValueDbl();

						if ( bReset )
						{
							if ( val != DBNull.Value )
							{
								max = val;
								bReset = false;
							}
						}
						else if( CommonFunctions.ToDouble( val ) > CommonFunctions.ToDouble( max ) )
							max = val;
					}
				}
				return max;
			}
			else
				return base.GetMaxValue( DimType, nAxisId );
		}

		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			// Mirror of GetMaxValue with the same inclusion rules, keeping the smallest value
			// instead. It returns DBNull when no included series has a value.
			if ( DimType == DimensionType.YDimension )
			{
				bool bReset = true;
				object min = DBNull.Value;
				DataSeries[] arrSeries = new DataSeries[4] { m_Values, m_HighValues, m_LowValues, m_CloseValues };
				for ( int i = 0; i < 4; ++i )
				{
					if ( ( m_bShowOpen || m_CandleStyle != CandleStyle.Stick || i != 0 )
						&& ( m_bShowClose || m_CandleStyle != CandleStyle.Stick || i != 3 )
						&& ( m_bShowHighLow || ( i != 1 && i != 2 ) ) )
					{
						object val = arrSeries[i].GetMinValueDbl();

						if ( bReset )
						{
							if ( val != DBNull.Value )
							{
								min = val;
								bReset = false;
							}
						}
						else if ( CommonFunctions.ToDouble( val ) < CommonFunctions.ToDouble( min ) )
							min = val;
					}
				}
				return min;
			}
			else
				return base.GetMinValue( DimType, nAxisId );
		}

		/// <summary>
		/// A point gets a label only if the base accepts it and the format is still non-empty after
		/// up/down substitution. For example, "&lt;down_label&gt;" on a point where open &lt; close
		/// becomes "", so no label is produced.
		/// </summary>
		internal override bool CanProduceFormattedString( int nIndex, string sFormatString )
		{
			if ( !base.CanProduceFormattedString( nIndex, sFormatString ) )
				return false;

			sFormatString = this.ReplaceUpDownLabels( nIndex, sFormatString );

			return ( sFormatString.Length > 0 );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Stock;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Stock";
		}

		/// <summary>
		/// Draws one Bar-style candle in 3D at the current point's X and Z centers.
		/// </summary>
		internal void RenderCandle( SceneGL scene )
		{
			StockDataPoint dp = (StockDataPoint)m_CurDataPoint;
			float xCenter = dp.GetXCenter();
			float zCenter = dp.GetZCenter();

			GLBar Bar = scene.Bar;
			Bar.Center.x = xCenter;
			Bar.Center.z = zCenter;
			// The body spans open to close whichever is higher: center at their midpoint, height
			// their absolute difference. For example, open 10 and close 4 give center 7 and height
			// 6.
			Bar.Center.y = ( dp.m_fOpenY + dp.m_fCloseY ) / 2.0f;
			Bar.Dimensions.x = dp.GetAbsXSize();
			Bar.Dimensions.z = dp.GetAbsZSize();
			Bar.Dimensions.y = Math.Abs( dp.m_fCloseY - dp.m_fOpenY );

			switch ( m_RenderPass )
			{
				// In these two passes only the filled body is drawn.
				case RenderPass.RP_1:
				case RenderPass.RPS_2:
					scene.ActivateFillEffect( dp.m_FillEffect );
					scene.ActivateOffsetNF( dp.m_LineProps );
					Bar.Render();
					break;
				// In this pass the border is drawn, then the high-low line through the body
				// center. The line is skipped when the matching line properties cannot render.
				case RenderPass.RP_2:
					if ( dp.m_LineProps.CanRender() )
					{
						scene.ActivateLineProperties( dp.m_LineProps );
						Bar.RenderBorder();
					}
					if ( m_bShowHighLow )
					{
						if ( m_HighLowLineProps.CanRender() )
						{
							scene.ActivateLineProperties( m_HighLowLineProps );

							GLLine line = scene.Line;

							line.v1.x = line.v2.x = xCenter;
							line.v1.z = line.v2.z = zCenter;
							line.v1.y = dp.m_fLowY;
							line.v2.y = dp.m_fHighY;
							line.RenderBorder();
						}
					}
					break;
			}
		}

		internal override void RenderDataPoint( SceneGL scene )
		{
			// Styles other than Bar and Stick draw nothing.
			switch ( m_CandleStyle )
			{
				case CandleStyle.Bar:
					RenderCandle( scene );
					break;
				case CandleStyle.Stick:
					RenderStick( scene );
					break;
			}
		}

		internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
		{
			// 2D drawing of one point. Shadow passes (RPS_2) call the shadow renderers instead of
			// activating fill and line properties.
			Xceed.Chart.Graphics2D.Shapes.ChartRectangle rect = scene.Rectangle;
			Xceed.Chart.Graphics2D.Shapes.Line line = scene.Line;

			StockDataPoint dp = (StockDataPoint)m_CurDataPoint;

			// The high-low line is drawn before the body, so the Bar body is painted over it. Bar
			// uses the high-low line properties, Stick uses the point's own.
			if ( m_bShowHighLow )
			{
				LineProperties lp = ( m_CandleStyle == CandleStyle.Bar ? m_HighLowLineProps : dp.m_LineProps );
				if ( lp.CanRender() )
				{
					line.v1.X = line.v2.X = scene.ModelScaleX( dp.GetXCenter() );
					line.v1.Y = scene.ModelScaleY( dp.m_fLowY );
					line.v2.Y = scene.ModelScaleY( dp.m_fHighY );
					if ( rp == RenderPass.RPS_2 )
						scene.Line.RenderShadow( lp );
					else
					{
						scene.ActivateLineProperties( lp, 0 );
						line.Render();
					}
				}
			}

			switch ( m_CandleStyle )
			{
				case CandleStyle.Bar:
						// The rectangle spans XBegin to XEnd horizontally and close to open
						// vertically, mapped from normalized model space by the scene.
						rect.m_Rect = scene.MapNormRectPoints( dp.m_fXBegin, dp.m_fCloseY, dp.m_fXEnd, dp.m_fOpenY );
						if ( rp != RenderPass.RPS_2 )
						{
							scene.ActivateFillEffect( dp.m_FillEffect );
							scene.ActivateLineProperties( dp.m_LineProps, 0 );
							rect.Render();
						}
						else
							rect.RenderShadow();
					break;
				// Stick ticks are drawn only when the point's line properties can render. Both
				// ticks reuse v1.X at the center: open goes left to XBegin, close goes right to
				// XEnd.
				case CandleStyle.Stick:
					{
						if ( dp.m_LineProps.CanRender() )
						{
							scene.ActivateLineProperties( dp.m_LineProps, 0 );
							line.v1.X = scene.ModelScaleX( dp.GetXCenter() );
							if ( m_bShowOpen )
							{
								line.v2.X = scene.ModelScaleX( dp.m_fXBegin );
								line.v1.Y = line.v2.Y = scene.ModelScaleY( dp.m_fOpenY );
								if ( rp == RenderPass.RPS_2 )
									line.RenderShadow( dp.m_LineProps );
								else
									line.Render();
							}
							if ( m_bShowClose )
							{
								line.v2.X = scene.ModelScaleX( dp.m_fXEnd );
								line.v1.Y = line.v2.Y = scene.ModelScaleY( dp.m_fCloseY );
								if ( rp == RenderPass.RPS_2 )
									line.RenderShadow( dp.m_LineProps );
								else
									line.Render();
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// 3D sticks draw only in the RP_2 pass. Unlike the 2D path, tick length here comes from
		/// the series candle width, not from the point's X extents.
		/// </summary>
		internal void RenderStick( SceneGL scene )
		{
			if ( m_RenderPass == RenderPass.RP_2 )
			{
				if ( m_CurDataPoint.m_LineProps.CanRender() )
				{
					StockDataPoint dp = (StockDataPoint)m_CurDataPoint;
					float xCenter = dp.GetXCenter();
					float zCenter = dp.GetZCenter();

					GLLine line = scene.Line;

					scene.ActivateLineProperties( m_CurDataPoint.m_LineProps );
					if ( m_bShowOpen )
					{
						line.v1.x = xCenter;
						// Each tick is half a candle width long. For example, center 10 and width
						// 2.5 give an open tick from 10 to 8.75 and a close tick from 10 to 11.25.
						line.v2.x = xCenter - m_fCandleWidth / 2.0f;
						line.v1.y = line.v2.y = dp.m_fOpenY;
						line.v1.z = line.v2.z = zCenter;
						line.RenderBorder();
					}
					if ( m_bShowClose )
					{
						line.v1.x = xCenter;
						line.v2.x = xCenter + m_fCandleWidth / 2.0f;
						line.v1.y = line.v2.y = dp.m_fCloseY;
						line.v1.z = line.v2.z = zCenter;
						line.RenderBorder();
					}
					if ( m_bShowHighLow )
					{
						line.v1.x = line.v2.x = xCenter;
						line.v1.z = line.v2.z = zCenter;
						line.v1.y = dp.m_fLowY;
						line.v2.y = dp.m_fHighY;
						line.RenderBorder();
					}
				}
			}
		}

		protected internal string ReplaceUpDownLabels( int nIndex, string sFormat )
		{
			// A point counts as up only when open is strictly less than close. Equal values count
			// as down. The matching token gets its label and the other token is removed, so a
			// format never shows both.
			if ( CommonFunctions.ToDouble( m_Values.GetValueForIndex( nIndex ) ) < CommonFunctions.ToDouble( m_CloseValues.GetValueForIndex( nIndex ) ) )
			{
				sFormat = sFormat.Replace( "<up_label>", m_sUpLabel );
				sFormat = sFormat.Replace( "<down_label>", "" );
			}
			else
			{
				sFormat = sFormat.Replace( "<up_label>", "" );
				sFormat = sFormat.Replace( "<down_label>", m_sDownLabel );
			}
			return sFormat;
		}

		internal override void SetDataSeries( DataSeriesCollection col )
		{
			// After the base takes its series, high, low and close are picked out by mask and set
			// through their properties, which also update backpointers. Series with any other mask
			// are left to the base.
			base.SetDataSeries( col );
			foreach ( DataSeries serie in col )
			{
				if ( serie.m_DataSeriesMask == DataSeriesMask.HighValues )
					this.HighValues = serie;
				else if ( serie.m_DataSeriesMask == DataSeriesMask.LowValues )
					this.LowValues = serie;
				else if ( serie.m_DataSeriesMask == DataSeriesMask.CloseValues )
					this.CloseValues = serie;
			}
		}

		internal override void PopulateLegendSeries()
		{
			// Adds a single legend entry with the series name and no mark.
			LegendDataItem dataItem = new LegendDataItem( m_sName, LegendMarkShape.None, null, null );
			m_Chart.m_Legend.Data.Items.AddEx( dataItem );
		}

		/// <summary>
		/// Adds two entries, up then down, each with the mark shape from GetLegendMarkShape.
		/// </summary>
		internal override void PopulateLegendSeriesCustom()
		{
			LegendDataItem dataItem = new LegendDataItem( this.GetLegendMarkShape() );
			dataItem.Text = m_sUpLabel;
			dataItem.m_LineProps = m_UpLineProps;
			dataItem.m_MarkLineProps = m_UpLineProps;
			dataItem.m_MarkFillEffect = m_UpFillEffect;
			// Bar style gives both entries a new solid black line. Stick uses the up or down line
			// properties.
			if ( m_CandleStyle == CandleStyle.Bar )
				dataItem.m_LineProps = new LineProperties( LineStyle.Solid, Color.Black );
			else
				dataItem.m_LineProps = m_UpLineProps;
			m_Chart.m_Legend.Data.Items.AddEx( dataItem );

			dataItem = new LegendDataItem( this.GetLegendMarkShape() );
			dataItem.Text = m_sDownLabel;
			dataItem.m_MarkLineProps = m_DownLineProps;
			dataItem.m_MarkFillEffect = m_DownFillEffect;
			if ( m_CandleStyle == CandleStyle.Bar )
				dataItem.m_LineProps = new LineProperties( LineStyle.Solid, Color.Black );
			else
				dataItem.m_LineProps = m_DownLineProps;
			m_Chart.m_Legend.Data.Items.AddEx( dataItem );
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Controls the candle depth in percents of the chart floor grid depth.
		/// </summary>
		[Description( "Controls the candle depth in percents of the chart floor grid depth." )]
		[DefaultValue( 50 )]
		[Category( "Options" )]
		public int CandleDepthPercent
		{
			get
			{
				return m_nCandleDepthPercent;
			}
			set
			{
				m_nCandleDepthPercent = value;
			}
		}

		/// <summary>
		/// Selects Bar (a body between open and close) or Stick (ticks). Counting, Y range, legend
		/// shape and rendering all branch on it.
		/// </summary>
		[Description( "Controls the shape of the candle" )]
		[Category( "Options" )]
		[DefaultValue( CandleStyle.Bar )]
		public CandleStyle CandleStyle
		{
			get
			{
				return m_CandleStyle;
			}
			set
			{
				m_CandleStyle = value;
			}
		}

		/// <summary>
		/// Controls the width of the candle in model units.
		/// </summary>
		[Description( "Controls the width of the candle in model units." )]
		[DefaultValue( 2.5f )]
		[Category( "Options" )]
		public float CandleWidth
		{
			get
			{
				return m_fCandleWidth;
			}
			set
			{
				m_fCandleWidth = value;
			}
		}

		/// <summary>
		/// Close values data series.
		/// </summary>
		[Description( "Close values data series." )]
		[Category( "Data Series" )]
		public DataSeries CloseValues
		{
			get
			{
				return m_CloseValues;
			}
			set
			{
				// Replaces the series through the parent, then refreshes backpointers on this
				// series. The Close, High, Low and Open setters all follow this same path.
				DataSeries.ReplaceDataSeries( m_Parent, ref m_CloseValues, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// fill effect applied on the down Candles.
		/// </summary>
		[Description( "fill effect applied on the down Candles." )]
		[Category( "Series Appearance" )]
		public FillEffect DownFillEffect
		{
			get
			{
				return m_DownFillEffect;
			}
			set
			{
				m_DownFillEffect = value;
			}
		}

		/// <summary>
		/// Specified the label of the down data points.
		/// </summary>
		[Description( "Specified the label of the down data points." )]
		[Category( "Options" )]
		public string DownLabel
		{
			get
			{
				return m_sDownLabel;
			}
			set
			{
				m_sDownLabel = value;
			}
		}

		/// <summary>
		/// line properties applied on the down Candle and Stick.
		/// </summary>
		[Description( "line properties applied on the down Candle and Stick." )]
		[Category( "Series Appearance" )]
		public LineProperties DownLineProps
		{
			get
			{
				return m_DownLineProps;
			}
			set
			{
				m_DownLineProps = value;
			}
		}

		/// <summary>
		/// line properties applied on the high low line.
		/// </summary>
		[Description( "line properties applied on the high low line." )]
		[Category( "Series Appearance" )]
		public LineProperties HighLowLineProps
		{
			get
			{
				return m_HighLowLineProps;
			}
			set
			{
				m_HighLowLineProps = value;
			}
		}

		/// <summary>
		/// High values data series.
		/// </summary>
		[Description( "High values data series." )]
		[Category( "Data Series" )]
		public DataSeries HighValues
		{
			get
			{
				return m_HighValues;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_HighValues, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// Low values data series.
		/// </summary>
		[Description( "Low values data series." )]		
		[Category( "Data Series" )]
		public DataSeries LowValues
		{
			get
			{
				return m_LowValues;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_LowValues, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// Open values data series.
		/// </summary>
		[Description( "Open values data series." )]
		[Category( "Data Series" )]
		public DataSeries OpenValues
		{
			get
			{
				// Reads and writes the inherited m_Values, so OpenValues and the base value series
				// are the same object.
				return m_Values;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_Values, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// Controls the visibility of the Close value.
		/// </summary>
		[Description( "Controls the visibility of the Close value." )]
		[DefaultValue( true )]
		[Category( "Options" )]
		public bool ShowClose
		{
			get
			{
				return m_bShowClose;
			}
			set
			{
				m_bShowClose = value;
			}
		}

		/// <summary>
		/// Controls the visibility of the line connecting High ans Low values.
		/// </summary>
		[Description( "Controls the visibility of the line connecting High ans Low values." )]
		[DefaultValue( true )]
		[Category( "Options" )]
		public bool ShowHighLow
		{
			get
			{
				return m_bShowHighLow;
			}
			set
			{
				m_bShowHighLow = value;
			}
		}

		/// <summary>
		/// Controls the visibility of the Open value.
		/// </summary>
		[Description( "Controls the visibility of the Open value." )]
		[DefaultValue( true )]
		[Category( "Options" )]
		public bool ShowOpen
		{
			// Only the Stick style reads this flag when drawing and when building the Y range. Bar
			// always uses open for its body.
			get
			{
				return m_bShowOpen;
			}
			set
			{
				m_bShowOpen = value;
			}
		}

		/// <summary>
		/// fill effect applied on the up Candles.
		/// </summary>
		[Description( "fill effect applied on the up Candles." )]
		[Category( "Series Appearance" )]
		public FillEffect UpFillEffect
		{
			get
			{
				return m_UpFillEffect;
			}
			set
			{
				m_UpFillEffect = value;
			}
		}

		/// <summary>
		/// Specified the label of the up data points.
		/// </summary>
		[Description( "Specified the label of the up data points." )]
		[Category( "Options" )]
		public string UpLabel
		{
			get
			{
				return m_sUpLabel;
			}
			set
			{
				m_sUpLabel = value;
			}
		}

		/// <summary>
		/// line properties applied on the up Candle and Stick.
		/// </summary>
		[Description( "line properties applied on the up Candle and Stick." )]
		[Category( "Series Appearance" )]
		public LineProperties UpLineProps
		{
			get
			{
				return m_UpLineProps;
			}
			set
			{
				m_UpLineProps = value;
			}
		}

		#endregion

		#region Private members

		internal CandleStyle m_CandleStyle;
		internal DataSeries m_CloseValues;
		internal FillEffect m_DownFillEffect;
		internal LineProperties m_DownLineProps;
		internal LineProperties m_HighLowLineProps;
		internal DataSeries m_HighValues;
		internal DataSeries m_LowValues;
		/// <summary>
		/// These labels replace the &lt;up_label&gt; and &lt;down_label&gt; tokens and serve as the
		/// legend entry text.
		/// </summary>
		internal string m_sDownLabel;
		internal string m_sUpLabel;
		internal FillEffect m_UpFillEffect;
		internal LineProperties m_UpLineProps;
		/// <summary>
		/// These initial values match the DefaultValue attributes on the matching properties.
		/// </summary>
		internal bool m_bShowClose = true;
		internal bool m_bShowHighLow = true;
		internal bool m_bShowOpen = true;
		/// <summary>
		/// Width in model units. 3D sticks use it directly, and it is the size passed when axis
		/// margins are inflated.
		/// </summary>
		internal float m_fCandleWidth = 2.5f;
		internal int m_nCandleDepthPercent = 50;

		#endregion
	}
}
