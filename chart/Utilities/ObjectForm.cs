using System;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Form that edits one object through the object's editor user control. It works on a copy
  /// (m_Object) of the input object (m_ObjectIn) and hands the result out in m_ObjectOut. A top
  /// level form is a dialog with OK and Cancel; otherwise it is embedded in another form.
  /// </summary>
  public class ObjectForm : Form
  {
    #region Fields

    /// <summary>The object to edit.</summary>
    public object m_ObjectIn;
    /// <summary>The edited result, set by UpdateOutObject.</summary>
    public object m_ObjectOut;
    /// <summary>The working copy shown in the editor control.</summary>
    public object m_Object;
    /// <summary>The editor control of the working copy.</summary>
    public Control m_UserControl;

    private bool m_bTopLevel;

    #endregion

    #region Constructors

    /// <summary>Creates the form; a top level form gets OK and Cancel buttons.</summary>
    public ObjectForm( bool bTopLevel )
    {
      m_bTopLevel = bTopLevel;

      if( !bTopLevel )
      {
        TopLevel = false;
        return;
      }

      AddOkCancelButtons( this, new EventHandler( OnOkClick ) );
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Makes the working copy of m_ObjectIn (a clone when it can be cloned) and shows it in its
    /// editor control. With no input object the form is emptied.
    /// </summary>
    public void UpdateFromInObject()
    {
      if( m_UserControl != null )
      {
        Controls.Remove( m_UserControl );
        m_UserControl.Dispose();
        m_UserControl = null;
      }

      ICloneable cloneable = m_ObjectIn as ICloneable;
      m_Object = cloneable != null ? cloneable.Clone() : m_ObjectIn;
      if( m_Object == null )
        return;

      Text = m_Object.GetType().Name;
      m_UserControl = CreateUserControl( m_Object );
      m_UserControl.Dock = DockStyle.Fill;
      Controls.Add( m_UserControl );
      m_UserControl.BringToFront();

      UserControlBase userControl = m_UserControl as UserControlBase;
      if( userControl != null )
        userControl.UpdateFromObject( m_Object );
    }

    /// <summary>Writes the editor control into the working copy and hands it out in m_ObjectOut.</summary>
    public void UpdateOutObject()
    {
      UserControlBase userControl = m_UserControl as UserControlBase;
      if( userControl != null )
        userControl.UpdateObject( ref m_Object );

      m_ObjectOut = m_Object;
    }

    /// <summary>A top level form loads its input object when it is shown.</summary>
    protected override void OnLoad( EventArgs e )
    {
      if( m_bTopLevel )
        UpdateFromInObject();

      base.OnLoad( e );
    }

    /// <summary>
    /// Returns the editor control for the object: its own user control when it supplies one,
    /// otherwise a property grid showing the object.
    /// </summary>
    protected virtual Control CreateUserControl( object obj )
    {
      return CreateEditorControl( obj );
    }

    /// <summary>
    /// Returns the editor control for an object: the user control it supplies or that edits its
    /// type, otherwise a property grid showing the object.
    /// </summary>
    internal static Control CreateEditorControl( object obj )
    {
      IUserControlSupport support = obj as IUserControlSupport;
      if( support != null )
        return support.GetUserControl();
      if( obj is Xceed.Chart.Core.Chart )
        return new ChartUserControl();
      if( obj is Background )
        return new BackgroundEditorUC();
      if( obj is Xceed.Chart.Standard.View )
        return new ViewEditorUC();
      if( obj is LightModel )
        return new LightModelEditorUC();

      PropertyGrid propertyGrid = new PropertyGrid();
      propertyGrid.SelectedObject = obj;
      return propertyGrid;
    }

    /// <summary>
    /// Gives a dialog form its OK and Cancel buttons, in a panel at its bottom; OK calls onOk.
    /// </summary>
    internal static void AddOkCancelButtons( Form form, EventHandler onOk )
    {
      Panel buttonPanel = new Panel();
      buttonPanel.Dock = DockStyle.Bottom;
      buttonPanel.Height = 36;

      Button okButton = new Button();
      okButton.Text = "OK";
      okButton.DialogResult = DialogResult.OK;
      okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      okButton.SetBounds( buttonPanel.Width - 170, 6, 75, 23 );
      okButton.Click += onOk;

      Button cancelButton = new Button();
      cancelButton.Text = "Cancel";
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      cancelButton.SetBounds( buttonPanel.Width - 85, 6, 75, 23 );

      buttonPanel.Controls.Add( okButton );
      buttonPanel.Controls.Add( cancelButton );
      form.Controls.Add( buttonPanel );

      form.AcceptButton = okButton;
      form.CancelButton = cancelButton;
      form.StartPosition = FormStartPosition.CenterParent;
      form.ShowInTaskbar = false;
    }

    private void OnOkClick( object sender, EventArgs e )
    {
      UpdateOutObject();
    }

    #endregion
  }
}
