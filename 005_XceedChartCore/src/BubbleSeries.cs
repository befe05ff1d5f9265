/*
 * Holds a scatter series in which each point also carries a size, drawn as a shape whose dimension
 * is mapped linearly from the range of sizes onto the range between MinSize and MaxSize. The
 * AddBubble overloads push y, x and size onto separate data series at the same position,
 * optionally with a label and per-point fill and border. Before each 3D or 2D render,
 * CalculateBubbleScale recomputes the mapping into non-serialized fields, and each bubble's drawn
 * size is then read from the current data point. Compare orders point indices by descending size,
 * with missing sizes last.
 */
namespace Xceed.Chart.Core
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using Xceed.Chart.Graphics2D;
    using Xceed.Chart.Graphics2D.Shapes;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.GraphicsGL;
    using Xceed.Chart.Standard;
    using Xceed.Chart.Utilities;

    [Serializable, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class BubbleSeries : XYScatterSeries, IComparer
    {
        /// <summary>
        /// Series-level border and fill; PopulateLegendSeries passes these two to the legend item.
        /// </summary>
        internal LineProperties m_BubbleBorder = new LineProperties();
        internal FillEffect m_BubbleFillEffect = new FillEffect();
        internal PointStyle m_BubbleStyle = PointStyle.Ellipse;
        [NonSerialized]
        internal double m_dBubbleScale;
        [NonSerialized]
        internal double m_dVirtMaxSize;
        [NonSerialized]
        internal double m_dVirtMinSize;
        /// <summary>
        /// MaxSize and MinSize may be set in either order; CalculateBubbleScale and
        /// GetInflateMinMax take the larger of the two as the maximum.
        /// </summary>
        internal float m_fMaxSize = 12.5f;
        internal float m_fMinSize = 2.5f;
        [NonSerialized]
        internal float m_fRealMaxSize;
        [NonSerialized]
        internal float m_fRealMinSize;
        /// <summary>
        /// The BubbleSizes mask is what GetDataSeries filters on and what SetDataSeries matches to
        /// find this series again.
        /// </summary>
        internal DataSeries m_Sizes = new DataSeries(DataSeriesType.Double, "Bubble Size", DataSeriesMask.BubbleSizes);

        [EditorBrowsable(EditorBrowsableState.Never)]
        public BubbleSeries()
        {
            this.m_BubbleFillEffect.SetSolidColor(Color.Red);
        }

        public void AddBubble(double y, double x, double size)
        {
            // The y value comes before the x value in every overload, and each list grows by one,
            // keeping the three series index-aligned.
            this.m_Values.Add(y);
            this.m_XValues.Add(x);
            this.m_Sizes.Add(size);
        }

        public void AddBubble(double y, double x, double size, string label)
        {
            this.m_Values.Add(y);
            this.m_XValues.Add(x);
            this.m_Sizes.Add(size);
            this.m_Labels.Add(label);
        }

        public void AddBubble(double y, double x, double size, string label, FillEffect bubbleFE)
        {
            this.m_Values.Add(y);
            this.m_XValues.Add(x);
            this.m_Sizes.Add(size);
            this.m_Labels.Add(label);
            // A fill effect is appended only when one is given, so the per-point fill list can end
            // up shorter than the value list.
            if (bubbleFE != null)
            {
                this.m_Appearance.FillEffects.Add(bubbleFE);
            }
        }

        public void AddBubble(double y, double x, double size, string label, FillEffect bubbleFE, LineProperties bubbleBorder)
        {
            this.m_Values.Add(y);
            this.m_XValues.Add(x);
            this.m_Sizes.Add(size);
            this.m_Labels.Add(label);
            if (bubbleFE != null)
            {
                this.m_Appearance.FillEffects.Add(bubbleFE);
            }
            // The border follows the same rule as the fill: it is added only when non-null and
            // independently of the fill.
            if (bubbleBorder != null)
            {
                this.m_Appearance.LineProperties.Add(bubbleBorder);
            }
        }

        internal override bool BeforeRender(SceneGL scene)
        {
            // If the base 3D preparation fails, the scale is left alone and the series does not
            // render.
            if (!base.BeforeRender(scene))
            {
                return false;
            }
            // The scale must be ready before any point is drawn. The primitive for the bubble
            // style is cached on the scene once, and RenderDataPoint reuses it for every point.
            this.CalculateBubbleScale();
            scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromPointStyle(this.m_BubbleStyle);
            return true;
        }
        
        internal override bool BeforeRender2D(SceneGDI scene)
        {
            if (!base.BeforeRender2D(scene))
            {
                return false;
            }
            // The 2D path needs the same scale but no cached primitive.
            this.CalculateBubbleScale();
            return true;
        }

        internal void CalculateBubbleScale()
        {
            // Sorting the limits here lets a caller set MinSize above MaxSize without producing a
            // negative range.
            this.m_fRealMaxSize = Math.Max(this.m_fMaxSize, this.m_fMinSize);
            this.m_fRealMinSize = Math.Min(this.m_fMaxSize, this.m_fMinSize);
            // All three values are reset first, so a size series with no usable minimum or maximum
            // leaves the scale at zero.
            this.m_dVirtMinSize = 0.0;
            this.m_dVirtMaxSize = 0.0;
            this.m_dBubbleScale = 0.0;
            object minValueDbl = this.m_Sizes.GetMinValueDbl();
            if (minValueDbl != DBNull.Value)
            {
                object maxValueDbl = this.m_Sizes.GetMaxValueDbl();
                if (maxValueDbl != DBNull.Value)
                {
                    this.m_dVirtMinSize = CommonFunctions.ToDouble(minValueDbl);
                    this.m_dVirtMaxSize = CommonFunctions.ToDouble(maxValueDbl);
                    // When all sizes are equal, the scale stays zero instead of dividing by zero.
                    if (this.m_dVirtMaxSize == this.m_dVirtMinSize)
                    {
                        this.m_dBubbleScale = 0.0;
                    }
                    else
                    {
                        // For example, with limits 2.5 and 12.5 and sizes from 10 to 50, the scale
                        // is (12.5 - 2.5) / (50 - 10) = 0.25 per size unit.
                        this.m_dBubbleScale = Math.Abs((double) ((this.m_fRealMaxSize - this.m_fRealMinSize) / (this.m_dVirtMaxSize - this.m_dVirtMinSize)));
                    }
                }
            }
        }
        
        public int Compare(object objA, object objB)
        {
            // Both arguments are point indices boxed as int, so any other object type throws on
            // the cast.
            object valueA = this.m_Sizes.GetValueForIndex((int) objA);
            object valueB = this.m_Sizes.GetValueForIndex((int) objB);
            // A missing size ranks after any real size, and two missing sizes compare equal.
            if (valueA == DBNull.Value)
            {
                if (valueB == DBNull.Value)
                {
                    return 0;
                }
                return 1;
            }
            if (valueB == DBNull.Value)
            {
                return -1;
            }
            double sizeA = CommonFunctions.ToDouble(valueA);
            double sizeB = CommonFunctions.ToDouble(valueB);
            // The order is inverted, largest first: with sizes 5 and 8, Compare returns 1, so the
            // index with size 8 comes before the one with size 5.
            if (sizeA < sizeB)
            {
                return 1;
            }
            if (sizeA > sizeB)
            {
                return -1;
            }
            return 0;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CreateNonSerializedObjects()
        {
            base.CreateNonSerializedObjects();
            // The render methods cast m_CurDataPoint to BubbleDataPoint. A BubbleDataPoint is
            // created here only when the base call left the field null.
            if (this.m_CurDataPoint == null)
            {
                this.m_CurDataPoint = new BubbleDataPoint();
            }
        }
        
        public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
        {
            DataSeriesCollection dataSeries = base.GetDataSeries(included, excluded, forceAlign);
            if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.BubbleSizes))
            {
                // Sizes are appended after the series the base collected, subject to the same
                // include and exclude masks.
                dataSeries.Add(this.m_Sizes);
            }
            // Adding sizes can break alignment, so the collection is aligned again only when the
            // caller forces it and it is not already aligned.
            if (!dataSeries.IsAligned() && forceAlign)
            {
                dataSeries.Align();
            }
            return dataSeries;
        }
        
        internal override void GetEqualMinMaxInflate(ref double rMin, ref double rMax)
        {
            // A flat range is widened by one on each side; for example, 5..5 becomes 4..6.
            rMin -= 1.0;
            rMax += 1.0;
        }
        
        internal override string GetFormattedString(int index, string sFormatString)
        {
            // A null format yields an empty string without reaching the base formatter.
            if (sFormatString == null)
            {
                return "";
            }
            string pattern = sFormatString;
            // The size token is substituted first; the base call then handles the remaining tokens
            // in the already-modified pattern.
            ReplaceFormatCommandSeries("<size>", this.m_Sizes, index, ref pattern);
            return base.GetFormattedString(index, pattern);
        }
        
        internal override void GetInflateMinMax(Axis axis, InflateInfo info)
        {
            // Margins change only when inflation is enabled. Otherwise, info is left exactly as
            // received.
            if (this.m_bInflateMargins)
            {
                info.Reset();
                // All three axes are inflated by the larger limit, so the largest possible bubble
                // fits inside the plot.
                float maxSize = Math.Max(this.m_fMaxSize, this.m_fMinSize);
                info.InflateWithSizeWidth(axis, maxSize);
                info.InflateWithSizeHeight(axis, maxSize);
                info.InflateWithSizeDepth(axis, maxSize);
            }
        }
        
        internal override LegendMarkShape GetLegendMarkShape()
        {
            return SeriesBase.GetShapeFromPointStyle(this.m_BubbleStyle);
        }
        
        internal override SeriesType GetSeriesType()
        {
            return SeriesType.Bubble;
        }
        
        internal override string GetSeriesTypeStr()
        {
            return "Bubble";
        }
        
        internal override void PopulateLegendSeries()
        {
            // The legend shows the series-level border and fill, not any per-point appearance.
            LegendDataItem item = new LegendDataItem(this.m_sName, this.GetLegendMarkShape(), this.m_BubbleBorder, this.m_BubbleFillEffect);
            this.m_Chart.m_Legend.Data.Items.AddEx(item);
        }
        
        internal override void Render2D(SceneGDI scene, RenderPass rp)
        {
            this.RenderDataPointsSorted2D(scene, rp);
        }
        
        internal override void RenderDataPoint(SceneGL scene)
        {
            GLAxisParallelPrimitive primitive = scene.m_CacheAxisParallelPrim;
            // The shared cached primitive is overwritten for each point: the center comes from the
            // current point, and all three dimensions get the same size.
            this.m_CurDataPoint.GetCenter(ref primitive.Center);
            float bubbleSize = ((BubbleDataPoint) this.m_CurDataPoint).GetBubbleSize();
            primitive.Dimensions.x = bubbleSize;
            primitive.Dimensions.y = bubbleSize;
            primitive.Dimensions.z = bubbleSize;
            scene.RenderPrimitive(primitive, this.m_CurDataPoint.m_FillEffect, this.m_CurDataPoint.m_LineProps);
        }
        
        internal override void RenderDataPoint2D(SceneGDI scene, RenderPass rp)
        {
            ShapeBase shape;
            SizeF size;
            float x;
            float y;
            float bubbleSize;
            // This branch runs when a shape is obtained or anti-aliasing is off. It uses rounded
            // scaling and pixel snapping; the other branch uses the non-rounding scalers.
            if (scene.GetShapeFromPointStyle(this.m_BubbleStyle, out shape) || (((GraphicsDeviceGDI) scene).SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.AntiAlias))
            {
                bubbleSize = ((BubbleDataPoint) this.m_CurDataPoint).GetBubbleSize();
                size = scene.ModelScaleSize(bubbleSize, bubbleSize);
                x = scene.ModelScaleX(this.m_CurDataPoint.GetXCenter());
                y = scene.ModelScaleY(this.m_CurDataPoint.GetYCenter());
                // Moves from center to top-left, rounded to whole pixels; for example, a center at
                // 100 with width 25 gives 87.5, which is then rounded.
                x = CommonFunctions.Round((float) (x - (size.Width / 2f)));
                y = CommonFunctions.Round((float) (y - (size.Height / 2f)));
                // Each coordinate is aligned against the ruler's begin and end, scaled into the
                // same space as the bubble.
                ChartSceneBaseGDI.AlignSegment(ref x, size.Width, scene.ModelScaleX(this.m_HorizontalAxis.m_AxisRuler.m_fBegin), scene.ModelScaleX(this.m_HorizontalAxis.m_AxisRuler.m_fEnd));
                ChartSceneBaseGDI.AlignSegment(ref y, size.Height, scene.ModelScaleY(this.m_VerticalAxis.m_AxisRuler.m_fBegin), scene.ModelScaleY(this.m_VerticalAxis.m_AxisRuler.m_fEnd));
            }
            else
            {
                bubbleSize = ((BubbleDataPoint) this.m_CurDataPoint).GetBubbleSize();
                size = scene.ModelScaleSizeNR(bubbleSize, bubbleSize);
                // Computed in model units before scaling. With XBegin 10, XEnd 20 and size 4, x is
                // (30 - 4) / 2 = 13, the center 15 minus half the size; y adds half the size, so
                // YBegin 10 and YEnd 20 give 17.
                x = (((this.m_CurDataPoint.m_fXBegin + this.m_CurDataPoint.m_fXEnd) - bubbleSize) / 2f);
                y = (((this.m_CurDataPoint.m_fYBegin + this.m_CurDataPoint.m_fYEnd) + bubbleSize) / 2f);
                x = scene.ModelScaleXNR(x);
                y = scene.ModelScaleYNR(y);
            }
            shape.m_Rect = new RectangleF(x, y, size.Width, size.Height);
            // The shadow pass draws only the shadow. The normal pass activates the point's own
            // fill and border before Render, so the shape uses them.
            if (rp == RenderPass.Shadow)
            {
                shape.RenderShadow();
            }
            else
            {
                shape.m_fElevation = 5f;
                ((GraphicsDeviceGDI) scene).ActivateFillEffect(this.m_CurDataPoint.m_FillEffect);
                ((GraphicsDeviceGDI) scene).ActivateLineProperties(this.m_CurDataPoint.m_LineProps, 0);
                shape.Render();
            }
        }
        
        internal override void SetDataSeries(DataSeriesCollection col)
        {
            base.SetDataSeries(col);
            foreach (DataSeries series in col)
            {
                // Only an exact mask match is taken. If several series match, the last one wins,
                // and it is installed through the Sizes setter.
                if (series.m_DataSeriesMask == DataSeriesMask.BubbleSizes)
                {
                    this.Sizes = series;
                }
            }
        }
        
        [Description("Controls the line properties applied on the bubble borders."), Category("Series Appearance")]
        public LineProperties BubbleBorder
        {
            get
            {
                return this.m_BubbleBorder;
            }
            set
            {
                this.m_BubbleBorder = value;
            }
        }
        
        [Category("Series Appearance"), Description("Controls the fill effects applied on the bubbles.")]
        public FillEffect BubbleFillEffect
        {
            get
            {
                return this.m_BubbleFillEffect;
            }
            set
            {
                this.m_BubbleFillEffect = value;
            }
        }
        
        [DefaultValue(7), Category("Options"), Description("Controls the bubble style.")]
        public PointStyle BubbleStyle
        {
            get
            {
                return this.m_BubbleStyle;
            }
            set
            {
                this.m_BubbleStyle = value;
            }
        }
        
        [DefaultValue((float) 12.5f), Category("Options"), Description("Controls the maximal bubble size.")]
        public float MaxSize
        {
            get
            {
                return this.m_fMaxSize;
            }
            set
            {
                this.m_fMaxSize = value;
            }
        }
       
        [Description("Controls the minimal bubble size."), Category("Options"), DefaultValue((float) 2.5f)]
        public float MinSize
        {
            get
            {
                return this.m_fMinSize;
            }
            set
            {
                this.m_fMinSize = value;
            }
        }
       
        [Category("Data Series"), Description("Gives you access to the data series containing the bubble sizes")]
        public DataSeries Sizes
        {
            get
            {
                return this.m_Sizes;
            }
            set
            {
                // The replacement is made first, then the back-references are refreshed, so
                // objects that point at the series see the new one.
                DataSeries.ReplaceDataSeries(this, ref this.m_Sizes, value);
                new ReflectorReplicator().UpdateBackpointers(this, this);
            }
        }
    }
}
