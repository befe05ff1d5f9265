/*
 * Holds X, Y and Z as three Double data series for one surface, named after a series index.
 * SetSize grows or shrinks all three together so they keep equal length. The parameterless
 * constructor leaves them null.
 */
using System;
using System.ComponentModel;

namespace Xceed.Chart.Core
{
	[Serializable]
	internal class SurfaceDataSeries
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public SurfaceDataSeries()
		{
		}

		internal SurfaceDataSeries( int nSeriesIndex )
		{
			// For example, index 2 gives series named "Y2", "X2" and "Z2".
			string sSeriesIndex = nSeriesIndex.ToString();

			m_ValuesY = new DataSeries( DataSeriesType.Double, "Y" + sSeriesIndex, DataSeriesMask.Values );
			m_ValuesX = new DataSeries( DataSeriesType.Double, "X" + sSeriesIndex, DataSeriesMask.XValues );
			m_ValuesZ = new DataSeries( DataSeriesType.Double, "Z" + sSeriesIndex, DataSeriesMask.ZValues );
		}

		internal void SetSize( int nSize )
		{
			// The Y count is the reference length. Growing appends zeros to all three series, and
			// shrinking removes the same tail range from each.
			if ( nSize != m_ValuesY.Count )
			{
				if ( nSize > m_ValuesY.Count )
				{
					do
					{
						m_ValuesY.Add( 0 );
						m_ValuesX.Add( 0 );
						m_ValuesZ.Add( 0 );
					} while ( nSize > m_ValuesY.Count );
				}
				else
				{
					int nCountToRemove = m_ValuesY.Count - nSize;
					m_ValuesY.RemoveRange( nSize, nCountToRemove );
					m_ValuesX.RemoveRange( nSize, nCountToRemove );
					m_ValuesZ.RemoveRange( nSize, nCountToRemove );
				}
			}
		}

		internal DataSeries m_ValuesX;
		internal DataSeries m_ValuesY;
		internal DataSeries m_ValuesZ;
	}
}
