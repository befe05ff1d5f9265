using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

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

    private UserControl[] m_arrPages;
    private string[] m_arrPageNames = { "Axes", "Borders", "Labels", "Legend", "Lights" };
    private int m_nCurrentPage;

    private Panel m_PagePanel;
    internal Button m_BackButton;
    internal Button m_NextButton;
    internal Button m_FinishButton;
    internal Button m_CancelButton;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the wizard of the given control.
    /// </summary>
    public ChartWizard(ChartControl chartControl)
    {
      m_ChartControl = chartControl;
      Text = "Chart Wizard";

      m_arrPages = new UserControl[] { new PageAxes(), new PageBorders(), new PageLabels(), new PageLegend(), new PageLights() };

      m_PagePanel = new Panel();
      m_PagePanel.Location = new Point(5, 5);
      m_PagePanel.Size = new Size(350, 340);
      foreach (UserControl page in m_arrPages)
      {
        page.Location = new Point(0, 0);
        page.Visible = false;
        m_PagePanel.Controls.Add(page);
      }

      m_BackButton = CreateButton("< Back", 30, new EventHandler(BackButton_Click));
      m_NextButton = CreateButton("Next >", 112, new EventHandler(NextButton_Click));
      m_FinishButton = CreateButton("Finish", 194, new EventHandler(FinishButton_Click));
      m_CancelButton = CreateButton("Cancel", 276, null);
      m_CancelButton.DialogResult = DialogResult.Cancel;

      Controls.Add(m_PagePanel);
      ClientSize = new Size(360, 385);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      AcceptButton = m_FinishButton;
      CancelButton = m_CancelButton;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Shows the wizard as a modal dialog. The pages are filled from the chart and change it as
    /// they are edited; Finish applies every page, Cancel (or closing) restores the chart as it
    /// was.
    /// </summary>
    public new DialogResult ShowDialog()
    {
      ChartControlBase control = m_ChartControl.m_BaseControl;
      ReflectorReplicator replicator = new ReflectorReplicator();

      // The parts of the control the pages change.
      ChartCollection savedCharts = (ChartCollection)replicator.Replicate(control.Charts);
      ChartLabelCollection savedLabels = (ChartLabelCollection)replicator.Replicate(control.Labels);
      LegendCollection savedLegends = (LegendCollection)replicator.Replicate(control.Legends);
      Background savedBackground = (Background)control.Background.Clone();

      foreach (IWizardPage page in m_arrPages)
      {
        page.SetChartControl(control, true);
        page.UpdatePageFromChart();
      }

      ShowPage(0);
      DialogResult result = base.ShowDialog();

      if (result != DialogResult.OK)
      {
        control.Charts = savedCharts;
        control.Labels = savedLabels;
        control.Legends = savedLegends;
        control.Background = savedBackground;
      }
      return result;
    }

    private Button CreateButton(string sText, int nLeft, EventHandler handler)
    {
      Button button = new Button();
      button.Text = sText;
      button.Location = new Point(nLeft, 355);
      button.Size = new Size(75, 23);
      if (handler != null)
        button.Click += handler;
      Controls.Add(button);
      return button;
    }

    private void ShowPage(int nPage)
    {
      m_arrPages[m_nCurrentPage].Visible = false;
      m_nCurrentPage = nPage;
      m_arrPages[nPage].Visible = true;

      Text = "Chart Wizard - " + m_arrPageNames[nPage] + " (step " + (nPage + 1) + " of " + m_arrPages.Length + ")";
      m_BackButton.Enabled = nPage > 0;
      m_NextButton.Enabled = nPage < m_arrPages.Length - 1;
    }

    private void BackButton_Click(object sender, EventArgs e)
    {
      ShowPage(m_nCurrentPage - 1);
    }

    private void NextButton_Click(object sender, EventArgs e)
    {
      ShowPage(m_nCurrentPage + 1);
    }

    private void FinishButton_Click(object sender, EventArgs e)
    {
      // A page disables itself when the chart cannot use it (the lights page without OpenGL).
      foreach (UserControl page in m_arrPages)
      {
        if (page.Enabled)
          ((IWizardPage)page).UpdateChartFromPage();
      }

      DialogResult = DialogResult.OK;
    }

    #endregion
  }
}
