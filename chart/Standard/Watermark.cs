using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// An image or fill drawn over an area of the control, behind or in front of the charts.
  /// </summary>
  [Serializable]
  public class Watermark : ICloneable
  {
    #region Fields

    internal FillEffect m_FillEffect = new FillEffect();
    internal RectangleF m_Bounds = new RectangleF( 0, 0, 100, 100 );
    internal bool m_bAlwaysOnTop;

    #endregion

    #region Methods

    /// <summary>
    /// Draws the watermark.
    /// </summary>
    internal void Render( GraphicsDeviceBase device )
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Returns a deep copy of the watermark.
    /// </summary>
    public object Clone()
    {
      Watermark clone = (Watermark)MemberwiseClone();
      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      return clone;
    }

    #endregion
  }
}
