namespace Xceed.Chart.UIControls
{
  /// <summary>
  /// Kind of a toolbar button. The values equal those of the framework's toolbar button styles.
  /// </summary>
  public enum ToolBarButtonStyle
  {
    /// <summary>A plain push button.</summary>
    PushButton = 1,
    /// <summary>A spacer between button groups.</summary>
    Separator = 3,
    /// <summary>A button with an arrow that opens its popup menu.</summary>
    DropDownButton = 4
  }
}
