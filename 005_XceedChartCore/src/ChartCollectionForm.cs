/*
 * Adapts the generic collection form to charts: it supplies the tooltips, a fresh ChartCollection
 * as working collection, new vertical charts for the Add button, row names such as "Chart - 2" and
 * one extra toolbar button that makes the selected chart active. The active chart's row gets image
 * 5 and every other row image 4, and the active index is carried over whenever the base form
 * copies one collection into another.
 */
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	class ChartCollectionForm
		: CollectionForm
	{
		internal ToolBarButton ActiveChartButton;

		public ChartCollectionForm(
			bool bTopLevel 
			) : base( "Chart Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip = "Add Chart";
			m_sDeleteButtonTooltip = "Delete Chart";

			ActiveChartButton = new ToolBarButton();
			ActiveChartButton.ImageIndex = 6;
			ActiveChartButton.ToolTipText = "Set Active Chart";
		}

		protected override void AddCustomButtonsToToolbar()
		{
			ToolBar.Buttons.AddRange ( new ToolBarButton[] {
															ActiveChartButton 
														   } 
									  );
		}

		protected override object CreateCollection()
		{
			return new ChartCollection();
		}

		/// <summary>
		/// Matches the single button added in AddCustomButtonsToToolbar.
		/// </summary>
		protected override int GetCustomButtonCount()
		{
			return 1;
		}

		protected override int GetImageIndex( 
			object	obj,
			int index
			)
		{
			if ( index == ( (ChartCollection)m_Collection ).ActiveChart )
			{
				return 5;
			}

			return 4;
		}

		protected override string GetObjectName( 
			object	obj,
			int index
			)
		{
			return ( "Chart - " + index.ToString() );
		}

		protected override object OnAddButtonClicked()
		{
			Chart chart = new Chart();

			chart.PredefinedChartStyle = PredefinedChartStyle.Vertical;

			return chart;
		}

		protected override void OnCollectionCopy(
			ArrayList	colTarget,
			ArrayList	colSource
			)
		{
			( (ChartCollection)colTarget ).ActiveChart = 
				((ChartCollection)colSource).ActiveChart;
		}

		protected override void OnCustomButtonClicked( 
			object sender,
			ToolBarButtonClickEventArgs e
			)
		{
			// Stores the selected row as active, rebuilds the rows so their images are recomputed
			// from ActiveChart, then selects the same row again after the rebuild.
			if ( e.Button == ActiveChartButton )
			{
				( (ChartCollection)m_Collection ).ActiveChart = m_nSelObj;

				RebuildView();

				SelectObject( m_nSelObj );
			}
		}
	}
}
