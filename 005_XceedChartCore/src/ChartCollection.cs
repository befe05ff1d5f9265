/*
 * Keeps an ordered list of Chart objects, fixed to the Chart element type through the base
 * constructor, along with the index of the active chart. Add creates a chart, appends it, then
 * gives it the vertical predefined style before returning it. The typed indexer refuses null and
 * rebinds each assigned chart to this collection.
 */
using System;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	using System.ComponentModel;

	[Serializable]
	[System.Runtime.InteropServices.ClassInterface
	(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)] 
	[Editor (typeof(ChartCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class ChartCollection
		: RebindableArrayList
	{
		/// <summary>
		/// Index of the active chart, starting at 0; the setter stores any value as given, without
		/// checking it against the list size.
		/// </summary>
		int m_nActiveChart;

		#region Constructors

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartCollection()
			: base( typeof( Chart ) )
		{
			m_nActiveChart = 0;
		}
		#endregion constructors

		#region Public Interface
		public Chart Add()
		{
			Chart chart = new Chart();

			this.Add( chart );

			chart.PredefinedChartStyle = PredefinedChartStyle.Vertical;

			return chart;
		}

		public Chart GetAt( int index )
		{
			return ( Chart )this[ index ];
		}

		public int ActiveChart
		{
			get
			{
				return m_nActiveChart;
			}
			set
			{
				m_nActiveChart = value;
			}
		}

		#endregion Public Interface

		#region Indexers
		public new Chart this[ int index ]
		{
			get
			{
				return ( Chart )base[ index ];
			}
			set
			{
				if( value == null )
				{
					// Continue to enforce the type-safe nature of this class
					throw new Exception( "Cannot assign null values" );
				}

				base[ index ] = value;

				// We store a Backpointer to the Collection so
				// Chart can refer back to us
				value.UpdateBackpointers( this );
			}
		}
		#endregion
	}
}
