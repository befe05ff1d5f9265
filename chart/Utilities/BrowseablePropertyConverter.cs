using System;
using System.ComponentModel;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Type converter that shows the properties of an object as expandable sub-properties in a
  /// property grid.
  /// </summary>
  public class BrowseablePropertyConverter : ExpandableObjectConverter
  {
  }
}
