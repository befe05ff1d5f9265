/*
 * A design-time modal editor that opens ImageExportDialog for the ImageExport being edited,
 * centred on its parent. It returns the same object unchanged, because the dialog exports images
 * rather than changing the value.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;

	[
	EditorBrowsable(EditorBrowsableState.Never)
	]
	internal class ImageExportTypeEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			System.Windows.Forms.Form	form;
			ImageExport imageExport = (ImageExport)inObj;

			form = new ImageExportDialog(imageExport, imageExport.m_BaseControl);

			form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			form.ShowDialog();

			return inObj;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
