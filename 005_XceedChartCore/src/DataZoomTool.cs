/*
 * Lets the user drag a rectangle over a chart to change how much of the horizontal and vertical
 * axes is shown. The drag direction, measured in axis values, decides between zooming in and
 * zooming out. OnBeginDrag records the start point and switches the render surface to overlay
 * drawing. OnDoDrag tracks the current point and invalidates the device so Render can draw the
 * selection rectangle. OnEndDrag restores normal drawing and turns the rectangle into fixed-size
 * ruler pages on both axes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DataZoomTool : ChartMouseTool
	{
		#region Properties

		[DescriptionAttribute("The minimum page size that the user can select for the horizontal axis."),
		DefaultValue(1), CategoryAttribute("Axis Configuration")]
		public float MinHorzPageSize
		{
			get { return m_fMinHorzPageSize;}
			set { m_fMinHorzPageSize = value;}
		}

		[DescriptionAttribute("The minimum page size that the user can select for the vertical axis."),
		DefaultValue(1), CategoryAttribute("Axis Configuration")]
		public float MinVertPageSize
		{
			get { return m_fMinVertPageSize;}
			set { m_fMinVertPageSize = value;}
		}

		[DescriptionAttribute("When the user selects a zoom out rect and this property is true the axes will zoom out as much as possible."),
		DefaultValue(true), CategoryAttribute("Axis Configuration")]
		public bool ZoomOutResetsAxes
		{
			get{ return m_bZoomOutResetsAxes;}
			set{ m_bZoomOutResetsAxes = value;}
		}

		[DescriptionAttribute("The border used to paint the selected area in the chart when the tool will zoom in."),
		CategoryAttribute("Appearance")]
		public LineProperties ZoomInBorder
		{
			get{ return m_ZoomInBorder;}
			set{ m_ZoomInBorder = value;}
		}

		[DescriptionAttribute("The fill effect used to paint the selected area in the chart when the tool will zoom in."),
		CategoryAttribute("Appearance")]
		public FillEffect ZoomInFillEffect
		{
			get{ return m_ZoomInFillEffect;}
			set{ m_ZoomInFillEffect = value;}
		}

		[DescriptionAttribute("The border used to paint the selected area in the chart when the tool will zoom out."),
		CategoryAttribute("Appearance")]
		public LineProperties ZoomOutBorder
		{
			get{ return m_ZoomOutBorder;}
			set{ m_ZoomOutBorder = value;}
		}

		[DescriptionAttribute("The fill effect used to paint the selected area in the chart when the tool will zoom out."),
		CategoryAttribute("Appearance")]
		public FillEffect ZoomOutFillEffect
		{
			get{ return m_ZoomOutFillEffect;}
			set{ m_ZoomOutFillEffect = value;}
		}

		#endregion

		#region Methods

		public override void CancelOperation()
		{
			GraphicsDeviceBase device = GetDevice();
			
			// Refresh repaints the chart after the base class cancels the drag, and it runs only
			// while a drag is in progress and a device is available.
			if( m_bProcessing && device != null )
			{
				base.CancelOperation();
				device.Refresh();
			}

		}

		/// <summary>
		/// Zoom in means the drag runs toward higher horizontal values and lower vertical values,
		/// with each test flipped when that axis is inverted. For example, on non-inverted axes a
		/// start of (2, 8) and an end of (5, 3) gives a zoom in, while the reverse drag gives a
		/// zoom out.
		/// </summary>
		protected bool IsZoomIn( double dHorzStartValue,
			double dVertStartValue, double dHorzEndValue,
			double dVertEndValue)
		{
			bool bZoomIn = true;

			if( m_HorzAxis.m_AxisRuler.m_bInverted == true )
				bZoomIn &= ( dHorzStartValue > dHorzEndValue );
			else
				bZoomIn &= ( dHorzStartValue < dHorzEndValue );

			if( m_VertAxis.m_AxisRuler.m_bInverted == true )
				bZoomIn &= ( dVertStartValue < dVertEndValue );
			else
				bZoomIn &= ( dVertEndValue < dVertStartValue );

			return bZoomIn;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override void OnBeginDrag(ref EventDescription eventDescription)
		{
			// The base drag and the overlay flags start only if initialization and mapping of the
			// start point both succeed; SetNormalControlFlags in OnEndDrag reverses this step.
			if( Init( ref eventDescription )
				&& MapViewPointToModelPlane( ref eventDescription, ref m_StartPoint ) )
			{
				base.OnBeginDrag (ref eventDescription);
				m_Device.m_RenderSurface.SetControlFlagsForOverlayDrawing ();
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override void OnDoDrag(ref EventDescription eventDescription )
		{
			// The device is invalidated only when the current point maps onto the model plane, so
			// Render redraws the rectangle with the updated corner.
			if( MapViewPointToModelPlane( ref eventDescription, 
				ref m_CurrentPoint ) == true )
			{
				eventDescription.m_Device.Invalidate();
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override void OnEndDrag(ref EventDescription eventDescription)
		{
			double dHorzStartValue = 0;
			double dVertStartValue = 0;
			double dHorzEndValue = 0;
			double dVertEndValue = 0;

			// Overlay drawing is turned off first, so the following Refresh paints the chart
			// normally.
			m_Device.m_RenderSurface.SetNormalControlFlags();

			MapPointToAxisValues( ref m_StartPoint, ref dHorzStartValue, ref dVertStartValue );
			MapPointToAxisValues( ref m_CurrentPoint, ref dHorzEndValue, ref dVertEndValue );

			if( IsZoomIn( dHorzStartValue, dVertStartValue, dHorzEndValue,
				dVertEndValue) )
			{
				ZoomIn( dHorzStartValue, dVertStartValue, dHorzEndValue, dVertEndValue );
			}
			else
			{
				// With ZoomOutResetsAxes set, a zoom-out drag ignores the rectangle size and turns
				// paging off on both axes.
				if( m_bZoomOutResetsAxes )
				{
					m_HorzAxis.Ruler.PagingMode = RulerPagingMode.None;
					m_VertAxis.Ruler.PagingMode = RulerPagingMode.None;
				}
				else
				{
					ZoomOut( dHorzStartValue, dVertStartValue, dHorzEndValue, dVertEndValue );
				}
			}

			eventDescription.m_Device.Refresh();
			base.OnEndDrag(ref eventDescription);
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override void Render( GraphicsDeviceBase device )
		{
			// The four corners are start, start moved by the horizontal part of the drag, current,
			// and start moved by the vertical part. Each part is the dot product of the drag edge
			// with the axis direction, scaled back along that axis, and each corner is then
			// projected through the chart view.
			if( m_bProcessing )
			{
				Vector startPoint = new Vector ();
				MapPointToAxisRuler( ref m_StartPoint, ref startPoint );

				Vector currentPoint = new Vector ();
				MapPointToAxisRuler( ref m_CurrentPoint, ref currentPoint );

				Vector edge = new Vector();
				Vector edgeAux = new Vector();

				edge.Subtract( ref currentPoint, ref startPoint );

				Vector[] arrPoints = new Vector[4];

				m_Device.Project( m_Chart.View, ref startPoint,
					ref arrPoints[0] );

				float m = m_vecHorzAxis.DotProduct( ref edge );
				edgeAux.Multiply( ref m_vecHorzAxis, m );
				arrPoints[1] = startPoint;
				arrPoints[1].Add( ref startPoint, ref edgeAux );

				m_Device.Project( m_Chart.View, ref arrPoints[1],
					ref arrPoints[1] );

				m_Device.Project( m_Chart.View, ref currentPoint,
					ref arrPoints[2] );

				m = m_vecVertAxis.DotProduct( ref edge );
				edgeAux.Multiply( ref m_vecVertAxis, m );
				arrPoints[3] = startPoint;
				arrPoints[3].Add( ref startPoint, ref edgeAux );

				m_Device.Project( m_Chart.View, ref arrPoints[3], ref arrPoints[3] );

				double dHorzStartValue = 0;
				double dVertStartValue = 0;
				double dHorzEndValue = 0;
				double dVertEndValue = 0;

				MapPointToAxisValues( ref m_StartPoint, ref dHorzStartValue, ref dVertStartValue );
				MapPointToAxisValues( ref m_CurrentPoint, ref dHorzEndValue, ref dVertEndValue );

				// The same IsZoomIn test as in OnEndDrag picks the colors, so the preview shows
				// which action the release will take.
				if( IsZoomIn( dHorzStartValue, dVertStartValue, dHorzEndValue,
					dVertEndValue) )
				{
					device.SelectionRenderer.Render( m_ZoomInFillEffect,
						m_ZoomInBorder, arrPoints );
				}
				else
				{
					device.SelectionRenderer.Render( m_ZoomOutFillEffect,
						m_ZoomOutBorder, arrPoints );
				}
			}			
		}

		protected void ZoomIn( double dHorzStartValue,
			double dVertStartValue, double dHorzEndValue,
			double dVertEndValue )
		{
			// Axes page sizes cannot be 0.
			double dHorzPageSize = Math.Max
			   ( Math.Abs( dHorzStartValue - dHorzEndValue ),
			   m_fMinHorzPageSize );

			double dVertPageSize = Math.Max
				( Math.Abs( dVertStartValue - dVertEndValue ),
				   m_fMinVertPageSize );

			if( (dHorzPageSize > 0) && (dVertPageSize > 0) )
			{
				// The page begins at the smaller of the two values, or at the larger one when the
				// axis is inverted.
				double dHorzCurrentPageBeginValue = m_HorzAxis.m_AxisRuler.m_bInverted ?
					Math.Max( dHorzStartValue, dHorzEndValue ) :
					Math.Min( dHorzStartValue, dHorzEndValue );

				double dVertCurrentPageBeginValue = m_VertAxis.m_AxisRuler.m_bInverted ?
					Math.Max( dVertStartValue, dVertEndValue ) :
					Math.Min( dVertStartValue, dVertEndValue );

				m_HorzAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
				m_HorzAxis.Ruler.PageSize = dHorzPageSize;
				m_HorzAxis.Ruler.CurrentPageBeginValue = dHorzCurrentPageBeginValue;
				m_HorzAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
				m_VertAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
				m_VertAxis.Ruler.PageSize = dVertPageSize;
				m_VertAxis.Ruler.CurrentPageBeginValue = dVertCurrentPageBeginValue;
				m_VertAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
			}
		}

		protected void ZoomOut( double dHorzStartValue,
			double dVertStartValue, double dHorzEndValue,
			double dVertEndValue )
		{
			double dHorzRectSize = Math.Abs( dHorzStartValue - dHorzEndValue );
			double dVertRectSize = Math.Abs( dVertStartValue - dVertEndValue );

			// Zoom out scales the current page, so it needs a non-empty rectangle and an existing
			// fixed page on both axes; otherwise paging is simply turned off.
			if ( (dHorzRectSize <= 0) || (dVertRectSize <= 0)
				|| (m_HorzAxis.Ruler.PagingMode != RulerPagingMode.FixedPageSize)
				|| (m_VertAxis.Ruler.PagingMode != RulerPagingMode.FixedPageSize)
				|| (m_HorzAxis.Ruler.PageSize == 0) || (m_VertAxis.Ruler.PageSize == 0) )
			{ 
				m_HorzAxis.Ruler.PagingMode = RulerPagingMode.None;
				m_VertAxis.Ruler.PagingMode = RulerPagingMode.None;
				return;
			}

			// The new page is the old page scaled by old page divided by rectangle size. For
			// example, a page of 10 and a rectangle of 5 give 10 * 2 = 20, before the minimum is
			// applied.
			double dHorzPageSize = Math.Max( m_HorzAxis.Ruler.PageSize *
				( m_HorzAxis.Ruler.PageSize / dHorzRectSize ),
				m_fMinHorzPageSize );

			double dVertPageSize = Math.Max( m_VertAxis.Ruler.PageSize *
				( m_VertAxis.Ruler.PageSize / dVertRectSize ),
				m_fMinVertPageSize );

			// Half the growth, (20 - 5) / 2 = 7.5 in the example above, is taken off the lower
			// edge, so on a non-inverted axis the selected rectangle sits centered in the new
			// page.
			double dHorzDelta = Math.Abs( dHorzPageSize - dHorzRectSize ) / 2;
			double dVertDelta = Math.Abs( dVertPageSize - dVertRectSize ) / 2;
			
			// Adjust to the left? value.
			double dHorzCurrentPageBeginValue = m_HorzAxis.m_AxisRuler.m_bInverted ?
				Math.Max( dHorzStartValue, dHorzEndValue ) :
				( Math.Min( dHorzStartValue, dHorzEndValue ) - dHorzDelta);

			// Adjust to the top? value.
			double dVertCurrentPageBeginValue = m_VertAxis.m_AxisRuler.m_bInverted ?
				Math.Max( dVertStartValue, dVertEndValue ) :
				( Math.Min( dVertStartValue, dVertEndValue ) - dVertDelta);

			m_HorzAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			m_HorzAxis.Ruler.PageSize = dHorzPageSize;
			m_HorzAxis.Ruler.CurrentPageBeginValue = dHorzCurrentPageBeginValue;
			m_HorzAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
			m_VertAxis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			m_VertAxis.Ruler.PageSize = dVertPageSize;
			m_VertAxis.Ruler.CurrentPageBeginValue = dVertCurrentPageBeginValue;
			m_VertAxis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
		}

		#endregion


		#region Member Variables

		/// <summary>
		/// Lower bounds for any page size set by ZoomIn or ZoomOut.
		/// </summary>
		protected float m_fMinHorzPageSize = 1;
		protected float m_fMinVertPageSize = 1;
		/// <summary>
		/// When true, a zoom-out drag turns paging off instead of calling ZoomOut.
		/// </summary>
		protected bool m_bZoomOutResetsAxes = true;

		/// <summary>
		/// The border used to paint the selected area in the chart when the
		/// tool will zoom in.
		/// </summary>
		protected LineProperties m_ZoomInBorder = new LineProperties();

		/// <summary>
		/// The fill effect used to paint the selected area in the chart when the
		/// tool will zoom in.
		/// </summary>
		protected FillEffect m_ZoomInFillEffect = new FillEffect( 
			System.Drawing.Color.FromArgb( 32, 0, 0, 255 ) );

		/// <summary>
		/// The border used to paint the selected area in the chart when the
		/// tool will zoom out.
		/// </summary>
		protected LineProperties m_ZoomOutBorder = new LineProperties();

		/// <summary>
		/// The fill effect used to paint the selected area in the chart when the
		/// tool will zoom out.
		/// </summary>
		protected FillEffect m_ZoomOutFillEffect = new FillEffect(
			System.Drawing.Color.FromArgb( 32, 255, 0, 0 ) );

		#endregion
	}
}
