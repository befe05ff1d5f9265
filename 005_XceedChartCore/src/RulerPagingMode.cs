namespace Xceed.Chart.Core
{
  /// <summary>
  /// How an axis ruler is divided into pages.
  /// </summary>
  public enum RulerPagingMode
  {
    /// <summary>The ruler shows the whole scale.</summary>
    NoPaging,
    /// <summary>The scale is split into a fixed number of pages.</summary>
    FixedPageCount,
    /// <summary>Each page shows a fixed range of values.</summary>
    FixedPageSize,
    /// <summary>Same as NoPaging.</summary>
    None = NoPaging
  }
}
