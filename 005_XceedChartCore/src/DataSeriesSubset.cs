using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using System.Collections;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Specifies a Subset for a list of values.
	/// </summary>
	/// 
	/// <remarks>
	/// <para>A DataSeriesSubset represents an enumeration of indicies. A subset is composed of
	/// indexes and index ranges. For example 12-48 represents all indexes between 12 and 48 included.
	/// Using this object you can easily access a subset of any list of values that implements
	/// the IList interface. </para>
	/// <para>DataSeriesSubsets are heavily used in Xceed for many operations that involve
	/// defining a range of elements in a series. Think of a DataSeries ( a list of double values )
	/// and all the many statistical operations that are performed on this series, the MinimumValue,
	/// the MaximumValue, The Mean, the Median ... all of these features need to be restricted
	/// to subset of this dataseries in some cirmustances.</para>
	/// <para>DataSeriesSubset can be combined, intersected or subtracted to create more complicated ranges of values.</para>
	/// </remarks>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Editor( typeof( ObjectEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[Serializable]
	public class DataSeriesSubset : IEnumerable, ICloneable, IUserControlSupport
	{
		/// <summary>
		/// Initializes a new instance of the DataSeriesSubset class.
		/// </summary>
		public DataSeriesSubset()
		{
		}
		
		
		/// <summary>
		/// Adds a single value to the subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>The specified index will be added to the subset if it does not exist. If the index
		/// does exist then nothing will happen. Once added, the ranges of the subset are sorted and
		/// adjacent or overlapping ranges are merged.</para>
		/// </remarks>
		/// 
		/// <param name='index'>A single index to add to this subset.</param>
		/// <exception cref="System.ArgumentException">index specified is less than 0.</exception>
		public void AddIndex( int index )
		{
			if( index < 0 )
				throw new ArgumentException( "index must be greater than 0" );
			
			// add this item only if it does not exist already .. this will make the enumerator
			// faster and more efficient.
			if( !Contains( index ) )
			{
				m_arrBegin.Add( index );
				m_arrEnd.Add( index );
				Compress();
			}
		}

		internal void AddIndexNoCompress( int index )
		{
			m_arrBegin.Add( index );
			m_arrEnd.Add( index );
		}


		/// <summary>
		/// Adds a range of indexes to the subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>The range is specified in seperate indexes for beginning and end. Once added, the ranges
		/// of the subset are sorted and adjacent or overlapping ranges are merged. For example
		/// if the range is ( 5, 8 ) the string representation will be "5-8".</para>
		/// </remarks>
		/// 
		/// <param name='beginIndex'>The starting index of the range.</param>
		/// <param name='endIndex'>The ending of the range.</param>
		/// 
		/// <exception cref="System.ArgumentException">Conditions: <para><paramref name='beginIndex'/> is less than 0.-or-</para><para><paramref name='endIndex'/> is less than <paramref name='beginIndex'/>.</para></exception>
		public void AddRange( int beginIndex, int endIndex )
		{
			if( beginIndex < 0 )
				throw new ArgumentException( "Begin index must be greater than 0" );
			
			if( endIndex < beginIndex )
				throw new ArgumentException( "End index must be greater than begin index" );

			m_arrBegin.Add( beginIndex );
			m_arrEnd.Add( endIndex );
			Compress();
		}


		/// <summary>
		/// Removes all the indicies in the subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This method removes all the indices from the index list. The contents of the string representation
		/// of this DataSeriesSubset object are deleted (empty string). The DataSeriesSubset can now be
		/// modified to create a new subset.</para>
		/// </remarks> 
		/// <seealso cref="AddIndex"/>
		/// <seealso cref="AddRange"/>
		public void Clear()
		{
			m_arrBegin.Clear();
			m_arrEnd.Clear();
		}


        /// <summary>
        /// 
        /// Creates a copy of the subset.
        /// 
        /// <remarks>
        /// The cloned instance can safely be modified independently
        /// of the original instance.
        /// </remarks>
        /// 
        /// </summary>
        /// <returns>
        /// 
        /// 
        /// A copy of the subset.
        /// 
        /// 
        ///  
        /// 
        /// </returns>
		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			return (DataSeriesSubset)replicator.Replicate( this );
		}


		/// <summary>
		/// Combines the subset with another subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This is a union operation. This operation will add all the indexes in the subset
		/// provided without duplicating any existing indexes. Once combined the indexes 
		/// are made compact, adjacent or overlapping ranges are merged ( 0-1 and 1-2 result in 0-2 ). </para>
		/// </remarks> 
		/// 
		/// <param name='subset'>The subset.</param>
		public void Combine( DataSeriesSubset subset )
		{
			IEnumerator ie = subset.GetEnumerator();
			while( ie.MoveNext() )
			{
				if( !Contains( (int)ie.Current ) )
					AddIndexNoCompress( (int)ie.Current );
			}

			Compress();
		}


		/// <summary>
		/// Sorts the ranges by begin, then merges each range with the ones after it that overlap or
		/// touch it, e.g. 1-3, 4-6, 5-9 becomes 1-9. The inner loop has no increment because
		/// RemoveAt moves the next range into slot j.
		/// </summary>
		internal void Compress()
		{
			Sort();

			for( int i = 0; i < m_arrBegin.Count - 1; i++ )
			{
				for( int j = i + 1; j < m_arrBegin.Count; )
				{
					// Ranges touch when one ends just before the next begins; 3 and 4 merge, but 3
					// and 5 stay apart.
					if( (int)m_arrEnd[i] < (int)m_arrBegin[j] - 1 )
						break;

					if( (int)m_arrEnd[i] < (int)m_arrEnd[j] )
						m_arrEnd[i] = m_arrEnd[j];

					m_arrBegin.RemoveAt( j );
					m_arrEnd.RemoveAt( j );
				}
			}
		}


		/// <summary>
		/// Determines if the subset contains an index.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This function is useful if you want to check if the subset contains
		/// an index before calling RemoveIndex or RemoveRange. </para>
		/// </remarks>
		/// 
		/// <param name='index'>The index to look for.</param>
		/// 
		/// <returns>True if the specified index is contained or false otherwise.</returns>
		public bool Contains( int index )
		{
			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				if( index >= (int)m_arrBegin[i] && index <= (int)m_arrEnd[i] )
					return true;
			}

			return false;
		}


		/// <summary>
		/// Copies the contents of this subset from another subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>The ranges of the source replace the ranges of this subset.</para>
		/// </remarks>
		/// 
		/// <param name='sourceSubset'>A DataSeriesSubset to be copied.</param>
		public void FromSubset( DataSeriesSubset sourceSubset )
		{
			m_arrBegin = (ArrayList)sourceSubset.m_arrBegin.Clone();
			m_arrEnd = (ArrayList)sourceSubset.m_arrEnd.Clone();
		}


		/// <summary>
		/// Returns an enumerator object used to iterate through the indexes of the subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This function is used for iterating through the values in the subset. If the subset
		/// is "1,2,4" then an iteration yields 1, 2, 4. If the subset is "1,8-11,22"
		/// then the iteration yields 1, 8, 9, 10, 11, 22.</para>
		/// </remarks>
		public IEnumerator GetEnumerator()
		{
			return new DataSeriesSubsetEnumerator( this );
		}


		/// <summary>
		/// Gets the user control.
		/// </summary>
		/// 
		/// <returns>A new Subset User control.</returns>
		public UserControlBase GetUserControl()
		{
			return new DataSeriesSubsetUserControl();
		}


		/// <summary>
		/// Intersects the subset with another subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This function performs an intersection operation on 2 DataSeriesSubset objects.
		/// After this function completes this subset will contain a list that is the value
		/// of itself intersected by the subset provided as a parameter. For example if
		/// this subset contains "1,2,4,8-12,99" and the parameter subset
		/// contains "4,9,10,15-60" the result will be "4,9,10". </para>
		/// </remarks>
		/// 
		/// <param name='subset'>A DataSeriesSubset to intersect with this subset.</param>
		public void Intersect( DataSeriesSubset subset )
		{
			// save the current values into memory.
			DataSeriesSubset tempColl = new DataSeriesSubset();
			// Works on a copy because this subset is cleared and rebuilt below.
			tempColl.FromSubset( this );

			// clear this list.
			Clear();

			// go through all the values and add only the ones that intersect.
			IEnumerator ie = tempColl.GetEnumerator();
			while( ie.MoveNext() )
			{
				if( subset.Contains( (int)ie.Current ) )
					AddIndexNoCompress( (int)ie.Current );
			}

			Compress();
		}

        
		/// <summary>
		/// Removes a single index from this subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This function removes a single index from the subset. If the index lies inside
		/// a range, the range is split in two.</para>
		/// </remarks>
		/// 
		/// <param name='index'>A single index to remove.</param>
		public void RemoveIndex( int index )
		{
			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				int begin = (int)m_arrBegin[i];
				int end = (int)m_arrEnd[ i ];

				// Splits the matching range into the part below index and the part above it. The
				// new parts are appended at the end and then sorted back into place.
				if( index >= begin && index <= end )
				{
					if( begin == end )
					{
						m_arrBegin.RemoveAt( i );
						m_arrEnd.RemoveAt( i );
						return;
					}
					else
					{
						if( index > begin )
						{
							// Adding before RemoveAt keeps i pointing at the original range, so
							// its begin and end can still be read.
							m_arrBegin.Add( m_arrBegin[ i ] );
							m_arrEnd.Add( index - 1 );
						}

						if( index < end )
						{
							m_arrBegin.Add( index + 1 );
							m_arrEnd.Add( m_arrEnd[ i ] );
						}

						m_arrBegin.RemoveAt( i );
						m_arrEnd.RemoveAt( i );
						Sort();
					}
				}
			}
		}


		/// <summary>
		/// Removes a range from this subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This function removes a range from this subset. Ranges of the subset that
		/// overlap the removed range are shortened or split.</para>
		/// <para>The range is specified in seperate indexes for beginning and end.</para>
		/// </remarks>
		/// 
		/// <param name='beginIndex'>The starting index of the range.</param>
		/// <param name='endIndex'>The ending of the range.</param>
		/// 
		/// <exception cref="System.ArgumentException">Conditions: <para><paramref name='beginIndex'/> is less than 0.-or-</para><para><paramref name='endIndex'/> is less than <paramref name='beginIndex'/>.</para></exception>
		public void RemoveRange( int beginIndex, int endIndex )
		{
			if( beginIndex < 0 )
				throw new ArgumentException( "Begin index must be greater than 0" );
			
			if( endIndex < beginIndex )
				throw new ArgumentException( "End index must be greater than begin index" );

			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				// Do the ranges intersect?
				if( ( (int)m_arrBegin[i] <= endIndex && (int)m_arrEnd[i] >= beginIndex ) )
				{
					// yes, now find out where exactly
					if( beginIndex <= (int)m_arrBegin[i] )
					{
						// the removed range covers the start of this range
						if( endIndex >= (int)m_arrEnd[i] )
						{
							// remove this range
							m_arrBegin.RemoveAt( i );
							m_arrEnd.RemoveAt( i );
							// compensate for the removal
							i--;
						}
						else
						{
							// move the begin index up
							m_arrBegin[i] = endIndex + 1;
						}
					}
					else
					{
						// the removed range starts inside this range
						if( (int)m_arrEnd[i] <= endIndex )
						{
							// past the lower end
							m_arrEnd[i] = beginIndex - 1;
						}
						else
						{
							// split
							m_arrBegin.Insert( i + 1, endIndex + 1 );
							// Reads the old end at slot i before it is shortened on the next line.
							m_arrEnd.Insert( i + 1, m_arrEnd[i] );
							m_arrEnd[i] = beginIndex - 1;
							// compensate
							i++;
						}
					}
				}
			}
		}
		

		/// <summary>
		/// Bubble sort on begin; the end values are swapped with them so each pair stays together.
		/// </summary>
		internal void Sort()
		{
			//bubble sort
			bool bIsSortedLess = true;

			while( bIsSortedLess )
			{
				bIsSortedLess = false;
			
				for( int i = 1; i < m_arrBegin.Count; i++ )
				{
					if( (int)m_arrBegin[i] < (int)m_arrBegin[i-1] )
					{
						int tempSwap = (int)m_arrBegin[i];

						m_arrBegin[i] = m_arrBegin[i-1];
						m_arrBegin[i-1] = tempSwap;

						tempSwap = (int)m_arrEnd[i];
						m_arrEnd[i] = m_arrEnd[i-1];
						m_arrEnd[i-1] = tempSwap;
						bIsSortedLess = true;
					}
				}
			}
		}
		
		
		/// <summary>
		/// Subtructs the subset from another subset.
		/// </summary>
		/// 
		/// <remarks>
		/// <para>This function performs a subtraction operation on 2 DataSeriesSubset objects.
		/// After this function completes this subset will contain a list that is the value
		/// of itself subtracted by the subset provided as a parameter. For example if
		/// this subset contains "1,2,4,8-12,99" and the parameter subset
		/// contains "4,9,10,15-60" the result will be "1,2,8,11,12,99". </para>
		/// </remarks>
		/// 
		/// <param name='subset'>A DataSeriesSubset to subtract from this subset.</param>
		public void Subtract( DataSeriesSubset subset )
		{
			// save the current values into memory.
			DataSeriesSubset tempColl = new DataSeriesSubset();
			tempColl.FromSubset( this );

			// clear this list.
			Clear();

			// go through all the values and add only the ones not contained in the other subset.
			IEnumerator ie = tempColl.GetEnumerator();
			while( ie.MoveNext() )
			{
				if( !subset.Contains( (int)ie.Current ) )
					AddIndexNoCompress( (int)ie.Current );
			}

			Compress();
		}


		/// <summary>
		/// Re-create the string representation of this subset.
		/// </summary>
		/// 
		/// <returns>A string containing the indexes and ranges of this subset separated by commas.</returns>
		public override string ToString()
		{
			// Joins single indexes and ranges with commas, e.g. ranges 1-1, 8-11 give "1,8-11"; an
			// empty subset gives "".
			string s = "";

			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				if( (int)m_arrBegin[i] == (int)m_arrEnd[i] )
					s += ( (int)m_arrBegin[i] ).ToString();
				else 
					s += ((int)m_arrBegin[i]).ToString() + "-" + ((int)m_arrEnd[i]).ToString();

				if( i != m_arrBegin.Count - 1 )
					s += ",";
			}

			return s;
		}


		//privates
		/// <exclude/>
		internal ArrayList m_arrBegin = new ArrayList();
		/// <exclude/>
		internal ArrayList m_arrEnd = new ArrayList();

	}

	/// <summary>
	/// Supports a simple iteration over the indexes in the subset.
	/// </summary>
	/// 
	/// <remarks>
	/// <para>The enumerator walks through the ranges of the subset in order and yields every
	/// index of each range. It is used internally by the DataSeriesSubset object.</para>
	/// </remarks>
		[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DataSeriesSubsetEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Initializes a new instance of the DataSeriesSubsetEnumerator class.
		/// </summary>
		/// <param name='subset'>A DataSeriesSubset to be traversed.</param>
		public DataSeriesSubsetEnumerator( DataSeriesSubset subset )
		{
			// The enumerator reads the subset's lists as it goes, so changing the subset during
			// enumeration changes what it yields.
			m_Subset = subset;
			Reset();
		}


		/// <summary>
		/// 
		/// Advances the enumerator to the next index of the subset.
		/// 
		/// <remarks>
		/// <para>Use this function to iterate over the contents of the indecies of a subset. This
		/// enumerator will iterate over all the indecies in the range and move to the next range
		/// until all the indicies are read out.
		/// </para>
		/// </remarks>
		/// 
		/// </summary>
		/// <returns>Returns true if the enumerator has successfully advanced to the next index; false if the enumerator is at the end of the enumeration.</returns>
		public bool MoveNext()
		{
			// A range index of -1 means enumeration has not started; the first call moves to the
			// begin of the first range.
			if( m_nRangeIndex == -1 )
			{
				// is there any stuff at all in the subset?
				if( m_Subset.m_arrBegin.Count == 0 )
					return false;

				// we got the start of enumeration
				// start the first range
				m_nRangeIndex = 0;
				m_nIndex = (int)m_Subset.m_arrBegin[ 0 ];

				return true;
			}
			else
			{
				// we are in the middle of enumerating the current range
				if( m_nIndex + 1 > (int) m_Subset.m_arrEnd[ m_nRangeIndex ] )
				{
					// end of current range, move to the next range, if it exists
					if( m_nRangeIndex + 1 > m_Subset.m_arrBegin.Count - 1 )
					{
						// no more ranges, return false
						return false;
					}
					else
					{
						// move to next range, start at beginning for this range
						m_nRangeIndex++;
						m_nIndex = (int)m_Subset.m_arrBegin[ m_nRangeIndex ];

						return true;
					}
				}
				else
				{
					// just move forward in the range by one index
					m_nIndex++;
					return true;
				}
			}
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first index in the subset.
		/// </summary>
		public void Reset()
		{
			m_nIndex = -1;
			m_nRangeIndex = -1;
		}


		/// <summary>
		/// Gets the current index in the DataSeriesSubset.
		/// </summary>
		/// 
		/// <value>
		/// Gets the current index in the DataSeriesSubset.
		/// </value>
		/// 
		public object Current
		{
			get
			{
				// Before the first MoveNext this returns -1.
				return m_nIndex;
			}
		}

		

		//privates
		private int m_nIndex;
		private int m_nRangeIndex;
		private DataSeriesSubset m_Subset;
	}
}
