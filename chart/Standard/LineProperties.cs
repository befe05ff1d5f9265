using System;
using System.Drawing;

using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Width, colour and pattern of a line or border.
  /// </summary>
  [Serializable]
  public class LineProperties : ICloneable
  {
    #region Fields

    internal int m_nWidth = 1;
    internal Color m_Color = Color.Black;
    internal LineStyle m_Pattern = LineStyle.Solid;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a solid black line one pixel wide.
    /// </summary>
    public LineProperties()
    {
    }

    /// <summary>
    /// Creates a solid line of the given width and colour.
    /// </summary>
    public LineProperties( int nWidth, Color color )
    {
      m_nWidth = nWidth;
      m_Color = color;
    }

    /// <summary>
    /// Creates a line one pixel wide with the given pattern and colour.
    /// </summary>
    public LineProperties( LineStyle pattern, Color color )
    {
      m_Pattern = pattern;
      m_Color = color;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Line width in pixels; 0 hides the line.
    /// </summary>
    public int Width
    {
      get { return m_nWidth; }
      set { m_nWidth = value; }
    }

    /// <summary>
    /// Line colour.
    /// </summary>
    public Color Color
    {
      get { return m_Color; }
      set { m_Color = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// True when the line is visible (some width and a colour that is not fully transparent).
    /// </summary>
    public bool CanRender()
    {
      return m_nWidth > 0 && m_Color.A != 0;
    }

    /// <summary>
    /// Returns a copy of these line properties.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }

    #endregion
  }
}
