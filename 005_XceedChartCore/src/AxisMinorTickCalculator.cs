/*
 * Places evenly spaced minor ticks between each pair of adjacent major ticks. A caller supplies
 * the major tick list, the output list and a density, which is the number of minor ticks per
 * interval. The caller then calls Calculate for a linear axis or CalculateLogarithmic for a
 * logarithmic one.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )
	,EditorBrowsable( EditorBrowsableState.Never )]
	internal class AxisMinorTickCalculator
	{
		#region Members

		private TypedArrayList m_arrMasterTicks;
		private TypedArrayList m_arrTicks;
		private int m_nDensity;
		
		#endregion

        #region Public Methods (5) 

        /// <summary>
        /// Each interval is split into density + 1 equal parts, and only the interior points are
        /// emitted. For example, major ticks 0 and 10 with density 4 give a step of 2 and the ticks
        /// 2, 4, 6, 8. Fewer than two major ticks, or a density of zero, leave the list empty.
        /// </summary>
        public void Calculate( )
        {
            m_arrTicks.Clear( );

            if( m_nDensity == 0 )
                return;

            for( int i = 1; i < m_arrMasterTicks.Count; i++ )
            {
                double dBegin = CommonFunctions.ToDouble( m_arrMasterTicks[ i - 1 ] );
                double dStep = ( CommonFunctions.ToDouble( m_arrMasterTicks[ i ] ) - dBegin ) / ( m_nDensity + 1 );
                double dTick = dBegin + dStep;

                for( int j = 0; j < m_nDensity; j++ )
                {
                    m_arrTicks.Add( dTick );
                    dTick += dStep;
                }
            }
        }

        /// <summary>
        /// Spaces the ticks evenly in log space, then raises them back to values. For example, with
        /// base 10, major ticks 1 and 100 map to 0 and 2, and density 1 gives the log value 1,
        /// which becomes the tick 10.
        /// </summary>
        public void CalculateLogarithmic( double dLogBase )
        {
            m_arrTicks.Clear( );

            if( m_nDensity == 0 )
                return;

            for( int i = 1; i < m_arrMasterTicks.Count; i++ )
            {
                double dBegin = CommonFunctions.ToDouble( m_arrMasterTicks[ i - 1 ] );
                double dEnd = CommonFunctions.ToDouble( m_arrMasterTicks[ i ] );
                dBegin = CommonFunctions.Logarithm( dLogBase, dBegin );
                double dStep = ( CommonFunctions.Logarithm( dLogBase, dEnd ) - dBegin ) / ( m_nDensity + 1 );
                double dTick = dBegin + dStep;

                for( int j = 0; j < m_nDensity;j++ )
                {
                    m_arrTicks.Add( Math.Pow( dLogBase, dTick ) );
                    dTick += dStep;
                }
            }
        }

        public void SetDensity( int nDensity )
        {
            m_nDensity = nDensity;
        }

        /// <summary>
        /// The lists are held by reference and not copied; Calculate clears and refills the tick
        /// list in place.
        /// </summary>
        public void SetMasterTickArray( TypedArrayList arrMasterTicks )
        {
            m_arrMasterTicks = arrMasterTicks;
        }

        public void SetTickArray( TypedArrayList arrTicks )
        {
            m_arrTicks = arrTicks;
        }

        #endregion Public Methods 
	}
}
