using System;
using System.Collections;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// The lights of a light model.
  /// </summary>
  [Serializable]
  public class LightSourceCollection : CollectionBase
  {
    #region Properties

    /// <summary>
    /// Light at the given index.
    /// </summary>
    public LightSource this[ int nIndex ]
    {
      get { return (LightSource)List[ nIndex ]; }
      set { List[ nIndex ] = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a light and returns its index.
    /// </summary>
    public int Add( LightSource lightSource )
    {
      return List.Add( lightSource );
    }

    #endregion
  }
}
