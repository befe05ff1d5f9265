/*
 * Keeps an axis's constant lines in a typed list and supplies a modal property-grid editor for
 * them. Add creates a line, passes it this collection in UpdateBackpointers and appends it; the
 * indexer casts stored items back to AxisConstLine. The editor form names entries by position and
 * returns a new default line when the add button is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Contains the constant lines of an axis.
	/// </summary>
	[ Serializable, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual), Editor(typeof(AxisConstLineCollectionEditor), typeof(UITypeEditor)) ]
	public class AxisConstLineCollection: RebindableArrayList
	{
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public AxisConstLineCollection(): base(typeof(AxisConstLine))
		{
		}

		/// <summary>
		/// UpdateBackpointers is given this collection before the line is appended.
		/// </summary>
		public AxisConstLine Add()
		{
			AxisConstLine axisConstLine = new AxisConstLine();
			axisConstLine.UpdateBackpointers(this);
			this.Add(axisConstLine);
			return axisConstLine;
		}

		public AxisConstLine this[ int index ]
		{
			get
			{
				return (AxisConstLine) base[ index ];
			}
			set
			{
				base[ index ] = value;
			}
		}
	}

	#region AxisConstLineCollectionEditor UItype editor


	[EditorBrowsable(EditorBrowsableState.Never)]
		internal class AxisConstLineCollectionEditor: UITypeEditor
	{
		/// <summary>
		/// Cancel returns the original object; any other result returns the form's output
		/// collection.
		/// </summary>
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object inObj )
		{
			AxisConstLineCollectionForm collectionForm = new AxisConstLineCollectionForm( true );

			collectionForm.m_CollectionIn = (AxisConstLineCollection)inObj;

			if(collectionForm.ShowDialog() == DialogResult.Cancel)
			{
				// Closed with Cancel button so we return the input unchanged.
				return inObj;
			}

			// We return the modified collection
			return collectionForm.m_CollectionOut;
		}

		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
		internal class AxisConstLineCollectionForm : Xceed.Chart.Standard.CollectionForm
	{

		public AxisConstLineCollectionForm(bool bTopLevel) : base("Axis Const Line Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Const Line";
			m_sDeleteButtonTooltip = "Delete Const Line";
		}

		protected override object CreateCollection()
		{
			return new AxisConstLineCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			return 15;
		}

		/// <summary>
		/// The name comes from the list position, so the third line shows as "Const Line - 2".
		/// </summary>
		protected override string GetObjectName(object obj, int index)
		{
			return "Const Line - " + index.ToString();
		}

		protected override object OnAddButtonClicked()
		{
			return new AxisConstLine();
		}
	}
	#endregion AxisConstLineCollectionEditor UItype editor

}
