using System;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Base of the user controls that edit one chart object inside the editor forms.
  /// </summary>
  public class UserControlBase : UserControl
  {
    #region Fields

    /// <summary>The collection that holds the edited object, when it is edited from a collection form.</summary>
    public object m_Collection;
    /// <summary>The form that hosts this control.</summary>
    public object m_Container;

    #endregion

    #region Constructors

    /// <summary>Creates the control.</summary>
    public UserControlBase()
    {
    }

    #endregion

    #region Methods

    /// <summary>Loads the controls from the object. The base does nothing.</summary>
    public virtual void UpdateFromObject( object obj )
    {
    }

    /// <summary>Writes the controls into the object (which may be replaced). The base does nothing.</summary>
    public virtual void UpdateObject( ref object obj )
    {
    }

    #endregion
  }
}
