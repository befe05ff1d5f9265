using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// A light of a light model: its position and its colours.
  /// </summary>
  [Serializable]
  public class LightSource : ICloneable
  {
    #region Fields

    internal Vector m_Position;
    internal Color m_Ambient = Color.Black;
    internal Color m_Diffuse = Color.White;
    internal Color m_Specular = Color.Black;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a light at the given position with the given colours.
    /// </summary>
    public LightSource( Vector position, Color ambient, Color diffuse, Color specular )
    {
      m_Position = position;
      m_Ambient = ambient;
      m_Diffuse = diffuse;
      m_Specular = specular;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Position of the light (a direction for lights at infinity).
    /// </summary>
    public Vector Position
    {
      get { return m_Position; }
      set { m_Position = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a copy of the light.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    #endregion
  }
}
