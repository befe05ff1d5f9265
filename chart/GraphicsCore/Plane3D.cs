using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// A 3D plane given by its normal and one of its points.
  /// </summary>
  [Serializable]
  public struct Plane3D
  {
    #region Fields

    /// <summary>Normal of the plane.</summary>
    public Vector m_vecNormal;
    /// <summary>A point of the plane.</summary>
    public Vector m_vecOrigin;

    #endregion

    #region Methods

    /// <summary>
    /// Defines the plane through planeOrigin with the given normal.
    /// </summary>
    public void Define( ref Vector normalVector, ref Vector planeOrigin )
    {
      m_vecNormal = normalVector;
      m_vecOrigin = planeOrigin;
    }

    /// <summary>
    /// Intersects the line with the plane. Returns false when the line is parallel to the plane
    /// (or the plane is undefined); otherwise stores the intersection point in vecPoint.
    /// </summary>
    public bool Intersect( ref Line3D line, ref Vector vecPoint )
    {
      float fDenominator = m_vecNormal.DotProduct( ref line.Direction );

      if( Math.Abs( fDenominator ) < 1e-12f )
      {
        return false;
      }

      Vector vecToPlane = new Vector();
      vecToPlane.Subtract( ref m_vecOrigin, ref line.Origin );

      float fT = m_vecNormal.DotProduct( ref vecToPlane ) / fDenominator;

      Vector vecOffset = new Vector();
      vecOffset.Multiply( ref line.Direction, fT );
      vecPoint.Add( ref line.Origin, ref vecOffset );

      return true;
    }

    #endregion
  }
}
