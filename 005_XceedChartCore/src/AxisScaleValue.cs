/*
 * Numeric axis scale. CalculateMinMax takes the range from the series attached to the axis, along
 * the dimension matching the axis orientation, and lets custom Min/Max replace each bound
 * separately. InflateWithSeries adds margins requested by the series, and
 * InflateMinMaxWithMajorTicks widens the range out to the tick extremes. RenderTexts and
 * RenderTexts2D draw one label per major tick: either the formatted tick value or a manual label.
 * Each label is pushed away from the axis by CalcTextsOffset.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [Serializable]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  public class AxisScaleValue : AxisScale
  {
    /// <summary>
    /// Controls the density of the major ticks when they are automatically calculated.
    /// </summary>
    [DefaultValue( 10 )]
    [Category( "Ticks" )]
    [Description( "Controls the density of the major ticks when they are automatically calculated." )]
    public int MaxTickCount
    {
      get
      {
        return m_nMaxTickCount;
      }
      set
      {
        m_nMaxTickCount = value;
      }
    }
    /// <summary>
    /// Specifies the minimal value of the axis when the AutoMin property is set to false.
    /// </summary>
    [Category( "Scale" )]
    [DefaultValue( 0d )]
    [Description( "Specifies the minimal value of the axis when the AutoMin property is set to false." )]
    public double Min
    {
      get
      {
        return m_dCustomMin;
      }
      set
      {
        m_dCustomMin = value;
      }
    }
    /// <summary>
    /// Specifies the maximal value of the axis when the AutoMax property is set to false.
    /// </summary>
    [Category( "Scale" )]
    [DefaultValue( 0d )]
    [Description( "Specifies the maximal value of the axis when the AutoMax property is set to false." )]
    public double Max
    {
      get
      {
        return m_dCustomMax;
      }
      set
      {
        m_dCustomMax = value;
      }
    }
    /// <summary>
    /// Used only where the matching AutoMin or AutoMax flag is false. Both default to 0.
    /// </summary>
    internal double m_dCustomMin;
    internal double m_dCustomMax;

    [Category( "Scale" )]
    [DefaultValue( true )]
    [Description( "When set to true the component automatically determines the maximum of the axis scale. When set to false the Max property specifies the maximum value of the axis scale." )]
    public bool AutoMax
    {
      get
      {
        return m_bAutoMax;
      }
      set
      {
        m_bAutoMax = value;
      }
    }
    [Category( "Ticks" )]
    [DefaultValue( true )]
    [Description( "Specifies whether minor ticks are automatically generated." )]
    public bool AutoMinorTicks
    {
      get
      {
        return m_bAutoMinorTicks;
      }
      set
      {
        m_bAutoMinorTicks = value;
      }
    }
    [Category( "Scale" )]
    [DefaultValue( true )]
    [Description( "Specifies whether the scale should end on an exact tick value." )]
    public bool RoundToTickMax
    {
      get
      {
        return m_bRoundToTickMax;
      }
      set
      {
        m_bRoundToTickMax = value;
      }
    }
    internal bool m_bAutoMax = true;
    [Category( "Scale" )]
    [DefaultValue( true )]
    [Description( "Specifies whether the scale should begin from an exact tick value." )]
    public bool RoundToTickMin
    {
      get
      {
        return m_bRoundToTickMin;
      }
      set
      {
        m_bRoundToTickMin = value;
      }
    }

    [Category( "Scale" )]
    [DefaultValue( true )]
    [Description( "When set to true the component automatically determines the minimum of the axis scale. When set to false the Min property specifies the minimum value of the axis scale." )]
    public bool AutoMin
    {
      get
      {
        return m_bAutoMin;
      }
      set
      {
        m_bAutoMin = value;
      }
    }
    internal bool m_bAutoMin = true;

    internal bool m_bAutoMinorTicks = true;
    [NonSerialized]
    [ChildField]
    internal AxisStepCalculator m_StepCalc;

    internal int m_nMaxTickCount = 10;

    internal bool m_bRoundToTickMax = true;
    internal bool m_bRoundToTickMin = true;

    [EditorBrowsable( EditorBrowsableState.Never )]
    public AxisScaleValue()
    {
      m_bAutoLabels = true;
      m_dCustomMin = 0;
      m_dCustomMax = 0;

    }

    /// <summary>
    /// Used when every series collapses to a single value. Each series proposes a widened range
    /// starting from the same rMin and rMax, and the narrowest positive proposal wins. Example: at
    /// value 5, series A proposes 4..6 (width 2) and B proposes 0..10 (width 10, not under the
    /// limit), so the result is 4..6. With no usable proposal, the bounds are left unchanged.
    /// </summary>
    internal virtual void ApplyEqualMinMaxInflate( TypedArrayList arrSeries, ref double rMin, ref double rMax )
    {
      double minTemp;
      double maxTemp;
      double dMinTempRef = rMin;
      double dMaxTempRef = rMax;
      double tempDistance;
      // Acts as an upper limit: proposals 10 wide or wider are never taken.
      double fixedDistance = 10;
      SeriesCollection seriesColl = m_Axis.m_Chart.Series;
      for( int j = 0; j < arrSeries.Count; j++ )
      {
        SeriesBase series = seriesColl[ ( int )arrSeries[ j ] ];
        minTemp = rMin;
        maxTemp = rMax;
        series.GetEqualMinMaxInflate( ref minTemp, ref maxTemp );
        tempDistance = maxTemp - minTemp;
        if( tempDistance > 0 && tempDistance < fixedDistance )
        {
          dMinTempRef = minTemp;
          dMaxTempRef = maxTemp;
          fixedDistance = tempDistance;
        }
      }
      rMin = dMinTempRef;
      rMax = dMaxTempRef;
    }

    /// <summary>
    /// Starts at 0.5, adds the outer tick length when outer ticks render, and adds half the axis
    /// width unless the style is Line. Example: tick length 2 and width 1 on a non-line axis give
    /// 0.5 + 2 + 0.5 = 3. The sign is flipped to -3 at FrontLeft, FrontBottom and BottomRight.
    /// </summary>
    private float CalcTextsOffset()
    {
      float fResult;
      fResult = 0.5f;
      if( m_Axis.m_OuterTickLineProps.CanRender() )
      {
        fResult += m_Axis.m_fOuterTickLength;
      }
      if( m_Axis.m_AxisStyle != AxisStyle.Line )
      {
        fResult += m_Axis.m_fWidth / 2;
      }
      switch( m_Axis.m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
        case AxisPredefinedPosition.FrontBottom:
        case AxisPredefinedPosition.BottomRight:
          {
            fResult = -fResult;
            break;
          }
        default:
          {
            break;
          }
      }
      return fResult;
    }

    internal override void CalculateMinMax()
    {
      // Reset first so that the early returns below leave a 0..0 range unless they set one.
      m_dMin = 0;
      m_dMax = 0;

      // do not compute min max if custom min max are defined
      if( !m_bAutoMin && !m_bAutoMax )
      {
        // With both bounds custom, the series are not queried and the bounds are not swapped, even
        // if Min is greater than Max.
        m_dMin = m_dCustomMin;
        m_dMax = m_dCustomMax;
        return;
      }

      SeriesBase serie;
      DimensionType dimType = DimensionType.XDimension;
      // Any orientation not listed keeps the X dimension.
      switch( m_Axis.m_AxisOrientation )
      {
        case AxisOrientation.Vertical:
          {
            dimType = DimensionType.YDimension;
            break;
          }
        case AxisOrientation.Horizontal:
          {
            dimType = DimensionType.XDimension;
            break;
          }
        case AxisOrientation.Depth:
          {
            dimType = DimensionType.ZDimension;
            break;
          }
      }
      TypedArrayList arrSeries = new TypedArrayList( typeof( int ) );
      m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrSeries );
      int j = 0;
      bool bFoundOne = false;
      double dFirstMin = 0;
      double dFirstMax = 0;
      double dMin = 0;
      double dMax = 0;
      // Finds the first series that reports a range. j is kept so the merge loop resumes after
      // that series.
      for( ; j < arrSeries.Count; j++ )
      {
        serie = m_Axis.m_Chart.Series[ ( int )arrSeries[ j ] ];
        if( serie.GetMinMaxValueDbl( dimType, m_Axis.m_nAxisId, ref dMin, ref dMax ) )
        {
          dFirstMin = dMin;
          dFirstMax = dMax;
          bFoundOne = true;
          break;
        }
      }
      if( bFoundOne == false )
      {
        // With no reporting series, the range is 0..0, and a single custom bound is ignored too.
        m_dMin = 0;
        m_dMax = 0;
        return;
      }
      for( int i = j + 1; i < arrSeries.Count; i++ )
      {
        serie = m_Axis.m_Chart.Series[ ( int )arrSeries[ i ] ];
        if( serie.GetMinMaxValueDbl( dimType, m_Axis.m_nAxisId, ref dMin, ref dMax ) )
        {
          if( dFirstMax < dMax )
            dFirstMax = dMax;
          if( dFirstMin > dMin )
            dFirstMin = dMin;
        }
      }
      // When all data share one value, e.g. every point is 7, the range is widened so it is not
      // zero.
      if( dFirstMax == dFirstMin )
      {
        ApplyEqualMinMaxInflate( arrSeries, ref dFirstMin, ref dFirstMax );
      }
      // Check if auto or custom min and max are applied
      m_dMin = m_bAutoMin ? dFirstMin : m_dCustomMin;
      m_dMax = m_bAutoMax ? dFirstMax : m_dCustomMax;

      // In case the custom min is greater than the custom max, swap them
      if( m_dMin > m_dMax )
      {
        double dTemp = m_dMax;
        m_dMax = m_dMin;
        m_dMin = dTemp;
      }
    }

    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();
      if( m_StepCalc == null )
      {
        m_StepCalc = new AxisStepCalculator();
      }
    }

    /// <summary>
    /// Only widens, and a bound changes only when its round flag and auto flag are both on. Ticks
    /// at 0..100 with a min of 3 move the min to 0. An empty tick list changes nothing.
    /// </summary>
    protected void InflateMinMaxWithMajorTicks()
    {
      if( m_arrMajorTicks.Count == 0 )
        return;

      if( m_bRoundToTickMin && m_bAutoMin )
      {
        double dTickMin = m_arrMajorTicks.GetMinValueDbl();
        if( dTickMin < m_dMin )
          m_dMin = dTickMin;
      }
      if( m_bRoundToTickMax && m_bAutoMax )
      {
        double dTickMax = m_arrMajorTicks.GetMaxValueDbl();
        if( dTickMax > m_dMax )
          m_dMax = dTickMax;
      }
    }

    /// <summary>
    /// On each side, the larger of the size-based margin and the scale margin from infInfo is used.
    /// The min moves down and the max moves up by those amounts.
    /// </summary>
    internal override void InflateWithSeries()
    {
      InflateInfo infInfo = new InflateInfo();
      GetInflateInfo( ref infInfo );
      if( infInfo.HasInflate() )
      {
        double dMinInflateSize, dMaxInflateSize;
        dMinInflateSize = dMaxInflateSize = 0;
        infInfo.GetSizeMinMaxInflate( m_Axis, ref dMinInflateSize, ref dMaxInflateSize );
        if( infInfo.m_dScaleMin > dMinInflateSize )
        {
          dMinInflateSize = infInfo.m_dScaleMin;
        }
        if( infInfo.m_dScaleMax > dMaxInflateSize )
        {
          dMaxInflateSize = infInfo.m_dScaleMax;
        }

        m_dMin -= dMinInflateSize;
        m_dMax += dMaxInflateSize;
      }
    }

    internal override void RenderTexts( SceneGL scene )
    {
      double dTemp;
      float fTextOffset = CalcTextsOffset();
      Vector vOrig;
      vOrig = new Vector();
      ChartText txt = m_Axis.m_Text;
      ViewBase view = m_Axis.m_Chart.m_View;
      // With auto labels, every major tick is labelled with its value formatted by the axis's
      // value format. A tick whose GetTextOrigin returns false gets no label.
      if( m_bAutoLabels )
      {
        ValueFormatting format = m_Axis.m_ValueFormat;
        for( int i = 0; i < m_arrMajorTicks.Count; i++ )
        {
          dTemp = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );
          if( m_Axis.GetTextOrigin( ref vOrig, i, dTemp, fTextOffset ) )
          {
            txt.Render( scene, view, vOrig, format.FormatValue( dTemp ) );
          }
        }
      }
      else
      {
        // iterate over labels collection
        TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
        // Manual labels pair with ticks by index. Only the shorter list's count is drawn, so extra
        // labels or extra ticks get nothing.
        int nCount = System.Math.Min( arrLabels.Count, m_arrMajorTicks.Count );
        for( int i = 0; i < nCount; i++ )
        {
          dTemp = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );
          if( m_Axis.GetTextOrigin( ref vOrig, i, dTemp, fTextOffset ) )
          {
            txt.Render( scene, view, vOrig, ( string )arrLabels[ i ] );
          }
        }
      }
    }

    /// <summary>
    /// Same labelling as RenderTexts, but each origin is projected to 2D from its x and y only
    /// before drawing.
    /// </summary>
    internal override void RenderTexts2D( SceneGDI scene )
    {
      double dTemp;
      float fTextOffset = CalcTextsOffset();
      Vector vOrig;
      vOrig = new Vector();
      ChartText txt = m_Axis.m_Text;
      ViewBase view = m_Axis.m_Chart.m_View;
      if( m_bAutoLabels )
      {
        ValueFormatting format = m_Axis.m_ValueFormat;
        for( int i = 0; i < m_arrMajorTicks.Count; i++ )
        {
          dTemp = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );
          if( m_Axis.GetTextOrigin( ref vOrig, i, dTemp, fTextOffset ) )
          {
            txt.Render2D( scene, view.Project( vOrig.x, vOrig.y ), format.FormatValue( dTemp ) );
          }

        }
      }
      else
      {
        // iterate over labels collection
        TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
        // As in RenderTexts, only as many manual labels as there are both labels and major ticks
        // are drawn.
        int nCount = System.Math.Min( arrLabels.Count, m_arrMajorTicks.Count );
        for( int i = 0; i < nCount; i++ )
        {
          dTemp = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );
          if( m_Axis.GetTextOrigin( ref vOrig, i, dTemp, fTextOffset ) )
          {
            txt.Render2D( scene, view.Project( vOrig.x, vOrig.y ), ( string )arrLabels[ i ] );
          }
        }
      }
    }
  }
}
