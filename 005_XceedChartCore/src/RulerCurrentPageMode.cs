namespace Xceed.Chart.Core
{
  /// <summary>
  /// How the current page of a paged ruler is given.
  /// </summary>
  public enum RulerCurrentPageMode
  {
    /// <summary>By the value at the beginning of the page.</summary>
    BeginValue,
    /// <summary>By the index of the page (CurrentPageIndex).</summary>
    Index
  }
}
