namespace Xceed.Chart.Core
{
  /// <summary>
  /// A page of the chart wizard: it reads its settings from a chart control and writes them back.
  /// </summary>
  internal interface IWizardPage
  {
    /// <summary>Sets the chart control the page edits; with bPreview the control is refreshed on each change.</summary>
    void SetChartControl( ChartControlBase chart, bool bPreview );

    /// <summary>Fills the page from the chart.</summary>
    void UpdatePageFromChart();

    /// <summary>Applies the page to the chart.</summary>
    void UpdateChartFromPage();
  }
}
