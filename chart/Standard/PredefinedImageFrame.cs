using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Predefined styles of the image frame.
  /// </summary>
  public enum PredefinedImageFrame
  {
    Common,
    Embed,
    Emboss,
    Rounded,
    RoundedBorder,
    Rectangular,
    Thin,
    Thick,
    OuterRounded,
    OpenLeft,
    OpenRight
  }
}
