namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Grid column of line properties; shows each line as text and is not edited in place.
  /// </summary>
  public class DataGridLinePropertiesColumnStyle : DataGridReadOnlyColumnStyle
  {
  }
}
