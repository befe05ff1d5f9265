using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Property grid editor that edits an object in a modal ObjectForm.
  /// </summary>
  public class ObjectEditor : UITypeEditor
  {
    /// <summary>Shows the form; returns the edited copy, or the original object on Cancel.</summary>
    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
    {
      ObjectForm form = new ObjectForm( true );
      form.m_ObjectIn = value;

      if( form.ShowDialog() == DialogResult.Cancel )
        return value;

      return form.m_ObjectOut;
    }

    /// <summary>The editor opens a modal dialog.</summary>
    public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
    {
      return UITypeEditorEditStyle.Modal;
    }
  }
}
