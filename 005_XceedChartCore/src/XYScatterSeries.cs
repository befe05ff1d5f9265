/*
 * Lets a series place its data points at custom X positions by keeping a collection of X values
 * beside the base values. The AddXY overloads append a value and its X value together, with an
 * optional label, fill effect and line properties. When UseXValues is set, the category count and
 * the category minimum and maximum come from the X values instead of from point indices.
 * GetDataSeries and SetDataSeries carry the X collection along with the base data series, and
 * formatted strings gain an "<xvalue>" command.
 */
using System;
using System.ComponentModel ;

namespace Xceed.Chart.Core
{
	[Serializable, System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public abstract class XYScatterSeries: Series
	{
		#region Public methods

        /// <summary>
        /// The value and its X value are appended together so that index i in both collections
        /// refers to the same point.
        /// </summary>
        public void AddXY( double value, double x ) 
		{
            m_Values.Add( value ) ;
            m_XValues.Add( x ) ;
		}

		public void AddXY( double value, double x,
                string label )
		{
			m_Values.Add( value ) ;
            m_XValues.Add( x ) ;
			m_Labels.Add( label ) ;
		}

        public void AddXY( double value, double x,
			string label,
            Standard.FillEffect fe )
		{
			m_Values.Add( value ) ;
            m_XValues.Add( x ) ;
			m_Labels.Add( label ) ;

			// A null fill effect is skipped, so the fill effect collection can end up shorter than
			// the number of points.
			if ( fe != null)
				m_Appearance.m_FillEffects.Add( fe ) ;
		}

        public void AddXY( double value, double x,
			string label,
            Standard.FillEffect fe,
            Standard.LineProperties lp )
		{
			m_Values.Add( value ) ;
            m_XValues.Add( x ) ;
			m_Labels.Add( label ) ;

			if ( fe != null)
				m_Appearance.m_FillEffects.Add( fe ) ;

			// Line properties go into their own collection, beside the fill effects.
			if ( lp != null)
				m_Appearance.m_LineProperties.Add( lp ) ;
		}

        #endregion

		#region internal methods

        internal override int GetCategoriesCount()
		{
			// With X values in use, the count is capped by the X value count; for example, 10
			// values and 8 X values give 8 categories.
			int nCount = base.GetCategoriesCount() ;
			if ( m_bUseXValues )
				nCount = Math.Min( nCount, m_XValues.Count ) ;
			return nCount ;
		}

		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			if ( DimType != DimensionType.Category )
				return base.GetMinValue( DimType, nAxisId ) ;

			if ( m_bUseXValues )
				return (object) m_XValues.GetMinValueDbl() ;
			// Without X values the categories are point indices. The range therefore runs from 0
			// to count minus 1, so 5 points give 0 to 4.
			return (object) 0 ;
		}

        internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			if ( DimType != DimensionType.Category )
				return base.GetMaxValue( DimType, nAxisId ) ;

			if ( m_bUseXValues )
				return (object) m_XValues.GetMaxValueDbl() ;
			return (int) GetCategoriesCount() - 1 ;
		}

        /// <summary>
		/// Returns a collection containing the series data. The returned collection can be
		/// aligned or not depending on the flags.
		/// </summary>
		/// <param name="included">Series that should be included in priority.</param>
		/// <param name="excluded">Series that should be excluded from the list.</param>
		/// <param name="forceAlign">Specify wether the collection should be alligned or not.</param>
		public override DataSeriesCollection GetDataSeries (DataSeriesMask included,
			DataSeriesMask excluded, bool forceAlign)
		{
			DataSeriesCollection DSMans = base.GetDataSeries (included, excluded, forceAlign);
            // The X values join the collection before the alignment check, so forced alignment
            // covers them too.
            if ( IsDataSeriesIncluded( included, excluded, DataSeriesMask.XValues ) )
                DSMans.Add( XValues );
            if ( !DSMans.IsAligned() )
            {
                if ( forceAlign )
                    DSMans.Align();
            }
            return DSMans;
		}

		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col ) ;
			foreach( DataSeries ds in col )
			{
				// Any incoming series tagged with the XValues mask becomes the X values; if
				// several match, the last one wins.
				if ( ds.m_DataSeriesMask == DataSeriesMask.XValues )
					XValues = ds ;
			}
		}


		// Returns a formatted string of the element at the specified index and replace the
		// format commands with the correct values .
		internal override string GetFormattedString( int index, string sFormatString )
		{
			// A null format string yields an empty string without reaching the base formatter.
			if (sFormatString == null)
				return "";
			string formatString = sFormatString;

			// "<xvalue>" is replaced first, and the base then handles the remaining commands in
			// the partly replaced string.
			ReplaceFormatCommandSeries ( "<xvalue>", m_XValues, index, ref formatString );

			return base.GetFormattedString(index, formatString);

		}
		#endregion

		#region Attributes

		[
			Description("Specifies whether the series should use custom X positions for the data points."),
            Category("Options"),
			DefaultValue( false )
		]
		public bool UseXValues
		{
			set
			{
				m_bUseXValues = value ;
			}
			get
			{
				return m_bUseXValues ;
			}
		}

		/// <summary>
		/// False by default, so the category axis uses point indices until this is turned on.
		/// </summary>
		internal bool m_bUseXValues = false ;

        [
			Description("data Series holding the X values of the series data points."),
			Category("Data Series")
		]
		public DataSeries XValues
		{
			set
			{
                // The replacement goes through DataSeries.ReplaceDataSeries with the parent, and
                // back-pointers are then refreshed across this series.
                DataSeries.ReplaceDataSeries( m_Parent, ref m_XValues, value ) ;

                new Xceed.Chart.Utilities.ReflectorReplicator().UpdateBackpointers( this, this ) ;
			}
			get
			{
				return m_XValues ;
			}
		}

        internal DataSeries m_XValues = new DataSeries ( DataSeriesType.Double, "X Value", DataSeriesMask.XValues ) ;

        
		#endregion
	}
}
