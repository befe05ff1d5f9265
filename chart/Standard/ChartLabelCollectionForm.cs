using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Editor of the labels (headers and footers) of a chart control.
  /// </summary>
  public class ChartLabelCollectionForm : CollectionForm
  {
    #region Constructors

    /// <summary>
    /// Creates the editor as a top-level window or as a child control.
    /// </summary>
    public ChartLabelCollectionForm( bool bTopLevel ) : base( "Labels Collection Editor", bTopLevel )
    {
      m_sAddButtonTooltip = "Add Label";
      m_sDeleteButtonTooltip = "Delete Label";
    }

    #endregion

    #region Overrides

    protected override object CreateCollection()
    {
      return new ChartLabelCollection();
    }

    protected override object OnAddButtonClicked()
    {
      return new ChartLabel();
    }

    protected override string GetObjectName( object obj, int index )
    {
      return "Label - " + index.ToString();
    }

    #endregion
  }
}
