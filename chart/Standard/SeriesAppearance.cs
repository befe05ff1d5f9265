using System;

using Xceed.Chart.Core;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Named appearance modes in which a series' own fill or line is used for its data points.
  /// </summary>
  public static class SeriesAppearance
  {
    /// <summary>
    /// Fill modes.
    /// </summary>
    public static class FillMode
    {
      /// <summary>
      /// The series' own fill effect is used.
      /// </summary>
      public const AppearanceFillMode SERIES = AppearanceFillMode.Series;
    }

    /// <summary>
    /// Line modes.
    /// </summary>
    public static class LineMode
    {
      /// <summary>
      /// The series' own line properties are used.
      /// </summary>
      public const AppearanceLineMode SERIES = AppearanceLineMode.Series;
    }
  }
}
