using System;
using System.Collections;
using System.Windows.Forms;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Base of the collection editors: a list of the objects with add and delete buttons and
  /// an editor for the selected object. The editor works on a deep copy of the collection, which
  /// carries everything the collection holds; derived forms say how objects are added, named and
  /// shown.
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
    internal ToolBarButton AddButton = new ToolBarButton();
    internal ToolBarButton DeleteButton = new ToolBarButton();
    internal ListView ObjView = new ListView();
    /// <summary>Editor control of the selected object.</summary>
    internal Control m_UserControl;

    private Panel m_EditorPanel = new Panel();
    private bool m_bSelecting;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates the form with the given caption, as a top-level window or as a child control.
    /// </summary>
    public CollectionForm( string sTitle, bool bTopLevel )
    {
      Text = sTitle;
      TopLevel = bTopLevel;
      Size = new System.Drawing.Size( 640, 480 );

      m_EditorPanel.Dock = DockStyle.Fill;
      Controls.Add( m_EditorPanel );

      ObjView.Dock = DockStyle.Left;
      ObjView.Width = 160;
      ObjView.View = System.Windows.Forms.View.List;
      ObjView.MultiSelect = false;
      ObjView.HideSelection = false;
      ObjView.SelectedIndexChanged += new EventHandler( OnObjViewSelectedIndexChanged );
      Controls.Add( ObjView );

      if( !bTopLevel )
        return;

      ObjectForm.AddOkCancelButtons( this, new EventHandler( OnOkClick ) );
    }

    #endregion

    #region Methods

    /// <summary>
    /// Loads the working copy (a deep copy of m_CollectionIn, or nothing when it is null) and the
    /// list, and selects the first object.
    /// </summary>
    public void UpdateFromInCollection()
    {
      if( m_bHasToolbar && ToolBar.Parent == null )
        CreateToolbar();

      RemoveUserControl();
      m_nSelObj = -1;
      m_Collection = ( m_CollectionIn == null ) ? null : (TypedArrayList)new ReflectorReplicator().Replicate( m_CollectionIn );
      RebuildView();
      SelectObject( 0 );
    }

    /// <summary>
    /// Writes the editor of the selected object into the working copy and hands the working copy
    /// out in m_CollectionOut (null when nothing was loaded).
    /// </summary>
    public void UpdateOutCollection()
    {
      CommitUserControl();
      m_CollectionOut = m_Collection;
    }

    /// <summary>
    /// Refills the list from the working copy; m_nSelObj is kept so the caller can select again.
    /// </summary>
    public void RebuildView()
    {
      m_bSelecting = true;
      ObjView.Items.Clear();
      if( m_Collection != null )
      {
        for( int i = 0; i < m_Collection.Count; i++ )
          ObjView.Items.Add( GetObjectName( m_Collection[i], i ), GetImageIndex( m_Collection[i], i ) );
      }
      m_bSelecting = false;
    }

    /// <summary>
    /// Selects the object at the given index and shows its editor; an index outside the list
    /// does nothing.
    /// </summary>
    public void SelectObject( int nIndex )
    {
      if( nIndex < 0 || nIndex >= ObjView.Items.Count )
        return;

      m_bSelecting = true;
      ObjView.Items[nIndex].Selected = true;
      m_bSelecting = false;

      CommitUserControl();
      RemoveUserControl();

      m_nSelObj = nIndex;
      object obj = m_Collection[nIndex];
      m_UserControl = ObjectForm.CreateEditorControl( obj );
      m_UserControl.Dock = DockStyle.Fill;
      m_EditorPanel.Controls.Add( m_UserControl );

      UserControlBase userControl = m_UserControl as UserControlBase;
      if( userControl != null )
      {
        userControl.m_Collection = m_Collection;
        userControl.m_Container = this;
        userControl.UpdateFromObject( obj );
      }

      DeleteButton.Enabled = CanDeleteAtIndex( nIndex );
      OnSelChanged();
    }

    /// <summary>A form that was not loaded by its owner loads its input collection when shown.</summary>
    protected override void OnLoad( EventArgs e )
    {
      if( m_Collection == null )
        UpdateFromInCollection();

      base.OnLoad( e );
    }

    private void CreateToolbar()
    {
      AddButton.ToolTipText = m_sAddButtonTooltip;
      DeleteButton.ToolTipText = m_sDeleteButtonTooltip;
      ToolBar.Buttons.Add( AddButton );
      ToolBar.Buttons.Add( DeleteButton );
      AddCustomButtonsToToolbar();

      // The buttons have no images: they show their tooltips as text.
      foreach( ToolBarButton button in ToolBar.Buttons )
        button.Text = button.ToolTipText;

      ToolBar.Appearance = ToolBarAppearance.Flat;
      ToolBar.TextAlign = ToolBarTextAlign.Right;
      ToolBar.ButtonClick += new ToolBarButtonClickEventHandler( OnToolBarButtonClick );
      Controls.Add( ToolBar );
    }

    private void OnToolBarButtonClick( object sender, ToolBarButtonClickEventArgs e )
    {
      if( e.Button == AddButton )
      {
        object obj = OnAddButtonClicked();
        if( obj != null )
        {
          m_Collection.Add( obj );
          RebuildView();
          SelectObject( m_Collection.Count - 1 );
        }
      }
      else if( e.Button == DeleteButton )
      {
        if( m_nSelObj < 0 || m_nSelObj >= m_Collection.Count || !CanDeleteAtIndex( m_nSelObj ) )
          return;

        RemoveUserControl();
        m_Collection.RemoveAt( m_nSelObj );
        m_nSelObj = Math.Min( m_nSelObj, m_Collection.Count - 1 );
        RebuildView();
        SelectObject( m_nSelObj );
      }
      else
      {
        OnCustomButtonClicked( sender, e );
      }
    }

    private void OnObjViewSelectedIndexChanged( object sender, EventArgs e )
    {
      if( !m_bSelecting && ObjView.SelectedIndices.Count != 0 )
        SelectObject( ObjView.SelectedIndices[0] );
    }

    private void OnOkClick( object sender, EventArgs e )
    {
      UpdateOutCollection();
    }

    /// <summary>
    /// Writes the editor control into the selected object, unless object updates are switched off
    /// (the list was reordered under it).
    /// </summary>
    private void CommitUserControl()
    {
      UserControlBase userControl = m_UserControl as UserControlBase;
      if( userControl == null || m_bDisableObjectUpdate || m_nSelObj < 0 || m_nSelObj >= m_Collection.Count )
        return;

      object obj = m_Collection[m_nSelObj];
      userControl.UpdateObject( ref obj );
      m_Collection[m_nSelObj] = obj;
    }

    private void RemoveUserControl()
    {
      if( m_UserControl == null )
        return;

      m_EditorPanel.Controls.Remove( m_UserControl );
      m_UserControl.Dispose();
      m_UserControl = null;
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
