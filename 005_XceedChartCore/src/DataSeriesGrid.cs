using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Represents the DataSeries grid base class.
	/// </summary>
	/// 
	/// <remarks>
	/// <para>This class provides base functionality for a DataSeriesGrid control.</para>
	/// </remarks>
	[ToolboxItem(false)]
	public class DataSeriesGrid : DataGrid
	{

		/// <summary>
		/// By default every data series is included and none is excluded.
		/// </summary>
		protected DataSeriesMask m_ExcludedDS = DataSeriesMask.None;
		protected DataSeriesMask m_IncludedDS = DataSeriesMask.All;
		protected DateTime m_gridMouseDownTime = DateTime.Now;


		/// <summary>
		/// Gets a data series collection from a SeriesBase object.
		/// </summary>
		/// 
		/// <param name='series'>The specified series.</param>
		/// 
		/// <returns>The data series collection .</returns>
		public virtual DataSeriesCollection GetDataSeries( SeriesBase series )
		{
			// get the appearance and interactvity data series separately
			// because they might not be included in get process.
			DataSeriesCollection dsColl = series.GetDataSeries( DataSeriesMask.All,
				DataSeriesMask.IncludedIn | DataSeriesMask.CreateInstance | DataSeriesMask.Appearance | DataSeriesMask.Interactivity, true );

			// Appearance and interactivity series are fetched apart and appended once (the first
			// call leaves them out), so they are present before the filter below.
			DataSeriesCollection dsCollAppearance = series.GetDataSeries(
				DataSeriesMask.Appearance, DataSeriesMask.None, true );

			DataSeriesCollection dsCollInteractivity = series.GetDataSeries(
				DataSeriesMask.Interactivity, DataSeriesMask.None, true );

			// Add the series from the desired collections.
			DataSeriesCollection dsCollCurr = series.GetDataSeries( IncludedSeries, ExcludedSeries, true );

			dsColl.AddRange( dsCollAppearance );
			dsColl.AddRange( dsCollInteractivity );

			// Aligned before filtering so the exported table has equal-length columns.
			dsColl.Align();

			// now reduce the data series to only those we want to display.
			for( int i = 0; i < dsColl.Count; i++ )
			{
				DataSeries currDS = (DataSeries)dsColl[i];
				bool bRestrictMatch = false;
				for( int j = 0; j < dsCollCurr.Count; j++ )
				{
					DataSeries restrictDS = (DataSeries)dsCollCurr[j];
					// Series are matched by reference, not by name, so both calls must return the
					// same series objects.
					if( restrictDS == currDS )
					{
						bRestrictMatch = true;
						break;
					}
				}

				// remove this from our data series collection.
				if( !bRestrictMatch )
				{
					dsColl.RemoveAt(i);
					// Steps back after RemoveAt so the item that moved into slot i is not skipped.
					i--;
				}
			}

			return dsColl;
		}

		
		/// <summary>
		/// Updates the grid with a specific series.
		/// </summary>
		/// 
		/// <param name='series'>A specified series to update from.</param>
		/// 
		/// <remarks>
		/// <para>Use this method to create the grid using the data series of a SeriesBase object.</para>
		/// </remarks>
		public void UpdateFromSeries( SeriesBase series )
		{
			
			// The data source is cleared before the controls and table styles are rebuilt.
			DataSource = null;

			// Remove all child controls except the scrollbars.
			for( int i = 0; i < Controls.Count; i++ )
			{
				// Only the scroll bars are kept; the index steps back after each removal so no
				// child is skipped.
				if( Controls[i] is ScrollBar )
					continue;

				Controls.RemoveAt(i);
				i--;
			}

			TableStyles.Clear();

			if( series != null)
			{
				// get the series from the series.
				DataSeriesCollection dsColl = GetDataSeries( series );
                
				// Duplicate names would make the exported column names clash, so the grid is left
				// empty and a message is shown.
				if( dsColl.HasDublicateSeriesNames() )
				{
					MessageBox.Show( "The data series collection for this data series contains series with dublicate names therefore a table representation cannot be created" );
					return;
				}

				// alright lets set up a table for this. yea.
				DataTable dt = dsColl.ExportToDataTable( "Data" );
                
				DataGridTableStyle dgts = new DataGridTableStyle();

				foreach( DataSeries ds in (IList)dsColl )
				{
					DataGridColumnStyle dcs = ds.GetDataGridColumnStyle();
					dcs.HeaderText = ds.Name;
					// The mapping name has to equal the table column name, which is the series
					// name.
					dcs.MappingName = ds.Name;
					dcs.ReadOnly = false;
					dgts.GridColumnStyles.Add( dcs );
				}
                
				DataView dv = new DataView( dt );
				DataSource = dv;

				dv.AllowEdit = true;
				dv.AllowDelete = true;
				dv.AllowNew = true;

				dgts.DataGrid = this;
				// Matches the table name passed to ExportToDataTable above, so the style binds to
				// that table.
				dgts.MappingName = "Data";            
                
				TableStyles.Add( dgts );
			}
		}


		/// <summary>
		/// Extracts the data from the grid and updates the series
		/// </summary>
		/// 
		/// <param name='series'>The specified series.</param>
		/// 	
		/// <returns>True if extraction was successful.</returns>
		/// 
		/// <remarks>
		/// <para>If the contents of the grid are legal data then the series
		/// is updated and passed back to the caller.</para>
		/// </remarks>
		public bool UpdateSeries( SeriesBase series )
		{
			// assume that this is already set up correctly.
			if( DataSource == null )
				return false;

			// request the view
			DataView dv = (DataView)DataSource;

			// attempt to extract the series
			DataSeriesCollection dsColl = GetDataSeries( series );

			// create our array of data series names.
			string[] arrStrings = new string[ dsColl.Count ];
			// The column names come from the series names, in the same order as the series, so
			// name i fills series i.
			for( int i = 0; i < dsColl.Count; i++ )
			{
				DataSeries ds = (DataSeries)dsColl[i];
				arrStrings[i] = ds.Name;
			}

			// fill the series
			dsColl.FillFromDataView(dv, arrStrings);

			// the series to from the new series
			series.SetDataSeries( dsColl );

			return true;
		}
		
		
		/// <summary> 
		/// Exclusive data series mask.
		/// </summary>
		public DataSeriesMask ExcludedSeries
		{
			get
			{
				return m_ExcludedDS;
			}
			set
			{
				m_ExcludedDS = value;
			}
		}


		/// <summary> 
		/// Inclusive data series mask.
		/// </summary>
		public DataSeriesMask IncludedSeries
		{
			get
			{
				return m_IncludedDS;
			}
			set
			{
				m_IncludedDS = value;
			}
		}
	}
}
