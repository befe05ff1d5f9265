using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Editor of the watermarks of a chart control.
  /// </summary>
  public class WatermarkCollectionForm : CollectionForm
  {
    #region Constructors

    /// <summary>
    /// Creates the editor as a top-level window or as a child control.
    /// </summary>
    public WatermarkCollectionForm( bool bTopLevel ) : base( "Watermark Collection Editor", bTopLevel )
    {
      m_sAddButtonTooltip = "Add Watermark";
      m_sDeleteButtonTooltip = "Delete Watermark";
    }

    #endregion

    #region Overrides

    protected override object CreateCollection()
    {
      return new WatermarkCollection();
    }

    protected override object OnAddButtonClicked()
    {
      return new Watermark();
    }

    protected override string GetObjectName( object obj, int index )
    {
      return "Watermark - " + index.ToString();
    }

    #endregion
  }
}
