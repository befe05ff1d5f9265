/*
 * Groups data series by column name using two parallel lists. The name at index i owns the list of
 * series at the same index in m_DataSeries, so the two lists must always change together.
 */
using System;
using System.Collections;

namespace Xceed.Chart.Core
{
	#region ColumnCollection class

	/// <exclude />
	internal class ColumnCollection
	{
		#region Internal Members

		internal ArrayList m_DataSeries = new ArrayList ();
		internal ArrayList m_Names = new ArrayList ();

		#endregion

	#region Public Methods

		/// <summary>
		/// A series whose column name is already known joins that column's list. A new name appends
		/// both a name entry and a one-item list, so both lists grow by one.
		/// </summary>
		public void Add (DataSeries dataSeries)
		{
			int nIndex;

			// search in the collection for the column data
			if (m_Names.Contains (dataSeries.m_sColumnName))
			{
				nIndex = m_Names.IndexOf (dataSeries.m_sColumnName);
				((ArrayList) m_DataSeries[nIndex]).Add (dataSeries);
			}
			else
			{
				m_Names.Add (dataSeries.m_sColumnName);
				ArrayList TempArray = new ArrayList ();
				TempArray.Add (dataSeries);
				m_DataSeries.Add (TempArray);
			}
		}

		/// <summary>
		/// Empties each series but keeps the series and the column groups; Clear removes the groups
		/// themselves.
		/// </summary>
		public void CleanUpDataSeries ()
		{
			foreach (ArrayList DataSeriesColumn in m_DataSeries)
			{
				foreach (DataSeries srs in DataSeriesColumn)
				{
					srs.Clear ();
				}
			}
		}

		public void Clear ()
		{
			m_Names.Clear ();
			m_DataSeries.Clear ();
		}

		#endregion

	#region Public Properties

		/// <summary>
		/// Returns the series list for a column, or null when the name is unknown.
		/// </summary>
		public ArrayList this[string key]
		{
			get
			{
				int nIndex = m_Names.IndexOf (key);
				if (nIndex == -1)
				{
					return null;
				}
				return (System.Collections.ArrayList) m_DataSeries[nIndex];
			}
		}

		#endregion

	}

	#endregion

}
