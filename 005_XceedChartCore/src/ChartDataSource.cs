/*
 * Connects a chart to a DataSet or a database data adapter, forwards that source's row events as
 * RowUpdated, and copies column values into the chart's bound data series. The source is
 * classified once, when it is set, and m_DataSource and m_DataSourceType then drive every switch
 * in the class. FillChartSeries first rebuilds the column collection from the chart's bound
 * series. It then reads either the first table of the DataSet or the rows returned by the
 * adapter's select command. Dispose removes the handlers that the attach step added.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Data.Common;

namespace Xceed.Chart.Core
{
	internal class ChartDataSource : IDisposable
	{
		//------------------------------------------------------------------
		private ColumnCollection m_ColumnCollection;
		/// <summary>
		/// Either a DataSet, a DbDataAdapter or any other object, including null; anything else is
		/// stored but classified as None, so it is never read or subscribed to.
		/// </summary>
		private object m_DataSource;
		/// <summary>
		/// Always set together with m_DataSource by InitializeDataSource, so the casts in the
		/// switch statements match the stored object.
		/// </summary>
		private ChartDataSourceType m_DataSourceType;

		//------------------------------------------------------------------
		internal event EventHandler RowUpdated;

		//------------------------------------------------------------------
		public ChartDataSource( )
		{
			m_ColumnCollection = new ColumnCollection( );
			// A null source gives the None type, for which attaching, filling and GetScheme do
			// nothing.
			InitializeDataSource( null );
		}

		public ChartDataSource( object dataSource )
		{
			m_ColumnCollection = new ColumnCollection( );
			InitializeDataSource( dataSource );
		}

		private void AttachToEvent( )
		{
			switch( m_DataSourceType )
			{
				case ChartDataSourceType.DataAdapter:
					// The four adapter classes declare RowUpdated with different delegate types,
					// so each needs its own cast and its own DataSource_RowUpdated overload; the
					// compiler picks the overload that matches each delegate type.
					if( m_DataSource is OleDbDataAdapter )
					{
						( m_DataSource as OleDbDataAdapter ).RowUpdated +=
							new OleDbRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					else if( m_DataSource is SqlDataAdapter )
					{
						( m_DataSource as SqlDataAdapter ).RowUpdated +=
							new SqlRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					else if( m_DataSource is OracleDataAdapter )
					{
						( m_DataSource as OracleDataAdapter ).RowUpdated +=
							new OracleRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					else if( m_DataSource is OdbcDataAdapter )
					{
						( m_DataSource as OdbcDataAdapter ).RowUpdated +=
							new OdbcRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					break;
				case ChartDataSourceType.DataSet:
					DataSet dataSet = (DataSet)m_DataSource;
					// Only the first table is watched, and only if it exists when the source is
					// set; a table added later is not subscribed.
					if( dataSet.Tables.Count > 0 )
					{
						dataSet.Tables[ 0 ].RowChanged
							+= new DataRowChangeEventHandler( DataSource_RowChanged );
					}
					break;
			}
		}

		private void DataSource_RowChanged( object sender, DataRowChangeEventArgs e )
		{
			if( RowUpdated != null )
			{
				// The original event arguments are passed on unchanged, but the sender becomes
				// this wrapper rather than the table or adapter.
				RowUpdated( this, e );
			}
		}

		private void DataSource_RowUpdated( object sender, OdbcRowUpdatedEventArgs e )
		{
			if( RowUpdated != null )
			{
				RowUpdated( this, e );
			}
		}

		private void DataSource_RowUpdated( object sender, OleDbRowUpdatedEventArgs e )
		{
			if( RowUpdated != null )
			{
				RowUpdated( this, e );
			}
		}

		private void DataSource_RowUpdated( object sender, OracleRowUpdatedEventArgs e )
		{
			if( RowUpdated != null )
			{
				RowUpdated( this, e );
			}
		}

		private void DataSource_RowUpdated( object sender, SqlRowUpdatedEventArgs e )
		{
			if( RowUpdated != null )
			{
				RowUpdated( this, e );
			}
		}

		private void DetachFromEvent( )
		{
			switch( m_DataSourceType )
			{
				case ChartDataSourceType.DataAdapter:
					// Removing a newly created delegate works because delegates compare equal when
					// they share the same target and method.
					if( m_DataSource is OleDbDataAdapter )
					{
						( m_DataSource as OleDbDataAdapter ).RowUpdated -=
							new OleDbRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					else if( m_DataSource is SqlDataAdapter )
					{
						( m_DataSource as SqlDataAdapter ).RowUpdated -=
							new SqlRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					else if( m_DataSource is OracleDataAdapter )
					{
						( m_DataSource as OracleDataAdapter ).RowUpdated -=
							new OracleRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					else if( m_DataSource is OdbcDataAdapter )
					{
						( m_DataSource as OdbcDataAdapter ).RowUpdated -=
							new OdbcRowUpdatedEventHandler( DataSource_RowUpdated );
					}
					break;
				case ChartDataSourceType.DataSet:
					DataSet dataSet = (DataSet)m_DataSource;
					if( dataSet.Tables.Count > 0 )
					{
						dataSet.Tables[ 0 ].RowChanged
							-= new DataRowChangeEventHandler( DataSource_RowChanged );
					}
					break;
			}
		}

		//------------------------------------------------------------------
		#region Dispose()

		/// <summary>
		/// Internal use only.
		/// </summary>
		public void Dispose( )
		{
			DetachFromEvent( );
		}

		#endregion

		//------------------------------------------------------------------
		#region FillChartSeries()

		/// <summary>
		/// Internal use only.
		/// </summary>
		public void FillChartSeries( Chart chart )
		{
			// The collection is rebuilt on every fill, so a series bound or unbound since the last
			// fill is picked up here.
			SortDataSeries( chart );

			switch( m_DataSourceType )
			{
				case ChartDataSourceType.DataSet:
					UpdateChartFromDataSet( chart );
					break;
				case ChartDataSourceType.DataAdapter:
					UpdateChartFromDataAdapter( chart );
					break;
			}
		}

		#endregion

		//------------------------------------------------------------------
		public string[] GetColumnNames( )
		{
			DataSet dataSchema = GetScheme( );

			if( dataSchema == null )
				return null;

			if( dataSchema.Tables.Count < 1 )
				return null;

			ArrayList list = new ArrayList( );
			// Names come from the first table only, in column order; null is returned when there
			// is no schema or no table.
			foreach( DataColumn column in dataSchema.Tables[ 0 ].Columns )
			{
				list.Add( column.ColumnName );
			}

			return (string[])list.ToArray( typeof( string ) );
		}

		private IDataReader GetReader( )
		{
			IDbDataAdapter dataAdapter = m_DataSource as IDbDataAdapter;

			// Without a select command or connection there is nothing to execute, so null is
			// returned and callers skip reading.
			if( ( dataAdapter.SelectCommand == null ) ||
				( dataAdapter.SelectCommand.Connection == null ) )
			{
				return null;
			}

			IDataReader reader = null;
			try
			{
				if( m_DataSource is OleDbDataAdapter )
				{
					return ( m_DataSource as OleDbDataAdapter ).SelectCommand.ExecuteReader( );
				}
				else if( m_DataSource is SqlDataAdapter )
				{
					return ( m_DataSource as SqlDataAdapter ).SelectCommand.ExecuteReader( );
				}
				else if( m_DataSource is OracleDataAdapter )
				{
					return ( m_DataSource as OracleDataAdapter ).SelectCommand.ExecuteReader( );
				}
				else if( m_DataSource is OdbcDataAdapter )
				{
					reader = ( m_DataSource as OdbcDataAdapter ).SelectCommand.ExecuteReader( );
				}
			}
			catch( Exception e )
			{
				// A failing query is reported to the user in a message box and turns into a null
				// reader instead of an exception.
				MessageBox.Show( e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}

			return reader;
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		public DataSet GetScheme( )
		{
			switch( m_DataSourceType )
			{
				case ChartDataSourceType.DataAdapter:
					DataSet dataAdapterSet = new DataSet( );
					try
					{
						( m_DataSource as DbDataAdapter ).FillSchema( dataAdapterSet, SchemaType.Source );
					}
					catch( Exception e )
					{
						MessageBox.Show( e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
						return null;
					}
					return dataAdapterSet;
				case ChartDataSourceType.DataSet:
					return (DataSet)m_DataSource;
				default:
					return null;
			}
		}

		private void InitializeDataSource( object dataSource )
		{
			m_DataSource = dataSource;

			// DataSet is tested before DbDataAdapter; the two branches are exclusive, so the order
			// only sets which check runs first.
			if( m_DataSource is DataSet )
			{
				m_DataSourceType = ChartDataSourceType.DataSet;
			}
			else if( m_DataSource is DbDataAdapter )
			{
				m_DataSourceType = ChartDataSourceType.DataAdapter;
			}
			else
			{
				m_DataSourceType = ChartDataSourceType.None;
			}

			AttachToEvent( );
		}

		internal void ReAttachEvent( )
		{
			if( m_DataSourceType == ChartDataSourceType.DataSet )
			{
				DataSet dataSet = (DataSet)m_DataSource;
				if( dataSet.Tables.Count > 0 )
				{
					dataSet.Tables[ 0 ].RowChanged
						+= new DataRowChangeEventHandler( DataSource_RowChanged );
				}
			}
		}

		private void SortDataSeries( Chart chart )
		{
			m_ColumnCollection.Clear( );

			foreach( SeriesBase series in chart.m_Series )
			{
				// Only series whose m_bIsBind flag is set are collected; the collection is then
				// looked up by column name through m_Names and its indexer.
				foreach( DataSeries dataSerie in series.GetDataSeries( DataSeriesMask.All, DataSeriesMask.None, false ) )
				{
					if( dataSerie.m_bIsBind )
					{
						m_ColumnCollection.Add( dataSerie );
					}
				}
			}
		}

		private void UpdateChartFromDataAdapter( Chart chart )
		{
			IDbDataAdapter dataAdapter = m_DataSource as IDbDataAdapter;
			// An adapter without a select command or connection has nothing to fill from.
			if( ( dataAdapter.SelectCommand == null ) || ( dataAdapter.SelectCommand.Connection == null ) )
				return;
			// A connection already open (an adapter's Update raising RowUpdated) is left open.
			bool wasOpen = dataAdapter.SelectCommand.Connection.State == ConnectionState.Open;
			try
			{
				if( !wasOpen )
				{
					dataAdapter.SelectCommand.Connection.Open( );
				}

				IDataReader reader = GetReader( );
				if( reader != null )
				{
					//clean up old values
					m_ColumnCollection.CleanUpDataSeries( );

					//fill columns
					while( reader.Read( ) )
					{
						// The ordinal is looked up again for every row and every bound name, so a
						// name missing from the result set is skipped on each row.
						foreach( string name in m_ColumnCollection.m_Names )
						{
							// GetOrdinal throws for a name the query does not return: that column is skipped.
							int ordinal = -1;
							try
							{
								ordinal = reader.GetOrdinal( name );
							}
							catch( IndexOutOfRangeException )
							{
							}
							if( ordinal != -1 )
							{
								object value = reader.GetValue( ordinal );
								foreach( DataSeries dataSerie in m_ColumnCollection[ name ] )
								{
									// A series that does not accept the value's runtime type gets
									// nothing from that row, while other series bound to the same
									// column still receive it.
									if( dataSerie.IsCompatibleType( value.GetType( ) ) )
									{
										dataSerie.Add( value );
									}
								}
							}
						}
					}
					reader.Close( );
				}
			}
			catch( Exception )
			{

			}
			finally
			{
				// Only a connection that this method opened is closed, so a caller's open
				// connection keeps its state.
				if( !wasOpen )
				{
					dataAdapter.SelectCommand.Connection.Close( );
				}
			}
		}

		private void UpdateChartFromDataSet( Chart chart )
		{
			DataSet dataSet = (DataSet)m_DataSource;

			if( ( dataSet != null ) && ( dataSet.Tables.Count >= 1 ) )
			{
				DataTable dataTable = dataSet.Tables[ 0 ];
				DataColumn dataColumn = null;
				ArrayList dataSerieList = null;
				foreach( string name in m_ColumnCollection.m_Names )
				{
					dataColumn = dataTable.Columns[ name ];
					if( dataColumn != null )
					{
						dataSerieList = m_ColumnCollection[ name ];
						foreach( DataSeries dataSerie in dataSerieList )
						{
							// A series is cleared only when the column type is compatible, so an
							// incompatible series keeps its old values. Example: a 3-row table
							// whose "Sales" column is bound to two series, one compatible, gives
							// that series 3 values in row order and leaves the other unchanged.
							if( dataSerie.IsCompatibleType( dataColumn.DataType ) )
							{
								dataSerie.Clear( );
								for( int i = 0; i < dataTable.Rows.Count; i++ )
								{
									dataSerie.Add( dataTable.Rows[ i ][ dataColumn ] );
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		public object DataSource
		{
			get
			{
				return m_DataSource;
			}

			set
			{
				// This compares references, so assigning the same object again does not reclassify
				// it or subscribe a second time.
				if( m_DataSource != value )
				{
					InitializeDataSource( value );
				}
			}
		}
	}
}
