using System;
using System.Drawing;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Base of the chart view. It holds the model-to-client transform that the camera computes when
  /// it activates the view, and projects model points with it.
  /// </summary>
  [Serializable]
  public class ViewBase
  {
    #region Fields

    /// <summary>
    /// Model-to-client transform, a 4x4 row-major matrix applied to column vectors (x, y, z, 1).
    /// Client x and y are pixels, client z the depth. Null until a camera sets it.
    /// </summary>
    [NonSerialized]
    internal float[] m_arrModelToClient;

    #endregion

    #region Methods

    /// <summary>
    /// Sets the model-to-client transform (16 values, row-major). The camera calls this each time
    /// it activates the view.
    /// </summary>
    public void SetModelToClientTransform( float[] arrMatrix )
    {
      if( arrMatrix == null || arrMatrix.Length != 16 )
      {
        throw new ArgumentException( "A 4x4 matrix (16 values) is expected.", "arrMatrix" );
      }

      m_arrModelToClient = (float[]) arrMatrix.Clone();
    }

    /// <summary>
    /// Projects the model point (x, y, 0) to client coordinates.
    /// </summary>
    public PointF Project( float x, float y )
    {
      Vector vecModel = new Vector( x, y, 0 );
      Vector vecClient = new Vector();

      ProjectPoint( ref vecModel, ref vecClient );

      return new PointF( vecClient.x, vecClient.y );
    }

    /// <summary>
    /// Projects a model point to client coordinates (pixels, depth in z). Without a transform the
    /// point is copied unchanged.
    /// </summary>
    internal void ProjectPoint( ref Vector vecModel, ref Vector vecClient )
    {
      if( m_arrModelToClient == null )
      {
        vecClient = vecModel;
        return;
      }

      Transform( m_arrModelToClient, ref vecModel, ref vecClient );
    }

    /// <summary>
    /// Maps a client point (pixels, depth in z) back to model coordinates. Returns false when no
    /// transform is set or it cannot be inverted.
    /// </summary>
    internal bool UnProjectPoint( ref Vector vecClient, ref Vector vecModel )
    {
      float[] arrInverse = Invert( m_arrModelToClient );

      if( arrInverse == null )
      {
        return false;
      }

      return Transform( arrInverse, ref vecClient, ref vecModel );
    }

    /// <summary>
    /// Applies a 4x4 matrix with the perspective divide; false when w is zero.
    /// </summary>
    private static bool Transform( float[] m, ref Vector vecIn, ref Vector vecOut )
    {
      double dX = m[ 0 ] * vecIn.x + m[ 1 ] * vecIn.y + m[ 2 ] * vecIn.z + m[ 3 ];
      double dY = m[ 4 ] * vecIn.x + m[ 5 ] * vecIn.y + m[ 6 ] * vecIn.z + m[ 7 ];
      double dZ = m[ 8 ] * vecIn.x + m[ 9 ] * vecIn.y + m[ 10 ] * vecIn.z + m[ 11 ];
      double dW = m[ 12 ] * vecIn.x + m[ 13 ] * vecIn.y + m[ 14 ] * vecIn.z + m[ 15 ];

      if( dW == 0 )
      {
        return false;
      }

      vecOut = new Vector( (float) ( dX / dW ), (float) ( dY / dW ), (float) ( dZ / dW ) );
      return true;
    }

    /// <summary>
    /// Inverts a 4x4 matrix by Gauss-Jordan elimination; null when it is null or singular.
    /// </summary>
    private static float[] Invert( float[] arrMatrix )
    {
      if( arrMatrix == null )
      {
        return null;
      }

      double[,] a = new double[ 4, 8 ];

      for( int nRow = 0; nRow < 4; nRow++ )
      {
        for( int nCol = 0; nCol < 4; nCol++ )
        {
          a[ nRow, nCol ] = arrMatrix[ nRow * 4 + nCol ];
        }

        a[ nRow, nRow + 4 ] = 1;
      }

      for( int nCol = 0; nCol < 4; nCol++ )
      {
        int nPivot = nCol;

        for( int nRow = nCol + 1; nRow < 4; nRow++ )
        {
          if( Math.Abs( a[ nRow, nCol ] ) > Math.Abs( a[ nPivot, nCol ] ) )
          {
            nPivot = nRow;
          }
        }

        if( Math.Abs( a[ nPivot, nCol ] ) < 1e-12 )
        {
          return null;
        }

        for( int k = 0; k < 8; k++ )
        {
          double dTemp = a[ nCol, k ];
          a[ nCol, k ] = a[ nPivot, k ];
          a[ nPivot, k ] = dTemp;
        }

        double dDivisor = a[ nCol, nCol ];

        for( int k = 0; k < 8; k++ )
        {
          a[ nCol, k ] /= dDivisor;
        }

        for( int nRow = 0; nRow < 4; nRow++ )
        {
          if( nRow != nCol && a[ nRow, nCol ] != 0 )
          {
            double dFactor = a[ nRow, nCol ];

            for( int k = 0; k < 8; k++ )
            {
              a[ nRow, k ] -= dFactor * a[ nCol, k ];
            }
          }
        }
      }

      float[] arrInverse = new float[ 16 ];

      for( int nRow = 0; nRow < 4; nRow++ )
      {
        for( int nCol = 0; nCol < 4; nCol++ )
        {
          arrInverse[ nRow * 4 + nCol ] = (float) a[ nRow, nCol + 4 ];
        }
      }

      return arrInverse;
    }

    #endregion
  }
}
