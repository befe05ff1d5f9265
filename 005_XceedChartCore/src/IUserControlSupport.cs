using System;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// An object that supplies the user control that edits it.
  /// </summary>
  public interface IUserControlSupport
  {
    /// <summary>
    /// Returns a new editor user control for this object.
    /// </summary>
    UserControlBase GetUserControl();
  }
}
