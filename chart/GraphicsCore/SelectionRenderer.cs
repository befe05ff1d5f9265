using System;
using Xceed.Chart.Standard;

namespace Xceed.Chart.GraphicsCore
{
  /// <summary>
  /// Draws selection areas (e.g. the zoom rectangle of the data zoom tool) on a device.
  /// </summary>
  public class SelectionRenderer
  {
    /// <summary>
    /// Draws the polygon through arrPoints (client coordinates) with the fill effect and border.
    /// </summary>
    public virtual void Render( FillEffect fillEffect, LineProperties border, Vector[] arrPoints )
    {
      throw new NotImplementedException();
    }
  }
}
