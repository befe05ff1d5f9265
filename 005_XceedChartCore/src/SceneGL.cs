/*
 * Draws a chart control's whole scene on a GL device in a fixed layer order. The order is
 * background, then back watermarks in 2D, then the charts, then chart texts, legends, front
 * watermarks, labels, the overlay and the frame foreground. The control is reached through the
 * rebindable parent, so SetParent or UpdateBackpointers must run before OnRender. Refresh sets a
 * flag that makes the next render clear and repopulate the automatic legends before they are
 * drawn. Helpers map bar and point styles to cached primitives, and RenderPrimitive draws a
 * primitive's fill or border according to the current pass.
 */
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using System.Drawing.Printing;
using System.ComponentModel;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using System.Runtime.CompilerServices;


namespace Xceed.Chart.Core
{
	#region SceneGL
	[EditorBrowsableAttribute( EditorBrowsableState.Never )]
	public class SceneGL: GLDevice, IRebindable
	{
		/// <summary>
		/// Returns the z component of the cross product of (b - a) and (c - a) in the XY plane. It
		/// is positive when c lies counterclockwise of a→b, zero when collinear and negative
		/// otherwise. For example, a=(0,0), b=(1,0), c=(0,1) gives 1·1 − 0·0 = 1.
		/// </summary>
		internal static float TripleOrientationXY( Vector a, Vector b, Vector c )
		{
			return ( c.y - a.y ) * ( b.x - a.x ) - ( b.y - a.y ) * ( c.x - a.x );
		}

		internal SceneGL()
		{
			// Create the non-serialized objects
			CreateNonSerializedObjects();

		}

		#region Non-serialized objects (re)creation.
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void CreateNonSerializedObjects()
		{
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void ClearBackpointers()
		{
			ReflectorReplicator rep = new ReflectorReplicator();
			rep.ClearBackpointers( this );
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			// The parent is stored before the replicator walks the fields, so GetControl works
			// right after rebinding.
			m_Parent = parent;
			ReflectorReplicator rep = new ReflectorReplicator();
			rep.UpdateBackpointers( this, parent );
		}
		#endregion

		#region NOT SERIALIZED //-----------------------------------------------


		#region IRebindable members
		protected IRebindableParent m_Parent;

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}
		#endregion

		internal GLAxisParallelPrimitive m_CacheAxisParallelPrim;
		internal GLSegmentPrimitive m_CacheSegmentPrim;

		protected ChartControlBase GetControl()
		{
			// Throws if no parent has been set, and the explicit cast throws if ConvertTo returns
			// an object of another type.
			return ( ChartControlBase )m_Parent.ConvertTo( typeof(ChartControlBase) );
		}

		internal GLAxisParallelPrimitive GetPrimitiveFromBarStyle( BarStyle style )
		{
			switch(style)
			{
				case BarStyle.Bar:
					return Bar;
				case BarStyle.Cylinder:
					return Cylinder;
				case BarStyle.Cone:
					return Cone;
				case BarStyle.InvertedCone:
					return InvertedCone;
				case BarStyle.Pyramid:
					return Pyramid;
				case BarStyle.InvertedPyramid:
					return InvertedPyramid;
				case BarStyle.Ellipsoid:
					// The Ellipsoid bar style is drawn with the sphere primitive.
					return Sphere;
				case BarStyle.SmoothEdgeBar:
					return SmoothEdgeBar;
				case BarStyle.CutEdgeBar:
					return CutEdgeBar;
			}
			// Any style not listed above falls back to the plain bar.
			return Bar;
		}

		internal GLAxisParallelPrimitive GetPrimitiveFromPointStyle( PointStyle style )
		{
			switch(style)
			{
				case PointStyle.Bar:
					return Bar;
				case PointStyle.Cylinder:
					return Cylinder;
				case PointStyle.Cone:
					return Cone;
				case PointStyle.InvertedCone:
					return InvertedCone;
				case PointStyle.Pyramid:
					return Pyramid;
				case PointStyle.InvertedPyramid:
					return InvertedPyramid;
				case PointStyle.Sphere:
					return Sphere;
				case PointStyle.Ellipse:
					return Ellipse;
				case PointStyle.Cross:
					return Cross;
				case PointStyle.DiagonalCross:
					return DiagonalCross;
				case PointStyle.Star:
					return Star;
			}
			// Point styles not listed above also fall back to the bar primitive.
			return Bar;
		}
		#endregion

		public override void OnRender()
		{
			ChartControlBase control = GetControl();

			Camera.Activate( null, false, false );

			control.m_Background.Render( this );

			// The first watermark pass, called with false, is drawn in 2D before the charts so
			// that the charts cover it.
			Activate2DRendering();
			Camera.Activate( null, false, true );
			control.m_Watermarks.Render( this, false );
			Deactivate2DRendering();

			foreach ( Chart chart in control.m_Charts )
				chart.Render( this );

			// This 2D block stays open through texts, legends, labels and overlay, and is closed
			// only at the end of the method.
			Activate2DRendering();
			Camera.Activate( null, false, true );

			foreach ( Chart chart in control.m_Charts )
				chart.RenderTexts( this );

			// Auto legend items are rebuilt only after the charts have rendered in this pass, and
			// before the legends are drawn.
			if ( m_bUpdateAutoLegendItems == true )
			{

				// Delete from auto legends
				control.m_Legends.ClearItemsFromAutoLegends();
				// Refresh charts
				foreach ( Chart chart in control.m_Charts )
					chart.PopulateLegend();

				// Refresh is no longer necessary
				m_bUpdateAutoLegendItems = false;
			}
			control.m_Legends.Render( this );

			control.m_Watermarks.Render( this, true );
			control.m_Labels.Render( this );
			// The interactivity overlay is skipped when rendering to a bitmap surface.
			if ( !IsBitmapRenderSurface() )
			{
				RenderOverlay();
			}
			Camera.Activate( null, false, false );
			control.m_Background.RenderFrameForeground( this );
			Deactivate2DRendering();

		}

		/// <summary>
		/// Starts as true, so the first render always populates the auto legends.
		/// </summary>
		private bool m_bUpdateAutoLegendItems = true; 
		public override void Refresh()
		{
			m_bUpdateAutoLegendItems = true;
			base.Refresh();
		}

		public override void RenderOverlay()
		{
			foreach ( InteractivityOperation io in m_InteractivityOperations )
				io.Render( this );
		}

		// Special method to make sure lines are correctly shifted before drawing the border and the fill
		internal void RenderPrimitive( GLPrimitive prim, FillEffect fe, LineProperties lp )
		{
			// The Fill and GlowingLevel1 passes draw the filled body with a line-based offset
			// applied. The Border pass draws only the outline, and any other pass draws nothing.
			switch ( CurrentPass )
			{
				case RenderPass.Fill:
				case RenderPass.GlowingLevel1:
					ActivateFillEffect( fe );
					ActivateOffsetNF( lp );
					prim.Render();
					break;
				case RenderPass.Border:
					ActivateLineProperties( lp );
					prim.RenderBorder();
					break;
			}
		}

		internal const float fStippleFixPL = 0.5f;
		internal const float fStippleFixPP = 0.1f;
	}
	#endregion

}
