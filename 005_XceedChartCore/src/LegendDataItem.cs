/*
 * Holds one legend entry (text, an optional marker shape and an optional line sample) and draws it
 * into its item rectangle on either the GL device or the GDI device. Render and Render2D first
 * point the device's event sink at the item's Interactivity and store the LegendData they are
 * given. The drawing helpers read the scaled mark size, text offset and cell inflation from that
 * LegendData, then draw line, text and mark in that order. GetMarkWidth sizes the mark area for
 * both text placement and line length. Backpointers to the parent and the owning Legend are not
 * serialized and are restored through UpdateBackpointers or UpdateBackpointersEx.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

using GDI = System.Drawing;

namespace Xceed.Chart.Core
{
	[ Serializable ]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class LegendDataItem : LegendComponent, IInteractivityCallback, IRebindableParent
	{
		#region Fields

		protected Interactivity			m_Interactivity;
		/// <summary>
		/// Not serialized; UpdateBackpointers and UpdateBackpointersEx resolve it from the parent
		/// chain, and GetEventDescription and GetObjectDescription dereference it, so it must be
		/// set before they are called.
		/// </summary>
		[NonSerialized]
		internal Legend					m_Legend;

		/// <summary>
		/// Not serialized; Render and Render2D assign it on every call, so the Draw helpers can
		/// only run after one of them.
		/// </summary>
		[ NonSerialized ]
		protected LegendData			m_LegendData;
		internal LineProperties			m_LineProps;
		internal FillEffect				m_MarkFillEffect;
		internal LineProperties			m_MarkLineProps;
		protected LegendMarkShape		m_nMarkShape;
		protected string				m_sText;
		private RightToLeft				m_rightToLeft;

		#endregion Fields

		#region Constructors

		public LegendDataItem()
		{
			m_sText			= "";
			m_nMarkShape	= LegendMarkShape.Rectangle;
			m_MarkLineProps	= new LineProperties();
			// All three constructors set the sample line width to 0; DrawLine, DrawMark, DrawText
			// and GetMarkWidth all branch on m_LineProps.CanRender().
			m_LineProps		= new LineProperties();
			m_LineProps.Width = 0;
			m_MarkFillEffect = new FillEffect();
			m_Interactivity = new Interactivity();
		}

		internal LegendDataItem( LegendMarkShape nShape )
		{
			m_nMarkShape	= nShape;
			m_LineProps		= new LineProperties();
			m_LineProps.Width = 0;
			m_MarkFillEffect = new FillEffect();
			m_Interactivity = new Interactivity();
		}

		public LegendDataItem( string sText, LegendMarkShape nShape,
					  LineProperties MarkLineProps,
					  FillEffect MarkFillEffect )
		{
			m_sText			= sText;
			m_nMarkShape	= nShape;
			m_MarkLineProps	= MarkLineProps;
			m_MarkFillEffect= MarkFillEffect;
			m_LineProps		= new LineProperties();
			m_LineProps.Width = 0;
			m_Interactivity = new Interactivity();
		}

		#endregion Constructors

		#region Properties

		[	Category( "General" ), 
		Description( "The Interactivity object associated with the legend item." ) ]
		public Interactivity Interactivity
		{
			get
			{
				return m_Interactivity;
			}
		}

		[Category("General"),
		Description("The properties of the legend item mark line.")]
		public LineProperties LineProps
		{
			get
			{
				return m_LineProps;
			}

			set
			{
				m_LineProps = value;
			}
		}

		[Category("General"),
		Description("The fill effect applied on the legend item mark.")]
		public FillEffect MarkFillEffect
		{
			get
			{
				return m_MarkFillEffect;
			}

			set
			{
				m_MarkFillEffect = value;
			}
		}

		[Category("General"),
		Description("The line properties of the border around the legend item mark.")]
		public LineProperties MarkLineProps
		{
			get
			{
				return m_MarkLineProps;
			}

			set
			{
				m_MarkLineProps = value;
			}
		}

		[Category("General"), 
		DefaultValue(LegendMarkShape.Rectangle),
		Description("The shape of the legend item mark.")]
		public LegendMarkShape MarkShape
		{
			get
			{
				return m_nMarkShape;
			}

			set
			{
				m_nMarkShape = value;
			}
		}

		[Category("General"),
		Description("The text of the legend item.")]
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

		[Category("Appearance"),
		DefaultValue(RightToLeft.No),
		Description("Alignment the text of the legend item.")]
		public RightToLeft RightToLeft
		{
			get
			{
				return m_rightToLeft;
			}
			set
			{
				m_rightToLeft = value;
			}
		}

		#endregion Properties

		#region Methods

		#region IConvert implementation

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( System.Type parentType )
		{
			// True when this item is of the requested type or when an ancestor reachable through
			// m_Parent can convert to it; with no parent, only the item's own type counts.
			return( parentType.IsInstanceOfType( this ) || ( m_Parent != null && m_Parent.CanConvertTo( parentType ) ) );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void ClearBackpointers()
		{
			m_Parent = null;
			m_Legend = null;
			// Clears the two backpointers held here, then hands the item to ReflectorReplicator
			// for the rest.
			new ReflectorReplicator().ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( System.Type parentType )
		{
			// Walks up the parent chain: returns this item if it matches, otherwise the parent's
			// answer, and null when there is no parent.
			if( parentType.IsInstanceOfType( this ) )
				return this;

			if( m_Parent != null )
				return m_Parent.ConvertTo( parentType );

			return null;
		}

		#endregion

		protected void DrawLine( GLDevice device )
		{
			// Nothing is drawn unless the sample line can render; the line then runs horizontally
			// one pixel below the item's vertical centre, across the mark area.
			if( m_LineProps.CanRender() )
			{
				GLLine pLine = device.Line;

				Vector v1;
				// With Left 100, scaled cell inflation 8 and text offset 2, v1.x is 100 + 4 + 2 -
				// 1 = 105; with both a shape and a line and mark size 10, GetMarkWidth is 30, so
				// the line ends at 105 + 30 + 1 = 136.
				v1.x = m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth / 2 + m_LegendData.m_nScaledTextOffset - 1;	
				v1.y = m_rcItem.Top + m_rcItem.Height / 2 + 1;
				v1.z = 0;

				Vector v2;
				v2.x = v1.x + GetMarkWidth() + 1;	
				v2.y = v1.y;
				v2.z = 0;

				pLine.v1 = v1;
				pLine.v2 = v2;

				// Line mode is enabled with the item's line properties only around the single
				// border pass and disabled right after it.
				device.Activate2DLines( false );//For lines
				device.ActivateLineProperties( m_LineProps );

				pLine.RenderBorderSinglePass( );
				device.Deactivate2DLines( );
			}
		}

		protected void DrawLine2D( GraphicsDeviceGDI	device )
		{
			if( m_LineProps.CanRender() )
			{
				Line pLine = device.Line;

				pLine.v1 = new GDI.PointF( m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth / 2 + m_LegendData.m_nScaledTextOffset - 1, 
											m_rcItem.Top + m_rcItem.Height / 2 + 1 );
				// Same start point as the GL path; for a 1-pixel pen the end is pulled back one
				// pixel, so with mark width 30 the line spans 30 pixels instead of 31.
				pLine.v2 = new GDI.PointF( pLine.v1.X + GetMarkWidth() - ( m_LineProps.m_nWidth == 1 ? ( 1 ) : ( 0 ) ) + 1, 
											pLine.v1.Y );

				device.ActivateLineProperties( m_LineProps, 0 );
				// Smoothing is turned off only for this line, and the previous mode is put back
				// afterwards, so the device setting seen by later drawing is unchanged.
				GDI.Drawing2D.SmoothingMode oldSmoothingMode = device.SmoothingMode;
				device.SmoothingMode = SmoothingMode.None;
				pLine.Render( );
				device.SmoothingMode = oldSmoothingMode;
			}
		}


		protected void DrawMark( GLDevice device )
		{
			// LegendMarkShape.None skips both fill and border; any other shape starts from the
			// rectangle primitive, which the switch below may replace.
			if( m_nMarkShape != LegendMarkShape.None )
			{
				float fW, fH;
				GLAxisParallelPrimitive pPrimitive = device.Rectangle2D;

				bool bFillEnabled = true, bFillIntegralDimension = true, bIntegralPostion = true;

				float dX = m_LegendData.m_nScaledInflateCellWidth / 2.0f;

				Vector pos;
				pos.x = 0;
				pos.y = 0;

				// The even size rounds down to even and the odd size to odd: mark size 10 gives 10
				// and 9, size 7 gives 6 and 7, and 0 gives 0 for both.
				int nEvenMarkSize = m_LegendData.m_nScaledMarkSize / 2 * 2;
				int nOddMarkSize;
				if( m_LegendData.m_nScaledMarkSize % 2 == 0 && m_LegendData.m_nScaledMarkSize != 0 )
				{
					nOddMarkSize = m_LegendData.m_nScaledMarkSize / 2 * 2 - 1;
				}
				else
				{
					nOddMarkSize = m_LegendData.m_nScaledMarkSize;
				}

				// The flags choose, per shape, whether width and height use the even or the odd
				// size and whether the shape is filled. Cross, DiagonalCross and Star are only
				// outlined, while Rectangle and Diamond keep the defaults: filled, with even width
				// and height.
				switch( m_nMarkShape )
				{
					case LegendMarkShape.Circle:
						bIntegralPostion = false;
						bFillIntegralDimension = false;

						pos.x = -0.3f;//To align with 2D Gdi
						pos.y = -0.2f;//To align with 2D Gdi

						pPrimitive = device.Ellipse2D;
						break;
					case LegendMarkShape.Diamond:
						pPrimitive = device.Diamond2D;
						break;
					case LegendMarkShape.Triangle:
						bFillIntegralDimension = true;
						bIntegralPostion = false;

						pos.x = -0.3f;//To align with 2D Gdi
						pos.y = -0.3f;//To align with 2D Gdi

						pPrimitive = device.Triangle2D;
						break;
					case LegendMarkShape.InvertedTriangle:
						bFillIntegralDimension = true;
						bIntegralPostion = false;

						pos.x = -0.3f;//To align with 2D Gdi
						pos.y = -0.3f;//To align with 2D Gdi

						pPrimitive = device.InvertedTriangle2D;
						break;
					case LegendMarkShape.Cross:
						bFillEnabled = false;
						bFillIntegralDimension = false;
						bIntegralPostion = false;
						pPrimitive = device.Cross;
						break;
					case LegendMarkShape.DiagonalCross:
						bFillEnabled = false;
						bFillIntegralDimension = false;
						bIntegralPostion = false;
						pPrimitive = device.DiagonalCross;
						break;
					case LegendMarkShape.Star:
						bFillEnabled = false;
						bFillIntegralDimension = false;
						bIntegralPostion = false;
						pPrimitive = device.Star;
						break;
				}

				//Align those primitives with 2D Gdi
				if( bIntegralPostion )
				{
					fW = nEvenMarkSize;
				}
				else
				{
					fW = nOddMarkSize;
				}

				if( bFillIntegralDimension )
				{
					fH = nEvenMarkSize;
				}
				else
				{
					fH = nOddMarkSize;
				}

				Vector vDimensions;
				vDimensions.x = fW;
				vDimensions.y = fH;
				vDimensions.z = 0;

				// pos is the shape centre. Left-to-right, with Right 200, mark size 10, text
				// offset 2 and dX 4, x is 200 - 5 - 2 + 4 - 1 = 196 plus any shape offset set
				// above; when the sample line renders, the mark moves one more mark size, to 186.
				if( m_rightToLeft == RightToLeft.No )
				{
					pos.x += m_rcItem.Right - m_LegendData.m_nScaledMarkSize / 2 - m_LegendData.m_nScaledTextOffset + dX - 1;
					if( m_LineProps.CanRender() )
						pos.x -= m_LegendData.m_nScaledMarkSize;
				}
				else
				{
					pos.x += m_rcItem.Left + m_LegendData.m_nScaledMarkSize / 2 + m_LegendData.m_nScaledTextOffset + dX - 1;
					if( m_LineProps.CanRender() )
						pos.x += m_LegendData.m_nScaledMarkSize;
				}

				pos.y += m_rcItem.Top + m_rcItem.Height / 2 + 1;
				pos.z = 0;

				pPrimitive.Center = pos;
				pPrimitive.Dimensions = vDimensions;

				if( bFillEnabled == true )
				{
					// The fill pass uses the transparent polygon mode when the fill effect is
					// transparent; the border pass runs whenever the mark line properties can
					// render, so outline-only shapes get their border here.
					device.Activate2DPolygons( m_MarkFillEffect.IsTransparent() );
					device.ActivateFillEffect( m_MarkFillEffect );
					pPrimitive.Render();
					device.Deactivate2DPolygons();
				}
				if( m_MarkLineProps.CanRender() == true )
				{
					device.Activate2DLines( false );
					device.ActivateLineProperties( m_MarkLineProps );
					pPrimitive.RenderBorder();
					device.Deactivate2DLines();
				}
			}
		}

		/// <summary>
		/// GDI counterpart of DrawMark: the shape is placed by its top-left corner rather than its
		/// centre, and after both the fill effect and the border line properties are activated, one
		/// Render call draws it.
		/// </summary>
		protected void DrawMark2D( GraphicsDeviceGDI device )
		{
			if( m_nMarkShape != LegendMarkShape.None )
			{
				float fW, fH;
				int nEvenMarkSize = m_LegendData.m_nScaledMarkSize / 2 * 2;
				int nOddMarkSize;

				bool bFillEnabled = false, bFillIntegralDimension = false;
				float dX = m_LegendData.m_nScaledInflateCellWidth / 2.0f;

				if( m_LegendData.m_nScaledMarkSize % 2 == 0 &&
					m_LegendData.m_nScaledMarkSize != 0 )
				{
					nOddMarkSize = m_LegendData.m_nScaledMarkSize / 2 * 2 - 1;
				}
				else
				{
					nOddMarkSize = m_LegendData.m_nScaledMarkSize;
				}

				ShapeBase pPrimitive = device.Rectangle;

				// Only the height choice differs per shape here; bFillEnabled starts false and no
				// case sets it, so the width takes the odd size for every shape.
				switch( m_nMarkShape )
				{
					case LegendMarkShape.Circle:
						bFillIntegralDimension = false;
						bFillEnabled = false;

						pPrimitive = device.Ellipse;
						break;
					case LegendMarkShape.Diamond:
						pPrimitive = device.Diamond;
						break;
					case LegendMarkShape.Triangle:
						bFillIntegralDimension = true;
						bFillEnabled = false;

						pPrimitive = device.Triangle;
						break;
					case LegendMarkShape.InvertedTriangle:
						bFillIntegralDimension = true;
						bFillEnabled = false;

						pPrimitive = device.InvertedTriangle;
						break;
					case LegendMarkShape.Cross:
						bFillEnabled = false;
						bFillIntegralDimension = false;

						pPrimitive = device.Cross;
						break;
					case LegendMarkShape.DiagonalCross:
						bFillEnabled = false;
						bFillIntegralDimension = false;

						pPrimitive = device.DiagonalCross;
						break;
					case LegendMarkShape.Star:
						bFillEnabled = false;
						bFillIntegralDimension = false;

						pPrimitive = device.Pentagram;
						break;
				}

				//Align those primitives with 2D Gdi
				if( bFillEnabled )
				{
					fW = nEvenMarkSize;
				}
				else
				{
					fW = nOddMarkSize;
				}

				if( bFillIntegralDimension )
				{
					fH = nEvenMarkSize;
				}
				else
				{
					fH = nOddMarkSize;
				}

				if( m_rightToLeft == RightToLeft.No )
				{
					// The top edge centres the mark vertically with rounding: for item height 20
					// and fH 9, (20 - 9) / 2 + 0.5 = 6 after truncation, so the mark starts 6
					// pixels below Top.
					pPrimitive.m_Rect = new GDI.RectangleF( m_rcItem.Right - ( (int) dX + m_LegendData.m_nScaledTextOffset ) - 4,
										m_rcItem.Top + (int) ( ( m_rcItem.Height - fH ) / 2.0f + 0.5f ),
										fW,
										fH );
				}
				else
				{
					pPrimitive.m_Rect = new GDI.RectangleF( m_rcItem.Left + ( (int) dX + m_LegendData.m_nScaledTextOffset ) - 1,
											m_rcItem.Top + (int) ( ( m_rcItem.Height - fH ) / 2.0f + 0.5f ),
											fW,
											fH );
				}

				// The shift moves the mark inward in both directions, as in the GL path, which
				// subtracts it in left-to-right layout.
				if( m_LineProps.CanRender() )
				{
					pPrimitive.m_Rect.X += ( m_rightToLeft == RightToLeft.No ) ? -m_LegendData.m_nScaledMarkSize : m_LegendData.m_nScaledMarkSize;
				}

				device.ActivateFillEffect( m_MarkFillEffect );
				//Considering SmoothingMode.AntiAlias, DrawRectangle is not draw exactly as  GL
				if( m_MarkLineProps.m_nWidth == 1 )
				{
					pPrimitive.m_Rect.Width += 1;
					pPrimitive.m_Rect.Height += 1;
				}

				device.ActivateLineProperties( m_MarkLineProps, 0 );
				pPrimitive.Render();
			}
		}

		protected void DrawText( GLDevice device )
		{
			Vector pos;
			// The StringFormat flag is changed on the TextProps of the LegendData passed to
			// Render, so the setting stays on that object after this item is drawn. Left-to-right,
			// the anchor sits inside the right edge by the mark width, half the cell inflation and
			// two text offsets; right-to-left mirrors this from the left edge.
			if( m_rightToLeft == RightToLeft.No )
			{
				m_LegendData.TextProps.StringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionRightToLeft;
				if( HasMark() )
				{
					int nWidth = GetMarkWidth();
					pos.x = m_rcItem.Right - nWidth - m_LegendData.InflateCellWidth / 2 - 2 * m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.x = m_rcItem.Right - m_LegendData.m_nScaledInflateCellWidth / 2;
				}
			}
			else
			{
				m_LegendData.TextProps.StringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionRightToLeft;
				if( HasMark() )
				{
					int nWidth = GetMarkWidth();
					pos.x = m_rcItem.Left + nWidth + m_LegendData.InflateCellWidth / 2 + 2 * m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.x = m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth / 2;
				}
			}
			// Text is anchored at the vertical centre, one pixel above the y used for the line and
			// the mark.
			pos.y = m_rcItem.Top + m_rcItem.Height / 2;
			pos.z = 0;

			m_LegendData.TextProps.Render( device, null, pos, m_sText );
		}

		protected void DrawText2D( GraphicsDeviceGDI device )
		{
			// Mirrors DrawText in GDI coordinates; the mark test is written inline instead of
			// calling HasMark, with the same result.
			GDI.PointF pos = new GDI.PointF();
			if( m_rightToLeft == RightToLeft.No )
			{
				m_LegendData.TextProps.StringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionRightToLeft;
				if( MarkShape != LegendMarkShape.None ||
					m_LineProps.CanRender() )
				{
					m_LegendData.TextProps.StringFormat.FormatFlags |= System.Drawing.StringFormatFlags.DirectionRightToLeft;
					pos.X = m_rcItem.Right - GetMarkWidth() - m_LegendData.m_nScaledInflateCellWidth / 2 - 2 * m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.X = m_rcItem.Right - m_LegendData.m_nScaledInflateCellWidth / 2;
				}
			}
			else
			{
				m_LegendData.TextProps.StringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionRightToLeft;
				if( MarkShape != LegendMarkShape.None ||
					m_LineProps.CanRender() )
				{
					pos.X = m_rcItem.Left + GetMarkWidth() + m_LegendData.m_nScaledInflateCellWidth / 2 + 2 * m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.X = m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth / 2;
				}
			}
			pos.Y = m_rcItem.Top + m_rcItem.Height / 2;

			m_LegendData.TextProps.Render2D( device, pos, m_sText );
		}

		#region IObjectEventSource implementation
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartElement GetChartElement()
		{
			return ChartElement.LegendDataItem;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public string GetEventDescription( int nID )
		{
			// Builds an element tag with two parameter values: the legend's index in its
			// collection, then this item's index in the legend's item list. Both come from
			// LastIndexOf, so -1 appears if either is not in its list.
			StringBuilder sb = new StringBuilder();

			sb.Append( "<LegendDataItem> <parameter value = \"" );
			sb.Append( m_Legend.m_LegendCollection.LastIndexOf( m_Legend ) );
			sb.Append( "\"/> <parameter value = \"" );
			sb.Append( m_Legend.Data.Items.LastIndexOf( this ) );
			sb.AppendFormat( "\"/> </LegendDataItem>" );
			return sb.ToString();
		}

		/// <summary>
		/// One mark size for a shape and two for the sample line: with mark size 10 this gives 10
		/// for a shape alone, 20 for a line alone, 30 for both and 0 for neither.
		/// </summary>
		protected int GetMarkWidth()
		{
			int nPrimitives = 0;
			if( MarkShape != LegendMarkShape.None )
			{
				nPrimitives++;
			}
			if( m_LineProps.CanRender() )
			{
				nPrimitives += 2;
			}
			return nPrimitives * m_LegendData.m_nScaledMarkSize;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.LegendDataItem;
			// Same two indices as GetEventDescription, stored as legend index first, then item
			// index.
			objectDescription.m_arrIndices = new int[]{ m_Legend.m_LegendCollection.LastIndexOf( m_Legend ), m_Legend.Data.Items.LastIndexOf( this ) };
		} 

		/// <summary>
		/// Same test GetMarkWidth uses, so it is true exactly when that width is non-zero, provided
		/// the scaled mark size is non-zero.
		/// </summary>
		protected bool HasMark()
		{
			return ( MarkShape != LegendMarkShape.None || m_LineProps.CanRender() );
		}
		#endregion

		internal void Render( GLDevice device, LegendData legendData )
		{
			// The event sink is pointed at this item's Interactivity before any primitive is
			// drawn, and m_LegendData is assigned before the Draw helpers, which read it.
			device.SetEventSink( m_Interactivity, 0 );
			m_LegendData = legendData;

			// Line, then text, then mark, so the mark is painted over the line sample.
			DrawLine( device );
			DrawText( device );
			DrawMark( device );
		}

		internal void Render2D( GraphicsDeviceGDI device, LegendData legendData )
		{
			device.SetEventSink( m_Interactivity, 0 );
			m_LegendData = legendData;

			DrawLine2D( device );
			DrawText2D( device );
			DrawMark2D( device );
		}

		#region IRebindableParent Members
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			// Resolves the owning Legend through the parent's ConvertTo chain, then passes the
			// item to ReflectorReplicator for its own members.
			m_Parent = parent;
			m_Legend = ( Legend )m_Parent.ConvertTo( typeof( Legend ) );

			new ReflectorReplicator().UpdateBackpointers( this, this );
		}

		internal void UpdateBackpointersEx(IRebindableParent parent)
		{
			//called from LegendDataItemCollection.AddEx()
			m_Parent = parent;
			// Unlike UpdateBackpointers, only the Interactivity is rebound here;
			// ReflectorReplicator is not used.
			m_Legend = (Legend)m_Parent.ConvertTo(typeof(Legend));

			m_Interactivity.UpdateBackpointers(this);
		}

		#endregion

		#endregion Methods
	}
}
