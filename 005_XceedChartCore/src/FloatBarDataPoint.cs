/*
 * A floating bar data point in a chart, spanning from its begin value to its end value on the
 * vertical axis rather than from an origin. The point narrows its X and Z extent by the series'
 * width and depth percentages. It counts as empty when either value is DBNull. Fill and border
 * come from the float bar series when the appearance mode is Series. UpdateBackpointers must run
 * before the coordinate methods, since they all read the typed series reference.
 */
#region Using directives

using System;
using System.ComponentModel;


using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

#endregion Using directives

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class FloatBarDataPoint : DataPoint
	{
		[NonSerializedAttribute]
		protected double m_dYBegin;
		[NonSerializedAttribute]
		protected double m_dYEnd;
		[NonSerializedAttribute]
		protected FloatBarSeries m_FloatBarSeries;


		public override void CalculateXDimCoordinates()
		{
			base.CalculateXDimCoordinates();

			// The part of the slot left outside the bar is split evenly between both sides. With a
			// slot 10 wide and a width percent of 80, the margin is 2, so the bar spans the middle
			// 8.
			float BarMarginSize = GetAbsXSize() * ( 100 - m_FloatBarSeries.m_nWidthPercent ) / 100.0f;

			m_fXBegin += ( BarMarginSize / 2 );
			m_fXEnd -= ( BarMarginSize / 2 );
		}

		public override void CalculateYDimCoordinates()
		{
			// Begin comes from the series values and end from its end values, both at this point's
			// index, then each is mapped to an axis coordinate.
			m_dYBegin = CommonFunctions.ToDouble( m_FloatBarSeries.m_Values.GetValueForIndex( m_nIndex ) );
			m_dYEnd = CommonFunctions.ToDouble( m_FloatBarSeries.m_EndValues.GetValueForIndex( m_nIndex ) );
			m_fYBegin = m_FloatBarSeries.m_VerticalAxis.GetValueCoordinate( m_dYBegin );
			m_fYEnd = m_FloatBarSeries.m_VerticalAxis.GetValueCoordinate( m_dYEnd );
		}

		public override void CalculateZDimCoordinates()
		{
			m_FloatBarSeries.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd );
			// The margin is computed from the depth percent the same way as the X margin, and half
			// of it is applied at each end.
			float DepthMarginSize = GetAbsZSize() * ( 100 - m_FloatBarSeries.m_nDepthPercent ) / 100.0f;

			m_fZBegin -= DepthMarginSize / 2;
			m_fZEnd += DepthMarginSize / 2;
		}

		internal override bool CanProduceValidValues()
		{
			if( !base.CanProduceValidValues() )
				return false;

			if( ( m_FloatBarSeries.EndValues.GetValueForIndex( this.m_nIndex ) == System.DBNull.Value ) )
				return false;

			return true;
		}

		internal override void CheckForEmptyDP()
		{
			// A missing value in either list makes the point empty.
			m_bIsEmptyDP = ( this.m_Values[this.m_nIndex] == System.DBNull.Value ||
											 this.m_FloatBarSeries.EndValues[this.m_nIndex] == System.DBNull.Value );
		}

		public override void DetermineFillAppearance()
		{
			if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
				m_FillEffect = m_FloatBarSeries.m_FloatBarFillEffect;
			else
				base.DetermineFillAppearance();
		}

		public override void DetermineLineAppearance()
		{
			if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
				m_LineProps = m_FloatBarSeries.m_FloatBarBorder;
			else
				base.DetermineLineAppearance();
		}

		public override void DetermineVertOrientation()
		{
			// Equal begin and end values count as Below.
			m_VertOrientation = ( m_dYEnd > m_dYBegin ) ? VerticalOrientation.Above : VerticalOrientation.Below;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
		  base.UpdateBackpointers( parent );
			// Throws InvalidCastException if the parent series is not a FloatBarSeries.
			m_FloatBarSeries = ( FloatBarSeries )m_Series;
		}
	} // FloatBarDataPoint
} // Xceed.Chart.Core
