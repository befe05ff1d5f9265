/*
 * Lets the user edit an ordered list of toolbar buttons in a modal dialog. The caller sets
 * m_ButtonConfig before the form loads, and OnLoad copies it into the list box. Add, Remove, Up
 * and Down then change only the list box items. Add inserts the enum value picked in the combo
 * just after the selection, or at the end when nothing is selected. Only OnOk writes back: it
 * builds a new ChartToolbarButtonsArray from the list box in its shown order, so the field must be
 * read after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Chart.Core;

namespace Xceed.Chart
{
  /// <summary>
  /// Dialog that edits the ordered list of toolbar buttons (separators included). The result
  /// replaces m_ButtonConfig when the user presses OK.
  /// </summary>
  internal class ChartToolbarConfigForm : Form
  {
    #region Fields

    /// <summary>The buttons in: the configuration to edit; out: the edited configuration.</summary>
    internal ChartToolbarButtonsArray m_ButtonConfig;

    /// <summary>
    /// Working copy of the configuration; its items are ChartToolbarButtons values, which OnOk
    /// casts back.
    /// </summary>
    private ListBox m_ButtonsList;
    /// <summary>
    /// Offers the enum values, and the DropDownList style stops the user typing anything outside
    /// them.
    /// </summary>
    private ComboBox m_NewButtonCombo;

    #endregion

    #region Constructors

    /// <summary>Creates the dialog.</summary>
    public ChartToolbarConfigForm()
    {
      Text = "Toolbar Buttons";
      ClientSize = new Size( 360, 320 );
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;

      m_ButtonsList = new ListBox();
      m_ButtonsList.SetBounds( 8, 8, 250, 266 );

      m_NewButtonCombo = new ComboBox();
      m_NewButtonCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      m_NewButtonCombo.SetBounds( 8, 286, 250, 21 );
      foreach( ChartToolbarButtons button in Enum.GetValues( typeof( ChartToolbarButtons ) ) )
        m_NewButtonCombo.Items.Add( button );
      // Guards against an enum with no values; otherwise the first value is preselected, so Add
      // has something to insert.
      if( m_NewButtonCombo.Items.Count > 0 )
        m_NewButtonCombo.SelectedIndex = 0;

      // The number is the top edge; AddButton puts every button in the right-hand column at x 270.
      AddButton( "Add", 284, new EventHandler( OnAdd ) );
      AddButton( "Remove", 8, new EventHandler( OnRemove ) );
      AddButton( "Up", 40, new EventHandler( OnUp ) );
      AddButton( "Down", 72, new EventHandler( OnDown ) );

      // The DialogResult closes the modal form, but the Click handler OnOk still runs before
      // ShowDialog returns.
      Button okButton = AddButton( "OK", 218, new EventHandler( OnOk ) );
      okButton.DialogResult = DialogResult.OK;
      // There is no handler, so Cancel only closes the dialog and leaves m_ButtonConfig as it was.
      Button cancelButton = AddButton( "Cancel", 250, null );
      cancelButton.DialogResult = DialogResult.Cancel;

      Controls.Add( m_ButtonsList );
      Controls.Add( m_NewButtonCombo );
      // Enter presses OK and Escape presses Cancel.
      AcceptButton = okButton;
      CancelButton = cancelButton;
    }

    #endregion

    #region Implementation

    /// <summary>Fills the list from m_ButtonConfig.</summary>
    protected override void OnLoad( EventArgs e )
    {
      // The list is cleared first, so loading the form again does not duplicate entries.
      m_ButtonsList.Items.Clear();
      // A null configuration opens the dialog with an empty list.
      if( m_ButtonConfig != null )
      {
        foreach( ChartToolbarButtons button in m_ButtonConfig )
          m_ButtonsList.Items.Add( button );
      }

      base.OnLoad( e );
    }

    private Button AddButton( string sText, int nTop, EventHandler handler )
    {
      Button button = new Button();
      button.Text = sText;
      button.SetBounds( 270, nTop, 80, 24 );
      if( handler != null )
        button.Click += handler;
      Controls.Add( button );
      return button;
    }

    private void OnAdd( object sender, EventArgs e )
    {
      if( m_NewButtonCombo.SelectedItem == null )
        return;

      // Example: with 4 items and index 1 selected, the new button goes to index 2; with nothing
      // selected it goes to index 4.
      int nIndex = m_ButtonsList.SelectedIndex < 0 ? m_ButtonsList.Items.Count : m_ButtonsList.SelectedIndex + 1;
      m_ButtonsList.Items.Insert( nIndex, m_NewButtonCombo.SelectedItem );
      m_ButtonsList.SelectedIndex = nIndex;
    }

    private void OnRemove( object sender, EventArgs e )
    {
      int nIndex = m_ButtonsList.SelectedIndex;
      if( nIndex < 0 )
        return;

      m_ButtonsList.Items.RemoveAt( nIndex );
      // Keeps the selection at the same position, or moves it to the new last item. After removing
      // the only item, Min(0, -1) gives -1, which clears the selection.
      m_ButtonsList.SelectedIndex = Math.Min( nIndex, m_ButtonsList.Items.Count - 1 );
    }

    private void OnUp( object sender, EventArgs e )
    {
      MoveSelected( -1 );
    }

    private void OnDown( object sender, EventArgs e )
    {
      MoveSelected( 1 );
    }

    private void MoveSelected( int nOffset )
    {
      int nIndex = m_ButtonsList.SelectedIndex;
      int nNewIndex = nIndex + nOffset;
      // Does nothing without a selection or at either end. Example: with 3 items and index 2
      // selected, Down gives 3, which is out of range.
      if( nIndex < 0 || nNewIndex < 0 || nNewIndex >= m_ButtonsList.Items.Count )
        return;

      // Removing and then reinserting swaps the item with its neighbour: [a,b,c] with a selected
      // and offset 1 becomes [b,a,c].
      object item = m_ButtonsList.Items[nIndex];
      m_ButtonsList.Items.RemoveAt( nIndex );
      m_ButtonsList.Items.Insert( nNewIndex, item );
      m_ButtonsList.SelectedIndex = nNewIndex;
    }

    /// <summary>
    /// Builds the new configuration without a toolbar, so filling it does not refresh the toolbar
    /// once per button; the toolbar adopts it when it is assigned to ButtonsConfig.
    /// </summary>
    private void OnOk( object sender, EventArgs e )
    {
      ChartToolbarButtonsArray config = new ChartToolbarButtonsArray( null );
      // Duplicates are copied in their listed order.
      foreach( ChartToolbarButtons button in m_ButtonsList.Items )
        config.Add( button );

      // This is the only write, so m_ButtonConfig changes only when OK is pressed.
      m_ButtonConfig = config;
    }

    #endregion
  }
}
