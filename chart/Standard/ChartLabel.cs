using System;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// A free text label (header or footer) placed on the control.
  /// </summary>
  [Serializable]
  public class ChartLabel : ICloneable
  {
    #region Fields

    internal string m_sText = "";
    internal ChartText m_TextProps = new ChartText();
    internal int m_nHorizontalMargin = 50;
    internal int m_nVerticalMargin = 50;

    #endregion

    #region Properties

    /// <summary>
    /// Text of the label.
    /// </summary>
    public string Text
    {
      get { return m_sText; }
      set { m_sText = value; }
    }

    /// <summary>
    /// Appearance of the label's text.
    /// </summary>
    public ChartText TextProps
    {
      get { return m_TextProps; }
    }

    /// <summary>
    /// Horizontal position of the anchor, in percent of the control width.
    /// </summary>
    public int HorizontalMargin
    {
      get { return m_nHorizontalMargin; }
      set { m_nHorizontalMargin = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a deep copy of the label.
    /// </summary>
    public object Clone()
    {
      ChartLabel clone = (ChartLabel)MemberwiseClone();
      clone.m_TextProps = (ChartText)m_TextProps.Clone();
      return clone;
    }

    #endregion
  }
}
