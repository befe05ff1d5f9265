using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Bevelled border frame of the background.
  /// </summary>
  [Serializable]
  public class StandardFrame : ICloneable
  {
    #region Fields

    internal PredefinedStandardFrame m_Style = PredefinedStandardFrame.None;

    #endregion

    #region Methods

    /// <summary>
    /// Selects one of the predefined frame styles.
    /// </summary>
    public void SetPredefinedFrameStyle( PredefinedStandardFrame style )
    {
      m_Style = style;
    }

    /// <summary>
    /// Returns a copy of the frame.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    #endregion
  }
}
