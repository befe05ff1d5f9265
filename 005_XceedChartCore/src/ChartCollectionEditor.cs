/*
 * Lets a property grid edit a ChartCollection in a modal ChartCollectionForm: the form receives
 * the current collection, and on OK its m_CollectionOut is returned, while Cancel returns the
 * original object unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	class ChartCollectionEditor
		: UITypeEditor
	{
		public override object EditValue( ITypeDescriptorContext context, 
										IServiceProvider provider, object inObj )
		{
			ChartCollectionForm	colForm = new ChartCollectionForm( true );

			colForm.m_CollectionIn = (ChartCollection)inObj;
			if( colForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return inObj;
			}

			return colForm.m_CollectionOut;
		}
		
		public override UITypeEditorEditStyle GetEditStyle( 
			ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

	}
}
