using System;
using System.Drawing;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A series of floating bars, each spanning from a begin value (held in the base Values series)
  /// to an end value held in EndValues.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class FloatBarSeries : Series
  {
    [EditorBrowsable( EditorBrowsableState.Never )]
    public FloatBarSeries()
    {
      // The inherited values series holds the begin values, so it is renamed to match its role
      // here.
      m_Values.Name = "Begin Value";

      // The EndValues mask is what lets SetDataSeries find this series again and lets
      // GetDataSeries filter it in or out.
      m_EndValues = new DataSeries( DataSeriesType.Double,
                                    "End Value",
                                    DataSeriesMask.EndValues );

      m_FloatBarBorder      = new LineProperties();
      m_FloatBarFillEffect  = new FillEffect();
      // Bars default to solid red when no per-point fill effect is given.
      m_FloatBarFillEffect.SetSolidColor( Color.Red );
    }

    /// <summary>
    /// Adds float bar with specified values.
    /// </summary>
    /// <param name="begin">Specifies a float bar begin value.</param>
    /// <param name="end">Specifies a float bar end value.</param>
    public void AddFloatBar( double begin, double end )
    {
      // Begin and end values are appended together so the two series stay index-aligned; calling
      // Add on only one of them would shift every later bar.
      m_Values.Add( begin );
      m_EndValues.Add( end );
    }

    /// <summary>
    /// Adds float bar with specified values.
    /// </summary>
    /// <param name="begin">Specifies a float bar begin value.</param>
    /// <param name="end">Specifies a float bar end value.</param>
    /// <param name="label">Specifies an associated bar label.</param>
    public void AddFloatBar( double begin, double end, string label )
    {
      m_Values.Add( begin );
      m_EndValues.Add( end );
      m_Labels.Add( label );
    }

    /// <summary>
    /// Adds float bar with specified values.
    /// </summary>
    /// <param name="begin">Specifies a float bar begin value.</param>
    /// <param name="end">Specifies a float bar end value.</param>
    /// <param name="label">Specifies an associated bar label.</param>
    /// <param name="barFE">Specifies a fill effect for the float bar.</param>
    public void AddFloatBar( double begin, double end, string label, FillEffect barFE )
    {
      // The fill effect is added only when it is not null, so per-point fill effects are not kept
      // index-aligned with bars added without one.
      m_Values.Add( begin );
      m_EndValues.Add( end );
      m_Labels.Add( label );

      if( barFE != null )
        m_Appearance.m_FillEffects.Add( barFE );
    }

    /// <summary>
    /// Adds a float bar with specified values.
    /// </summary>
    /// <param name="begin">Specifies a float bar begin value.</param>
    /// <param name="end">Specifies a float bar end value.</param>
    /// <param name="label">Specifies a bar label.</param>
    /// <param name="barFE">Specifies a fill effect for the float bar.</param>
    /// <param name="barBorder">Specifies a line property for the border of the bar.</param>
    public void AddFloatBar( double begin, double end, string label, FillEffect barFE, LineProperties barBorder )
    {
      m_Values.Add( begin );
      m_EndValues.Add( end );
      m_Labels.Add( label );

      if( barFE != null )
        m_Appearance.m_FillEffects.Add( barFE );

      if (barBorder != null)
        m_Appearance.m_LineProperties.Add(barBorder);
    }

    /// <summary>
    /// After deserialization the current data point is rebuilt only if missing, so the
    /// FloatBarDataPoint instance is reused across calls.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      if( m_CurDataPoint == null )
        m_CurDataPoint = new FloatBarDataPoint();
    }

    /// <summary>
    /// Only as many bars are drawn as both begin and end values exist for. For example, 5 begin
    /// values and 3 end values give 3 categories.
    /// </summary>
    internal override int GetCategoriesCount()
    {
      return Math.Min( base.GetCategoriesCount(), m_EndValues.Count );
    }

    /// <summary>
    /// Gets a data series collection associated with series.
    /// </summary>
    /// <param name="included">Specifies a data series masks that are to be included in returned collection.</param>
    /// <param name="excluded">Specifies a data series masks that are to be excluded from returned collection.</param>
    /// <param name="forceAlign">Specifies if the collecton should be automatically aligned if needed.</param>
    /// <returns>Returns a data series collection.</returns>
    public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
    {
      // The base collection holds the begin values and the other inherited series; the end values
      // are appended after them when the masks allow it.
      DataSeriesCollection retVal = base.GetDataSeries(included, excluded, forceAlign);

      // Add my data series from my own pool.
      if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.EndValues ) )
        retVal.Add(EndValues);

      // Alignment only happens when forceAlign is set; otherwise the caller may get series of
      // different lengths.
      if( !retVal.IsAligned() )
      {
        if( forceAlign )
          retVal.Align();
      }

      return retVal;
    }

    /// <summary>
    /// A null format string yields an empty label. "&lt;begin&gt;" and "&lt;end&gt;" are replaced
    /// first, and the base call then handles the remaining commands.
    /// </summary>
    internal override string GetFormattedString( int index, string sFormatString )
    {
      if( sFormatString == null )
        return "";

      string sText = sFormatString;

      // Replace every series specific formatting command with its values.
      ReplaceFormatCommandSeries( "<begin>", m_Values, index, ref sText );
      ReplaceFormatCommandSeries( "<end>", m_EndValues, index, ref sText );

      return base.GetFormattedString(index, sText);
    }

    /// <summary>
    /// Margin inflation covers the bar's width and depth percentages, so edge bars are not clipped
    /// by the axis ends.
    /// </summary>
    internal override void GetInflateMinMax( Axis axis, InflateInfo info )
    {
      if( m_bInflateMargins )
      {
        info.Reset();
        info.InflateWithPercentWidth( axis, this, m_nWidthPercent );
        info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
      }
    }

    internal override LegendMarkShape GetLegendMarkShape()
    {
      return SeriesBase.GetShapeFromBarStyle(m_BarStyle);
    }

    /// <summary>
    /// On the Y axis the maximum is the larger of the two per-series maxima, because a bar may run
    /// downward (begin &gt; end). If either series has no maximum, DBNull is returned. For example,
    /// begin max 8 and end max 5 give 8.
    /// </summary>
    internal override Object GetMaxValue( DimensionType DimType, int nAxisId  )
    {
      if (DimType != DimensionType.YDimension)
        return base.GetMaxValue(DimType, nAxisId);

      object begValue = m_Values.GetMaxValueDbl(); // Begin values.
      if (begValue == System.DBNull.Value)
        return System.DBNull.Value;

      object endValue = m_EndValues.GetMaxValueDbl();
      if (endValue == System.DBNull.Value)
        return System.DBNull.Value;
            
      return CommonFunctions.ToDouble(begValue) <= CommonFunctions.ToDouble(endValue) 
        ? endValue
        : begValue;        
    }

    /// <summary>
    /// This mirrors GetMaxValue: the smaller of the two per-series minima, or DBNull if either
    /// series has no value. For example, begin min 2 and end min -1 give -1.
    /// </summary>
    internal override Object GetMinValue( DimensionType DimType, int nAxisId  )
    {
      if (DimType != DimensionType.YDimension)
        return base.GetMinValue(DimType, nAxisId);

      object begValue = m_Values.GetMinValueDbl(); // Begin values.
      if (begValue == System.DBNull.Value)
        return System.DBNull.Value;

      object endValue = m_EndValues.GetMinValueDbl();
      if (endValue == System.DBNull.Value)
        return System.DBNull.Value;

      return CommonFunctions.ToDouble(begValue) >= CommonFunctions.ToDouble(endValue)
        ? endValue
        : begValue;
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.FloatBar;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Float Bar";
    }


    /// <summary>
    /// Picks the 2D shape for the current bar. Cone and pyramid shapes flip to the opposite
    /// triangle when the displayed orientation is Down, so the tip still points away from the begin
    /// value.
    /// </summary>
    protected ShapeBase GetShapeForBar2D( SceneGDI scene )
    {
      switch( m_BarStyle )
      {
        case BarStyle.Bar:
          return( scene.Rectangle );

        // Cylinder is drawn as a plain rectangle in 2D.
        case BarStyle.Cylinder:
          return( scene.Rectangle ); // Not supported yet.

        case BarStyle.Cone:
          if( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down )
            return( scene.Triangle );
          return( scene.InvertedTriangle );

        case BarStyle.InvertedCone:
          if (m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down)
            return (scene.InvertedTriangle);
          return (scene.Triangle);

        case BarStyle.Pyramid:
          if( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down )
            return( scene.Triangle );
          return( scene.InvertedTriangle );

        case BarStyle.InvertedPyramid:
          if (m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down)
            return (scene.InvertedTriangle);
          return (scene.Triangle);

        case BarStyle.Ellipsoid:
          return( scene.Ellipse );

        // Edge bars take their edge settings before they are returned, because the scene's shape
        // instance is shared between data points.
        case BarStyle.SmoothEdgeBar:
          SetBarEdgeProperties2D( scene.SmoothEdgeBar );
          return( scene.SmoothEdgeBar );

        case BarStyle.CutEdgeBar:
          SetBarEdgeProperties2D( scene.CutEdgeBar );
          return( scene.CutEdgeBar );
      }

      return( scene.Rectangle );
    }

    
    /// <summary>
    /// The legend uses the series-wide border and fill, not the per-point ones.
    /// </summary>
    internal override void PopulateLegendSeries()
    {      
      LegendDataItem li = new LegendDataItem( m_sName,
                                              GetLegendMarkShape(),
                                              m_FloatBarBorder,
                                              m_FloatBarFillEffect);
      
      m_Chart.m_Legend.Data.Items.AddEx( li );
    }
             
    /// <summary>
    /// The scene primitive for the style is swapped for its inverse on downward bars, matching the
    /// 2D choice in GetShapeForBar2D.
    /// </summary>
    internal override void RenderDataPoint( SceneGL scene )
    {
      GLAxisParallelPrimitive prim = scene.GetPrimitiveFromBarStyle( m_BarStyle );
      GLAxisParallelPrimitive realPrim = null;

      realPrim = prim;

      switch( m_BarStyle )
      {
        case BarStyle.Cone:
          if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
            realPrim = scene.InvertedCone;
          break;

        case BarStyle.InvertedCone:
          if (m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down)
            realPrim = scene.Cone;
          break;

        case BarStyle.Pyramid:
          if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
            realPrim = scene.InvertedPyramid;
          break;

        case BarStyle.InvertedPyramid:
          if (m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down)
            realPrim = scene.Pyramid;
          break;
      }

      // Edge settings must be set before rendering because the primitive is shared; non-edge
      // primitives ignore them.
      SetBarEdgeProperties( realPrim );

      m_CurDataPoint.GetCenter( ref realPrim.Center );
      m_CurDataPoint.GetDimensions( ref realPrim.Dimensions );

      scene.RenderPrimitive( realPrim, m_CurDataPoint.m_FillEffect,
                              m_CurDataPoint.m_LineProps );
    }

    
    internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
    {
      ShapeBase fragment = GetShapeForBar2D( scene );
              
      // The shape's rectangle is rebuilt from the point's normalized begin and end coordinates on
      // every call, since the shape object is shared.
      fragment.m_Rect = scene.MapNormRectPoints( m_CurDataPoint.m_fXBegin,
                                                 m_CurDataPoint.m_fYBegin,
                                                 m_CurDataPoint.m_fXEnd,
                                                 m_CurDataPoint.m_fYEnd );

      // The shadow pass draws only the silhouette, so fill and line properties are activated only
      // for the normal pass.
      if( rp == RenderPass.Shadow )
        fragment.RenderShadow();
      else
      {      
        scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
        scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );
        fragment.Render();
      }      
    }      
    
    internal void SetBarEdgeProperties( GLAxisParallelPrimitive prim )
    {
      GLEdgeBar edgeBar = prim as GLEdgeBar;

      if( edgeBar != null )
      {
        edgeBar.EdgePercent = m_nBarEdgePercent;
        // Swapped on bars not displayed as Up, as in SetBarEdgeProperties2D.
        bool bUp = m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Up;
        edgeBar.m_bHasTopEdge = bUp ? m_bHasTopEdge : m_bHasBottomEdge;
        edgeBar.m_bHasBottomEdge = bUp ? m_bHasBottomEdge : m_bHasTopEdge;
      }
    }

    /// <summary>
    /// On bars not displayed as Up the top and bottom edge flags are swapped, so HasTopEdge always
    /// refers to the end of the bar away from the begin value.
    /// </summary>
    protected void SetBarEdgeProperties2D( CutEdgeBar edgeBar )
    {
      edgeBar.m_fEdgePercent = m_nBarEdgePercent;

      if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Up )
      {
        edgeBar.m_bHasTopEdge = m_bHasTopEdge;
        edgeBar.m_bHasBottomEdge = m_bHasBottomEdge;
      }
      else
      {
        edgeBar.m_bHasTopEdge = m_bHasBottomEdge;
        edgeBar.m_bHasBottomEdge = m_bHasTopEdge;
      }
    }

    /// <summary>
    /// Any series carrying the EndValues mask becomes the end values; if several carry it, the last
    /// one wins.
    /// </summary>
    internal override void SetDataSeries( DataSeriesCollection col )
    {
      base.SetDataSeries( col );

      // Find the end values.
      foreach( DataSeries ds in col )
      {
        if( ds.m_DataSeriesMask == DataSeriesMask.EndValues )
          EndValues = ds;
      }
    }

    [System.ComponentModel.DefaultValue(15)]
    [System.ComponentModel.Description("Controls the edge percent of smooth edge bars and cut edge bars.")]
    [System.ComponentModel.Category("Options")]
    public int BarEdgePercent
    {
      get
      {
        return( m_nBarEdgePercent );
      }
      set
      {
        // The value is clamped to the range 0 to 50. For example, 70 is stored as 50 and -5 as 0.
        if( value > 50 )
          m_nBarEdgePercent = 50;
        else if( value < 0 )
          m_nBarEdgePercent = 0;
        else
          m_nBarEdgePercent = value;
      }
    }

    /// <summary>
    /// Gets and sets the style of default bars.
    /// </summary>
    [System.ComponentModel.Description("Controls the style of the bars.")]
    [System.ComponentModel.Category("Options")]
    [System.ComponentModel.DefaultValue(BarStyle.Bar)]
    public BarStyle BarStyle
    {
      get
      {
        return( m_BarStyle );
      }
      set
      {
        m_BarStyle = value;
      }
    }

    /// <summary>
    /// Gets and sets begin values of floating bars.
    /// </summary>
    [System.ComponentModel.Description("data series holding the float bar begin values.")]
    [System.ComponentModel.Category("Data Series")]
    public DataSeries BeginValues
    {
      get
      {
        return( m_Values );
      }
      set
      {
        // Replacing the series also refreshes the back pointers, so the new series refers to this
        // owner.
        DataSeries.ReplaceDataSeries( this, ref m_Values, value );
        (new ReflectorReplicator()).UpdateBackpointers(this, this);
      }
    }

    /// <summary>
    /// Gets or sets depth percent of floating bars.
    /// </summary>
    [System.ComponentModel.Description("Controls the depth of bars in percents of the floor grid cell depth.")]
    [System.ComponentModel.Category("Options")]
    [System.ComponentModel.DefaultValue(50)]
    public int DepthPercent
    {
      get
      {
        return( m_nDepthPercent );
      }
      set
      {
        m_nDepthPercent = value;
      }
    }

    /// <summary>
    /// Gets and sets end values of floating bars.
    /// </summary>
    [System.ComponentModel.Description("data series holding the float bar end values.")]
    [System.ComponentModel.Category("Data Series")]
    public DataSeries EndValues
    {
      get
      {
        return( m_EndValues );
      }
      set
      {
        DataSeries.ReplaceDataSeries( this, ref m_EndValues, value );
        (new ReflectorReplicator()).UpdateBackpointers(this, this);
      }
    }

    /// <summary>
    /// Gets and sets line properties of floating bars borders.
    /// </summary>
    [System.ComponentModel.Description("line properties of the floating bars borders.")]
    [System.ComponentModel.Category("Series Appearance")]
    public LineProperties FloatBarBorder
    {
      get
      {
        return( m_FloatBarBorder );
      }
      set
      {
        m_FloatBarBorder = value;
      }
    }

    /// <summary>
    /// Gets and sets fill effect of floating bars.
    /// </summary>
    [System.ComponentModel.Description("The fill effect applied on the floating bars.")]
    [System.ComponentModel.Category("Series Appearance")]
    public FillEffect FloatBarFillEffect
    {
      get
      {
        return( m_FloatBarFillEffect );
      }
      set
      {
        m_FloatBarFillEffect = value;
      }
    }

    /// <summary>
    /// Gets and sets visibility of the bottom edge of bars of CutEdgeBar and SmoothEdgeBar types.
    /// </summary>
    [System.ComponentModel.Description("Controls the visibility of the bottom edge of smooth edge bars and cut edge bars.")]
    [System.ComponentModel.Category("Options")]
    [System.ComponentModel.DefaultValue(true)]
    public bool HasBottomEdge
    {
      get
      {
        return( m_bHasBottomEdge );
      }
      set
      {
        m_bHasBottomEdge = value;
      }
    }

    /// <summary>
    /// Gets and sets visibility of the top edge of bars of CutEdgeBar and SmoothEdgeBar types.
    /// </summary>
    [System.ComponentModel.Description("Controls the visibility of the top edge of smooth edge bars and cut edge bars.")]
    [System.ComponentModel.Category("Options")]
    [System.ComponentModel.DefaultValue(true)]
    public bool HasTopEdge
    {
      get
      {
        return( m_bHasTopEdge );
      }
      set
      {
        m_bHasTopEdge = value;
      }
    }

    /// <summary>
    /// Gets and sets width percent of floating bars.
    /// </summary>
    [System.ComponentModel.Description("Controls the width of bars in percents of the floor grid cell width.")]
    [System.ComponentModel.Category("Options")]
    [System.ComponentModel.DefaultValue(50)]
    public int WidthPercent
    {
      get
      {
        return( m_nWidthPercent );
      }
      set
      {
        m_nWidthPercent = value;
      }
    }

    /// <summary>
    /// Edge flags and the edge percent apply only to SmoothEdgeBar and CutEdgeBar styles.
    /// </summary>
    internal bool m_bHasBottomEdge = true;
    internal bool m_bHasTopEdge = true;
    internal int m_nBarEdgePercent = 15;
    internal BarStyle m_BarStyle;
    internal DataSeries m_EndValues;
    internal LineProperties m_FloatBarBorder;
    internal FillEffect m_FloatBarFillEffect;
    internal int m_nDepthPercent = 50;
    internal int m_nWidthPercent = 50;
  }
}
