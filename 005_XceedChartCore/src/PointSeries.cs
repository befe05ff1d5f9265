/*
 * PointSeries is a scatter series that adds a Z value data series and draws each data point as a
 * marker of one fixed size. The AddPoint overloads append to the Y, X and Z lists side by side, so
 * one index in each list describes one point. When UseZValues is set, the Z list limits the
 * category count and supplies the Z dimension's min and max. BeforeRender stores a 3D primitive on
 * the scene, and RenderDataPoint reuses it for each point, so BeforeRender has to run first;
 * RenderDataPoint2D builds a GDI shape rectangle instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Represents a point series.
	/// </summary>
	[Serializable()]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class PointSeries : XYScatterSeries
	{
		#region Constructor
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public PointSeries()
		{
			// These defaults match the DefaultValue attributes below, apart from SphereDetail,
			// whose attribute value is 3.
			PointStyle = Xceed.Chart.Core.PointStyle.Bar;
			m_fSize = 4.0f;
			this.m_SphereDetail = LevelOfDetail.Highest;

			// The ZValues mask given here is what SetDataSeries and GetDataSeries use to find this
			// series in a collection.
			m_ZValues = new DataSeries( DataSeriesType.Double, "Z Value", DataSeriesMask.ZValues );
			m_PointBorder = new LineProperties();
			m_PointFillEffect = new FillEffect();
			m_PointFillEffect.SetSolidColor( Color.Red );

		}
		#endregion

		#region Public Properties
		[ Category( "Data Series" )]
		[ Description("z values data series.") ]
		public DataSeries ZValues
		{
			get { return m_ZValues; }
			set
			{	
				// ReplaceDataSeries swaps the stored series, then the back pointers of this series
				// are refreshed.
				DataSeries.ReplaceDataSeries( this, ref m_ZValues, value );			
				( new ReflectorReplicator( ) ).UpdateBackpointers( this, this );
			}
		}

		[ DefaultValue(false), Category( "Options" ) ]
		[ Description("Specifies whether custom Z positions should be used.") ]
		public bool UseZValues
		{
			get { return m_bUseZValues; }
			set { m_bUseZValues = value; }
		}

		[ DefaultValue(0), Category( "Options" )]
		[ Description("Controls the point style.") ]
		public PointStyle PointStyle
		{
			get { return m_PointStyle; }
			set { m_PointStyle = value; }
		}

		[ DefaultValue(4.0f), Category( "Options") ]
		[ Description("Controls the size of the value point marks.") ]
		public float Size
		{
			get { return m_fSize; }
			set	{ m_fSize = value; }
		}

		[ DefaultValue( 3 ), Category( "Options") ]
		[ Description("Controls the level of detail of spheres.") ]
		public LevelOfDetail SphereDetail
		{
			get { return m_SphereDetail; }
			set	{ m_SphereDetail = value; }
		}

		[ Category( "Series Appearance") ]
		[ Description("Controls the line properties applied on the point borders") ]
		public LineProperties PointBorder
		{
			get { return m_PointBorder; }
			set	{ m_PointBorder = value; }
		}

		[ Category( "Series Appearance") ]
		[ Description("Controls the fill effects applied on the points") ]
		public FillEffect PointFillEffect
		{
			get { return m_PointFillEffect; }
			set	{ m_PointFillEffect = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Appends to the Y, X and Z lists in the same order. This overload adds no label, so the
		/// label list can end up shorter than the value lists.
		/// </summary>
		public void AddPoint( double y, double x, double z )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
		}

		public void AddPoint( double y, double x, double z, string label )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_Labels.Add( label );
		}

		public void AddPoint( double y, double x, double z, string label, FillEffect pointFE )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_Labels.Add( label );
			// A null fill effect is skipped, so per-point fill effects can be fewer than points.
			if( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
		}

		public void AddPoint( double y, double x, double z, string label, FillEffect pointFE, LineProperties pointBorder )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_Labels.Add( label );
			if( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
			if( pointBorder != null )
				m_Appearance.LineProperties.Add( pointBorder );
		}

		#endregion

		#region Internal Methods
		internal override bool BeforeRender(SceneGL scene)
		{
			base.BeforeRender (scene);
			scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromPointStyle (this.m_PointStyle);

			// Only Low, Medium and High replace the primitive. Highest, the default, keeps the one
			// that GetPrimitiveFromPointStyle returned.
			if (m_PointStyle == PointStyle.Sphere)
			{
				switch(m_SphereDetail)
				{
					case LevelOfDetail.Low:
						scene.m_CacheAxisParallelPrim = scene.Sphere1;
						break;
					case LevelOfDetail.Medium:
						scene.m_CacheAxisParallelPrim = scene.Sphere2;
						break;
					case LevelOfDetail.High:
						scene.m_CacheAxisParallelPrim = scene.Sphere3;
						break;
				}
			}
			return true;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects ();
			if(this.m_CurDataPoint == null)
				this.m_CurDataPoint = new PointDataPoint();
		}
		
		internal override int GetCategoriesCount()
		{
			int iCount = base.GetCategoriesCount();
			// Example: the base count is 10 and ZValues holds 7, so the result is 7 with
			// UseZValues set and 10 without it.
			if (m_bUseZValues)
			{
				iCount = Math.Min( iCount, this.ZValues.Count );
			}
			return iCount;
		}

		public override DataSeriesCollection GetDataSeries(	DataSeriesMask included,
																												DataSeriesMask excluded,
																												bool forceAlign)
		{
			DataSeriesCollection list =
				base.GetDataSeries( included, excluded, forceAlign );

			// The Z series is added only when the masks allow it.
			if (IsDataSeriesIncluded( included, excluded, DataSeriesMask.ZValues))
				list.Add( this.ZValues );				

			// A misaligned list comes back unchanged unless forceAlign is true.
			if (!list.IsAligned())
			{
				if (forceAlign)
				{
					list.Align();	
				}
			}
			return list;
		}
		 
		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax)
		{
			// Widens the range by one on each side. For example, min and max of 5 become 4 and 6,
			// which gives a range that is not zero.
			rMin -= 1.0f;
			rMax += 1.0f;
		}

		internal override string GetFormattedString(int index, string sFormatString)
		{
			// A null format gives an empty string. Otherwise <zvalue> is replaced first, and the
			// base class handles the other tags.
			if (sFormatString == null)
				return "";

			string line = sFormatString;

			ReplaceFormatCommandSeries("<zvalue>", m_ZValues, index, ref line);

			return base.GetFormattedString(index, line);
		}

		internal override void GetInflateMinMax(Axis axis, InflateInfo info )
		{
			// With margin inflation on, the margins on all three axes grow by the marker size.
			if (m_bInflateMargins)
			{
				info.Reset();
				info.InflateWithSizeWidth( axis, m_fSize );
				info.InflateWithSizeHeight( axis, m_fSize );
				info.InflateWithSizeDepth( axis, m_fSize );

			}
		}

		internal override LegendMarkShape GetLegendMarkShape()
		{
			return SeriesBase.GetShapeFromPointStyle( this.PointStyle );
		}

		internal override Object GetMaxValue(DimensionType DimType, int nAxisId)
		{
			if (DimType != DimensionType.ZDimension)
				return base.GetMaxValue(DimType, nAxisId);

			// The Z range comes from the data only when UseZValues is set. Otherwise both min and
			// max return 0.
			if (m_bUseZValues)
				return m_ZValues.GetMaxValueDbl();

			return 0;
		}

		internal override Object GetMinValue(DimensionType DimType, int nAxisId)
		{
			if (DimType != DimensionType.ZDimension)
				return base.GetMinValue(DimType, nAxisId);

			if (m_bUseZValues)
				return m_ZValues.GetMinValueDbl();

			return 0;
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Point;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Point";
		}

		internal override void PopulateLegendSeries()
		{
			// The legend uses the series-wide border and fill, not any per-point appearance.
			LegendDataItem item = new LegendDataItem( m_sName, GetLegendMarkShape(), m_PointBorder, m_PointFillEffect );
			m_Chart.m_Legend.Data.Items.AddEx( item );
		}

		internal override void RenderDataPoint(SceneGL scene)
		{
			GLAxisParallelPrimitive prim = scene.m_CacheAxisParallelPrim;
			// The same cached primitive object is used for every point, so its center and
			// dimensions are overwritten on each call.
			m_CurDataPoint.GetCenter (ref prim.Center);
			prim.Dimensions.x = this.m_fSize;
			prim.Dimensions.y = this.m_fSize;
			prim.Dimensions.z = this.m_fSize;
			scene.RenderPrimitive (prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps);
		}

		internal override void RenderDataPoint2D(SceneGDI scene, RenderPass rp)
		{
			ShapeBase shape;
			float fXCenter;
			float fYCenter;
			SizeF size;

			// This branch runs when the shape lookup returns true or anti-aliasing is off. It
			// works in scaled and rounded coordinates, moves from center to top-left, then calls
			// AlignSegment with the axis ruler's begin and end.
			if( scene.GetShapeFromPointStyle( this.PointStyle, out shape )
				|| scene.SmoothingMode != SmoothingMode.AntiAlias )
			{
				size = scene.ModelScaleSize(m_fSize, m_fSize);
				fXCenter = scene.ModelScaleX( m_CurDataPoint.GetXCenter() );
				fYCenter = scene.ModelScaleY( m_CurDataPoint.GetYCenter() );

				// Example: a scaled center x of 50 and a width of 4 give a left edge of 48.
				fXCenter = CommonFunctions.Round(fXCenter - size.Width / 2);
				fYCenter = CommonFunctions.Round(fYCenter - size.Height / 2);

				ChartSceneBaseGDI.AlignSegment(
					ref fXCenter,
					size.Width,
					scene.ModelScaleX( m_HorizontalAxis.m_AxisRuler.m_fBegin ),
					scene.ModelScaleX( m_HorizontalAxis.m_AxisRuler.m_fEnd ) );

				ChartSceneBaseGDI.AlignSegment(
					ref fYCenter,
					size.Height,
					scene.ModelScaleY( m_VerticalAxis.m_AxisRuler.m_fBegin ),
					scene.ModelScaleY( m_VerticalAxis.m_AxisRuler.m_fEnd ) );
			}
			else
			{
				size = scene.ModelScaleSizeNR( m_fSize, m_fSize );
				// Example: XBegin 10, XEnd 20 and size 4 give (10 + 20 - 4) / 2 = 13. For Y, begin
				// 10 and end 20 give (10 + 20 + 4) / 2 = 17. The result is then scaled without
				// rounding.
				fXCenter = ( m_CurDataPoint.m_fXBegin + m_CurDataPoint.m_fXEnd - m_fSize ) / 2.0f;
				fYCenter = ( m_CurDataPoint.m_fYBegin + m_CurDataPoint.m_fYEnd + m_fSize ) / 2.0f;

				fXCenter = scene.ModelScaleXNR( fXCenter );
				fYCenter = scene.ModelScaleYNR( fYCenter );
			}

			// Set the properties in the shape
			shape.m_Rect = new RectangleF( fXCenter, fYCenter, size.Width, size.Height );

			// The shadow pass draws only the shadow, so fill and line properties are set only for
			// the normal pass.
			if( rp == RenderPass.Shadows )
			{
				shape.RenderShadow();
			}
			else
			{
				scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
				scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );
				shape.Render();
			}
		}
		
		internal override void SetDataSeries(DataSeriesCollection col)
		{
			base.SetDataSeries (col);
			// Any series carrying the ZValues mask is assigned through the property setter, so
			// back pointers get updated. If there are several, the last one is kept.
			foreach (DataSeries d in col)
			{
				if (d.m_DataSeriesMask == DataSeriesMask.ZValues)
					ZValues = d;
			}
		}
		#endregion
		
		#region Private Members
		internal bool m_bUseZValues; // default false

		/// <summary>
		/// Marker edge length. It is used by both renderers and by margin inflation.
		/// </summary>
		internal float m_fSize; // default 4

		internal LineProperties m_PointBorder;
		internal FillEffect m_PointFillEffect;

		internal PointStyle m_PointStyle; // default bar 

		internal LevelOfDetail m_SphereDetail; // default highest
		
		internal DataSeries m_ZValues;
		#endregion
	}
}
