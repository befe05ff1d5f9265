/*
 * Filters an object's browsable properties for the property grid, keeping only those that carry at
 * least one of the requested attributes, so an empty attribute array yields an empty collection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Xceed.Chart.Core
{	
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AxisConverter : TypeConverter
	{
		/// <summary>
		/// Returns null without a context. An exception while testing one property is shown in a
		/// message box and the loop goes on with the next.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			if ( context == null )
				return null;

			object componentInstance = context.Instance ?? value; // Mono's grid gives its root entry no instance
			PropertyDescriptorCollection allProperties = TypeDescriptor.GetProperties( componentInstance, new Attribute[] { new BrowsableAttribute( true ) } );
			
			PropertyDescriptorCollection resultProperties = new PropertyDescriptorCollection( null );
			for ( int i = 0; i < allProperties.Count; i++ )
			{
				try
				{
					PropertyDescriptor prop = allProperties[ i ];

					bool bFoundHeader = false;
					foreach ( Attribute curAtt in attributes )
					{
						if ( prop.Attributes.Contains( curAtt ) )
						{
							bFoundHeader = true;
							break;
						}
					}
					if ( bFoundHeader == true )
					{
						resultProperties.Add( prop );
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			
			return resultProperties;
		}

		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			// added so you don't get "press enter to inspect" in the property grid
			return true;
		}
	}
}
