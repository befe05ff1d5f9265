/*
 * Opens InteractivityOperationsCollectionForm on the edited collection. If the form is cancelled,
 * the original object is returned; any other result returns the form's m_CollectionOut, so the
 * grid takes whatever the form placed there.
 */
namespace Xceed.Chart.Core
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Editor for InteractivityOperationsCollection class.
    /// </summary>
    internal class InteractivityOperationsCollectionEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
        {
            InteractivityOperationsCollectionForm form = new InteractivityOperationsCollectionForm(true);

            // The cast throws InvalidCastException if the edited value is not an
            // InteractivityOperationsCollection.
            form.m_CollectionIn = (InteractivityOperationsCollection) inObj;

            if( form.ShowDialog() == DialogResult.Cancel)
            {
                return( inObj );
            }

            return( form.m_CollectionOut );
        }

        public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
        {
            return( UITypeEditorEditStyle.Modal );
        }
    }
}
