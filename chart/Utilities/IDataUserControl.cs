using System;
using System.Windows.Forms;

using Xceed.Chart.Core;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// A series that brings its own user control for editing its data in the chart grid.
  /// </summary>
  public interface IDataUserControl
  {
    /// <summary>Returns the control that edits the data of this series in the given grid.</summary>
    UserControl GetUserControl( DataSeriesGrid grid );
  }
}
