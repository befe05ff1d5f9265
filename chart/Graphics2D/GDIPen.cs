using System;
using System.Drawing;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// The pen a GDI+ device draws borders and lines with.
  /// </summary>
  public class GDIPen
  {
    #region Properties

    /// <summary>
    /// The pen of the active line properties; null when lines are not drawn.
    /// </summary>
    public Pen PrimaryPen
    {
      get { return m_PrimaryPen; }
      set { m_PrimaryPen = value; }
    }

    #endregion

    #region Fields

    private Pen m_PrimaryPen;

    #endregion
  }
}
