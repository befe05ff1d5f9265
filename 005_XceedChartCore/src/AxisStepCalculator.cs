/*
 * Picks a major tick step of 1, 2 or 5 times a power of ten: the smallest such value that gives
 * fewer than nMaxTickCount steps over dTotal.
 */
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AxisStepCalculator.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal class AxisStepCalculator
  {
    double[]   m_arrStepBases;

    public AxisStepCalculator()
    {
      InitNormalStepBases();
    }

    internal double Calculate( double dTotal, int nMaxTickCount )
    {
      // A zero tick count or a zero span gives a step of 0.
      if ( nMaxTickCount == 0 )
      {
        return 0;
      }

      if ( dTotal == 0 )
      {
        return 0;
      }
      // Cloned so that scaling by ten does not change the stored bases.
      double[]   arrBases = (double[])m_arrStepBases.Clone();

       
       // Divides all bases by ten until each one times the tick count is at most dTotal, so the
       // search below starts under the answer.
       while ( true )
       {
         bool  bFailed = false;
         for ( int i = 0; i < arrBases.Length; i++ )
         {
           if ( CommonFunctions.ToDouble( arrBases.GetValue( i ) ) * nMaxTickCount > dTotal )
           {
             bFailed = true;
           }
         }
         
         if ( bFailed == false )
         {
           break;
         }
         
         for ( int i = 0; i < arrBases.Length; i++ )
         {
           arrBases.SetValue( CommonFunctions.ToDouble( arrBases.GetValue( i ) ) / 10.0, i );
         }
       }

       // Multiplies by ten and returns the first base that gives fewer than nMaxTickCount steps.
       // For 87 with 10: 1, 2 and 5 give 87, 43.5 and 17.4 steps; then 10 gives 8.7, so 10 is
       // returned.
       while ( true )
       {
         for ( int i = 0; i < arrBases.Length; i++ )
         {
           double  dSteps = dTotal / CommonFunctions.ToDouble( arrBases.GetValue( i ) );

           if ( dSteps < nMaxTickCount )
           {
             return CommonFunctions.ToDouble( arrBases.GetValue( i ) );
           }
         }

         for ( int i = 0; i < arrBases.Length; i++ )
         {
           arrBases.SetValue( CommonFunctions.ToDouble( arrBases.GetValue( i ) ) * 10, i );
         }
       }
      
    }

    internal     void InitNormalStepBases()
    {
      m_arrStepBases = new double[] { 1, 2, 5 };
    }
  }

}
