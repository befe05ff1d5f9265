/*
 * Keeps a legend's data items in a list typed to LegendDataItem and supplies a modal designer
 * editor for it. The editor opens a collection form over the current list and returns the form's
 * output list, or the unchanged input if the dialog is cancelled.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[ Serializable ]
	[Editor( typeof( Xceed.Chart.Core.LegendDataItemCollectionEditor ), typeof( UITypeEditor ) )]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class LegendDataItemCollection : RebindableArrayList
	{
		public LegendDataItemCollection() : base( typeof( LegendDataItem ) )
		{}

		/// <summary>
		/// Binds the item's backpointers to this collection first so its owning Legend resolves,
		/// adds it without the base rebind step, raises the change event, and returns the new
		/// item's index, which is the last one.
		/// </summary>
		internal int AddEx(LegendDataItem item)
		{
			item.UpdateBackpointersEx(this);
			base.AddNoRebind(item);
			this.FireOnChange();

			return this.Count - 1;
		}
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class LegendDataItemCollectionEditor : UITypeEditor
	{
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{
			LegendDataItemCollectionForm	form = new LegendDataItemCollectionForm( true );

			form.m_CollectionIn				= (LegendDataItemCollection)inObj;

			if( form.ShowDialog() == DialogResult.Cancel )
				return inObj;

			return form.m_CollectionOut;
		}

		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	[ToolboxItem( false )]
	public class LegendDataItemCollectionForm : CollectionForm
	{
		public LegendDataItemCollectionForm( bool bTopLevel ) : base( "Legend Data Item Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip		= "Add legend item";
			m_sDeleteButtonTooltip	= "Delete legend item";
		}

		protected override object CreateCollection()
		{
			return new LegendDataItemCollection();
		}

		protected override int GetCustomButtonCount()
		{
			return 0;
		}

		protected override int GetImageIndex( object obj, int index )
		{
			return 1;
		}

		protected override string GetObjectName( object obj, int index )
		{
			// Names come from the position, so index 2 gives "Legend item - 2".
			return "Legend item - " + index.ToString();
		}

		protected override object OnAddButtonClicked()
		{
			return new LegendDataItem();
		}
	}
}
