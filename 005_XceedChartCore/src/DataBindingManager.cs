/*
 * Keeps a list of data sources for a chart control and pushes their data into its charts. Each
 * chart picks its source by index through m_nDataSourceIndex. AddDataSource wraps plain objects in
 * ChartDataSource and subscribes to each source's row-updated event. UpdateChartControl refills
 * every chart whose index is valid. The row-update handler refills only charts that use the source
 * that raised the event. Both paths do nothing while binding is disabled and refresh the control
 * after filling.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[TypeConverter (typeof (BrowseablePropertyConverter))]
	public class DataBindingManager
	{
		#region Internal members

		internal bool m_bEnable;
		internal ChartControlBase m_ChartControlBase;
		internal ArrayList m_DataSources;
		
		#endregion

	#region Constructors / Destructors / ... / State Serialization

		internal DataBindingManager (ChartControlBase chartControlBase)
		{
			m_ChartControlBase = chartControlBase;
			m_DataSources = new ArrayList ();
			m_bEnable = true;
		}

	#endregion

	#region Public Methods

			/// <summary>
			/// Returns the new source's list index, which charts store to refer to it. The handler
			/// is attached before the source is added.
			/// </summary>
			public int AddDataSource(object dataSource)
		{
			if (dataSource is ChartDataSource)
			{
				((ChartDataSource) dataSource).RowUpdated += new EventHandler (m_DataSources_RowUpdated);
				return m_DataSources.Add (dataSource);
			}
			else
			{
				// Any object that is not already a ChartDataSource is wrapped in a new one.
				ChartDataSource chartDataSource = new ChartDataSource (dataSource);
				chartDataSource.RowUpdated += new EventHandler (m_DataSources_RowUpdated);
				return m_DataSources.Add (chartDataSource);
			}
		}

		public void AddDataSources (object[] dataSources)
		{
			// add a bunch of datasource to the current collection
			foreach (object dataSource in dataSources)
			{
				AddDataSource (dataSource);
			}
		}

		/// <summary>
		/// Charts keep their stored indices, so after a clear those indices point past the list and
		/// UpdateChartControl skips those charts.
		/// </summary>
		public void ClearDataSourcesCollection ()
		{
			// clear the dataSources collection
			m_DataSources.Clear ();
		}
			
		public int DataSourcesCount ()
		{
			// return the number of dataSources
			return m_DataSources.Count;
		}

		/// <summary>
		/// Returns null for an index outside the list rather than throwing.
		/// </summary>
		public string[] GetColumnNames (int nDataSourceIndex)
		{
			// return the columns names for the associated data source
			if ((nDataSourceIndex < 0) || (nDataSourceIndex >= m_DataSources.Count))
			{
				return null;
			}
			ChartDataSource chartDataSource = (ChartDataSource) m_DataSources[nDataSourceIndex];
			return chartDataSource.GetColumnNames ();
		}

		public DataSet GetDataScheme (int nDataSourceIndex)
		{
			// return the scheme of the current data source
			if ((nDataSourceIndex < 0) || (nDataSourceIndex >= m_DataSources.Count))
			{
				return null;
			}
			ChartDataSource chartDataSource = (ChartDataSource) m_DataSources[nDataSourceIndex];
			return chartDataSource.GetScheme ();
		}

		[Browsable (false)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public void ReAttachEvents ()
		{
			// reattach the events between all chartDatasource and theirs parent chart
			foreach (ChartDataSource currentDataSource in m_DataSources)
			{
				currentDataSource.ReAttachEvent ();
			}
		}

		/// <summary>
		/// Charts whose index is negative or past the end are skipped. The control is refreshed
		/// once after all fills, even if no chart matched.
		/// </summary>
		public void UpdateChartControl ()
		{
			// update all charts controlled by the chart control
			if (m_bEnable)
			{
				foreach (Chart currentChart in m_ChartControlBase.m_Charts)
				{
					int nDataSourceIndex = currentChart.m_nDataSourceIndex;
					if ((nDataSourceIndex >= 0) && (nDataSourceIndex < m_DataSources.Count))
					{
						((ChartDataSource) m_DataSources[nDataSourceIndex]).FillChartSeries (currentChart);
					}
				}
				m_ChartControlBase.Refresh ();
			}
		}

	#endregion

	#region Public Properties
		[Category ("DataBinding")]
		[Description ("A value indicating whether the DataBinding is enabled.")]
		[DefaultValue (true)]
		public bool EnableDataBinding
		{
			get{return m_bEnable;}
			set {m_bEnable = value;}
		}

	#endregion

	#region Private Methods
		/// <summary>
		/// The source's index is looked up at event time, so every chart holding that index is
		/// refilled before one refresh of the control.
		/// </summary>
		private void m_DataSources_RowUpdated (object sender, EventArgs e)
		{
			if (m_bEnable && (sender is ChartDataSource))
			{
				ChartDataSource dataSource = (ChartDataSource) sender;
				//find the chart that use the current data SOURCE
				int nDataSourceIndex = m_DataSources.IndexOf (dataSource);
				foreach (Chart currentChart in m_ChartControlBase.m_Charts)
				{
					if (nDataSourceIndex == currentChart.m_nDataSourceIndex)
					{
						dataSource.FillChartSeries (currentChart);
					}
				}
				m_ChartControlBase.Refresh ();
			}
		}
		#endregion
	}
}
