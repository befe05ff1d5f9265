/*
 * Keeps an axis's labels in a typed list and supplies a modal property-grid editor for them, whose
 * form names labels by position and returns a new default label when the add button is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Contains the labels of an axis.
	/// </summary>
	[ Serializable, Editor(typeof(AxisLabelCollectionEditor), typeof(UITypeEditor)), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual) ]
	public class AxisLabelCollection: RebindableArrayList
	{
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public AxisLabelCollection(): base(typeof(AxisLabel))
		{
		}

		/// <summary>
		/// Appends a default label through the list's Add and returns that same instance for the
		/// caller to fill in.
		/// </summary>
		public AxisLabel Add()
		{
			AxisLabel axisLabel = new AxisLabel();
			this.Add(axisLabel);
			return axisLabel;
		}

		/// <summary>
		/// Reading casts the stored item to AxisLabel, so an item of another type throws
		/// InvalidCastException; writes go straight to the base list.
		/// </summary>
		public AxisLabel this[ int index ]
		{
			get
			{
				return (AxisLabel) base[ index ];
			}
			set
			{
				base[ index ] = value;
			}
		}
	}

	#region AxisLabelCollectionEditor UItype editor

	[EditorBrowsable(EditorBrowsableState.Never)]
		internal class AxisLabelCollectionEditor: UITypeEditor
	{
		/// <summary>
		/// Cancel returns the original object; any other result returns the form's output
		/// collection.
		/// </summary>
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object inObj )
		{
			AxisLabelCollectionForm collectionForm = new AxisLabelCollectionForm( true );

			collectionForm.m_CollectionIn = (AxisLabelCollection)inObj;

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
		internal class AxisLabelCollectionForm : Xceed.Chart.Standard.CollectionForm
	{

		public AxisLabelCollectionForm(bool bTopLevel) : base("Axis Label Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Label";
			m_sDeleteButtonTooltip = "Delete Label";
		}

		protected override object CreateCollection()
		{
			return new AxisLabelCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			return 17;
		}

		/// <summary>
		/// The first entry shows as "Label - 0".
		/// </summary>
		protected override string GetObjectName(object obj, int index)
		{
			return "Label - " + index.ToString();
		}

		protected override object OnAddButtonClicked()
		{
			return new AxisLabel();
		}
	}
	#endregion AxisLabelCollectionEditor UItype editor

}
