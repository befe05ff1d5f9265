/*
 * Linear value scale. Major ticks either come from the axis's manual list (FromLabel, which also
 * inflates the range to cover them) or from the tick calculator. The calculator uses an automatic
 * step, a fixed step or a list of irregular steps, with an optional origin, and its rounded range
 * is written back into m_dMin and m_dMax. Minor ticks are either manual or generated by density.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AxisScaleNumeric.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class AxisScaleNumeric : AxisScaleValue
  {
    internal bool               m_bUseOrigin = true;
    internal double             m_dOrigin;
    /// <summary>
    /// Steps for IrregularSteps mode; the constructor seeds the list with a single 1.0.
    /// </summary>
    internal TypedArrayList     m_arrCustomSteps = new TypedArrayList( "Custom Irregular Steps", typeof( double ) );
    internal double             m_dCustomStep = 1;
    internal MajorTickModeNumeric m_MajorTickMode = MajorTickModeNumeric.Auto;

    [ EditorBrowsable (EditorBrowsableState.Never) ]
    public AxisScaleNumeric()
    {
      // Seeds one step so IrregularSteps mode has a step before any is set.
      m_arrCustomSteps.Add(1.0);
    }

    #region CalculateMajorTicks
    internal override void   CalculateMajorTicks()
    {
     
      if ( m_MajorTickMode == MajorTickModeNumeric.FromLabel )
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange( m_Axis.m_arrManualMajorTicks );
        // Here the inflation happens during tick calculation, after the ticks are copied.
        InflateMinMaxWithMajorTicks();
      }  
      else
      {
        m_MajorTickCalc.SetRangeModifiers( m_bRoundToTickMin, m_bRoundToTickMax );
        m_MajorTickCalc.SetRange( m_dMin, m_dMax );

        // Applied in every computed mode. When m_bUseOrigin is set, ticks line up with m_dOrigin.
        m_MajorTickCalc.SetOrigin( m_bUseOrigin, m_dOrigin );

        switch ( m_MajorTickMode )
        {
          case MajorTickModeNumeric.Auto:
          {
            // For a range of 0 to 87 with a maximum of 10 ticks, the step calculator returns 10.
            double dTotal = Math.Abs( m_dMax - m_dMin );
            double dStep = m_StepCalc.Calculate( dTotal, m_nMaxTickCount );
            m_MajorTickCalc.SetStep( dStep );
          }
          break;

          case MajorTickModeNumeric.CustomStep:
            m_MajorTickCalc.SetStep( m_dCustomStep );
            break;
          
          case MajorTickModeNumeric.IrregularSteps:
            m_MajorTickCalc.SetSteps( m_arrCustomSteps );
          break;
        }

        
        m_MajorTickCalc.Calculate();
        
        // The range may come back widened by the rounding flags set above.
        m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
      }
	  }
    #endregion

    #region CalculateMinorTicks
    internal override void   CalculateMinorTicks()
    {
      if ( !m_bAutoMinorTicks )
      {
        m_arrMinorTicks.Clear();
        m_arrMinorTicks.AddRange( m_Axis.m_arrManualMinorTicks );
      }
      else
      {
        m_MinorTickCalc.SetDensity( m_nMinorTickCount );
        m_MinorTickCalc.Calculate();
      }
    }
    #endregion

    #region CustomStep
    [Category( "Ticks" )]
    [DefaultValue( 1.0 )]
    [Description( "Specifies the major ticks custom step when the mode is set to CustomStep." )]
    public double CustomStep
    {
      get { return m_dCustomStep; }
      set { m_dCustomStep = value; }
    }
    #endregion

    #region CustomSteps
    [Category( "Ticks" )]
    [Description( "Specifies the major ticks custom steps when the mode is set to IrregularSteps." )]
    public TypedArrayList CustomSteps
    {
      get { return m_arrCustomSteps; }
      // The setter stores the given list as it is, so it may not hold the default 1.0.
      set { m_arrCustomSteps = value; }
    }
    #endregion

    #region MajorTickMode
    [Category( "Ticks" )]
    [DefaultValue( 1 )]
    [Description( "Controls the mode of the major ticks." )]
    public MajorTickModeNumeric MajorTickMode
    {
      get { return m_MajorTickMode; }
      set { m_MajorTickMode = value; }
    }
    #endregion

    #region Origin
    [Category( "Ticks" )]
    [DefaultValue( 0.0 )]
    [Description( "Specifies the major tick origin value when the UseOrigin property is set to true." )]
    public double Origin
    {
      get { return m_dOrigin; }
      set { m_dOrigin = value; }
    }
    #endregion

    #region UseOrigin
    [Category( "Ticks" )]
    [DefaultValue( true )]
    [Description( "If set to true the Origin value is displayed by a major tick. If set to false the major ticks begin from the minimal scale value." )]
    public bool UseOrigin
    {
      get { return m_bUseOrigin; }
      set { m_bUseOrigin = value; }
    }
    #endregion
  }
}
