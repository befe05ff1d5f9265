using System;
using Xceed.Chart.Standard;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Gives the devices' text drawing the fonts of text styles.
  /// </summary>
  public class ChartTextRenderer
  {
    /// <summary>
    /// Returns the shared font of the text style.
    /// </summary>
    public virtual SharedFont GetSharedFont( ChartText textProps )
    {
      return new SharedFont( textProps.Font );
    }
  }
}
