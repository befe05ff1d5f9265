/*
 * Works out the scale of an axis that counts discrete positions rather than values. The number of
 * positions comes from the series on the axis: the largest level count for a vertical axis, the
 * largest category count for a horizontal one, and the chart's series count for depth.
 * CalculateMinMax stores that count in m_nDimensionCount and sets the range, and
 * CalculateMajorTicks and both label renderers read both, so it must run before them. When data
 * points sit between ticks, the range grows by half a unit on each side. Labels are drawn every
 * m_nNumberOfDataPointsBetweenLabels positions, either as the index number or as manual strings,
 * in 3D or projected to 2D.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AxisScaleDimension.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class AxisScaleDimension : AxisScale
  {
    /// <summary>
    /// When true, the ranges set in CalculateMinMax and CalculateMajorTicks are shifted by half a
    /// unit, so each position sits in the middle of a cell one unit wide.
    /// </summary>
    internal bool m_bDisplayDataPointsBetweenTicks = true;
    internal int  m_nNumberOfDataPointsBetweenLabels = 1;
    internal int  m_nNumberOfDataPointsBetweenTicks = 1;
    /// <summary>
    /// Not serialized because CalculateMinMax recomputes it on every pass.
    /// </summary>
    [ NonSerialized() ]
    internal int  m_nDimensionCount;

    #region CalcTextsOffset
    /// <summary>
    /// Gets the distance of labels from the axis line, starting from 0.5. The outer tick length is
    /// added only when points sit on ticks and outer tick lines render, and half the axis width is
    /// added unless the style is Lines. For example, width 2, not Lines, points between ticks gives
    /// 0.5 + 1 = 1.5. The result is -1.5 at FrontLeft, FrontBottom or BottomRight and +1.5
    /// elsewhere.
    /// </summary>
    private float   CalcTextsOffset()
    {
      float fLineOffset = 0.5f;
      if ( !m_bDisplayDataPointsBetweenTicks && m_Axis.m_OuterTickLineProps.CanRender() )
      {
        fLineOffset += m_Axis.m_fOuterTickLength;
      }

      if ( m_Axis.m_AxisStyle != AxisStyle.Lines )
      {
        fLineOffset += m_Axis.m_fWidth / 2;
      }

      switch ( m_Axis.m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
        case AxisPredefinedPosition.FrontBottom:
        case AxisPredefinedPosition.BottomRight:
          return -fLineOffset;
        default:
          return fLineOffset; 
      }																					
    }
    #endregion

    #region CalculateMajorTicks
    internal override void CalculateMajorTicks()
    {

      if ( m_bDisplayDataPointsBetweenTicks )
      {
        // Between ticks, four positions give the range -0.5 to 3.5: four cells of width one
        // centred on indices 0 to 3.
        m_MajorTickCalc.SetRange( -0.5, m_nDimensionCount - 0.5 );
      }
      else
      {
        // On ticks, the same four positions give 0 to 3, so each index lies on the range itself.
        m_MajorTickCalc.SetRange( 0, m_nDimensionCount - 1 );
      }

      // Both setters clamp the step to at least 1.
      m_MajorTickCalc.SetStep( m_nNumberOfDataPointsBetweenTicks );
      m_MajorTickCalc.Calculate();
    }
    #endregion

    #region CalculateMinMax
    internal override void   CalculateMinMax()
    {
      // Reset first, so an axis with no series falls through to the zero-count branch below.
      m_dMin = 0;
      m_dMax = 0;
      int nDimensionCount = 0;

      switch ( m_Axis.m_AxisOrientation )
      {
        case AxisOrientation.Vertical:
        {
          TypedArrayList arrSeriesId = new TypedArrayList( typeof( int ) );
          // Collects the ids of the series bound to this axis. The largest level count among them
          // wins.
          m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrSeriesId );
          for ( int i = 0; i < arrSeriesId.Count; i++ )
          {
            SeriesBase series = (SeriesBase)m_Axis.m_Chart.m_Series[(int)arrSeriesId[i]];
            if ( nDimensionCount < series.GetLevelsCount() )
            {
              nDimensionCount = series.GetLevelsCount();
            }
          }
        }
        break;
        case AxisOrientation.Horizontal:
        {
          TypedArrayList  arrSeriesId = new TypedArrayList(typeof(int));
          // The horizontal axis uses the same largest-of rule, but over category counts.
          m_Axis.m_Chart.Axes.GetAllSeriesForAxis(m_Axis.m_nAxisId, ref arrSeriesId);
          for ( int i = 0; i < arrSeriesId.Count; i++ )
          {
            SeriesBase series = (SeriesBase)m_Axis.m_Chart.m_Series[(int)arrSeriesId[i]];
            if ( nDimensionCount < series.GetCategoriesCount() )
            {
              nDimensionCount = series.GetCategoriesCount();
            }
          }
        }
        break;

        case AxisOrientation.Depth:
          // Depth counts every series in the chart, not only those bound to this axis.
          nDimensionCount = m_Axis.m_Chart.Series.GetSeriesCount();
        break;
      }
      // With 5 positions, between ticks gives -0.5 to 4.5 and on ticks gives 0 to 4. A count of 0
      // or 1 always gives -0.5 to 0.5, whatever the flag, so the span is never zero.
      if ( nDimensionCount > 1 )
      {
        m_dMax = nDimensionCount - 1;
        if ( m_bDisplayDataPointsBetweenTicks )
        {
          m_dMax += 0.5;
          m_dMin -= 0.5;

        }
      }
      else
      {
        m_dMax = 0.5;
        m_dMin = -0.5;
      }

      // Kept for CalculateMajorTicks and the label loops, which read it after this method runs.
      m_nDimensionCount = nDimensionCount;
    }
    #endregion

    #region CalculateMinorTicks
    /// <summary>
    /// Minor ticks are always generated by density here; this scale has no manual minor tick
    /// branch.
    /// </summary>
    internal override void CalculateMinorTicks()
    {
      m_MinorTickCalc.SetDensity( m_nMinorTickCount );
      m_MinorTickCalc.Calculate();
    }
    #endregion

    #region InflateWithSeries
    /// <summary>
    /// Widens the range by what the series ask for. On each side, the larger of the size-based
    /// inflate and info.m_dScaleMin or m_dScaleMax is used. For example, a size inflate of 0.2 and
    /// m_dScaleMin of 0.3 lowers m_dMin by 0.3.
    /// </summary>
    internal override void   InflateWithSeries()
    {
      InflateInfo info = new InflateInfo();
      GetInflateInfo( ref info );

      if ( info.HasInflate() )
      {
        double dMinInflate = 0;
        double dMaxInflate = 0;
        info.GetSizeMinMaxInflate( m_Axis, ref dMinInflate, ref dMaxInflate );
        
        if ( info.m_dScaleMin > dMinInflate )
        {
          dMinInflate = info.m_dScaleMin;
        }

        if ( info.m_dScaleMax > dMaxInflate )
        {
          dMaxInflate = info.m_dScaleMax;
        }

        m_dMin -= dMinInflate;
        m_dMax += dMaxInflate;
      }
    }
    #endregion

    #region RenderTexts
    /// <summary>
    /// Draws labels in the 3D scene. Auto labels show the index i as text. Manual labels stop at
    /// the smaller of the manual list length and the position count, so neither is indexed past its
    /// end. A position is skipped when GetTextOrigin returns false. With 10 positions and a label
    /// step of 3, labels fall at 0, 3, 6 and 9.
    /// </summary>
    internal override void RenderTexts( SceneGL scene )
    {
      ViewBase  view = m_Axis.m_Chart.m_View;
      Vector    p = new Vector();
      float     fOffset = CalcTextsOffset();

      if ( m_bAutoLabels )
      {
        for ( int i = 0; i < m_nDimensionCount; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if ( m_Axis.GetTextOrigin( ref p, i, i, fOffset ) )
          {
            m_Axis.m_Text.Render( scene, view, p, Convert.ToString( i ) );
          }
        }
      }
      else
      {
        TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
        int nLimit = Math.Min( arrLabels.Count, m_nDimensionCount );
        for ( int i = 0; i < nLimit; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if ( m_Axis.GetTextOrigin( ref p, i, i, fOffset ) )
          {
            m_Axis.m_Text.Render( scene, view, p, (String)arrLabels[ i ] );
          }
        }    
      }
    }
    #endregion

    #region RenderTexts2D
    /// <summary>
    /// Picks labels the same way as RenderTexts, but projects the 3D origin's x and y through the
    /// view and draws with Render2D.
    /// </summary>
    internal override void RenderTexts2D( SceneGDI scene )
    {
      ViewBase  view = m_Axis.m_Chart.m_View;
      Vector    p = new Vector();
      float     fOffset = CalcTextsOffset();

      if ( m_bAutoLabels )
      {
        for ( int i = 0; i < m_nDimensionCount; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if ( m_Axis.GetTextOrigin( ref p, i, i, fOffset ) )
          {
            m_Axis.m_Text.Render2D( scene, view.Project( p.x, p.y ), Convert.ToString( i ) );
          }
        }
      }
      else
      {
        TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
        int nLimit = Math.Min( arrLabels.Count, m_nDimensionCount );

        for ( int i = 0; i < nLimit; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if ( m_Axis.GetTextOrigin( ref p, i, i, fOffset ) )
          {
            m_Axis.m_Text.Render2D( scene, view.Project( p.x, p.y ), (String)arrLabels[ i ] );
          }
        }    
      }
    }
    #endregion

    #region DisplayDataPointsBetweenTicks
    [Category( "Ticks" )]
    [DefaultValue( true )]
    [Description( "Controls the position of the data point relative to the tick positions" )]
    public bool DisplayDataPointsBetweenTicks
    {
      get { return m_bDisplayDataPointsBetweenTicks; }
      set { m_bDisplayDataPointsBetweenTicks = value; }
    }
    #endregion

    #region NumberOfDataPointsBetweenLabels
    [Category( "Ticks" )]
    [DefaultValue( 1 )]
    [Description( "Controls the number of data points that lay between two labels" )]
    public int NumberOfDataPointsBetweenLabels
    {
      get { return m_nNumberOfDataPointsBetweenLabels; }
      set
      {
        // Clamped to at least 1 so the label loops always advance; a step of 0 would never end
        // them.
        if ( value < 1 ) m_nNumberOfDataPointsBetweenLabels = 1;
        else m_nNumberOfDataPointsBetweenLabels = value;
      }
    }
    #endregion

    #region NumberOfDataPointsBetweenTicks
    [Category( "Ticks" )]
    [DefaultValue( 1 )]
    [Description( "Controls the number of data points that lay between two data ticks" )]
    public int NumberOfDataPointsBetweenTicks
    {
      get { return m_nNumberOfDataPointsBetweenTicks; }
      set
      {
        // Clamped to at least 1 so the major tick step passed in CalculateMajorTicks stays
        // positive.
        if ( value < 1 ) m_nNumberOfDataPointsBetweenTicks = 1;
        else m_nNumberOfDataPointsBetweenTicks = value;
      }
    }
    #endregion

    #region UpdateBackpointers
    /// <summary>
    /// After rebinding, turns off the origin and both range rounding flags on the major tick
    /// calculator, so ticks follow the range set in CalculateMajorTicks as given.
    /// </summary>
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      m_MajorTickCalc.SetOrigin( false, 0 );
      m_MajorTickCalc.SetRangeModifiers( false, false );
    }
    #endregion
  }
}
