using System;
using System.Drawing.Design;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Design-time editor of the print manager.
  /// </summary>
  public class PrintManagerTypeEditor : UITypeEditor
  {
  }
}
