/*
 * Header or footer text of a legend. MeasureItem sizes the item rectangle from the measured string
 * plus a fixed inflation, and Render or Render2D draw the text centred in that rectangle, with
 * events routed to the owning legend's Interactivity. Both inflations default to 4, and the text
 * backplane starts hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
	[ Serializable ]
	[TypeConverter( typeof( BrowseablePropertyConverter ) )]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class LegendText : LegendComponent
	{
		#region Fields

		internal int m_nInflateHeight;

		internal int m_nInflateWidth;
		protected string m_sText;
		protected ChartText m_TextProps = new ChartText();

		#endregion Fields

		#region Constructors

		public LegendText()
		{
			m_TextProps.Backplane.Visible		= false;
			m_sText						= "";
			m_nInflateWidth				= 4;
			m_nInflateHeight			= 4;
		}

		#endregion Constructors

		#region Properties

		[Category("General"),
		DefaultValue(4), 
		Description("An additional height inflate for header or footer legend cell.")]
		public int InflateHeight
		{
			get
			{
				return m_nInflateHeight;
			} 
			set
			{
				m_nInflateHeight = value;
			}
		}

		[Category("General"),
		DefaultValue(4), 
		Description("An additional width inflate for header or footer legend cell.")]
		public int InflateWidth
		{
			get
			{
				return m_nInflateWidth;
			}

			set
			{
				m_nInflateWidth = value;
			}
		}

		[Category("General"),
		Description("The texts displayed as legend header or footer.")]
		public string Text
		{
			get
			{
				return m_sText;
			}

			set
			{
				m_sText = value;
			}
		}

		[Category("General"),
		Description("The text properties of the legend header or footer.")]
		public ChartText TextProps
		{
			get
			{
				return m_TextProps;
			}

			set
			{
				m_TextProps = value;
			}
		}

		#endregion Properties

		#region Methods

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal override void MeasureItem( GraphicsDeviceBase device )
		{
			// An empty string collapses the rectangle to zero size, so the header or footer takes
			// no room.
			if( m_sText.Length == 0 )
			{
				m_rcItem = new Rectangle( 0, 0, 0, 0 );
				return;
			}

			SizeF pSize = m_TextProps.MeasureString( device, m_sText );
			// Measured sizes are truncated before the inflation is added: a string measuring 57.8
			// by 13.2 with the default inflations gives 61 by 17.
			m_rcItem = new Rectangle( 0, 0, (int)pSize.Width + m_nInflateWidth, (int)pSize.Height + m_nInflateHeight );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal override void Render( GLDevice device, Legend legend )
		{
			Vector pos = new Vector();

			// The anchor is the rectangle centre with integer halving, so width 61 gives x = Left
			// + 30; z is set to 0.001 rather than 0.
			pos.x = m_rcItem.Left + m_rcItem.Width / 2;
			pos.y = m_rcItem.Top + m_rcItem.Height / 2;
			pos.z = 0.001f;

			device.SetEventSink( legend.m_Interactivity, 0 );
			m_TextProps.Render( device, null, pos, m_sText );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal override void Render2D( Xceed.Chart.Graphics2D.GraphicsDeviceGDI device, Legend legend )
		{
			// Same centre as the GL path, without a depth value.
			PointF pos = new PointF( m_rcItem.Left + m_rcItem.Width / 2,
									m_rcItem.Top + m_rcItem.Height / 2 );

			device.SetEventSink( legend.m_Interactivity, 0 );
			m_TextProps.Render2D( device, pos, m_sText );
		}

		#endregion Methods
	}
}
