using System;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Base of the fill effects: a fill effect keeps a link to the parent that owns it, which is
  /// cleared before the fill is serialized or cloned and set again afterwards.
  /// </summary>
  [Serializable]
  public abstract class FillEffectBase
  {
    #region Methods

    /// <summary>
    /// Drops the link to the parent.
    /// </summary>
    public abstract void ClearBackpointers();

    /// <summary>
    /// Links the fill to the parent that owns it.
    /// </summary>
    public abstract void UpdateBackpointers(IRebindableParent parent);

    #endregion
  }
}
