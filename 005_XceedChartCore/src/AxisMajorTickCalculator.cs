/*
 * Builds the major tick values of an axis scale from a range, an origin and a repeating list of
 * step sizes. A caller sets the range, steps, origin and rounding flags and supplies the output
 * list through SetTickArray, then calls Calculate. Calculate walks forward from the origin toward
 * the maximum and backward toward the minimum, cycling through the steps, and merges both walks
 * into one ascending list. When rounding is on, the range is widened to the nearest tick outside
 * it, and GetModifiedRange reports that widened range.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual ),
	EditorBrowsable( EditorBrowsableState.Never )]
	internal class AxisMajorTickCalculator
	{
        #region Internal Methods (9) 

        /// <summary>
        /// Fills m_arrTicks with ascending tick values, so SetTickArray must be called first.
        /// Example with min 0, max 10, step 2 and custom origin 5: the forward walk gives 5, 7, 9
        /// and the rounded 11. The backward walk gives 3, 1 and the rounded -1. The merged result
        /// is -1, 1, 3, 5, 7, 9, 11.
        /// </summary>
        internal void Calculate( )
        {
            int i = 0;

            m_arrTicks.Clear( );
            m_bOriginAdded = false;

            // With no steps, or steps summing to zero, the walks below could never reach the range
            // ends, so the tick list stays empty.
            if( m_arrSteps.Count == 0 )
                return;

            m_dStepSum = 0;
            for( i = 0; i < m_arrSteps.Count; i++ )
                m_dStepSum = m_dStepSum
                    + CommonFunctions.ToDouble( m_arrSteps[ i ] );

            if( m_dStepSum == 0 )
                return;

            // Without a custom origin the walk starts at the range minimum, so only the forward
            // walk produces ticks.
            m_dOrigin = ( m_bUseCustomOrigin
                ? m_dCustomOrigin : m_dMin );

            CalculateTicksBiggerThanOrigin( );
            CalculateTicksSmallerThanOrigin( );

            // The backward walk collects values from the origin downward, so it is read in reverse
            // to keep the merged list ascending.
            for( i = m_arrTicksSmallerThanOrg.Count - 1; i >= 0; --i )
                m_arrTicks.Add( CommonFunctions.ToDouble(
                    m_arrTicksSmallerThanOrg[ i ] ) );

            for( i = 0; i < m_arrTicksBiggerThanOrg.Count; i++ )
                m_arrTicks.Add( CommonFunctions.ToDouble(
                    m_arrTicksBiggerThanOrg[ i ] ) );
        }

        /// <summary>
        /// Returns the range after rounding to outer ticks; it equals the SetRange values if no
        /// rounding happened. It is only meaningful after Calculate.
        /// </summary>
        internal void GetModifiedRange( ref double dMin, ref double dMax )
        {
            dMin = m_dRoundedMin;
            dMax = m_dRoundedMax;
        }

        /// <summary>
        /// Replaces each tick t with dLogarithmBase to the power t, turning ticks computed in log
        /// space back into axis values. For example, with base 10, ticks 0, 1, 2 become 1, 10, 100.
        /// </summary>
        internal void RaiseWithBase( double dLogarithmBase )
        {
            for( int i = 0; i < m_arrTicks.Count; i++ )
            {
                m_arrTicks[ i ] = Math.Pow( dLogarithmBase,
                    CommonFunctions.ToDouble( m_arrTicks[ i ] ) );
            }
        }

        internal void SetOrigin( bool bUseCustomOrigin, double dCustomOrigin )
        {
            m_bUseCustomOrigin = bUseCustomOrigin;
            m_dCustomOrigin = dCustomOrigin;
        }

        /// <summary>
        /// Also resets the rounded range, so results from a previous Calculate do not carry over.
        /// </summary>
        internal void SetRange( double dMin, double dMax )
        {
            m_dMin = dMin;
            m_dRoundedMin = m_dMin;
            m_dMax = dMax;
            m_dRoundedMax = m_dMax;
        }

        internal void SetRangeModifiers( bool bRoundMin, bool bRoundMax )
        {
            m_bRoundToTickMin = bRoundMin;
            m_bRoundToTickMax = bRoundMax;
        }

        internal void SetStep( double dStep )
        {
            m_arrSteps.Clear( );
            m_arrSteps.Add( dStep );
        }

        /// <summary>
        /// Stores a copy, so later changes to the caller's list do not affect the steps.
        /// </summary>
        internal void SetSteps( TypedArrayList arrSteps )
        {
            m_arrSteps = ( TypedArrayList ) arrSteps.Clone( );
        }

        /// <summary>
        /// The list is shared with the caller rather than copied; Calculate clears and refills it
        /// in place.
        /// </summary>
        internal void SetTickArray( TypedArrayList arrTicks )
        {
            m_arrTicks = arrTicks;
        }

        #endregion Internal Methods 

        #region Private Methods (5) 

        /// <summary>
        /// Collects ticks from the origin up to the maximum. m_dMin and m_dMax are assumed ordered
        /// (min &lt;= max).
        /// </summary>
        private void CalculateTicksBiggerThanOrigin( )
        {
            m_arrTicksBiggerThanOrg.Clear( );

            if( m_dOrigin > m_dMax )
                return;

            if( m_dMin > m_dOrigin )
            {
                // Skips whole step cycles to land at or just below the minimum. Restarting the
                // step index there keeps the step pattern aligned. For example, with origin 0, min
                // 10 and steps summing to 3, it starts at 9.
                double dNumberOfSteps = Math.Floor(
                    ( m_dMin - m_dOrigin ) / m_dStepSum );
                InitCurStep( m_dOrigin + dNumberOfSteps * m_dStepSum );

                while( m_dCur < m_dMin )
                    StepNext( );

                if( m_dCur == m_dMin )
                {
                    m_arrTicksBiggerThanOrg.Add( m_dCur );
                    StepNext( );
                }
                else if( m_bRoundToTickMin )
                {
                    // The minimum falls between two ticks, so the tick just below it is kept and
                    // becomes the rounded minimum.
                    m_arrTicksBiggerThanOrg.Add( m_dPrev );
                    m_dRoundedMin = m_dPrev;
                }
            }
            else
            {
                InitCurStep( m_dOrigin );
                // Records that the origin itself was emitted here, so the backward walk does not
                // emit it a second time.
                m_bOriginAdded = true;
            }

            while( m_dCur < m_dMax )
            {
                m_arrTicksBiggerThanOrg.Add( m_dCur );

                StepNext( );
            }

            // The maximum is exactly a tick, or the first tick past it is added and becomes the
            // rounded maximum.
            if( m_dCur == m_dMax )
                m_arrTicksBiggerThanOrg.Add( m_dCur );
            else if( m_bRoundToTickMax )
            {
                m_arrTicksBiggerThanOrg.Add( m_dCur );
                m_dRoundedMax = m_dCur;
            }
        }

        /// <summary>
        /// Mirrors the forward walk: it collects ticks from the origin down to the minimum, in
        /// descending order.
        /// </summary>
        private void CalculateTicksSmallerThanOrigin( )
        {
            m_arrTicksSmallerThanOrg.Clear( );

            if( m_dOrigin <= m_dMin )
                return;

            if( m_dMax < m_dOrigin )
            {
                // When the whole range lies below the origin, whole step cycles are skipped down
                // to at or just above the maximum.
                int nNumberOfSteps = ( int ) Math.Floor(
                    ( m_dOrigin - m_dMax ) / m_dStepSum );
                InitCurStep( m_dOrigin - nNumberOfSteps * m_dStepSum );

                while( m_dCur > m_dMax )
                    StepPrev( );

                if( m_dCur == m_dMax )
                {
                    m_arrTicksSmallerThanOrg.Add( m_dCur );
                    StepPrev( );
                }
                else if( m_bRoundToTickMax )
                {
                    m_arrTicksSmallerThanOrg.Add( m_dPrev );
                    m_dRoundedMax = m_dPrev;
                }
            }
            else
            {
                InitCurStep( m_dOrigin );

                // Steps once below the origin when the forward walk already holds it, avoiding a
                // duplicate tick.
                if( m_bOriginAdded )
                    StepPrev( );
            }

            while( m_dCur > m_dMin )
            {
                m_arrTicksSmallerThanOrg.Add( m_dCur );

                StepPrev( );
            }

            if( m_dCur == m_dMin )
                m_arrTicksSmallerThanOrg.Add( m_dCur );
            else if( m_bRoundToTickMin )
            {
                m_arrTicksSmallerThanOrg.Add( m_dCur );
                m_dRoundedMin = m_dCur;
            }
        }

        /// <summary>
        /// Resets the step index, so every walk starts with the first step in the list.
        /// </summary>
        private void InitCurStep( double dValue )
        {
            m_dPrev = m_dCur = dValue;
            m_nStepIndex = 0;
        }

        private void StepNext( )
        {
            m_dPrev = m_dCur;
            m_dCur += CommonFunctions.ToDouble(
                m_arrSteps[ m_nStepIndex ] );
            m_nStepIndex++;
            if( m_nStepIndex >= CommonFunctions.ToDouble( m_arrSteps.Count ) )
                m_nStepIndex = 0;
        }

        /// <summary>
        /// Moves downward but advances the step index forward, so a backward walk uses the steps in
        /// the same cyclic order as a forward walk.
        /// </summary>
        private void StepPrev( )
        {
            m_dPrev = m_dCur;
            m_dCur -= CommonFunctions.ToDouble(
                m_arrSteps[ m_nStepIndex ] );
            m_nStepIndex++;
            if( m_nStepIndex >= CommonFunctions.ToDouble( m_arrSteps.Count ) )
                m_nStepIndex = 0;
        }

        #endregion Private Methods 

        #region Fields (18) 

        private double m_dCur;
        private double m_dCustomOrigin;
        private double m_dMax;
        private double m_dMin;
        private double m_dOrigin;
        private double m_dPrev;
        private double m_dRoundedMax;
        private double m_dRoundedMin;
        private double m_dStepSum;
        private int m_nStepIndex;
        private TypedArrayList m_arrSteps = new TypedArrayList( typeof( double ) );
        private TypedArrayList m_arrTicksBiggerThanOrg = new TypedArrayList( typeof( double ) );
        private TypedArrayList m_arrTicksSmallerThanOrg = new TypedArrayList( typeof( double ) );
        private TypedArrayList m_arrTicks;
        /// <summary>
        /// Set by the forward walk and read by the backward walk, so the two must run in that
        /// order.
        /// </summary>
        private bool m_bOriginAdded = false;
        private bool m_bRoundToTickMax = true;
        private bool m_bRoundToTickMin = true;
        private bool m_bUseCustomOrigin;

        #endregion Fields 
    }
}
