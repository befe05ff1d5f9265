using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Frame of the background drawn as a filled shape.
  /// </summary>
  [Serializable]
  public class ImageFrame : ICloneable
  {
    #region Fields

    internal PredefinedImageFrame m_Style = PredefinedImageFrame.Common;
    internal FillEffect m_FillEffect = new FillEffect();

    #endregion

    #region Properties

    /// <summary>
    /// Fill of the frame.
    /// </summary>
    public FillEffect FillEffect
    {
      get { return m_FillEffect; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Selects one of the predefined frame shapes.
    /// </summary>
    public void SetPredefinedFrameStyle( PredefinedImageFrame style )
    {
      m_Style = style;
    }

    /// <summary>
    /// Returns a deep copy of the frame.
    /// </summary>
    public object Clone()
    {
      ImageFrame clone = (ImageFrame)MemberwiseClone();
      clone.m_FillEffect = (FillEffect)m_FillEffect.Clone();
      return clone;
    }

    #endregion
  }
}
