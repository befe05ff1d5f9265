/*
 * Extends the XY scatter series so that each point is drawn as a shape chosen by a bar style. Each
 * shape has its own Z position and X, Y and Z sizes, kept in four extra data series that share
 * indexes with the inherited values. AddShape appends to all of them in one call, and
 * GetCategoriesCount limits every loop to the shortest of them. In Scale units, GetMinValue and
 * GetMaxValue widen each point by half its size; Model-unit sizes are added later by
 * GetInflateMinMax. BeforeRender caches one primitive on the scene, and RenderDataPoint refills it
 * for each point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Core
{
	[System.Serializable]
	[System.Runtime.InteropServices.ClassInterface(
		 System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class ShapeSeries : XYScatterSeries , System.Collections.IComparer
   {

		/// <summary>
		/// When false, the Z data is ignored and the series takes the Z slot from its series index
		/// to that index plus one.
		/// </summary>
		internal bool m_bUseZValues;
		internal LineProperties m_ShapeBorder;
		internal FillEffect m_ShapeFillEffect = new FillEffect();
		internal BarStyle m_ShapeStyle;
		/// <summary>
		/// The size series run in parallel with the value series, so entry i of each describes
		/// point i.
		/// </summary>
		internal DataSeries m_XSizes;
		/// <summary>
		/// Scale means the sizes are in axis units and already enter the axis range. Model means
		/// the range is widened afterwards by GetInflateMinMax.
		/// </summary>
		internal MeasurementUnits m_XSizesUnits;
		internal DataSeries m_YSizes;
		internal MeasurementUnits m_YSizesUnits;
		internal DataSeries m_ZSizes;
		internal MeasurementUnits m_ZSizesUnits;
		internal DataSeries m_ZValues;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ShapeSeries()
		{
			// The series-level fill defaults to solid red. It is used for the legend mark in
			// PopulateLegendSeries.
			m_ShapeFillEffect.SetSolidColor(System.Drawing.Color.Red);
         m_ShapeBorder = new LineProperties();
         // Each extra series is tagged with its own mask. SetDataSeries and GetDataSeries use
         // these masks to pick the series out of a collection.
         m_ZValues = new DataSeries(DataSeriesType.Double, "Z Value", DataSeriesMask.ZValues);
         m_XSizes = new DataSeries(DataSeriesType.Double, "X Size", DataSeriesMask.XSizes);
         m_YSizes = new DataSeries(DataSeriesType.Double, "Y Size", DataSeriesMask.YSizes);
         m_ZSizes = new DataSeries(DataSeriesType.Double, "Z Size", DataSeriesMask.ZSizes);
         m_XSizesUnits = MeasurementUnits.Scale;
         m_YSizesUnits = MeasurementUnits.Scale;
         m_ZSizesUnits = MeasurementUnits.Scale;
      }

		[System.ComponentModel.Description("Specifies whether custom Z positions should be used")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Category("Options")]
		public bool UseZValues
		{
			get { return m_bUseZValues; }
			set { m_bUseZValues = value; }
		}

		[System.ComponentModel.Description("Controls the line properties applied on the point borders")]
		[System.ComponentModel.Category("Series Appearance")]
		public LineProperties ShapeBorder
		{
			get { return m_ShapeBorder; }
			set { m_ShapeBorder = value; }
		}

		[System.ComponentModel.Category("Series Appearance")]
		[System.ComponentModel.Description("Controls the fill effects applied on the points")]
		public FillEffect ShapeFillEffect
		{
			get { return m_ShapeFillEffect; }
			set { m_ShapeFillEffect = value; }
		}

		[System.ComponentModel.DefaultValue(BarStyle.Cube)]
		[System.ComponentModel.Category("Options")]
		[System.ComponentModel.Description("Controls the style of the shapes.")]
		public BarStyle ShapeStyle
		{
			get { return m_ShapeStyle; }
			set { m_ShapeStyle = value; }
		}

		[System.ComponentModel.Category("Data Series")]
		[System.ComponentModel.Description("z values data series")]
		public DataSeries ZValues
		{
			get { return m_ZValues; }
			set
			{
				// The new series goes through the shared replacement helper first, and then the
				// back pointers are refreshed on this object so that they include the series just
				// assigned.
				DataSeries.ReplaceDataSeries(m_Parent, ref m_ZValues, value);
				ReflectorReplicator replicator = new ReflectorReplicator();
				replicator.UpdateBackpointers(this, this);
			}
		}

		[System.ComponentModel.Category("Data Series")]
		[System.ComponentModel.Description("x size data series")]
		public DataSeries XSizes
		{
			get { return m_XSizes; }
			set
			{
				DataSeries.ReplaceDataSeries(m_Parent, ref m_XSizes, value);
            ReflectorReplicator replicator = new ReflectorReplicator();
            replicator.UpdateBackpointers(this, this);
			}
		}

		[System.ComponentModel.DefaultValue(MeasurementUnits.Scale)]
		[System.ComponentModel.Description("Defines the measurement units of the X sizes")]
		[System.ComponentModel.Category("Options")]
		public MeasurementUnits XSizesUnits
		{
			get { return m_XSizesUnits; }
			set
			{
				// Only Scale and Model are accepted. Any other unit throws and leaves the previous
				// value in place.
				switch(value)
				{
					case MeasurementUnits.Scale :
					case MeasurementUnits.Model:
						m_XSizesUnits = value;
						break;
					default :
						throw new System.Exception("Accepted are only Scale and Model measurement units");
				}
			}
		}

		[System.ComponentModel.Category("Data Series")]
		[System.ComponentModel.Description("y size data series")]
		public DataSeries YSizes
		{
         get { return m_YSizes; }
			set
			{
				DataSeries.ReplaceDataSeries(m_Parent, ref m_YSizes, value);
            ReflectorReplicator replicator = new ReflectorReplicator();
            replicator.UpdateBackpointers(this, this);
			}
		}

		[System.ComponentModel.DefaultValue(MeasurementUnits.Scale)]
		[System.ComponentModel.Description("Defines the measurement units of the Y sizes")]
		[System.ComponentModel.Category("Options")]
		public MeasurementUnits YSizesUnits
		{
			get { return m_YSizesUnits; }
			set
			{
				switch(value)
				{
					case MeasurementUnits.Scale :
					case MeasurementUnits.Model:
						m_YSizesUnits = value;
						break;
					default :
						throw new System.Exception("Accepted are only Scale and Model measurement units");
				}
			}
		}

		[System.ComponentModel.Category("Data Series")]
		[System.ComponentModel.Description("z size data series")]
		public DataSeries ZSizes
		{
			get { return m_ZSizes; }
			set
			{
				DataSeries.ReplaceDataSeries(m_Parent, ref m_ZSizes, value);
            ReflectorReplicator replicator = new ReflectorReplicator();
            replicator.UpdateBackpointers(this, this);
			}
		}

		[System.ComponentModel.Description("Defines the measurement units of the Z sizes")]
		[System.ComponentModel.DefaultValue(MeasurementUnits.Scale)]
		[System.ComponentModel.Category("Options")]
		public MeasurementUnits ZSizesUnits
		{
			get { return m_ZSizesUnits; }
			set
			{
				switch(value)
				{
					case MeasurementUnits.Scale :
					case MeasurementUnits.Model:
						m_ZSizesUnits = value;
						break;
					default :
						throw new System.Exception("Accepted are only Scale and Model measurement units");
				}
			}
		}

		public void AddShape(double y, double x, double z, double xsize, double ysize, double zsize)
		{
			// All six series get one entry so their indexes stay aligned. Skipping one would make
			// GetCategoriesCount drop the trailing points.
			m_Values.Add(y);
			m_XValues.Add(x);
			m_ZValues.Add(z);
			m_YSizes.Add(ysize);
			m_XSizes.Add(xsize);
			m_ZSizes.Add(zsize);
		}

		public void AddShape(double y, double x, double z, double xsize, double ysize, double zsize, string label)
		{
			m_Values.Add(y);
			m_XValues.Add(x);
			m_ZValues.Add(z);
			m_YSizes.Add(ysize);
			m_XSizes.Add(xsize);
			m_ZSizes.Add(zsize);
			m_Labels.Add(label);
		}

		public void AddShape(double y, double x, double z, double xsize, double ysize, double zsize, string label,
			FillEffect pointFE)
		{
			m_Values.Add(y);
			m_XValues.Add(x);
			m_ZValues.Add(z);
			m_YSizes.Add(ysize);
			m_XSizes.Add(xsize);
			m_ZSizes.Add(zsize);
			m_Labels.Add(label);

			// A null fill adds nothing, so the per-point fill list only grows for points that
			// supply one.
			if (pointFE != null)
				m_Appearance.FillEffects.Add(pointFE);
		}

		public void AddShape(double y, double x, double z, double xsize, double ysize, double zsize, string label,
			FillEffect pointFE, LineProperties pointBorder)
		{
			m_Values.Add(y);
			m_XValues.Add(x);
			m_ZValues.Add(z);
			m_YSizes.Add(ysize);
			m_XSizes.Add(xsize);
			m_ZSizes.Add(zsize);
			m_Labels.Add(label);
			if ( pointFE != null )
				m_Appearance.FillEffects.Add(pointFE);
			if ( pointBorder != null )
				m_Appearance.LineProperties.Add(pointBorder);
		}

		/// <summary> Returns the maxim value depending on the dimension's id </summary>
		internal override object GetMaxValue(DimensionType DimType, int nAxisId)
		{
			switch (DimType)
			{
				case DimensionType.XDimension:
					// When X values are off, points sit at category positions, so the maximum is
					// the category count.
					if (m_bUseXValues)
						return GetDimensionMax(DimensionType.XDimension);
					else
						return GetCategoriesCount();
				case DimensionType.YDimension:
					return GetDimensionMax(DimensionType.YDimension);
				case DimensionType.ZDimension:
					// When Z values are off, a series with index 2 spans Z from 2 (GetMinValue) to
					// 3.
					if (m_bUseZValues)
						return GetDimensionMax(DimensionType.ZDimension);
					else
						return GetSeriesIndex() + 1;
			}
			return 0;
		}

		/// <summary> Returns the minim value depending on the dimension's id </summary>
		internal override object GetMinValue(DimensionType DimType, int nAxisId)
		{
			// The starting value of 0 is what X returns when X values are off, matching the
			// category positions that start at zero.
			object val = 0;
			switch (DimType)
			{
				case DimensionType.XDimension:
					if (m_bUseXValues)
						val = GetDimensionMin(DimensionType.XDimension);
					break;

				case DimensionType.YDimension:
					return GetDimensionMin(DimensionType.YDimension);

				case DimensionType.ZDimension:
					if (m_bUseZValues)
						return GetDimensionMin(DimensionType.ZDimension);
					else
						return GetSeriesIndex();
			}
			return val;
		}

		/// <summary>
		/// Gets all categories for the series
		/// </summary>
		internal override int GetCategoriesCount()
		{
			// The result is the smallest count among the base series, the Z values (only while
			// UseZValues is set) and all three size series. For example, 10 values with 8 X sizes
			// gives 8 points. The size series count even when their units are Model.
			int valueLength = base.GetCategoriesCount();

            if (UseZValues)
			    valueLength = Math.Min(valueLength, ZValues.Count);

            return Math.Min(Math.Min(Math.Min(valueLength, XSizes.Count), YSizes.Count), ZSizes.Count);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void CreateNonSerializedObjects()
		{
			// The base objects are created first. A data point that already exists is kept, and
			// only a missing one is replaced by a ShapeDataPoint.
			base.CreateNonSerializedObjects ();
			if (m_CurDataPoint == null)
			{
				m_CurDataPoint = new ShapeDataPoint();
			}
		}

        internal override SeriesType GetSeriesType()
		{
			return SeriesType.Shape;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Shape";
		}

		internal override void GetInflateMinMax(Axis axis, InflateInfo info)
		{
		   // Nothing happens unless margins are to be inflated. Each axis direction whose sizes
		   // are in Model units is inflated by its largest size, because GetDimensionMin and
		   // GetDimensionMax leave Model sizes out of the data range.
		   if (m_bInflateMargins)
			{
				info.Reset ();
				double val = 0.0;

				if (m_XSizesUnits == MeasurementUnits.Model)
				{
					val = CommonFunctions.ToDouble (m_XSizes.GetMaxValueDbl ());
					info.InflateWithSizeWidth (axis, (float)val);
				}

				if (m_YSizesUnits == MeasurementUnits.Model)
				{
					val = CommonFunctions.ToDouble(m_YSizes.GetMaxValueDbl());
					info.InflateWithSizeHeight(axis, (float)val);
				}

				if (m_ZSizesUnits == MeasurementUnits.Model)
				{
					val = CommonFunctions.ToDouble(m_ZSizes.GetMaxValueDbl());
					info.InflateWithSizeDepth(axis, (float)val);
				}
			}
		}

		internal override void GetEqualMinMaxInflate(ref double rMin, ref double rMax)
		{
			// The range is widened by one on each side, so a min and max of 5 and 5 become 4 and
			// 6.
			rMin -= 1;
			rMax += 1;
		}

		protected object GetDimensionMax(DimensionType dt)
		{
			DataSeries tmp = null;
			DataSeries sizes = null;
			switch (dt)
			{
				case DimensionType.XDimension:
					// With Model units the plain maximum value is returned and the size is ignored
					// here. With Scale units the loop below adds half of each size.
					if (m_XSizesUnits != MeasurementUnits.Model)
					{
						tmp   = m_XValues;
						sizes = m_XSizes;
					}
					else
						return m_XValues.GetMaxValueDbl();
					break;

				case DimensionType.YDimension:
					if (m_YSizesUnits != MeasurementUnits.Model)
					{
						tmp   = m_Values;
						sizes = m_YSizes;
					}
					else
						return m_Values.GetMaxValueDbl();
					break;

				case DimensionType.ZDimension:
					if (m_ZSizesUnits != MeasurementUnits.Model)
					{
						tmp   = m_ZValues;
						sizes = m_ZSizes;
					}
					else
						return m_ZValues.GetMaxValueDbl();
					break;
			}

			double val   = 0.0;
			double val1  = 0.0;
			double val2  = 0.0;

            bool bCheck = true;
            // Points where either the value or the size is DBNull are skipped. The first valid
            // point seeds the result, and later points can only raise it. For values 3 and 7 with
            // sizes 2 and -4, the edges are 4 and 9, so 9 is returned. With no valid point the
            // result is 0.0.
            int nSize = GetCategoriesCount();
            for ( int i = 0; i < nSize; i++ )
         {
            object objVal = tmp.GetValueForIndex(i);
            object objSiz = sizes.GetValueForIndex(i);

            if(( objVal != System.DBNull.Value ) && (( objSiz != System.DBNull.Value )))
				{
               val1 = CommonFunctions.ToDouble( objVal );
               // The absolute size is used, so a negative size still extends the shape by half its
               // magnitude on each side.
               val2 = Math.Abs( CommonFunctions.ToDouble( objSiz ) );

               if ( bCheck )
               {
                  val = val1 + val2/2;
                  bCheck = false;
               }
               else
               {
                  if ( val < (val1 + (val2/2)) )
                     val = (val1 + (val2/2));
               }
				}
			}

			return val;
		}

		protected object GetDimensionMin(DimensionType dt)
		{
         DataSeries tmp = null;
			DataSeries sizes = null;

			switch (dt)
			{
				case DimensionType.XDimension:
					if (m_XSizesUnits != MeasurementUnits.Model)
					{
						tmp   = m_XValues;
						sizes = m_XSizes;
					}
					else
						return m_XValues.GetMinValueDbl();
					break;

				case DimensionType.YDimension:
					if (m_YSizesUnits != MeasurementUnits.Model)
					{
						tmp   = m_Values;
						sizes = m_YSizes;
					}
					else
						return m_Values.GetMinValueDbl();
					break;

				case DimensionType.ZDimension:
					if (m_ZSizesUnits != MeasurementUnits.Model)
					{
						tmp   = m_ZValues;
						sizes = m_ZSizes;
					}
					else
						return m_ZValues.GetMinValueDbl();
					break;
			}

			double val  = 0.0;
			double val1 = 0.0;
			double val2 = 0.0;

            bool bCheck = true;
            // This mirrors GetDimensionMax but uses value minus half the absolute size. For values
            // 3 and 7 with sizes 2 and -4, the edges are 2 and 5, so 2 is returned.
            int nSize = GetCategoriesCount();
            for ( int i = 0; i < nSize; i++ )
            {
               object objVal = tmp.GetValueForIndex(i);
               object objSiz = sizes.GetValueForIndex(i);

               if(( objVal != System.DBNull.Value ) && (( objSiz != System.DBNull.Value )))
               {
                  val1 = CommonFunctions.ToDouble( objVal );
                  val2 = Math.Abs( CommonFunctions.ToDouble( objSiz ) );

                  if ( bCheck )
                  {
                     val = val1 - val2/2;
                     bCheck = false;
                  }
                  else
                  {
                     if ( val > (val1 - (val2/2)) )
                        val = (val1 - (val2/2));
                  }
               }
            }

			return val;
		}

		internal override string GetFormattedString(int index, string sFormatString)
		{
			// A null format gives an empty string without reaching the base formatter.
			if (sFormatString == null)
				return "";

			string formatString = sFormatString;

			// The shape-specific tags are expanded first, and the partly expanded string then goes
			// to the base formatter for the remaining tags.
			ReplaceFormatCommandSeries( "<zvalue>", m_ZValues, index, ref formatString );
			ReplaceFormatCommandSeries( "<xsize>", m_XSizes, index, ref formatString );
			ReplaceFormatCommandSeries( "<ysize>", m_YSizes, index, ref formatString );
			ReplaceFormatCommandSeries( "<zsize>", m_ZSizes, index, ref formatString );

			return base.GetFormattedString(index, formatString);
		}

      internal override bool BeforeRender(SceneGL scene)
      {
        base.BeforeRender (scene);
        // The primitive for the current shape style is cached on the scene once per render. Every
        // call to RenderDataPoint reuses and overwrites it.
        scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromBarStyle( m_ShapeStyle );

        return true;
      }

	  internal override LegendMarkShape GetLegendMarkShape()
	  {
		return GetShapeFromBarStyle(m_ShapeStyle);
	  }

      internal override void RenderDataPoint(SceneGL scene)
      {
        // The primitive is shared, so only the center and dimensions of the current point are
        // written into it right before it is drawn with that point's own fill and border.
        GLAxisParallelPrimitive prim = scene.m_CacheAxisParallelPrim;
        m_CurDataPoint.GetCenter( ref prim.Center );
        m_CurDataPoint.GetDimensions( ref prim.Dimensions );

        scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
      }

	  internal override void RenderDataPoint2D(SceneGDI scene, RenderPass rp)
	  {
		ShapeBase shape = scene.GetShapeFromBarStyle(m_ShapeStyle);
		// The point's normalized begin and end corners are mapped to the rectangle the shape is
		// drawn in.
		shape.m_Rect = scene.MapNormRectPoints(m_CurDataPoint.m_fXBegin, m_CurDataPoint.m_fYBegin,
		                                                       m_CurDataPoint.m_fXEnd, m_CurDataPoint.m_fYEnd);
		// The drop-shadow pass draws only the shadow. Other passes set the point's fill and
		// unscaled line properties before drawing the shape.
		if(rp == RenderPass.DropShadow)
		{
		   shape.RenderShadow();
		}
		else
		   {
				scene.ActivateFillEffect(m_CurDataPoint.m_FillEffect);

				scene.ActivateLineProperties(m_CurDataPoint.m_LineProps, RenderScaling.NONE);
				shape.Render();
			}
		}

      internal override void Render2D(SceneGDI scene, RenderPass rp)
      {
        RenderDataPointsSorted2D(scene, rp);
      }

	  internal override void PopulateLegendSeries()
	  {
		// The legend gets one entry for the whole series, built from the series-level border and
		// fill rather than any per-point appearance.
		LegendDataItem newItem = new LegendDataItem(m_sName, GetLegendMarkShape(), m_ShapeBorder, m_ShapeFillEffect);
		m_Chart.m_Legend.Data.Items.AddEx(newItem);
	  }

		public int Compare(object objA, object objB)
		{
			// The arguments are boxed point indexes. A larger key sorts earlier, and points with
			// missing depth data go after all valid ones.
			object zszItem1 = m_ZSizes.GetValueForIndex((int)objA);
			object zszItem2 = m_ZSizes.GetValueForIndex((int)objB);
			double zvalue1, zvalue2;
			if ( m_bUseZValues )
			{
				object zItem1 = m_ZValues.GetValueForIndex((int)objA);
				object zItem2 = m_ZValues.GetValueForIndex((int)objB);
				if ( zItem1 == System.DBNull.Value || zszItem1 == System.DBNull.Value )
				{
					if ( zItem2 != System.DBNull.Value && zszItem2 != System.DBNull.Value )
						return 1;
					return 0;
				}
				if ( zItem2 == System.DBNull.Value || zszItem2 == System.DBNull.Value )
					return -1;
				// The key is Z minus half the Z size. With z=5 and size 2 the key is 4, and with
				// z=2 and size 2 it is 1, so the first point sorts ahead (-1).
				zvalue1 = CommonFunctions.ToDouble(zItem1) - 0.5 * CommonFunctions.ToDouble(zszItem1);
				zvalue2 = CommonFunctions.ToDouble(zItem2) - 0.5 * CommonFunctions.ToDouble(zszItem2);
			}
			else
			{
				if ( zszItem1 == System.DBNull.Value )
				{
					if ( zszItem2 == System.DBNull.Value ) return 0;
					return 1;
				}
				if ( zszItem2 == System.DBNull.Value )
					return -1;
				// Without Z values the key is the negated Z size, so a size of 2 (key -2) sorts
				// ahead of a size of 5 (key -5).
				zvalue1 = -CommonFunctions.ToDouble(zszItem1);
				zvalue2 = -CommonFunctions.ToDouble(zszItem2);
			}
			if ( zvalue1 < zvalue2 ) return 1;
			if ( zvalue1 > zvalue2 ) return -1;
			return 0;
		}



		internal override void SetDataSeries(DataSeriesCollection col)
		{
			base.SetDataSeries (col);

			// Series are assigned through the properties, so replacement and back-pointer updates
			// happen. If several series carry the same mask, the last one wins, and unknown masks
			// are left to the base.
			foreach (DataSeries ds in col)
			{
				if (ds.m_DataSeriesMask == DataSeriesMask.ZValues)
					ZValues = ds;
				else if (ds.m_DataSeriesMask == DataSeriesMask.XSizes)
					XSizes = ds;
				else if (ds.m_DataSeriesMask == DataSeriesMask.YSizes)
					YSizes = ds;
				else if (ds.m_DataSeriesMask == DataSeriesMask.ZSizes)
					ZSizes = ds;
			}
		}

		public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
		{
			// The four shape series are appended after the base series, each only if the masks
			// allow it. The collection is aligned only when asked to and when it is not already
			// aligned.
			DataSeriesCollection col =  base.GetDataSeries(included, excluded, forceAlign);
			if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.ZValues))
				col.Add(ZValues);
			if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.XSizes))
				col.Add(XSizes);
			if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.YSizes))
				col.Add(YSizes);
			if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.ZSizes))
				col.Add(ZSizes);
			if (!col.IsAligned())
			{
				if (forceAlign) col.Align();
			}
			return col;
		}

	}
}
