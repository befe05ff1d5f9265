using System;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Implemented by the chart control base.
  /// </summary>
  public interface IBaseControl
  {
  }
}
