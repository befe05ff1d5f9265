namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Editor page of the light model of a chart, with a preview.
  /// </summary>
  public class LightModelEditorUC : PreviewEditorUC
  {
  }
}
