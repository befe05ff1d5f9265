using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Shadow cast by an element.
  /// </summary>
  [Serializable]
  public class Shadow : ShadowBase, ICloneable
  {
    #region Fields

    internal ShadowType m_nType = ShadowType.None;

    #endregion

    #region Properties

    /// <summary>
    /// Kind of shadow.
    /// </summary>
    public ShadowType Type
    {
      get { return m_nType; }
      set { m_nType = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a copy of the shadow.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    #endregion
  }
}
