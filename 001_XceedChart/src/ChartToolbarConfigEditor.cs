/*
 * Opens ChartToolbarConfigForm as a modal dialog on the edited buttons collection. On Cancel the
 * original is returned unchanged. Otherwise the form's collection is assigned to the original's
 * toolbar and returned as the new value.
 */
namespace Xceed.Chart
{
  using System;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Windows.Forms;


  internal class ChartToolbarConfigEditor : UITypeEditor
  {
    public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider,
      object inObj )
    {
      ChartToolbarConfigForm frm = new ChartToolbarConfigForm();
      frm.m_ButtonConfig = (ChartToolbarButtonsArray)inObj;
      if( frm.ShowDialog() == DialogResult.Cancel )
        return inObj;
      ( (ChartToolbarButtonsArray)inObj ).m_Toolbar.ButtonsConfig = frm.m_ButtonConfig;
      return frm.m_ButtonConfig;
    }


    public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
    {
      return UITypeEditorEditStyle.Modal;
    }
  }
}
