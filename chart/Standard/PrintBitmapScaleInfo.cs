using System;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Size of the bitmap a chart is printed from and the scale of its 2D objects.
  /// </summary>
  public struct PrintBitmapScaleInfo
  {
    /// <summary>
    /// Bitmap width in pixels.
    /// </summary>
    public int BitmapWidth;

    /// <summary>
    /// Bitmap height in pixels.
    /// </summary>
    public int BitmapHeight;

    /// <summary>
    /// Scale applied to lines, texts and other 2D objects.
    /// </summary>
    public float Scale2DObjects;
  }
}
