/*
 * Holds a series' numeric values and their text labels, and draws them point by point into either
 * a GL scene or a GDI scene. Each render method reads the category count from the values,
 * refreshes the values total, then walks the categories by reassigning the index of a few shared
 * DataPoint objects instead of creating new ones. Each point is checked for valid and empty
 * values, and the empty-points mode decides its treatment. The point is then calculated and handed
 * to empty virtual drawing hooks that derived series override. The segment variants rotate three
 * DataPoint objects so each point is calculated once and can be joined to the next. Format strings
 * for labels and legend items are expanded from the values, labels, total, percent, cumulative sum
 * and index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	// Base class for all Series
	[Serializable()]
  [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public abstract class Series : SeriesBase
  {
		/// <summary>
		/// Numeric values, one per category. Its Count is the category count used by every render
		/// loop, and its sum is the total behind the total and percent tokens.
		/// </summary>
		internal DataSeries	        m_Values;
    /// <summary>
    /// Category count, cached at the start of each render method for use by the loops and by
    /// derived hooks.
    /// </summary>
    [NonSerialized]
    internal int                m_nCategoriesCount;

		/// <summary>
		/// Text labels, indexed like the values. The Add overloads and the Values setter do not
		/// keep it the same length as the values. CanProduceFormattedString treats a missing label
		/// as an empty string.
		/// </summary>
		internal DataSeries	        m_Labels;
    /// <summary>
    /// Sum of the values, refreshed only by CalculateTotal before a render pass. Legend or label
    /// text built before any pass uses the previous total, and after deserialization the field is 0
    /// until the next pass.
    /// </summary>
    [NonSerialized]
    internal double             m_dTotal;

    /// <summary>
    /// Formats applied to the numbers that replace the total, percent, cumulative and index tokens
    /// in GetFormattedString.
    /// </summary>
    internal ValueFormatting    m_TotalValueFormat;
    internal ValueFormatting    m_PercentValueFormat;
    internal ValueFormatting    m_CumulativeValueFormat;
    internal ValueFormatting    m_IndexValueFormat;

    /// <summary>
    /// Working point for the previous category. In RenderDataPointsAndSegments it is one of three
    /// objects whose references rotate each iteration, and its validity flag follows it.
    /// </summary>
    [NonSerialized]
    [ChildField()]
    internal DataPoint          m_PrevDataPoint;
    [NonSerialized]
    protected bool              m_bValidPrevDataPoint;

    /// <summary>
    /// Working point for the category being processed. Every render, legend and text loop reuses it
    /// by assigning m_nIndex, so its state is valid only for the last index set.
    /// </summary>
    [NonSerialized]
    [ChildField()]
    internal DataPoint          m_CurDataPoint;
    [NonSerialized]
    protected bool              m_bValidCurDataPoint;

    /// <summary>
    /// Working point for the following category, wrapping to index 0 after the last one. It is used
    /// only by the segment-rendering loops.
    /// </summary>
    [NonSerialized]
    [ChildField()]
    internal DataPoint          m_NextDataPoint;
    [NonSerialized]
    protected bool              m_bValidNextDataPoint;

    /// <summary>
    /// Shared segment object that gets its appearance from the current and next points before a
    /// segment is drawn.
    /// </summary>
    [NonSerialized]
    [ChildField()]
    internal Segment            m_Segment;

		// Constructor
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Series() : base()
		{
      // Axes collections
      m_arrVerticalAxes = new TypedArrayList("Vertical Axes", typeof(int));
			// Every new series starts bound to the main vertical and main horizontal axes. The
			// axis ids are stored as ints of StandardAxis.
			m_arrVerticalAxes.Add( (int)StandardAxis.MainVertical );

			m_arrHorizontalAxes = new TypedArrayList("Horizontal Axes", typeof(int));
			m_arrHorizontalAxes.Add( (int)StandardAxis.MainHorizontal );

		  // The mask given here is what GetDataSeries filters on and what SetDataSeries matches to
		  // route a replacement series back to this field.
		  m_Labels = new DataSeries( DataSeriesType.String, "Label", DataSeriesMask.Labels);
      m_Values = new DataSeries( DataSeriesType.Double, "Value", DataSeriesMask.Values);

      // Value formattings
      m_TotalValueFormat = new ValueFormatting();
      // Only the percent format starts as Percent. Total, cumulative and index start as General.
      m_TotalValueFormat.Format = ValueFormat.General;

      m_PercentValueFormat = new ValueFormatting();
      m_PercentValueFormat.Format = ValueFormat.Percent;

      m_CumulativeValueFormat = new ValueFormatting();
      m_CumulativeValueFormat.Format = ValueFormat.General;

      m_IndexValueFormat = new ValueFormatting();
      m_IndexValueFormat.Format = ValueFormat.General;
            
      m_Interactivity = new SeriesInteractivity();
      m_Appearance = new Appearance();
      m_DataLabels = new DataLabels();
      m_Markers = new Markers();

      // By default both data labels and legend entries show the value followed by the label.
      m_DataLabels.m_sFormat = "<value> <label>";
      m_Legend.m_sFormat = "<value> <label>";
		}

    /// <summary>
    /// Appends only a value. The labels are not extended, so labels added later fall out of step
    /// with their values.
    /// </summary>
    public void Add( double dValue )
		{
			m_Values.Add( dValue );
		}

    public void Add( double dValue, string sLabel )
    {
      m_Values.Add( dValue );
      m_Labels.Add( sLabel );
    }

    /// <summary>
    /// A null fill effect adds nothing to FillEffects. That series then holds fewer entries than
    /// the values, and later fill effects land at lower indices than their values.
    /// </summary>
    public void Add( double dValue, string sLabel, FillEffect fe )
    {
      m_Values.Add( dValue );
      m_Labels.Add( sLabel );
      if( fe != null)
      {
        m_Appearance.FillEffects.Add( fe );
      }
    }

    /// <summary>
    /// Same as the three-argument overload, plus an optional line-properties entry. A null lp
    /// likewise leaves LineProperties one entry shorter.
    /// </summary>
    public void Add( double dValue, string sLabel, FillEffect fe, 
      Standard.LineProperties lp )
    {
      m_Values.Add( dValue );
      m_Labels.Add( sLabel );
      if( fe != null)
      {
        m_Appearance.FillEffects.Add( fe );
      }
      if( lp != null)
      {
        m_Appearance.LineProperties.Add( lp );
      }
    }

    [Category( "Attributes" )]
    [Description( "Controls the appearance of the data points." )]
    public Appearance Appearance
    {
      get
      {
        return m_Appearance;
      }
      set
      {
        // The new object's back pointers are rebound to this series, so an Appearance taken from
        // another series now reports to this one.
        m_Appearance = value;
        m_Appearance.UpdateBackpointers( this );
      }
    }

    [Category( "Data Series" )]
    [Description( "Values Data Series" )]
    public DataSeries Values
    {
      get
      {
        return m_Values;
      }
      set
      {
        // ReplaceDataSeries swaps the field through the ref parameter. The series-wide
        // back-pointer pass then rebinds the new data series to this series.
        DataSeries.ReplaceDataSeries(
          this,
          ref m_Values,
          value
        );

        new ReflectorReplicator().UpdateBackpointers( this, this );
      }
    }

    [Category( "Data Series" )]
    [Description( "Labels Data Series" )]
    public DataSeries Labels
    {
      get
      {
        return m_Labels;
      }
      set
      {
        // Same replacement path as Values, applied to the labels field.
        DataSeries.ReplaceDataSeries(
          this,
          ref m_Labels,
          value
          );

        new ReflectorReplicator().UpdateBackpointers( this, this );
      }
    }

    [Category("Attributes" )]
    [Description("Controls the appearance of the data points markers.")]
    public Markers Markers
    {
      get
      {
        return m_Markers;
      }
      set
      {
        // Markers, DataLabels and Interactivity setters rebind the assigned object's back
        // pointers, as the Appearance setter does.
        m_Markers = value;
        m_Markers.UpdateBackpointers( this );
      }
    }

    [Category("Attributes" )]
    [Description( "Controls the appearance of the data points labels.")]
    public DataLabels DataLabels
    {
      get
      {
        return m_DataLabels;
      }
      set
      {
        m_DataLabels = value;
        m_DataLabels.UpdateBackpointers( this );
      }
    }

    [Category("Attributes" )]
    [Description("Controls the interactivity of the data points.")]
    public SeriesInteractivity Interactivity
    {
      get
      {
        return m_Interactivity;
      }
      set
      {
        m_Interactivity = value;
        m_Interactivity.UpdateBackpointers( this );
      }
    }

    [Category("Formatting")]
    [Description("Controls the index value format")]
    public ValueFormatting IndexValueFormatting
    {
      get
      {
        return m_IndexValueFormat;
      }
      set
      {
        // The formatting setters only store the object. No back pointers are updated, and a null
        // value is not checked here.
        m_IndexValueFormat = value;
      }
    }

    [Category("Formatting")]
    [Description("Controls the total value format")]
    public ValueFormatting TotalValueFormatting
    {
      get
      {
        return m_TotalValueFormat;
      }
      set
      {
        m_TotalValueFormat = value;
      }
    }

    [Category("Formatting")]
    [Description("Controls the percent value format")]
    public ValueFormatting PercentValueFormatting
    {
      get
      {
        return m_PercentValueFormat;
      }
      set
      {
        m_PercentValueFormat = value;
      }
    }

    [Category("Formatting")]
    [Description("Controls the cumulative value format")]
    public ValueFormatting CumulativeValueFormat
    {
      get
      {
        return m_CumulativeValueFormat;
      }
      set
      {
        m_CumulativeValueFormat = value;
      }
    }

		// Internal methods
		internal virtual bool BeforeRender( SceneGL scene )
		{
			// The total is recomputed before every GL pass so that total and percent tokens drawn
			// in that pass match the current values.
			CalculateTotal();
			return true;
		}

    internal virtual bool BeforeRender2D( SceneGDI scene )
    {
      CalculateTotal();
      return true;
    }

    /// <summary>
    /// Sums the values by building a subset that spans indices 0 to Count-1 and evaluating SUM over
    /// it. For example, values 2, 3 and 5 give a subset of 0..2 and a total of 10. An empty series
    /// skips the subset, which would be 0..-1, and sets the total to 0.
    /// </summary>
    private void CalculateTotal()
    {
      if( m_Values.Count != 0)
      {
        DataSeriesSubset subset = new DataSeriesSubset();
        subset.AddRange( 0, m_Values.Count - 1 );

        m_dTotal = m_Values.Evaluate( "SUM", subset );
      }
      else
      {
        m_dTotal = 0.0;
      }
    }

    /// <summary>
    /// Reports whether a format can give non-empty text. A null or empty format gives false.
    /// Otherwise only the label token is substituted before the length check. For example, a format
    /// of just the label token gives false for an index past the labels' end or for an empty label,
    /// while "&lt;value&gt;" always gives true.
    /// </summary>
    internal override bool CanProduceFormattedString( int nIndex, string sFormatString )
    {
      if( sFormatString == null )
        return false;
      if( sFormatString.Length == 0 )
        return false;

      string sLabel = nIndex < m_Labels.Count ? ( string )m_Labels[ nIndex ] : "";
      sFormatString = sFormatString.Replace( "<label>", sLabel );

      return sFormatString.Length > 0;
    }

    /// <summary>
    /// The category count comes from the values alone. Extra labels beyond it are never visited.
    /// </summary>
    internal override int GetCategoriesCount()
    {
      return m_Values.Count;
    }

    /// <summary>
    /// Collects this series' data series in a fixed order: values, labels, fill effects, line
    /// properties, tooltips, cursors, open-in-new-window, then URLs. Each is added only when
    /// IsDataSeriesIncluded passes for its mask. The collection is aligned only when forceAlign is
    /// set and it is not already aligned. SetDataSeries is the mask-based reverse of this.
    /// </summary>
    public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
    {
      DataSeriesCollection dscoll = new DataSeriesCollection();

      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.Values))
        dscoll.Add(Values);

      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.Labels))
        dscoll.Add(Labels);

      // normal appearance
      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.FillEffects))
        dscoll.Add(this.Appearance.FillEffects);

      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.LineProperties))
        dscoll.Add(this.Appearance.LineProperties);

      // interactivity
      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.Tooltips))
        dscoll.Add(this.Interactivity.Tooltips);

      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.Cursors))
        dscoll.Add(this.Interactivity.Cursors);

      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.OpenInNewWindow))
        dscoll.Add(this.Interactivity.OpenInNewWindow);
      
      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.URLs))
        dscoll.Add(this.Interactivity.URLs);
      
      if (!dscoll.IsAligned() && forceAlign)
        dscoll.Align();

      return dscoll;
    }

    internal override string GetFormattedString( int index, string sFormatString )
    {
      // A null format gives an empty string, not null.
      if (sFormatString == null)
        return "";

      string sFormat = sFormatString;
      
      // Value, label and index tokens are always substituted, in that order. The total, percent
      // and cumulative tokens are handled only if still present, which saves their computation
      // when unused.
      ReplaceFormatCommandSeries("<value>", m_Values, index, ref sFormat);
      ReplaceFormatCommandSeries("<label>", m_Labels, index, ref sFormat);

      ReplaceFormatCommandValue( "<index>", index, m_IndexValueFormat, ref sFormat ); 
      
      if(sFormat.IndexOf( "<total>" ) != -1)
        ReplaceFormatCommandValue( "<total>", m_dTotal, m_TotalValueFormat, ref sFormat ); 

      if(sFormat.IndexOf( "<percent>" ) != -1)
      {
        // The percent is a fraction of the total, which the Percent format is left to display.
        // A total of 0 gives a percent of 0.
        double dPercent = m_dTotal == 0.0 ? 0.0 : CommonFunctions.ToDouble( m_Values.GetValueForIndex( index ) ) / m_dTotal;
        ReplaceFormatCommandValue( "<percent>", dPercent, m_PercentValueFormat, ref sFormat ); 
      }

      // The running sum includes only values with the same sign as the value at this index, up to
      // and including it. For example, with values 3, -2, 5, index 2 gives 3 + 5 = 8, and index 1
      // gives -2. A zero reference value falls into the positive branch, and an empty value adds
      // nothing.
      if(sFormat.IndexOf( "<cumulative>" ) != -1)
      {
        double dCumulative = 0.0;
        // The sign of the value at this index chooses which values are summed in the loop below.
        double dRefValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( index ) );
        for(int i = 0; i <= index; i++ )
        {
          object oValue = m_Values.GetValueForIndex( i );
          // Empty values are stored as DBNull and are skipped before conversion.
          if (oValue == DBNull.Value)
            continue;
          double dValue = CommonFunctions.ToDouble( oValue );
          if (dRefValue >= 0.0)
          {
            if (dValue > 0.0)
              dCumulative += dValue;
          }
          else
          {
            if (dValue < 0.0)
              dCumulative += dValue;
          }
        }
        ReplaceFormatCommandValue( "<cumulative>", dCumulative, m_CumulativeValueFormat, ref sFormat ); 
      }

      return sFormat;
    }

    /// <summary>
    /// The X range runs over category positions 0 to count-1, so 4 values give a maximum of 3, and
    /// an empty series gives -1. Y takes the largest value. Z ends at the series' last depth slot:
    /// index 2 with span 1 gives 2.
    /// </summary>
    internal override object GetMaxValue( DimensionType DimType, int nAxisId )
    {
      switch ( DimType )
      {
        case DimensionType.XDimension:
          return GetCategoriesCount() - 1;
        case DimensionType.YDimension:
          return m_Values.GetMaxValueDbl();
        case DimensionType.ZDimension:
          return GetSeriesIndex() + GetSeriesSpan() - 1;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Lower bounds matching GetMaxValue: X starts at 0, Y is the smallest value and Z is the
    /// series index. An unknown dimension gives DBNull.
    /// </summary>
    internal override object GetMinValue( DimensionType DimType, int nAxisId )
    {
 			object oValueMin = DBNull.Value;
			
      switch( DimType )
      {
        case DimensionType.XDimension:
          return 0;
        case DimensionType.YDimension:
          return m_Values.GetMinValueDbl();
        case DimensionType.ZDimension:
          return GetSeriesIndex();
        default:
          return oValueMin;
      }
    }

    /// <summary>
    /// Fills d with what the current render pass can draw for the current point. The polygon and
    /// transparency passes depend on fills, the lines pass on borders, and only the lines pass
    /// draws the label arrow. For any other pass d is left as the previous call set it. Returns
    /// true if anything is drawable, so callers skip Calculate otherwise.
    /// </summary>
    private bool MustCalculateDataPoint( SceneGL scene, ref DataPointRenderInfo d )
    {
       switch(m_RenderPass)
       {
         case RenderPass.Polygons:
         case RenderPass.Transparency:
            d.m_bRenderDataPoint = m_CurDataPoint.CanRenderPolygons( scene );
            
            d.m_bRenderMarker = m_Markers.m_bVisible && scene.CanRenderFE( m_Markers.m_FillEffect );

            d.m_bRenderLabelArrow = false;
            break;

         case RenderPass.Lines:
            d.m_bRenderDataPoint = m_CurDataPoint.CanRenderLines();
            
            d.m_bRenderMarker = m_Markers.m_bVisible && m_Markers.m_Border.CanRender();

            d.m_bRenderLabelArrow = CanDrawDataLabelArrow( m_CurDataPoint );
            break;
       }
       return ( d.m_bRenderDataPoint || d.m_bRenderMarker || d.m_bRenderLabelArrow );
    }

    /// <summary>
    /// Per-pass drawing decisions for one data point, filled by MustCalculateDataPoint and reused
    /// across loop iterations.
    /// </summary>
    struct DataPointRenderInfo
    {
      internal bool m_bRenderDataPoint;
      internal bool m_bRenderMarker;
      internal bool m_bRenderLabelArrow;
    }

    /// <summary>
    /// Non-empty points are always drawn. Empty points are drawn in Normal and DifferentAppearance
    /// modes. In Marker mode they are drawn only by RenderMarkers2D.
    /// </summary>
    protected bool MustRenderDataPoint2D()
    {
      if( m_CurDataPoint.m_bIsEmptyDP == false )
        return true;

      switch( m_EDPAppearance.m_Mode )
      {
        case EmptyDataPointsAppearanceMode.DifferentAppearance:
        case EmptyDataPointsAppearanceMode.Normal:
          return true;

        case EmptyDataPointsAppearanceMode.Marker:
          return false;
        
        default:
          return false;
      }
    }

    /// <summary>
    /// A segment is drawn when both ends are non-empty, or whenever the empty-points mode is not
    /// Marker. The caller separately requires the next point to be valid.
    /// </summary>
    protected bool MustRenderSegment2D()
    {
      return ( ( m_NextDataPoint.m_bIsEmptyDP == false ) && ( m_CurDataPoint.m_bIsEmptyDP == false ) )
             ||
             ( m_EDPAppearance.m_Mode != EmptyDataPointsAppearanceMode.Marker );
    }

    /// <summary>
    /// Adds one legend item per category whose values are valid. Empty points in Marker mode get
    /// the empty-points marker entry, and all others get a regular entry.
    /// </summary>
    internal override void PopulateLegendDataPoints()
    {
      int nCount = GetCategoriesCount();
      for (int i = 0; i < nCount; ++i)
      {
        m_CurDataPoint.m_nIndex = i;

        if (m_CurDataPoint.CanProduceValidValues())
        {
          m_CurDataPoint.CheckForEmptyDP();

          if( m_CurDataPoint.m_bIsEmptyDP == true && 
              m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker )
          {
            PopulateLegendWithEmptyDataPoint();
          }
          else
          {
            PopulateLegendWithRegularDataPoint();
          }
        }
      }
    }

    internal virtual void PopulateLegendWithEmptyDataPoint()
    {
      LegendMarkShape markShape = GetLegendMarkShape();

      LegendDataItem m_DataItem = null;

      // The mark shape, fill and border come from the empty-points markers. A line width of 0
      // keeps a legend line from being drawn next to the mark.
      m_DataItem = new LegendDataItem( SeriesBase.GetShapeFromPointStyle( this.EmptyDataPointsAppearance.Markers.Style ) );
      m_DataItem.m_MarkFillEffect = this.EmptyDataPointsAppearance.Markers.FillEffect;
      m_DataItem.m_MarkLineProps = this.EmptyDataPointsAppearance.Markers.Border;
      m_DataItem.m_LineProps.Width = 0;
      m_DataItem.Text = GetFormattedString( m_CurDataPoint.m_nIndex, this.Legend.m_sFormat );
      m_DataItem.Interactivity.Tooltip = m_DataItem.Text;

      m_Chart.m_Legend.Data.Items.AddEx( m_DataItem );
    }

    internal virtual void PopulateLegendWithRegularDataPoint()
    {
      LegendMarkShape markShape = GetLegendMarkShape();
      LegendDataItem m_DataItem = new LegendDataItem( markShape );
      bool bVisible = m_Markers.m_bVisible;
      
      // The point's appearance is computed only when it may be used: when markers are hidden, so
      // the mark takes the point's own line and fill, or when the legend shows a line.
      if( bVisible == false || this.HasLegendLine() == true )
      {
        m_CurDataPoint.CalculateForAppearance();
        m_CurDataPoint.DetermineAppearance();      
      }

      GetLegendLineInfo( out m_DataItem.m_LineProps);

      // With no mark shape the item keeps its default mark properties. Otherwise visible markers
      // supply the mark style, and hidden markers fall back to the data point's style.
      if (markShape != LegendMarkShape.None)
      {
        if (bVisible == true)
        {
          m_DataItem.m_MarkLineProps = m_Markers.Border;
          m_DataItem.m_MarkFillEffect = m_Markers.FillEffect;
        }
        else
        {
          m_DataItem.m_MarkLineProps = m_CurDataPoint.m_LineProps;
          m_DataItem.m_MarkFillEffect = m_CurDataPoint.m_FillEffect;
        }
      }

      // The legend text is reused as the item's tooltip.
      m_DataItem.Text = GetFormattedString( m_CurDataPoint.m_nIndex, this.Legend.m_sFormat );
      m_DataItem.Interactivity.Tooltip = m_DataItem.Text; 

      m_Chart.m_Legend.Data.Items.AddEx( m_DataItem );
    }

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			RenderDataPoints( scene, rp );
		}

    internal override void Render2D( SceneGDI scene, RenderPass rp )
    {
      RenderDataPoints2D( scene, rp );
    }

    /// <summary>
    /// Empty hook. Derived series draw the current point here after m_CurDataPoint.Calculate has
    /// run.
    /// </summary>
    internal virtual void RenderDataPoint( SceneGL scene )
		{
		}

    internal virtual void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
    {
    }

    /// <summary>
    /// One pass over all categories for GL. Invalid points are skipped. Empty points in Marker mode
    /// draw only the empty-points marker. Any other point gets its appearance first, then the
    /// per-pass check, and a full Calculate only if something will be drawn.
    /// </summary>
    internal void RenderDataPoints( SceneGL scene, RenderPass rp )
    {
      m_nCategoriesCount = GetCategoriesCount();
      if( m_nCategoriesCount <= 0 )
        return;

      m_RenderPass = rp;

      if( BeforeRender( scene ) == false )
        return;

      int i = 0,
          iIncrement = 1,
          iEnd = (int)m_nCategoriesCount;
      DataPointRenderInfo dpRenderInfo = new DataPointRenderInfo();

      for( ; i != iEnd; i += iIncrement)
      { 
        m_CurDataPoint.m_nIndex = (int)i;

        if( m_CurDataPoint.CanProduceValidValues() == false )
          continue;

        m_CurDataPoint.CheckForEmptyDP();

        if( ( m_CurDataPoint.m_bIsEmptyDP == true ) && 
            ( m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker ) )
        {
          Markers m = m_EDPAppearance.m_Markers;
          // A marker is drawn in the pass matching its part: the lines pass for a drawable border,
          // and any other pass for a fill the scene can render.
          if( ( ( rp != RenderPass.Lines && scene.CanRenderFE( m.m_FillEffect ) ) ||
                ( rp == RenderPass.Lines &&  m.m_Border.CanRender( ) )
              )
            )
          {
            // The event sink is set before drawing so that the shapes drawn next are linked to
            // category i for interactivity.
            scene.SetEventSink( m_Interactivity, (int)i );
            m_CurDataPoint.Calculate();
            RenderMarker( scene, m_CurDataPoint, m );
          }
          continue;
        }

        m_CurDataPoint.CalculateForAppearance();
        m_CurDataPoint.DetermineAppearance();      
       
        if( MustCalculateDataPoint( scene, ref dpRenderInfo ) == false)
          continue;

        scene.SetEventSink( m_Interactivity, (int)i );
        m_CurDataPoint.Calculate();
        
        if( dpRenderInfo.m_bRenderDataPoint )
        {
          RenderDataPoint( scene );
        }

		    if( dpRenderInfo.m_bRenderMarker )
        {
			    RenderMarker( scene, m_CurDataPoint, m_Markers );
        }

        if( dpRenderInfo.m_bRenderLabelArrow )
        {
          RenderDataLabelArrow( scene, m_CurDataPoint );
        }
      } // for
    }

    /// <summary>
    /// One pass over all categories for GDI. Unlike the GL version it does no per-pass check: every
    /// point kept by MustRenderDataPoint2D is calculated and passed to RenderDataPoint2D with the
    /// pass. Label arrows are skipped in the transparency pass, which is also the pass the shadow
    /// rendering uses.
    /// </summary>
    internal void RenderDataPoints2D( SceneGDI scene, RenderPass rp )
    {
      m_nCategoriesCount = GetCategoriesCount();
      if( m_nCategoriesCount <= 0 )
          return;

      m_RenderPass = rp;
      
      if( BeforeRender2D( scene ) == false )
        return;

      int i = 0,
          iIncrement = 1,
          iEnd = (int)m_nCategoriesCount;

      for( ; i != iEnd; i += iIncrement)
      { 
        m_CurDataPoint.m_nIndex = (int)i;

        if( m_CurDataPoint.CanProduceValidValues() == false )
          continue;

        m_CurDataPoint.CheckForEmptyDP();
        
        if( MustRenderDataPoint2D() == false )
          continue;

        m_CurDataPoint.Calculate();
        m_CurDataPoint.DetermineAppearance();      
        scene.SetEventSink( m_Interactivity, (int)i );

        if( ( rp != RenderPass.Transparency ) && ( CanDrawDataLabelArrow( m_CurDataPoint ) == true ) )
        {
          RenderDataLabelArrow2D( scene, m_CurDataPoint );
        }

        RenderDataPoint2D( scene, rp );
      }
    }    

    /// <summary>
    /// Draws each valid point and the segment from it to the next category. With 3 categories the
    /// pairs are 0→1, 1→2 and 2→0, and the last pair goes to RenderLoopSegment. With 1 category the
    /// only pair is 0→0, drawn as a loop segment.
    /// </summary>
    internal void RenderDataPointsAndSegments( SceneGL scene, RenderPass rp )
    {
      m_nCategoriesCount = GetCategoriesCount();
      
      if( m_nCategoriesCount <= 0 )
        return;

      m_RenderPass = rp;

      if( BeforeRender( scene ) == false )
        return;

      // Despite the names, these flags mean the current or next point has already been Calculated.
      // The next flag carries into the current flag when the points rotate, so a point calculated
      // as "next" is not recalculated.
      bool bMustCalculateCurDataPoint = false,
           bMustCalculateNextDataPoint = false;

      DataPoint pTemp = null;
      DataPointRenderInfo dpRenderInfo = new DataPointRenderInfo();

      // The first current point is prepared before the loop. Each iteration after that only
      // evaluates the new next point.
      m_CurDataPoint.m_nIndex = 0;
      m_bValidCurDataPoint = m_CurDataPoint.CanProduceValidValues();
      m_bValidPrevDataPoint = false;

      for(int i = 0; i < m_nCategoriesCount; ++i)
      {
        // The modulo wraps the last category's next point to index 0, which closes the series.
        m_NextDataPoint.m_nIndex = ( i+1 ) % m_nCategoriesCount;
        m_bValidNextDataPoint = m_NextDataPoint.CanProduceValidValues();
        	
        bMustCalculateNextDataPoint = false;

        if( m_bValidCurDataPoint == true ) 
        {
          m_CurDataPoint.CheckForEmptyDP();
          m_NextDataPoint.CheckForEmptyDP();

          bool bMust_CurDataPoint_BeRenderedAsEmpty =
            m_CurDataPoint.m_bIsEmptyDP && 
            m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker;

          bool bMustRenderSegment_CurDPtoNextDP =
            m_bValidNextDataPoint &&                 // .. is valid
            ( ( ( m_CurDataPoint.m_bIsEmptyDP == false ) && ( m_NextDataPoint.m_bIsEmptyDP == false ) ) ||   
              ( m_EDPAppearance.m_Mode != EmptyDataPointsAppearanceMode.Marker ) );

          // Appearance is skipped only when the point is an empty marker with no segment leaving
          // it, since then only the empty-points marker is drawn.
          if( bMustRenderSegment_CurDPtoNextDP || ( bMust_CurDataPoint_BeRenderedAsEmpty == false ) )
          {
            m_CurDataPoint.CalculateForAppearance();
            m_CurDataPoint.DetermineAppearance();  
          }

          scene.SetEventSink( m_Interactivity, (int)i );

          if( bMustRenderSegment_CurDPtoNextDP )
          {
            m_NextDataPoint.CalculateForAppearance();
            m_NextDataPoint.DetermineAppearance();   
            m_Segment.DetermineAppearance( m_CurDataPoint, m_NextDataPoint );
            // Both ends are fully calculated only if the segment can be drawn in this scene and
            // pass.
            if( m_Segment.CanRender( scene, rp ) == true )
            {
              if( bMustCalculateCurDataPoint == false )
              {
                m_CurDataPoint.Calculate();
                bMustCalculateCurDataPoint = true;
              }
              m_NextDataPoint.Calculate();
              bMustCalculateNextDataPoint = true;

              // A next index of 0 can only occur on the last iteration, so this is the closing
              // segment.
              if(m_NextDataPoint.m_nIndex == 0)
              {
                RenderLoopSegment( scene );
              }
              else
              {
                RenderSegment( scene );
              }
            }
          } 

          if( bMust_CurDataPoint_BeRenderedAsEmpty ) 
          {
            Markers m = m_EDPAppearance.m_Markers;
            if( ( ( rp != RenderPass.Lines && scene.CanRenderFE( m.m_FillEffect ) ) ||
                  ( rp == RenderPass.Lines &&  m.m_Border.CanRender( ) )
                )
               )
            {
              if( !bMustCalculateCurDataPoint )
              {
                m_CurDataPoint.Calculate();
                bMustCalculateCurDataPoint = true;
              }
              RenderMarker( scene, m_CurDataPoint, m );
            }
          }
          else if( MustCalculateDataPoint( scene, ref dpRenderInfo ) == true)
          {
            if( bMustCalculateCurDataPoint == false )
            {
              m_CurDataPoint.Calculate();
              bMustCalculateCurDataPoint = true;
            }
            
            if( dpRenderInfo.m_bRenderDataPoint )
            {
              RenderDataPoint( scene );
            }

            if( dpRenderInfo.m_bRenderMarker )
            {
              RenderMarker( scene, m_CurDataPoint, m_Markers );
            }

            if( dpRenderInfo.m_bRenderLabelArrow )
            {
              RenderDataLabelArrow( scene, m_CurDataPoint );
            }
          }
        }
        
        // The three point objects rotate instead of being copied. The old next becomes current and
        // keeps its calculated state, and the old previous object is reused as the next one with a
        // new index on the following iteration.
        pTemp = m_PrevDataPoint; 
			  m_PrevDataPoint = m_CurDataPoint; 
			  m_CurDataPoint = m_NextDataPoint;
			  m_NextDataPoint = pTemp;
        
        m_bValidPrevDataPoint = m_bValidCurDataPoint;
        m_bValidCurDataPoint = m_bValidNextDataPoint;

        bMustCalculateCurDataPoint = bMustCalculateNextDataPoint;
      } //for
    }

    /// <summary>
    /// GDI counterpart of RenderDataPointsAndSegments with the same rotation and wrap-around. Here
    /// Calculate and DetermineAppearance always run together, segments are not checked per pass,
    /// and the event sink is set once per category before both the segment and the point are drawn.
    /// </summary>
    internal void RenderDataPointsAndSegments2D( SceneGDI scene, RenderPass rp )
    {
      m_nCategoriesCount = GetCategoriesCount();
      
      if( m_nCategoriesCount <= 0 )
        return;

      m_RenderPass = rp;

      if( BeforeRender2D( scene ) == false )
        return;

      bool bMustCalculateCurDataPoint = false,
           bMustCalculateNextDataPoint = false;

      DataPoint pTemp = null;

      m_CurDataPoint.m_nIndex = 0;

      m_bValidCurDataPoint = m_CurDataPoint.CanProduceValidValues();
      m_bValidPrevDataPoint = false;

      for(int i = 0; i < m_nCategoriesCount; ++i)
      {
        m_NextDataPoint.m_nIndex = ( i+1 ) % m_nCategoriesCount;
        m_bValidNextDataPoint = m_NextDataPoint.CanProduceValidValues();
        	
        bMustCalculateNextDataPoint = false;

        if( m_bValidCurDataPoint == true ) 
        {
          scene.SetEventSink( m_Interactivity, (int)i );
          
          m_CurDataPoint.CheckForEmptyDP();
          m_NextDataPoint.CheckForEmptyDP();

          if ( ( m_bValidNextDataPoint == true) && ( MustRenderSegment2D() == true ) ) 
          {
            if( bMustCalculateCurDataPoint == false )
            {
              m_CurDataPoint.Calculate();
              m_CurDataPoint.DetermineAppearance();
              bMustCalculateCurDataPoint = true;
            }
            
            m_NextDataPoint.Calculate();
            m_NextDataPoint.DetermineAppearance();
            bMustCalculateNextDataPoint = true;

            m_Segment.DetermineAppearance( m_CurDataPoint, m_NextDataPoint );
           
            if(m_NextDataPoint.m_nIndex == 0)
            {
              RenderLoopSegment2D( scene, rp );
            }
            else
            {
              RenderSegment2D( scene, rp );
            }
          } 

          if( MustRenderDataPoint2D() == true ) 
          {
            if( bMustCalculateCurDataPoint == false )
            {
              m_CurDataPoint.Calculate();
              m_CurDataPoint.DetermineAppearance();      
              bMustCalculateCurDataPoint = true;
            }
          
            if( ( rp != RenderPass.Transparency ) && ( CanDrawDataLabelArrow( m_CurDataPoint ) == true ) )
            {
              RenderDataLabelArrow2D( scene, m_CurDataPoint );
            }

            RenderDataPoint2D( scene, rp );
          }
        }
      
        pTemp = m_PrevDataPoint; 
			  m_PrevDataPoint = m_CurDataPoint; 
			  m_CurDataPoint = m_NextDataPoint;
			  m_NextDataPoint = pTemp;
        
        m_bValidPrevDataPoint = m_bValidCurDataPoint;
        m_bValidCurDataPoint = m_bValidNextDataPoint;
        bMustCalculateCurDataPoint = bMustCalculateNextDataPoint;
      } //for
    }

    internal void RenderDataPointsSorted2D( SceneGDI scene, RenderPass rp )
    {
      m_nCategoriesCount = GetCategoriesCount();
      if( m_nCategoriesCount <= 0 )
        return;

      m_RenderPass = rp;

      if( BeforeRender2D( scene ) == false )
        return;

      // Builds the identity order 0..count-1 and sorts it with this series as the comparer. The
      // cast throws InvalidCastException unless the runtime type implements IComparer.
      int[] piCategories = new int[ m_nCategoriesCount ];

      for( int i = 0; i < m_nCategoriesCount; i++ )
        piCategories[ i ] = i;

      Array.Sort( piCategories, (System.Collections.IComparer)this );

      for(int i = 0; i < m_nCategoriesCount; i++)
      { 
        m_CurDataPoint.m_nIndex = piCategories[ i ];

        if(! m_CurDataPoint.CanProduceValidValues() )
          continue;

        m_CurDataPoint.CheckForEmptyDP();

        if( MustRenderDataPoint2D() == false )
          continue;

        m_CurDataPoint.Calculate();
        m_CurDataPoint.DetermineAppearance();      
        // The event sink gets the real category index, not its position in the sorted order.
        scene.SetEventSink( m_Interactivity, m_CurDataPoint.m_nIndex );

        if( ( rp != RenderPass.Transparency ) && ( CanDrawDataLabelArrow( m_CurDataPoint ) == true ) )
        {
          RenderDataLabelArrow2D( scene, m_CurDataPoint );
        }

        RenderDataPoint2D( scene, rp );
      }
    }    

    internal virtual void RenderLoopSegment( SceneGL scene )
    {
    }

    internal virtual void RenderLoopSegment2D( SceneGDI scene, RenderPass rp )
    {
    }

    /// <summary>
    /// Draws markers for GDI. Empty points in Marker mode use the empty-points markers whether or
    /// not normal markers are visible. Other valid points get markers only when they are visible.
    /// </summary>
    internal override void RenderMarkers2D( SceneGDI scene, RenderPass rp )
    {
      int nCount = GetCategoriesCount();
      
      for( int i = 0; i < nCount; ++i )
			{
        m_CurDataPoint.m_nIndex = (int)i;
        
				if( m_CurDataPoint.CanProduceValidValues() == false )
          continue;
          
        if( ( m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker ) &&
            ( m_CurDataPoint.IsEmptyDP() ) )
        {
          scene.SetEventSink( m_Interactivity, (int)i );
          m_CurDataPoint.Calculate();
          RenderMarker2D( scene, m_CurDataPoint, m_EDPAppearance.m_Markers, rp );
          continue;
        }

        if( m_Markers.m_bVisible == true )
        {
          scene.SetEventSink( m_Interactivity, (int)i );
          m_CurDataPoint.Calculate();
          RenderMarker2D( scene, m_CurDataPoint, m_Markers, rp );
        }
			}
    }

    internal virtual void RenderSegment( SceneGL scene )
		{
		}

    internal virtual void RenderSegment2D( SceneGDI scene, RenderPass rp )
    {
    }

    /// <summary>
    /// Shadows are drawn by rendering the whole series and its markers once more in the
    /// transparency pass while the shadow brush and pen are active. Passing null afterwards turns
    /// the shadow off for later drawing. A ShadowType of None draws nothing.
    /// </summary>
    internal override void RenderShadows2D( SceneGDI scene )
    {
      if (m_Shadow.m_nType != ShadowType.None)
      {
        scene.ActivateShadow(m_Shadow);
        scene.ActivateShadowPen(m_Shadow);
        
        Render2D( scene, RenderPass.Transparency );
        RenderMarkers2D( scene, RenderPass.Transparency );
        
        scene.ActivateShadow((Xceed.Chart.GraphicsCore.ShadowBase)null);
      }
    }

    /// <summary>
    /// Draws data labels for every valid point except empty points in Marker mode, which have no
    /// label.
    /// </summary>
    internal override void RenderTexts( SceneGL scene )
    {
      int nCount = GetCategoriesCount();
      
      for( int i = 0; i < nCount; ++i )
			{
        m_CurDataPoint.m_nIndex = (int)i;
        
				if( m_CurDataPoint.CanProduceValidValues() == false )
          continue;

        if( ( m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker ) &&
            ( m_CurDataPoint.IsEmptyDP() ) )
          continue;

        scene.SetEventSink( m_Interactivity, (int)i );
        RenderDataLabel( scene, m_CurDataPoint );
			}
    }

    internal override void RenderTexts2D( SceneGDI scene )
    {
      int nCount = GetCategoriesCount();
      
      for( int i = 0; i < nCount; ++i )
			{
        m_CurDataPoint.m_nIndex = (int)i;
        
				if( m_CurDataPoint.CanProduceValidValues() == false )
          continue;

        if( ( m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker ) &&
            ( m_CurDataPoint.IsEmptyDP() ) )
          continue;

        scene.SetEventSink( m_Interactivity, (int)i );
        RenderDataLabel2D( scene, m_CurDataPoint );
			}
    }

    /// <summary>
    /// Routes each incoming data series by exact mask equality to the matching property setter, so
    /// back pointers are refreshed. A series whose mask matches none is ignored, and a later series
    /// with the same mask replaces an earlier one.
    /// </summary>
    internal override void SetDataSeries(DataSeriesCollection col)
    {
      IEnumerator enumerator = col.GetEnumerator();
      while ( enumerator.MoveNext() )
      {
        DataSeries ds = (DataSeries) enumerator.Current;
        if (ds.m_DataSeriesMask == DataSeriesMask.Values)
          Values = ds;
        else if (ds.m_DataSeriesMask == DataSeriesMask.Labels)
          Labels = ds;
        // normal appearance
        else if (ds.m_DataSeriesMask == DataSeriesMask.FillEffects)
          this.Appearance.FillEffects = ds;
        else if (ds.m_DataSeriesMask == DataSeriesMask.LineProperties)
          this.Appearance.LineProperties = ds;
        // interactivity
        else if (ds.m_DataSeriesMask == DataSeriesMask.Tooltips)
          this.Interactivity.Tooltips = ds;
        else if (ds.m_DataSeriesMask == DataSeriesMask.Cursors)
          this.Interactivity.Cursors = ds;
        else if (ds.m_DataSeriesMask == DataSeriesMask.OpenInNewWindow)
          this.Interactivity.OpenInNewWindow = ds;
        else if (ds.m_DataSeriesMask == DataSeriesMask.URLs)
          this.Interactivity.URLs = ds;
      }
    }
  }
}
