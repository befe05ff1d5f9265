/*
 * Date/time axis scale whose values are OLE Automation dates stored as doubles, counted in days.
 * In Manual mode, major ticks are copied from the axis's manual list and the range is widened to
 * cover them. In Months mode, they are produced by stepping calendar months. For Auto, CustomStep
 * and IrregularSteps, a numeric step in days goes to the major tick calculator, which also writes
 * back a possibly rounded range. Time spans are turned into day counts by TimeSpanToOA. Minor
 * ticks come either from the axis's manual list or from the minor calculator.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
  [Serializable]
  [TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  public class AxisScaleDateTime : AxisScaleValue
  {
    /// <summary>
    /// Step used in CustomStep mode. It defaults to one day.
    /// </summary>
    internal System.TimeSpan m_CustomStep;
    /// <summary>
    /// TimeSpan steps used in IrregularSteps mode, converted in list order. By default it holds a
    /// single one-day entry.
    /// </summary>
    internal TypedArrayList m_arrCustomSteps;
    /// <summary>
    /// DateTime copies of the range, used by the month stepping. ConvertToDateTimeMinMax fills them
    /// and ConvertFromDateTimeMinMax writes them back.
    /// </summary>
    [NonSerialized]
    internal DateTime m_dtMax;
    [NonSerialized]
    internal DateTime m_dtMin;
    /// <summary>
    /// Specifies the mode in which the major ticks are calculated
    /// </summary>
    private MajorTickModeDateTime m_MajorTickMode;
    /// <summary>
    /// Number of months between major ticks in Months mode. A value of 0 or less produces no ticks.
    /// </summary>
    internal int m_nMonthsStep;

    [EditorBrowsable( EditorBrowsableState.Never )]
    public AxisScaleDateTime()
    {
      MajorTickMode = MajorTickModeDateTime.Auto;
      m_nMonthsStep = 1;
      m_CustomStep = System.TimeSpan.FromDays( 1 );

      m_arrCustomSteps = new TypedArrayList( "Custom Time Span Steps", typeof( System.TimeSpan ) );
      m_arrCustomSteps.Add( System.TimeSpan.FromDays( 1 ) );
    }

    internal override void CalculateMajorTicks()
    {
      // Manual ticks bypass the calculator. The range only grows to cover them when the matching
      // auto and round flags are both set.
      if( m_MajorTickMode == MajorTickModeDateTime.Manual )
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange( m_Axis.m_arrManualMajorTicks );
        InflateMinMaxWithMajorTicks();
        return;
      }
      if( m_MajorTickMode == MajorTickModeDateTime.Months )
      {
        CalculateMajorTicksMonths();
        return;
      }
      // Range modifiers and range are set before the step. The Calculate call that follows fills
      // the shared major tick list.
      m_MajorTickCalc.SetRangeModifiers( m_bRoundToTickMin, m_bRoundToTickMax );
      m_MajorTickCalc.SetRange( m_dMin, m_dMax );
      switch( m_MajorTickMode )
      {
        case MajorTickModeDateTime.Auto:
          // Auto mode: the step calculator picks a step from the span and the maximum tick count.
          double dStep = m_StepCalc.Calculate( Math.Abs( m_dMax - m_dMin ), m_nMaxTickCount );
          m_MajorTickCalc.SetStep( dStep );
          break;

        case MajorTickModeDateTime.CustomStep:
          // A custom step of 12 hours becomes a step of 0.5 days.
          double dValue = TimeSpanToOA( m_CustomStep );
          m_MajorTickCalc.SetStep( dValue );
          break;

        case MajorTickModeDateTime.IrregularSteps:
          TypedArrayList arrSteps = new TypedArrayList( "Custom Irregular Steps", typeof( double ) );
          for( int i = 0; i < m_arrCustomSteps.Count; i++ )
          {
            arrSteps.Add( TimeSpanToOA( ( System.TimeSpan )m_arrCustomSteps[ i ] ) );
          }
          m_MajorTickCalc.SetSteps( arrSteps );
          break;
      }
      m_MajorTickCalc.Calculate();
      // The calculator may round the range out to tick values, so the adjusted bounds are written
      // back into m_dMin and m_dMax.
      m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
    }

    /// <summary>
    /// A step of 0 or less would never reach the max, so it leaves no ticks.
    /// </summary>
    internal void CalculateMajorTicksMonths()
    {
      m_arrMajorTicks.Clear();
      if( m_nMonthsStep <= 0 )
        return;

      // Month stepping works on DateTime values, so the double range is converted first.
      ConvertToDateTimeMinMax();

      DateTimeUtils dtUtils = new DateTimeUtils();

      dtUtils.m_dt = m_dtMin;

      // When the start date is the last day of its month, each later tick has its day replaced by
      // GetLastDayOfCurrentMonth, keeping the time of day. AddMonths alone would carry a clamped
      // day forward: Jan 31, then Feb 28, then Mar 28.
      bool atEndOfMonth = dtUtils.IsLastDayOfMonth();
      // Only dates strictly below the max are added. The loop ends with m_dt at the first stepped
      // date that is at or past the max.
      while( dtUtils.m_dt < m_dtMax )
      {
        m_arrMajorTicks.Add( CommonFunctions.ToDouble( dtUtils.m_dt.ToOADate() ) );
        dtUtils.m_dt = dtUtils.m_dt.AddMonths( m_nMonthsStep );
        if( atEndOfMonth )
        {
          dtUtils.m_dt = new DateTime( dtUtils.m_dt.Year, dtUtils.m_dt.Month, dtUtils.GetLastDayOfCurrentMonth(), dtUtils.m_dt.Hour, dtUtils.m_dt.Minute, dtUtils.m_dt.Second, dtUtils.m_dt.Millisecond );
        }
      }
      // That date is added as a final tick, and becomes the new max, when it lands exactly on the
      // max or RoundToTickMax is on. Example: min Jan 1, max Mar 15, step 1 gives ticks Jan 1, Feb
      // 1 and Mar 1; rounding then adds Apr 1 and moves the max there.
      if( dtUtils.m_dt == m_dtMax || m_bRoundToTickMax )
      {
        m_arrMajorTicks.Add( CommonFunctions.ToDouble( dtUtils.m_dt.ToOADate() ) );
        m_dtMax = dtUtils.m_dt;
      }

      ConvertFromDateTimeMinMax();
    }

    internal override void CalculateMinorTicks()
    {
      // When AutoMinorTicks is off, the axis's manual minor ticks are copied. Otherwise the
      // calculator works from the master major list with MinorTickCount as its density.
      if( m_bAutoMinorTicks == false )
      {
        m_arrMinorTicks.Clear();
        m_arrMinorTicks.AddRange( m_Axis.m_arrManualMinorTicks );
        return;
      }
      m_MinorTickCalc.SetDensity( m_nMinorTickCount );
      m_MinorTickCalc.Calculate();
    }

    internal void ConvertFromDateTimeMinMax()
    {
      m_dMin = m_dtMin.ToOADate();
      m_dMax = m_dtMax.ToOADate();
    }

    /// <summary>
    /// DateTime.FromOADate throws ArgumentException for values outside the valid OLE Automation
    /// range. Each bound falls back to DateTime.MinValue on its own.
    /// </summary>
    internal void ConvertToDateTimeMinMax()
    {
      try
      {
        m_dtMin = DateTime.FromOADate( m_dMin );
      }
      catch( ArgumentException )
      {
        m_dtMin = ( System.DateTime.MinValue );
      }
      try
      {
        m_dtMax = DateTime.FromOADate( m_dMax );
      }
      catch( ArgumentException )
      {
        m_dtMax = ( System.DateTime.MinValue );
      }
    }

    /// <summary>
    /// Measures the span as the difference of two OLE Automation dates taken from the current time.
    /// A negative span is negated first, so the result is never negative; one day gives about 1.0,
    /// and a zero span returns 0.
    /// </summary>
    internal double TimeSpanToOA( System.TimeSpan span )
    {
      System.DateTime dt = DateTime.Now;

      if( span.Ticks > 0 )
      {
        DateTime dt2 = dt + span;
        return dt2.ToOADate() - dt.ToOADate();
      }

      if( span.Ticks < 0 )
      {
        DateTime dt2 = dt + span.Negate();
        return dt2.ToOADate() - dt.ToOADate();
      }

      return 0;
    }

    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      // Runs after the base rebinding and sets the major calculator's origin with SetOrigin(false,
      // 0) for this scale.
      m_MajorTickCalc.SetOrigin( false, 0 );
    }

    [DefaultValue( typeof( System.TimeSpan ), "1.00:00:00" )]
    [Category( "Ticks" )]
    [Description( "Specifies the time span step when the major tick mode is set to TimeSpan" )]
    public System.TimeSpan CustomStep
    {
      get
      {
        return m_CustomStep;
      }
      set
      {
        m_CustomStep = value;
      }
    }

    [Category( "Ticks" )]
    [Description( "Specifies the time span steps when the major tick mode is set to TimeSpans" )]
    public TypedArrayList CustomSteps
    {
      get
      {
        return m_arrCustomSteps;
      }
      set
      {
        m_arrCustomSteps = value;
      }
    }

    [DefaultValue( MajorTickModeDateTime.Auto )]
    [Description( "Specifies the mode in which the major ticks are calculated" )]
    [Category( "Ticks" )]
    public MajorTickModeDateTime MajorTickMode
    {
      get
      {
        return m_MajorTickMode;
      }
      set
      {
        m_MajorTickMode = value;
      }
    }

    [DefaultValue( 1 )]
    [Category( "Ticks" )]
    [Description( "Specifies the months step when the major tick mode is set to Months" )]
    public int MonthsStep
    {
      get
      {
        return m_nMonthsStep;
      }
      set
      {
        m_nMonthsStep = value;
      }
    }
  }
}
