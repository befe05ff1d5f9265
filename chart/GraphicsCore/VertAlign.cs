using System;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Vertical alignment of a text or label. Base aligns on the text baseline; Positive and
  /// Negative place a data label at the end or the begin of its data point.
  /// </summary>
  public enum VertAlign
  {
    Top,
    Center,
    Bottom,
    Base,
    Positive,
    Negative
  }
}
