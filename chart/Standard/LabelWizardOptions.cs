using System;
using System.Drawing;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Settings of one label (header or footer) on the wizard's labels page.
  /// </summary>
  public class LabelWizardOptions
  {
    #region Fields

    internal string m_sLabelText = "";
    internal Font m_Font;
    internal Color m_Color = Color.Black;
    internal Color m_BackplaneColor = Color.White;
    internal int m_nBackplaneStyleIndex;
    internal int m_nHorzPositionIndex;

    #endregion
  }
}
