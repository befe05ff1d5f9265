using System;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// A grid of elevation values. Each row along Z is a DataSeries of doubles with GridSizeX
  /// entries.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class GridSurfaceData : ICloneable
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public GridSurfaceData()
    {
    }

    /// <summary>
    /// Clears the data from the GridSurfaceData.
    /// </summary>
    public void Clear()
    {
      // Only the X size and the rows are reset; cloned or shared series objects are not otherwise
      // modified.
      m_nSizeX = 0;
      m_arrSeries.Clear();
    }

    /// <summary>
    /// Performs a deep clone on the series.
    /// </summary>
    /// <returns>Returns the series clone</returns>
    public object Clone()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();

      return (GridSurfaceData)replicator.Replicate(this);
    }

    /// <summary>
    /// Returns the largest value over all rows, ignoring rows with no maximum. If no row has a
    /// value, it returns 0.
    /// </summary>
    internal double GetMaxY()
    {
      double retVal = 0;
      bool bFirstTime = true;

      foreach( DataSeries ds in this.m_arrSeries )
      {
        object oMax = ds.GetMaxValueDbl();

        if( oMax != System.DBNull.Value )
        {
          double value = CommonFunctions.ToDouble( oMax );

          if( bFirstTime )
          {
            retVal = value;
            bFirstTime = false;
          }
          else if( value > retVal )
            retVal = value;
        }
      }

      if( bFirstTime )
        return 0;

      return retVal;
    }

    /// <summary>
    /// Returns the smallest value over all rows. If no row has a value, it returns 0, the same as
    /// GetMaxY.
    /// </summary>
    internal double GetMinY()
    {
      double retVal = 0;
      bool bFirstTime = true;

      foreach( DataSeries ds in this.m_arrSeries )
      {
        object oMin = ds.GetMinValueDbl();

        if( oMin != System.DBNull.Value )
        {
          double value = CommonFunctions.ToDouble( oMin );

          if( bFirstTime )
          {
            retVal = value;
            bFirstTime = false;
          }
          else if( value < retVal )
            retVal = value;
        }
      }

      if( bFirstTime )
        return 0;

      return retVal;
    }

    /// <summary>
    /// Gets a value from the GridSurfaceData
    /// </summary>
    /// <param name="indexX">Specifies the index X of the value to get.</param>
    /// <param name="indexZ">Specifies the index Z of the value to get.</param>
    /// <returns>Returns the value.</returns>
    public object GetValue( int indexX, int indexZ )
    {
      // indexZ selects the row and indexX the column; no bounds check is done here, so the
      // collections' own indexing decides what happens on a bad index.
      DataSeries ds = (DataSeries)this.m_arrSeries[ indexZ ];

      return ds[ indexX ];
    }

    internal bool HasNoSegments()
    {
      // At least 2 points on each axis are needed to form a surface cell.
      return ( ( GridSizeX <= 1 ) || ( GridSizeZ <= 1 ) );
    }

    /// <summary>
    /// An empty collection resets the grid to 0 by 0. Otherwise the collection is aligned first, so
    /// the X size taken from the first series holds for every row.
    /// </summary>
    internal void SetDataSeries( DataSeriesCollection dataSeriesCollection )
    {
      if( dataSeriesCollection.Count == 0 )
      {
        SetGridSize( 0, 0 );
        return;
      }

      if( !dataSeriesCollection.IsAligned() )
        dataSeriesCollection.Align();

      this.m_nSizeX = ( (DataSeries)dataSeriesCollection[ 0 ] ).Count;

      m_arrSeries.Clear();
      foreach( DataSeries ds in dataSeriesCollection )
      {
        // Only Values-masked series become rows; other series are dropped, so GridSizeZ may be
        // less than the collection count.
        if( ds.m_DataSeriesMask == DataSeriesMask.Values )
          m_arrSeries.Add( ds );
      }
    }

    private void SetDataSeriesSize( DataSeries ds, int nSize )
    {
      // Rows are padded with zeros or truncated from the end. For example, a row of 3 resized to 5
      // gets two zeros appended.
      if( nSize != ds.Count )
      {
        if( nSize > ds.Count )
        {
          do
          {
            ds.Add( 0 );
          } while( nSize > ds.Count );
        }
        else
          ds.RemoveRange( nSize, ( ds.Count - nSize ) );
      }
    }

    /// <summary>
    /// Sets the grid size for the GridSurfaceData.
    /// </summary>
    /// <param name="sizeX">Specified the number of horizontal elements for normal grids.</param>
    /// <param name="sizeZ">Specified the number of horizontal elements for lateral grids.</param>
    public void SetGridSize( int sizeX, int sizeZ )
    {
      // Negative sizes are treated as 0.
      sizeX = Math.Max( 0, sizeX );
      sizeZ = Math.Max( 0, sizeZ );

      this.m_nSizeX = sizeX;

      if( sizeZ < m_arrSeries.Count )
      {
        m_arrSeries.RemoveRange( sizeZ, ( m_arrSeries.Count - sizeZ ) );

        foreach( DataSeries ds in m_arrSeries )
          SetDataSeriesSize( ds, sizeX );
      }
      else
      {
        // New rows are named by their index. For example, growing from 2 rows to 4 adds rows named
        // "2" and "3".
        int nName = m_arrSeries.Count;
        while( sizeZ > m_arrSeries.Count )
        {
          m_arrSeries.Add( new DataSeries( DataSeriesType.Double, nName.ToString(), DataSeriesMask.Values ) );
          nName++;
        }

        foreach( DataSeries ds in m_arrSeries )
          SetDataSeriesSize( ds, sizeX );
      }
    }

    /// <summary>
    /// Sets a value in the GridSurfaceData.
    /// </summary>
    /// <param name="indexX">Specifies the index X of the value to set.</param>
    /// <param name="indexZ">Specifies the index Z of the value to set.</param>
    /// <param name="elevation">Specifies the value to set.</param>
    public void SetValue( int indexX, int indexZ, Object elevation )
    {
      DataSeries ds = (DataSeries)this.m_arrSeries[ indexZ ];
      ds[ indexX ] = elevation;
    }

    /// <summary>
    /// Gets the number of horizontal elements for normal grids.
    /// </summary>
    public int GridSizeX
    {
      get
      {
        return m_nSizeX;
      }
    }

    /// <summary>
    /// Gets the number of horizontal elements for lateral grids.
    /// </summary>
    public int GridSizeZ
    {
      get
      {
        return m_arrSeries.Count;
      }
    }

    internal DataSeriesCollection m_arrSeries = new DataSeriesCollection();
    private int m_nSizeX = 0;
  }
}
