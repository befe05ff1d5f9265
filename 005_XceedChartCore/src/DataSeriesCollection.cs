using System;
using System.Collections;

using System.Data;
using System.Data.OleDb;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Collection of DataSeries.
	/// </summary>
	/// <remarks>
	/// <para> The DataSeriesCollection is a subclass of RebindableArrayList - therefore it extends the ArrayList class
	/// with rebind capabilities. This class provides all the benefits of the the ArrayList class. Refer to the
	///  documentation of these classes for the complete list of features. </para>
	/// </remarks>
	/// 
	/// <seealso cref="Xceed.Chart.Utilities.RebindableArrayList"/> 
	/// <seealso cref="System.Collections.ArrayList"/> 
		[ClassInterface(ClassInterfaceType.AutoDual)]
	[Serializable]
	public class DataSeriesCollection : RebindableArrayList
	{ 	
		/// <summary>
		/// Index into this list of the series whose values act as sort keys; the setter keeps it
		/// within 0..Count-1 at the time of setting, but removing series later can leave it out of
		/// range.
		/// </summary>
		private int m_nMasterDataSeries;
		
		/// <summary>
		/// Initializes a new instance of the DataSeriesCollection class. This constructor calls the constructor of the
		/// base class RebindableArrayList with typeof(DataSeries) as its parameter.
		/// </summary>
		/// 
		/// <remarks>
		/// <para> The default value of MasterDataSeries is 0.</para>
		/// </remarks>
		public DataSeriesCollection() : base( typeof( DataSeries ) )
		{
			m_nMasterDataSeries = 0;
		}
		
		
        /// <summary>
		/// Fills missing slots in data series by inserting default values for the corresponding type.
		/// </summary>
        public void Align()
        {
            // Pass one finds the longest series; pass two pads every shorter one up to that
            // length, so after this call all series have equal Count. An empty collection does
            // nothing.
            int nMaxLength = 0;
			foreach( DataSeries elem in this )
			{
				if( elem.Count > nMaxLength )
                    nMaxLength = elem.Count;
            }

			foreach( DataSeries elem in this ) 
			{
				if( elem.Count < nMaxLength )
                {
                    for( int i = elem.Count; i < nMaxLength; i++ )
                    {
                        // The pad value for each type matches the column default used in
                        // ExportToDataTable, so padded rows and new grid rows look the same. A
                        // type not listed here adds nothing and leaves the series short.
                        switch( elem.DataSeriesType )
                        {
                            case DataSeriesType.Double:
                                // A float is added for Double series; it is boxed as float, not
                                // double.
                                elem.Add( (float)0 );
                                break;
                            case DataSeriesType.Bool:
                                elem.Add( true );
                                break;
                            case DataSeriesType.String:
                                elem.Add( "" );
                                break;
                            case DataSeriesType.FillEffect:
                                elem.Add( new FillEffect( System.Drawing.Color.Red ) );
                                break;
                            case DataSeriesType.LineProperties:
                                elem.Add( new LineProperties( 1, System.Drawing.Color.Black ) );
                                break;
                            case DataSeriesType.CursorType:
                                elem.Add( CursorType.Arrow );
                                break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// An empty collection skips all checks, so a fill on an empty collection accepts a null
		/// column array and then reads nothing.
		/// </summary>
		private void CheckSeriesAndCollumns( Array arrColumnNames )
		{
			if( this.Count == 0 )
				return;
			
			if( arrColumnNames == null )
				throw new Exception( "The collumns array cannot be null" );

			if( arrColumnNames.Length == 0 )
				throw new Exception( "The collumns array cannot be empty" );

			// Column names map to series by position: name i fills series i, so the array must
			// have exactly one entry per series.
			if( arrColumnNames.Length != this.Count )
				throw new Exception( "collumns array size must mach number of data series contained in the collection" );
		}
		
		/// <summary>
		/// Empties every series before a fill so the fill replaces values rather than appending to
		/// them.
		/// </summary>
		private void CleanUpSeries()
		{
			for( int i = 0 ; i < this.Count; i++ )
				( (DataSeries) this[i] ).Clear();
		}
		
		
		/// <summary>
		/// Exports the Data Series into a DataTable.
		/// </summary>
		/// 
		/// <remarks>
		/// Exports the Data Series into a DataTable.
		/// </remarks>
		/// <param name='tableName'>The name of the datatable</param>
		public DataTable ExportToDataTable( string tableName )
		{
			// Throws unless all series have the same length; call Align first when lengths can
			// differ. With no series the length is 0 and the table has no columns or rows.
			int nLength = GetSafeSeriesLenght();

			DataTable table = new DataTable( tableName );

			foreach( DataSeries elem in this ) 
			{
				DataColumn column = null;
				// A series type not handled here leaves column null and the next line throws
				// NullReferenceException.
				switch( elem.DataSeriesType )
				{
					case DataSeriesType.Double:
						// Column names come from series names, so duplicate names make Columns.Add
						// throw; the grid checks HasDublicateSeriesNames before exporting for this
						// reason.
						column = table.Columns.Add( elem.Name, typeof( double ) );
						column.DefaultValue = (float) 0;
						break;
					case DataSeriesType.Bool:
						column = table.Columns.Add( elem.Name, typeof( bool ) );
						column.DefaultValue = true;
						break;
					case DataSeriesType.String:
						column = table.Columns.Add( elem.Name, typeof( string ) );
						column.DefaultValue = "";
						break;
					case DataSeriesType.FillEffect:
						column = table.Columns.Add( elem.Name, typeof( FillEffect ) );
						column.DefaultValue = new FillEffect( System.Drawing.Color.Red );
						break;
					case DataSeriesType.LineProperties:
						column = table.Columns.Add( elem.Name, typeof( LineProperties ) );
						column.DefaultValue = new LineProperties( 1, System.Drawing.Color.Black );
						break;
					case DataSeriesType.CursorType:
						column = table.Columns.Add( elem.Name, typeof( CursorType ) );
						column.DefaultValue = CursorType.Arrow;
						break;
				}
				column.ReadOnly = false;
			}

			for( int i = 0; i < nLength; i++ )
			{

				// Row values are in series order, which is also the column order added above.
				object[] objRow = new object[ this.Count ];
				for( int j = 0; j < this.Count; j++ )
				{
					DataSeries series = (DataSeries) this[j];
					objRow[ j ] = series[i];
				}
				table.Rows.Add( objRow );
			}

			return table;
		}

		/// <summary>
		/// Extracts a DataSeriesSubset
		/// </summary>
		/// 
		/// <remarks>
		/// The subset is extracted from every series in the collection.
		/// </remarks>
		/// <param name='subset'>The subset used to extract values</param>
		public void ExtractSubset( DataSeriesSubset subset )
		{
			foreach( DataSeries elem in this ) 
				elem.ExtractSubset( subset );
		}
		
		
		/// <summary>
		/// Fills the DataSeriesCollection from a DataReader.
		/// </summary>
		/// <remarks>
		/// Series and the provided reader should be ALL aligned, meaning that they should
		/// contain the same number of elements.
		/// </remarks>
		/// <param name='reader'>The data reader.</param>
		/// <param name='arrColumnNames'>The names of the colomns from which to extract data.</param>
		/// <exception cref="System.Exception">Conditions:<para><paramref name='reader'/> is null.-or-</para><para>Number of Data Series does not match <paramref name='arrColumnNames'/> length.-or-</para><para>Any of the DataSeries does not accept the colomn data types.</para></exception>
		public void FillFromDataReader( OleDbDataReader reader, string[] arrColumnNames )
		{
			if( reader == null )
				throw new Exception( "OleDBDataReader is not specified" );

			// Arguments are checked before the series are cleared, so a bad column array leaves
			// existing values untouched. Type errors found while reading are thrown after clearing
			// and leave the series partly filled.
			CheckSeriesAndCollumns( arrColumnNames );
			CleanUpSeries();
			
			while( reader.Read() )
			{
				// For each data series add an element to the data series associated with the corresponding column name
				for( int i = 0 ; i < arrColumnNames.Length ; i++ )
				{
					// The ordinal is looked up again for every row and column.
					int columnOrdinal = reader.GetOrdinal( (string) arrColumnNames.GetValue(i));
					object objValue = reader.GetValue( columnOrdinal );

					DataSeries srs = (DataSeries) this[i];
					// A database null comes back as DBNull, whose type the series must accept or
					// this throws.
					if( !srs.IsCompatibleType( objValue.GetType() ) )
						throw new Exception( "The series: " + srs.Name + " does not accept objects from type: " + objValue.GetType().ToString() );
						
					srs.Add( objValue );
				}
			}
		}

		/// <summary>
		/// Fills the DataSeriesCollection from a DataTable.
		/// </summary>
		/// <remarks>
		/// Series and the provided table should be ALL aligned, meaning that they should
		/// contain the same number of elements.
		/// </remarks>
		/// <param name='table'>The data table.</param>
		/// <param name='arrColumnNames'>The names of the colomns from which to extract data.</param>
		/// <exception cref="System.Exception">Conditions:<para><paramref name='table'/> is null.-or-</para><para>Number of Data Series does not match <paramref name='arrColumnNames'/> length.-or-</para><para>Any of the DataSeries does not accept the colomn data types.</para></exception>
		public void FillFromDataTable( DataTable table, string[] arrColumnNames )
		{
		
			if( table == null )
				throw new Exception( "DataTable is not specified" );             

			CheckSeriesAndCollumns( arrColumnNames );
			CleanUpSeries();
			
			// Ordinals are resolved and types checked once, before any row is read, so a bad
			// column or type throws while the series are still empty.
			int[] arrCollumns = new int[ arrColumnNames.Length ];
			for( int i = 0; i < arrColumnNames.Length; i++ )
			{
				int index = table.Columns.IndexOf( (string) arrColumnNames.GetValue(i) );

				if((index == -1))
					throw new Exception( "The specified collumn: " + (string) arrColumnNames.GetValue(i) + " is not a member of the data table" );

				DataSeries srs = (DataSeries) this[i];
				if( !srs.IsCompatibleType( table.Columns[ index ].DataType ) )

					throw new Exception( "The series: " + srs.Name + " does not accept objects from type: " + table.Columns[ index ].DataType.ToString() );

				arrCollumns[ i ] = index;
			}

			// Rows are walked in table order; each row adds one value to every series, which keeps
			// the series aligned.
			for( int j = 0; j < table.Rows.Count; j++ )
				for( int i = 0; i < arrCollumns.Length; i++ )
					( (DataSeries) this[i] ).Add( table.Rows[ j ][ arrCollumns[i] ] );
		}
				

		/// <summary>
		/// Fills the DataSeriesCollection from a DataView.
		/// </summary>
		/// <remarks>
		/// Series and the provided view should be ALL aligned, meaning that they should
		/// contain the same number of elements.
		/// </remarks>
		/// <param name='view'>The data view.</param>
		/// <param name='arrColumnNames'>The names of the colomns from which to extract data.</param>
		/// <exception cref="System.Exception">Conditions:<para><paramref name='view'/> is null.-or-</para><para>Number of Data Series does not match <paramref name='arrColumnNames'/> length.-or-</para><para>Any of the DataSeries does not accept the colomn data types.</para></exception>
		public void FillFromDataView( DataView view, string[] arrColumnNames )
		{
			if( view == null )
				throw new Exception( "DataView is not specified" );             

			CheckSeriesAndCollumns( arrColumnNames );
			CleanUpSeries();

			int[] arrCollumns = new int[ arrColumnNames.Length ];
			for( int i = 0; i < arrColumnNames.Length; i++ )
			{
				int index = view.Table.Columns.IndexOf( (string) arrColumnNames.GetValue(i) );

				if( index == -1 )
					throw new Exception( "The specified collumn: " + (string) arrColumnNames.GetValue(i) + " is not a member of the data table" );

				DataSeries srs = (DataSeries) this[i];
				if( !srs.IsCompatibleType( view.Table.Columns[ index ].DataType ) )
					throw new Exception( "The series: " + srs.Name + " does not accept objects from type: " + view.Table.Columns[ index ].DataType.ToString() );

				arrCollumns[ i ] = index;
			}

			// Rows are walked in view order, so the view's sort and filter decide which rows are
			// read and in what order.
			for( int j = 0; j < view.Count; j++ )
				for( int i = 0; i < arrCollumns.Length; i++ )
					( (DataSeries) this[i] ).Add( view[ j ].Row[ arrCollumns[i] ] );
		}

		/// <summary>
		/// Finds a DataSeries in the collection by name.
		/// </summary>
		/// <remarks>
		/// Use this function to find if a DataSeries object exists in the collection.
		/// This functions returns null if the DataSeries does not exist.
		/// </remarks>
		/// <param name='sName'>The name.</param>
		public DataSeries FindByName( string sName )
		{
			// Returns the first series with that name, or null; the comparison is ordinal and
			// case-sensitive.
			foreach( DataSeries elem in this ) 
				if( elem.Name == sName )
					return elem;
					
			return null;

		}
		
		/// <summary>
		/// Returns the common length of all series, or throws if any differ; returns 0 for an empty
		/// collection.
		/// </summary>
		private int GetSafeSeriesLenght()
		{
			// find the size of the data table
			bool bFirst = true;
			int nLength = 0;
			for( int i = 0; i < this.Count; i++ )
			{
				DataSeries elem = (DataSeries) this[i];
				if( bFirst )
				{
					nLength = elem.Count;
					bFirst = false;
						
				}
				else
				{
					if( ( (DataSeries) this[i] ).Count != nLength )
					{
						throw new Exception( "The specified data series must have the same size" );
					};
				};
			};

			return nLength;

		}
		
		
		/// <summary>
		/// Compares each pair of series by name; O(n²) over the series count.
		/// </summary>
		internal bool HasDublicateSeriesNames()
		{
			for( int i = 0; i < this.Count; i++ )
			{
				DataSeries srs = (DataSeries) this[i];
				for( int j = 0; j < this.Count; j++ )
				{
					if( i != j )
					{
						DataSeries srs1 = (DataSeries) this[j];
						if( srs.Name == srs1.Name )
							return true;
					}
				}
			}
			return false;
		}
		
		
		/// <summary>
		/// Determines if all the series in the collection are aligned.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This function checks if all the series in the collection have the same number of elements.
		/// This function returns true if all the series contain the same number of elements.</para>
		/// </remarks>
		public bool IsAligned()
		{
			// find the size of the data table
			bool bFirst = true;
			int nLength = 0;
			for( int i = 0; i < this.Count; i++ )
			{
				DataSeries elem = (DataSeries) this[i];
				if( bFirst )
				{
					nLength = elem.Count;
					bFirst = false;
				}
				else
				{
					if( elem.Count != nLength )
						return false;
				};
			};

			return true;
		}
		
		
		/// <summary>
		/// Removes the values in the DataSeries using a DataSeriesSubset.
		/// </summary>
		/// <param name='subset'>The subset.</param>
		public void RemoveSubset( DataSeriesSubset subset )
		{
			foreach( DataSeries elem in this ) 
				elem.RemoveSubset( subset );
		}
		
		
		/// <summary>
		/// Sorts all the series in the collection.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This overload of the funtions sorts the series in the collection using the default comparer.
		/// The master data series acts as a reference once it is sorted all the other series in the list
		/// will be re-sorted accordingly. </para>
		/// <para>In order to use this function you must first set the MasterDataSeries property to be the index 
		/// of the data series that contains the key for the comparer.</para>
		/// </remarks>
		/// <param name='order'>Specifies the order for sorting.</param>
		/// 
		/// <seealso cref="Xceed.Chart.Core.DataSeriesSortOrder"/> 
		/// <exception cref="System.Exception">The master data series index is invalid or the master data series is not of type Double or String.</exception>
		public void Sort( DataSeriesSortOrder order )
		{
			// The key type is checked here because Comparer.Default throws on values that do not
			// implement IComparable.
			if( m_nMasterDataSeries < 0 || m_nMasterDataSeries >= this.Count )
				throw new Exception( "Invalid master data series index" );

			DataSeries srsMaster = (DataSeries) this[ m_nMasterDataSeries ];

			if( ( srsMaster.DataSeriesType != DataSeriesType.Double ) && ( srsMaster.DataSeriesType != DataSeriesType.String ) )
				throw new Exception( "The type of the master data series must be Double or String in order to use the default Sort operation" );
			
			Sort( order, Comparer.Default );

		}

		/// <summary>
		/// Sorts all the series in the collection using the provided comparer
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This overload of the funtions sorts the series in the collection using the comparer provided.
		/// The master data series acts as a reference once it is sorted all the other series in the list
		/// will be re-sorted accordingly.</para>
		/// <para>In order to use this function you must first set the MasterDataSeries property to be the index 
		/// of the data series that contains the key for the comparer.</para>
		/// </remarks>
		/// <param name='order'>Specifies the order for sorting.</param>
		/// <param name='comparer'>Used to compare represented keys.</param>
		/// 
		/// <exception cref="System.Exception">The master data series index is invalid, the comparer is null or the series have different sizes.</exception>
		public void Sort( DataSeriesSortOrder order, IComparer comparer )
		{
			// An empty collection returns before the comparer and index checks, so a null comparer
			// is accepted then.
			if( this.Count == 0 )
				return;

			if( comparer == null )
				throw new Exception( "The comparer cannot be null" );

			if( m_nMasterDataSeries < 0 || m_nMasterDataSeries >= this.Count )
				throw new Exception( "Invalid master data series index" );

			//all the dataseries must have the same length
			int nLen = GetSafeSeriesLenght();


			// Bubble sort: passes repeat until a whole pass makes no swap. Equal keys are never
			// swapped, so their original order is kept. Cost is O(n²) in the series length.
			bool bIsSortedLess = true;
			while( bIsSortedLess )
			{
				bIsSortedLess = false;
			
				//take in account the master dataseries
				DataSeries srsMaster = (DataSeries)  this[m_nMasterDataSeries];
			
				for( int i = 1; i < nLen; i++ )
				{
					object obj1 = srsMaster[i];
					object obj2 = srsMaster[i-1];

					int nCompare = comparer.Compare( obj1, obj2 );
			
					if( nCompare != 0 )
					{
						//make sure we sorted in the right order
						if( nCompare < 0 && order == DataSeriesSortOrder.Ascending || 
							nCompare > 0 && order == DataSeriesSortOrder.Descending )
						{
							//swap obj1 with obj2
							srsMaster[i] = obj2;
							srsMaster[i-1] = obj1;
							
							// Every other series swaps the same two positions so each row stays
							// together with its key.
							for( int j = 0; j < this.Count; j++ )
							{
								if( j != m_nMasterDataSeries )
								{
									DataSeries srs = (DataSeries) this[j];
									obj1 = srs[i];
									srs[i] = srs[i-1];
									srs[i-1] = obj1;
								}
							}

							bIsSortedLess = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the master data series index.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>The master data series index is required when using the Sort functions. The master 
		/// data series represents the series that is used as keys for sorting  in the list.</para>
		/// </remarks>
		/// 
		/// <value>The master data series index</value>
		public int MasterDataSeries
		{
			get
			{
				return m_nMasterDataSeries;
			}
			set
			{
				// Checked against the current Count, so add the series before setting this index.
				if( value < 0 || value >= this.Count )
					throw new Exception( "Invalid data series index" );

				m_nMasterDataSeries = value;
			}
		}
	}
   
}
