using System;
using System.Drawing.Design;

namespace Xceed.Chart.Graphics2D
{
  /// <summary>
  /// The property grid editor of a rectangle (e.g. the margins of a chart).
  /// </summary>
  public class RectangleEditor : UITypeEditor
  {
  }
}
