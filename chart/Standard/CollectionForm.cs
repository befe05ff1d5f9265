using System;
using System.Collections;
using System.Windows.Forms;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Base of the collection editors: a list of the objects with add and delete buttons and
  /// an editor for the selected object. Derived forms say how the collection is created and
  /// how its objects are named and shown.
  /// </summary>
  public class CollectionForm : Form
  {
    #region Fields

    /// <summary>Collection given to the editor.</summary>
    internal TypedArrayList m_CollectionIn;
    /// <summary>Collection produced by the editor.</summary>
    internal TypedArrayList m_CollectionOut;
    /// <summary>Working copy being edited.</summary>
    internal TypedArrayList m_Collection;
    /// <summary>Index of the selected object (-1 when none).</summary>
    internal int m_nSelObj = -1;
    internal string m_sAddButtonTooltip = "Add";
    internal string m_sDeleteButtonTooltip = "Delete";
    internal bool m_bHasToolbar = true;
    internal bool m_bDisableObjectUpdate;

    internal ToolBar ToolBar = new ToolBar();
    internal ToolBarButton DeleteButton = new ToolBarButton();
    internal ListView ObjView = new ListView();

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the form with the given caption, as a top-level window or as a child control.
    /// </summary>
    public CollectionForm( string sTitle, bool bTopLevel )
    {
      Text = sTitle;
      TopLevel = bTopLevel;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Loads the working copy and the list from m_CollectionIn.
    /// </summary>
    public void UpdateFromInCollection()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Stores the edited collection in m_CollectionOut.
    /// </summary>
    public void UpdateOutCollection()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Refills the list from the working copy.
    /// </summary>
    public void RebuildView()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Selects the object at the given index.
    /// </summary>
    public void SelectObject( int nIndex )
    {
      throw new NotImplementedException();
    }

    #endregion

    #region Overridables

    /// <summary>
    /// Creates the empty collection the editor works on.
    /// </summary>
    protected virtual object CreateCollection()
    {
      return null;
    }

    /// <summary>
    /// Returns the object to add (or null when the form added it itself).
    /// </summary>
    protected virtual object OnAddButtonClicked()
    {
      return null;
    }

    /// <summary>
    /// True when the object at the given index may be deleted.
    /// </summary>
    protected virtual bool CanDeleteAtIndex( int nIndex )
    {
      return true;
    }

    /// <summary>
    /// Name shown in the list for an object.
    /// </summary>
    protected virtual string GetObjectName( object obj, int index )
    {
      return obj.ToString();
    }

    /// <summary>
    /// Image shown in the list for an object.
    /// </summary>
    protected virtual int GetImageIndex( object obj, int index )
    {
      return 0;
    }

    /// <summary>
    /// Adds the form's own buttons to the toolbar.
    /// </summary>
    protected virtual void AddCustomButtonsToToolbar()
    {
    }

    /// <summary>
    /// Number of buttons added by AddCustomButtonsToToolbar.
    /// </summary>
    protected virtual int GetCustomButtonCount()
    {
      return 0;
    }

    /// <summary>
    /// Called when one of the form's own buttons is clicked.
    /// </summary>
    protected virtual void OnCustomButtonClicked( object sender, ToolBarButtonClickEventArgs e )
    {
    }

    /// <summary>
    /// Copies what the items do not carry when a collection is copied.
    /// </summary>
    protected virtual void OnCollectionCopy( ArrayList colTarget, ArrayList colSource )
    {
    }

    /// <summary>
    /// Called when the selection changes.
    /// </summary>
    protected virtual void OnSelChanged()
    {
    }

    #endregion
  }
}
