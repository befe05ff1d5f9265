/*
 * Collects the line series that are drawn together with a given line and records how they combine.
 * Rebuild walks every line series of the chart collection in order, keeps their indexes in the
 * shared StackGroup, sets its stack mode and reports where the given series sits in that list.
 * LineDataPoint then reads the mode and the sums from this StackGroup.
 */
using System;
using System.Collections;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
#region LineGroup braces
#region LineGroup

[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
internal class LineGroup : ICloneable
{
#region member variables
    public StackGroup m_StackGroup = new StackGroup();
#endregion

#region Clone
    public object Clone()
    {
        ReflectorReplicator rr = new ReflectorReplicator();
        return (LineGroup) rr.Replicate(this);
    }
#endregion

#region Rebuilding
    public void Rebuild( Series series, SeriesCollection arrSeries, ref int nLineIndexInGroup)
    {
        m_StackGroup.m_ChartSeries = arrSeries;
        bool bExitIt = false;

        RemoveAll();

        for( int index = arrSeries.GetFirstFromType( SeriesType.Line );
            index != -1;
            index = arrSeries.GetNextFromType( SeriesType.Line,index ) )
        {
            LineSeries lineSeries = (LineSeries) arrSeries[index];

            if( lineSeries.MultiLineMode == MultiLineMode.Series )
            {
                // A Series-mode line starts a new group: reached before the target it discards
                // earlier lines, reached after it ends the walk. With modes Series A, Stacked B,
                // Series C, target B yields [A, B] and index 1, while target C yields [C] and
                // index 0.
                if( bExitIt ) 
                    return;
            
                RemoveAll();
                AddOverlapedLine( index );
            }
            else if( lineSeries.MultiLineMode == MultiLineMode.Overlaped )
            {
                AddOverlapedLine( index );
            }
            else if( lineSeries.MultiLineMode == MultiLineMode.Stacked )
            {
                AddStackedLine( index );
            }
            else if( lineSeries.MultiLineMode == MultiLineMode.StackedPercent )
            {
                AddStackedPercentLine( index );
            }

            // Each added line overwrites the stack mode, so the group ends with the mode of the
            // last line added; if the target is never found, the index argument is left unchanged.
            if( !bExitIt && lineSeries == series )
            {
                nLineIndexInGroup = ((ArrayList)m_StackGroup.m_arrSeries).Count - 1;
                bExitIt = true;
            }
        }
    }

    public void RemoveAll()
    {
        ((ArrayList)m_StackGroup.m_arrSeries).Clear();

        m_StackGroup.m_StackMode = StackMode.None;
    }

    private void AddOverlapedLine( int nLineIndex )
    {
        ((ArrayList)m_StackGroup.m_arrSeries).Add( nLineIndex );

        m_StackGroup.m_StackMode = StackMode.None;
    }

    private void AddStackedLine( int nLineIndex )
    {
        ((ArrayList)m_StackGroup.m_arrSeries).Add( nLineIndex );

        m_StackGroup.m_StackMode = StackMode.Stack;
    }

    private void AddStackedPercentLine( int nLineIndex )
    {
        ((ArrayList)m_StackGroup.m_arrSeries).Add( nLineIndex );

        m_StackGroup.m_StackMode = StackMode.StackPercent;
    }


    public bool IsGroupVisible()
    {
        for( int index = ((ArrayList)m_StackGroup.m_arrSeries).Count - 1; index >= 0; --index )
        {
            // Members are indexes into the chart's series collection; an empty group reports not
            // visible.
            SeriesBase lineSeries = m_StackGroup.m_ChartSeries[ (int)((ArrayList)m_StackGroup.m_arrSeries)[ index ] ];
            if( lineSeries.m_bVisible )
                return true;
        }

        return false;
    }
#endregion

}

#endregion
#endregion
}
