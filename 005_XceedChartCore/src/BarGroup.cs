using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The bar series that share one slot: a Series-mode bar series followed by the bar series
  /// that join it. Clustered series open a new cluster beside the others; Stacked and
  /// StackedPercent series stack on the last cluster. Each cluster is a StackGroup.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class BarGroup
  {
    #region Public Members

    /// <summary>
    /// The clusters of the group (StackGroup), from left to right.
    /// </summary>
    public TypedArrayList m_arrClusters = new TypedArrayList(typeof(StackGroup));

    #endregion

    #region Public Methods

    /// <summary>
    /// Whether any series of any cluster is visible.
    /// </summary>
    public bool IsGroupVisible()
    {
      for (int i = 0; i < m_arrClusters.Count; i++)
      {
        StackGroup cluster = (StackGroup)m_arrClusters[i];

        for (int j = 0; j < cluster.m_arrSeries.Count; j++)
        {
          SeriesBase seriesBase = (SeriesBase)cluster.m_ChartSeries[(int)cluster.m_arrSeries[j]];

          if (seriesBase.m_bVisible)
            return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Walks the bar series in order and builds the group holding the given series. Returns the
    /// cluster of the series and its index in that cluster; both are left unchanged if the
    /// series is not found.
    /// </summary>
    public void Rebuild(BarSeries series, SeriesCollection seriesCollection, ref int nBarCluster, ref int nBarIndexInCluster)
    {
      bool bFound = false;

      m_arrClusters.Clear();

      int nBarIndex = seriesCollection.GetFirstFromType(SeriesType.Bar);

      while (nBarIndex != -1)
      {
        BarSeries barSeries = (BarSeries)seriesCollection[nBarIndex];
        StackGroup cluster;

        switch (barSeries.MultiBarMode)
        {
          case MultiBarMode.Series:
            // A Series-mode bar ends the group of the series looked for.
            if (bFound)
              return;

            m_arrClusters.Clear();
            cluster = AddCluster(seriesCollection);
            break;

          case MultiBarMode.Clustered:
            cluster = AddCluster(seriesCollection);
            break;

          default:
            // Stacked series join the last cluster, which takes their stack mode.
            if (m_arrClusters.Count == 0)
              cluster = AddCluster(seriesCollection);
            else
              cluster = (StackGroup)m_arrClusters[m_arrClusters.Count - 1];

            cluster.m_StackMode = barSeries.MultiBarMode == MultiBarMode.Stacked ? StackMode.Stack : StackMode.StackPercent;
            break;
        }

        cluster.AddSeries(nBarIndex);

        if (!bFound && (object)barSeries == (object)series)
        {
          nBarCluster = m_arrClusters.Count - 1;
          nBarIndexInCluster = cluster.m_arrSeries.Count - 1;
          bFound = true;
        }

        nBarIndex = seriesCollection.GetNextFromType(SeriesType.Bar, nBarIndex);
      }
    }

    #endregion

    #region Implementation

    StackGroup AddCluster(SeriesCollection seriesCollection)
    {
      StackGroup cluster = new StackGroup();

      cluster.m_ChartSeries = seriesCollection;
      cluster.m_StackMode = StackMode.None;
      m_arrClusters.Add(cluster);

      return cluster;
    }

    #endregion
  }
}
