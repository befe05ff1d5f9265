using System;
using System.Windows.Forms.Design;

namespace Xceed.Chart
{
  /// <summary>
  /// Design-time support of the chart toolbar control.
  /// </summary>
  internal class ChartToolbarControlDesigner : ControlDesigner
  {
  }
}
