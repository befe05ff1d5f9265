/*
 * Logarithmic value scale. ConvertMinMax turns a positive data min and max into exponents of
 * m_dLogarithmBase. CalculateMajorTicks then places ticks in exponent space (the Pow modes) or in
 * value space (the Abs modes), and in both cases leaves m_dMin and m_dMax as exponents. FromLabel
 * mode copies the manual major ticks, and their range inflation happens in ConvertMinMax. Minor
 * ticks are either manual or generated by density, optionally on a logarithmic pattern. If the min
 * or max is not positive, the scale is flagged invalid and left unconverted.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AxisScaleLogarithmic.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class AxisScaleLogarithmic : AxisScaleValue
  {

    /// <summary>
    /// The LogarithmBase setter keeps this above 0 and not equal to 1.
    /// </summary>
    internal double           m_dLogarithmBase = 10;
    internal bool             m_bExponentMinorTicks;
    internal double           m_dCustomStep = 1;
    internal MajorTickModeLogarithmic m_MajorTickMode = MajorTickModeLogarithmic.PowAutoStep;
    [ NonSerialized() ]
    internal bool             m_bMinValid;
    [ NonSerialized() ]
    internal bool             m_bMaxValid;

  #region CalculateMajorTicks
    internal override void   CalculateMajorTicks()
    {      
      // The manual ticks are copied as given; ConvertMinMax has already inflated the range to
      // cover them.
      if ( m_MajorTickMode == MajorTickModeLogarithmic.FromLabel )
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange( m_Axis.m_arrManualMajorTicks );
        
      }
      else
      {
        // The rounding flags apply to every computed mode below.
        m_MajorTickCalc.SetRangeModifiers( m_bRoundToTickMin, m_bRoundToTickMax );
        
        switch ( m_MajorTickMode )
        {
          case MajorTickModeLogarithmic.PowAutoStep:
          {
            // The step is chosen over the span returned by GetTotal and is used in exponent units.
            double dTotal = GetTotal();
            double dStep = m_StepCalc.Calculate( dTotal, m_nMaxTickCount );
            
            m_MajorTickCalc.SetRange( m_dMin, m_dMax );
            m_MajorTickCalc.SetStep( dStep );
            // The origin is exponent 0, which is a value of 1 for any base.
            m_MajorTickCalc.SetOrigin( true, 0 );
            m_MajorTickCalc.Calculate();
            // The rounded range is written back while still in exponents.
            m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
            // The base is given to the calculator only after the range is read back, so m_dMin and
            // m_dMax stay exponents.
            m_MajorTickCalc.RaiseWithBase( m_dLogarithmBase );
          }
          break;

          case MajorTickModeLogarithmic.PowCustomStep:
          {
            m_MajorTickCalc.SetRange( m_dMin, m_dMax );
            m_MajorTickCalc.SetStep( m_dCustomStep );
            m_MajorTickCalc.SetOrigin( true, 0 );
            m_MajorTickCalc.Calculate();
            m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
            m_MajorTickCalc.RaiseWithBase( m_dLogarithmBase );
          }
          break;
          
          case MajorTickModeLogarithmic.AbsAutoStep:
          {
            // The Abs modes work on plain values. For example, base 10 and exponents 1 to 3 become
            // 10 to 1000, a total of 990, and the step is found on that linear span with no
            // origin.
            double dMin = Math.Pow( m_dLogarithmBase, m_dMin );
            double dMax = Math.Pow( m_dLogarithmBase, m_dMax );
            double dTotal = Math.Abs( dMax - dMin );
            double dStep = m_StepCalc.Calculate( dTotal, m_nMaxTickCount );
            
            m_MajorTickCalc.SetRange( dMin, dMax );
            m_MajorTickCalc.SetStep( dStep );
            m_MajorTickCalc.SetOrigin( false, 0 );
            m_MajorTickCalc.Calculate();
            m_MajorTickCalc.GetModifiedRange( ref dMin, ref dMax );
            
            // The rounded value range is turned back into exponents, so every mode leaves m_dMin
            // and m_dMax in exponent space.
            m_dMin = CommonFunctions.Logarithm( m_dLogarithmBase, dMin );
            m_dMax = CommonFunctions.Logarithm( m_dLogarithmBase, dMax );
          }
          break;

          case MajorTickModeLogarithmic.AbsCustomStep:
          {
            // Same as AbsAutoStep, but with the fixed m_dCustomStep in value units.
            double dMin = Math.Pow( m_dLogarithmBase, m_dMin );
            double dMax = Math.Pow( m_dLogarithmBase, m_dMax );

            m_MajorTickCalc.SetRange( dMin, dMax );
            m_MajorTickCalc.SetStep( m_dCustomStep );
            m_MajorTickCalc.SetOrigin( false, 0 );
            m_MajorTickCalc.Calculate();
            m_MajorTickCalc.GetModifiedRange( ref dMin, ref dMax );
            m_dMin = CommonFunctions.Logarithm( m_dLogarithmBase, dMin );
            m_dMax = CommonFunctions.Logarithm( m_dLogarithmBase, dMax );
          }
          break;
        }
      }
    }
    #endregion

    #region CalculateMinorTicks
    internal override void CalculateMinorTicks()
    {

      // With automatic minor ticks off, the axis's manual minor ticks are copied as given.
      if ( !m_bAutoMinorTicks )
      {
        m_arrMinorTicks.Clear();
        m_arrMinorTicks.AddRange( m_Axis.m_arrManualMinorTicks );
      }
      else
      {
        m_MinorTickCalc.SetDensity( m_nMinorTickCount );
        if ( m_bExponentMinorTicks )
        {
          // Minor ticks are spread on a pattern tied to the logarithm base instead of evenly.
          m_MinorTickCalc.CalculateLogarithmic( m_dLogarithmBase );
        }
        else
        {
          m_MinorTickCalc.Calculate();
        }
      }
    }
    #endregion

    #region ConvertMinMax
    /// <summary>
    /// Validity is checked before any logarithm, because the logarithm of a value of 0 or less is
    /// undefined. It is checked again after FromLabel inflation, since manual ticks can pull the
    /// range down to 0 or below. For example, base 10 and a range of 5 to 500 become about 0.699 to
    /// 2.699.
    /// </summary>
    internal override void   ConvertMinMax()
    {

        m_bValidScale = ( m_dMin > 0 ) && ( m_dMax > 0 );

        if ( m_bValidScale )
        {
          if ( m_MajorTickMode == MajorTickModeLogarithmic.FromLabel )
          {
            InflateMinMaxWithMajorTicks();
          }
          m_bValidScale = ( m_dMin > 0 ) && ( m_dMax > 0 );

          if ( m_bValidScale )
          {
            m_dMin = CommonFunctions.Logarithm( m_dLogarithmBase, m_dMin );
            m_dMax = CommonFunctions.Logarithm( m_dLogarithmBase, m_dMax );
          }
        }
      
    }
    #endregion

    #region CustomStep
    /// <summary>
    /// Used in exponent units by PowCustomStep and in value units by AbsCustomStep. It is not
    /// validated.
    /// </summary>
    [Category( "Ticks" )]
    [DefaultValue( 1.0 )]
    [Description( "Specifies the major ticks step when the major tick mode is set to ExponentCustomStep or FixedCustomStep." )]
    public double CustomStep
    {
      get { return m_dCustomStep; }
      set { m_dCustomStep = value; }
    }
    #endregion

    #region ExponentMinorTicks
    [Category( "Ticks" )]
    [DefaultValue( false )]
    [Description( "Specifies whether the minor ticks are generated exponentially." )]
    public bool ExponentMinorTicks
    {
      get { return m_bExponentMinorTicks; }
      set { m_bExponentMinorTicks = value; }
    }
    #endregion

    #region LogarithmBase
    [Category( "Ticks" )]
    [DefaultValue( 10.0 )]
    [Description( "Specifies the logarithm base" )]
    public double LogarithmBase
    {
      get { return m_dLogarithmBase; }
      set 
      {
        // A base of 0 or less, or a base of 1, has no usable logarithm, so either one throws and
        // the stored base is unchanged.
        if ( value <= 0 )
        {
          throw new Exception( "Logarithm base must be greater than 0" );
        }
        if ( value == 1 )
        {
          throw new Exception( "Logarithm base cannot be equal to 1" );
        }

        m_dLogarithmBase = value; 
      }
    }
    #endregion

    #region MajorTickMode
    [Category( "Ticks" )]
    [DefaultValue( 1 )]
    [Description( "Controls the mode in which the major ticks are generated" )]
    public MajorTickModeLogarithmic MajorTickMode
    {
      get { return m_MajorTickMode; }
      set { m_MajorTickMode = value; }
    }
    #endregion
  }
}
