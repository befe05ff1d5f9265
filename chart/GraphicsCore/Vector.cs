using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// A 3D point or direction with float coordinates. The arithmetic methods store their result in
  /// this vector (e.g. v.Subtract(ref a, ref b) makes v = a - b).
  /// </summary>
  [Serializable]
  public struct Vector
  {
    #region Fields

    /// <summary>X coordinate.</summary>
    public float x;
    /// <summary>Y coordinate.</summary>
    public float y;
    /// <summary>Z coordinate.</summary>
    public float z;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a vector from its three coordinates.
    /// </summary>
    public Vector( float fX, float fY, float fZ )
    {
      x = fX;
      y = fY;
      z = fZ;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Sets the three coordinates.
    /// </summary>
    public void SetXYZ( float fX, float fY, float fZ )
    {
      x = fX;
      y = fY;
      z = fZ;
    }

    /// <summary>
    /// Stores vector1 + vector2 in this vector.
    /// </summary>
    public void Add( ref Vector vector1, ref Vector vector2 )
    {
      x = vector1.x + vector2.x;
      y = vector1.y + vector2.y;
      z = vector1.z + vector2.z;
    }

    /// <summary>
    /// Stores vector1 - vector2 in this vector.
    /// </summary>
    public void Subtract( ref Vector vector1, ref Vector vector2 )
    {
      x = vector1.x - vector2.x;
      y = vector1.y - vector2.y;
      z = vector1.z - vector2.z;
    }

    /// <summary>
    /// Stores vector * fFactor in this vector.
    /// </summary>
    public void Multiply( ref Vector vector, float fFactor )
    {
      x = vector.x * fFactor;
      y = vector.y * fFactor;
      z = vector.z * fFactor;
    }

    /// <summary>
    /// Returns the cross product of this vector and the given one.
    /// </summary>
    public Vector CrossProduct( ref Vector vector )
    {
      return new Vector( y * vector.z - z * vector.y,
        z * vector.x - x * vector.z,
        x * vector.y - y * vector.x );
    }

    /// <summary>
    /// Returns the dot product of this vector and the given one.
    /// </summary>
    public float DotProduct( ref Vector vector )
    {
      return x * vector.x + y * vector.y + z * vector.z;
    }

    /// <summary>
    /// Returns the euclidean length.
    /// </summary>
    public float GetLength()
    {
      return (float) Math.Sqrt( x * x + y * y + z * z );
    }

    /// <summary>
    /// Scales the vector to length 1; a zero vector is left as it is.
    /// </summary>
    public void Normalize()
    {
      float fLength = GetLength();

      if( fLength != 0 )
      {
        x /= fLength;
        y /= fLength;
        z /= fLength;
      }
    }

    #endregion
  }
}
