namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Editor page of the 3D view of a chart, with a preview.
  /// </summary>
  public class ViewEditorUC : PreviewEditorUC
  {
  }
}
