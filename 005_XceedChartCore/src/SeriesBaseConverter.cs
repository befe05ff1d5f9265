/*
 * Supplies property-grid properties for an object, hiding its "Data Series" and "Attributes"
 * categories. GetPropertiesSupported returns true so that the grid asks for them. GetProperties
 * keeps only browsable properties and copies the rest into a new collection.
 */
using System;
using System.ComponentModel;
using	System.Windows.Forms;
using	System.Linq;
using	System.Runtime.CompilerServices;

namespace Xceed.Chart.Core
{
	#region SeriesBaseConverter
	[EditorBrowsableAttribute( EditorBrowsableState.Never )]
	internal class SeriesBaseConverter : TypeConverter
	{
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			// Without a context no list is built and null is returned.
			if ( context == null )
				return null;

			var obj = context.Instance ?? value; // Mono's grid gives its root entry no instance

			// Only browsable properties of the instance are taken.
			var propDescriptors = TypeDescriptor.GetProperties( obj, new Attribute[] { new BrowsableAttribute( true ) } );

			var propList = new PropertyDescriptorCollection( null );

			for ( var iCpt = 0; iCpt < propDescriptors.Count; iCpt++ )
			{
				try
				{
					var prop = propDescriptors[ iCpt ];

					// CategoryAttribute equality compares the category name, so these checks match
					// by category string.
					if (
						!prop.Attributes.Contains( new CategoryAttribute( "Data Series" ) ) &&
						!prop.Attributes.Contains( new CategoryAttribute( "Attributes" ) ) )
					{
						propList.Add( prop );
					}
				}
				catch ( Exception e )
				{
					// A failure on one property shows its message and skips only that property,
					// and the loop goes on with the next.
					MessageBox.Show( e.Message );
				}
			}

			return propList;
		}

		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}
	}
	#endregion
}
