namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Editor page of the control background, with a preview.
  /// </summary>
  public class BackgroundEditorUC : PreviewEditorUC
  {
  }
}
