namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Grid column of fill effects; shows each fill effect as text and is not edited in place.
  /// </summary>
  public class DataGridFillEffectColumnStyle : DataGridReadOnlyColumnStyle
  {
  }
}
