/*
 * Editor form for a data series collection: it creates an empty DataSeriesCollection to edit,
 * labels each entry by its series name and gives every entry image index 6, without a toolbar.
 */
using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Xceed.Chart.Standard;


namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class DataSeriesCollectionForm : CollectionForm
	{
		public DataSeriesCollectionForm( bool bTopLevel ) : base( "Data Series Collection Editor", bTopLevel )
		{
			m_bHasToolbar = false;
		}

		protected override object CreateCollection()
		{
			return new DataSeriesCollection();
		}

		protected override int GetImageIndex( Object obj, int index )
		{
			return 6;
		}

		protected override string GetObjectName(Object obj, int index)
		{
			// A direct cast, so an entry that is not a DataSeries throws InvalidCastException
			// here.
			return ( (DataSeries)obj ).Name;
		}
	}
}
