using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Shape of the backplane drawn behind a text.
  /// </summary>
  public enum BackplaneStyle
  {
    Rectangle,
    Ellipse,
    CutEdgeRectangle,
    SmoothedCutEdgeRectangle
  }
}
