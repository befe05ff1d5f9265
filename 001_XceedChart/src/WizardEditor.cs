using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Xceed.Chart
{
  /// <summary>
  /// Property-grid editor that runs the chart wizard of the edited ChartControl.
  /// </summary>
  public class WizardEditor : UITypeEditor
  {
    #region Overrides

    /// <summary>
    /// The wizard is a modal dialog.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    /// <summary>
    /// Shows the wizard of the control being edited and returns the value unchanged.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      ChartControl control = context != null ? context.Instance as ChartControl : null;
      if (control != null)
      {
        control.Wizard.ShowDialog();
      }
      return value;
    }

    #endregion
  }
}
