using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Design-time editor of the print manager.
  /// </summary>
  public class PrintManagerTypeEditor : UITypeEditor
  {
    /// <summary>Opens the print manager's dialog; the dialog edits a copy, so the value is returned as it was.</summary>
    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
    {
      ((PrintManager)value).ShowDialog();

      return value;
    }

    /// <summary>The editor opens a modal dialog.</summary>
    public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
    {
      return UITypeEditorEditStyle.Modal;
    }
  }
}
