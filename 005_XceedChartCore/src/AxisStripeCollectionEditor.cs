/*
 * Opens the shared collection form for an AxisStripeCollection value and hands back either the
 * untouched input or the collection the form produced.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Class that provides an Editor for AxisStripeCollection objects.
  /// </summary>
  [ EditorBrowsable(EditorBrowsableState.Never) ]
  internal class AxisStripeCollectionEditor : UITypeEditor
  {
    public override object 
    EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
    {
      AxisStripeCollectionForm form = new AxisStripeCollectionForm( true );
      form.m_CollectionIn = (AxisStripeCollection)inObj;

      // Cancel returns the original object, so the property keeps its value; any other dialog
      // result returns m_CollectionOut.
      if( form.ShowDialog() == DialogResult.Cancel )
        return inObj;

      return form.m_CollectionOut;
    }

    public override UITypeEditorEditStyle 
    GetEditStyle( ITypeDescriptorContext context )
    {
      // Modal style makes the property grid show an ellipsis button that opens EditValue's dialog.
      return UITypeEditorEditStyle.Modal;
    }
  }
}
