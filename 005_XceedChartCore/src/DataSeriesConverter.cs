using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	class DataSeriesConverter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
		{
			// Returning null for a missing context or value, or a value that is not a DataSeries,
			// gives the property grid no properties to expand.
			if( context == null)
				return null;

			if( value == null)
				return null;

			if( !( value is DataSeries ) )
				return null;

			DataSeries series = value as DataSeries;
			PropertyDescriptorCollection pdc, pdcOrg;

			// Get the original properties
			pdc = TypeDescriptor.GetProperties( (object)value,	new Attribute[]{ new BrowsableAttribute(true)} );
			pdcOrg = new PropertyDescriptorCollection( null );

			int i;
			int iCount = pdc.Count;
			for( i = 0; i < iCount; i++ )
			{
				try
				{
					PropertyDescriptor pd = pdc[i];

					// if the property is EmptyDataPoints and the data series type is not a number
					// don't add it to the list
					if( pd.Name == "EmptyDataPoints" && series.DataSeriesType != DataSeriesType.Double )
						continue;

					// if the property is ValueFormatting and the data series type is not a number
					// don't add it to the list
					if( pd.Name == "ValueFormatting" && series.DataSeriesType != DataSeriesType.Double )
						continue;
				
					pdcOrg.Add( pd );
				}
				catch( Exception e )
				{
					// A failure on one property is shown to the user and that property is skipped;
					// the loop goes on with the rest.
					System.Windows.Forms.MessageBox.Show( e.Message );
				}
			}

			return pdcOrg;
		}

		
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
