using System;
using System.Windows.Forms;

namespace Xceed.Chart
{
  /// <summary>
  /// The chart wizard: a dialog whose pages (PageAxes, PageBorders, PageLabels, PageLegend,
  /// PageLights) build the chart of a ChartControl from a template.
  /// </summary>
  public class ChartWizard : Form
  {
    #region Members

    internal ChartControl m_ChartControl;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the wizard of the given control.
    /// </summary>
    public ChartWizard(ChartControl chartControl)
    {
      m_ChartControl = chartControl;
      Text = "Chart Wizard";
    }

    #endregion

    #region Methods

    /// <summary>
    /// Shows the wizard as a modal dialog.
    /// </summary>
    public new DialogResult ShowDialog()
    {
      throw new NotImplementedException();
    }

    #endregion
  }
}
