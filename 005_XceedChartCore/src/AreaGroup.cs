/*
 * Gathers the chart's area series that stack together into one StackGroup, which holds their
 * indexes into the chart's series collection and a stack mode. Rebuild walks the area series in
 * collection order. Stacked series are appended to the group. A Series-mode series clears the
 * group and starts a new one, unless the requested series was already found, in which case the
 * walk stops there. Take modes Stacked A, Series B, Stacked C: asking for C gives the group B, C
 * with C at position 1, and asking for A gives only A.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class AreaGroup : ICloneable
  {
    #region Public Members

    public StackGroup m_StackGroup = new StackGroup();

    #endregion

    #region Private Methods

    /// <summary>
    /// Each Add method overwrites the stack mode, so the group takes the mode of the last series
    /// added.
    /// </summary>
    private void AddSeriesArea( int nAreaIndex )
    {
      m_StackGroup.m_arrSeries.Add( nAreaIndex );

      m_StackGroup.m_StackMode = StackMode.None;
    }


    private void AddStackedArea( int nAreaIndex )
    {
      m_StackGroup.m_arrSeries.Add( nAreaIndex );

      m_StackGroup.m_StackMode = StackMode.Stack;
    }


    private void AddStackedPercentArea( int nAreaIndex )
    {
      m_StackGroup.m_arrSeries.Add( nAreaIndex );

      m_StackGroup.m_StackMode = StackMode.StackPercent;
    }
    #endregion

    #region Public Methods

    public object Clone()
    {
      ReflectorReplicator reflector = new ReflectorReplicator();

      return (AreaGroup)reflector.Replicate( this );
    }


    /// <summary>
    /// Returns false for an empty group. It needs m_ChartSeries, which Rebuild sets.
    /// </summary>
    public bool IsGroupVisible()
    {
      for ( int i = 0; i < m_StackGroup.m_arrSeries.Count; ++i )
      {
        SeriesBase seriesBase = (SeriesBase)m_StackGroup.m_ChartSeries[(int)m_StackGroup.m_arrSeries[i]];

        if ( seriesBase.m_bVisible )
          return true;
      }

      return false;
    }


    public void Rebuild( Series series, SeriesCollection arrSeries, ref int nAreaIndexInGroup )
    {
      m_StackGroup.m_ChartSeries = arrSeries;

      bool bFound = false;
      bool bFirstAreaOfGroup = true;

      // Clearing first means a repeated Rebuild never keeps entries from a previous one.
      RemoveAll();

      int nAreaIndex = arrSeries.GetFirstFromType( SeriesType.Area );

      while ( nAreaIndex != -1 )
      {
        AreaSeries areaSeries = (AreaSeries)arrSeries[nAreaIndex];

        switch ( areaSeries.MultiAreaMode )
        {
          case MultiAreaMode.Series:
            // bFirstAreaOfGroup is only true on the first pass, so the first area series never
            // ends the walk.
            if ( bFound && !bFirstAreaOfGroup )
              return;

            RemoveAll();
            AddSeriesArea( nAreaIndex );
            break;

          case MultiAreaMode.Stacked:
            AddStackedArea( nAreaIndex );
            break;

          case MultiAreaMode.StackedPercent:
            AddStackedPercentArea( nAreaIndex );
            break;
        }

        if ( !bFound )
        {
          if ( (object)areaSeries == (object)series )
          {
            // The series was just appended, so it sits in the last slot. If the series is never
            // found, nAreaIndexInGroup is left unchanged.
            nAreaIndexInGroup = m_StackGroup.m_arrSeries.Count - 1;
            bFound = true;
          }
        }

        nAreaIndex = arrSeries.GetNextFromType( SeriesType.Area, nAreaIndex );

        bFirstAreaOfGroup = false;
      }
    }


    public void RemoveAll()
    {
      m_StackGroup.m_arrSeries.Clear();

      m_StackGroup.m_StackMode = StackMode.None;
    }
    #endregion
  }
}
