using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Text;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Chart wall type
	/// </summary>
	[Serializable()]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public abstract class ChartWall:ICloneable,IRebindable, IRebindableParent, IInteractivityCallback
	{
		/// <summary>
		/// Polygon offset factor and units for wall faces.
		/// </summary>
		[NonSerialized] protected const float fWallsPOFactor = 1f;
		[NonSerialized] protected const float fWallsPOUnits = 2f;

		/// <summary>
		/// Stripes get smaller offsets than walls, in two levels, so that they draw in front of the
		/// wall surface without z-fighting.
		/// </summary>
		[NonSerialized] protected const float fStripesPOFactor1 = 0.7f;
		[NonSerialized] protected const float fStripesPOUnits1 = 1.5f;
		[NonSerialized] protected const float fStripesPOFactor2 = 0.5f;
		[NonSerialized] protected const float fStripesPOUnits2 = 1.0f;

		[NonSerialized()] internal Chart m_Chart;

		[NonSerialized()] internal ChartWallCollection m_ChartWallCollection;

		internal LineProperties m_Border = new LineProperties();
		internal bool m_bVisible;
		internal FillEffect m_FillEffect = new FillEffect();
		internal Interactivity m_Interactivity = new Interactivity();

		[NonSerialized()] protected IRebindableParent m_Parent;


		internal Shadow m_Shadow = new Shadow();
		/// <summary>
		///	Control the Wall Width.
		/// </summary>
		/// <remarks>
		///	Control the Wall Width.
		///	</remarks>
		internal float m_fWidth;
		internal ChartWallType m_Type;

		/// <summary>
		///	Constructor of the ChartWall class.
		/// </summary>
		/// <remarks>
		///	Constructor of the ChartWall class.
		///	</remarks>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ChartWall()
		{
			// A black specular color keeps the wall from showing a highlight by default.
			m_FillEffect.Specular = Color.Black;
			m_Border.Color = Color.DarkGray;
			// The default width of 3 matches the DefaultValue attribute on Width; change both
			// together.
			m_fWidth = 3;
			m_bVisible = true;
			// Called last, so the replicator sees the defaults that were just set.
			CreateNonSerializedObjects();
		}

		/// <summary>
		///	Gives access to the LineProperties object controlling the line
		///	properties applied on the chart wall border
		/// </summary>
		/// <remarks>
		///	Gives access to the LineProperties object controlling the line
		///	properties applied on the chart wall border
		///	</remarks>
		[Category("Appearance")]
		[Description("Gives access to the LineProperties object controlling the line properties applied on the chart wall border")]
		public Xceed.Chart.Standard.LineProperties Border
		{
			get
			{
				return m_Border;
			}

			set
			{
				m_Border = value;
			}
		}

		/// <summary>
		///	Gives access to the FillEffect object controlling the fill effect
		///	applied on the chart wall
		/// </summary>
		/// <remarks>
		///	Gives access to the FillEffect object controlling the fill effect
		///	applied on the chart wall
		///	</remarks>
		[Category("Appearance")]
		[Description("Gives access to the FillEffect object controlling the fill effect applied on the chart wall")]
		public Xceed.Chart.Standard.FillEffect FillEffect
		{
			get
			{
				return m_FillEffect;
			}

			set
			{
				m_FillEffect = value;
			}
		}

		/// <summary>
		///	Gives access to the Interactivity object controlling the interactivity
		///	features of the chart wall
		/// </summary>
		/// <remarks>
		///	Gives access to the Interactivity object controlling the interactivity
		///	features of the chart wall
		///	</remarks>
		[Category("General")]
		[Description("Gives access to the Interactivity object controlling the interactivity features of the chart wall")]
		public Xceed.Chart.Standard.Interactivity Interactivity
		{
			get
			{
				return m_Interactivity;
			}

			set
			{
				m_Interactivity = value;
			}
		}

		/// <summary>
		///	Controls the shadow of the wall.
		/// </summary>
		/// <remarks>
		///	Controls the shadow of the wall.
		///	</remarks>
		[Category("Appearance")]
		[Description("Controls the shadow of the wall.")]
		public Xceed.Chart.Standard.Shadow Shadow
		{
			get
			{
				return m_Shadow;
			}

			set
			{
				m_Shadow = value;
			}
		}

		/// <summary>
		///	Controls the visibility of the chart wall
		/// </summary>
		/// <remarks>
		///	Controls the visibility of the chart wall
		///	</remarks>
		[Category("General")]
		[Description("Controls the visibility of the chat wall")]
		public bool Visible
		{
			get
			{
				return m_bVisible;
			}

			set
			{
				m_bVisible = value;
			}
		}

		/// <summary>
		///	Specifies the width of the chart wall
		/// </summary>
		/// <remarks>
		///	Specifies the width of the chart wall
		///	</remarks>
		[Category("General")]
		[DefaultValue(3.0f)]
		[Description("Specifies the width of the chart wall")]
		public float Width
		{
			get
			{
				return m_fWidth;
			}

			set
			{
				// Negative widths are clamped to 0, so the stored width is never below zero.
				if ( value < 0 )
				{
					m_fWidth = 0;
					return;
				}

				m_fWidth = value;
			}
		}

		/// <summary>
		///	Returns an indication of whether a chart element can be converted to a
		///	specified type.
		/// </summary>
		/// <returns>
		///	Returns an indication of whether a chart element can be converted to a
		///	specified type.
		///	</returns>
		/// <remarks>
		///	Returns an indication of whether a chart element can be converted to a
		///	specified type.
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool CanConvertTo( Type parentType )
		{
			// Convertibility first checks this wall itself and then walks up the parent chain;
			// with no parent, only types that this wall is an instance of succeed.
			return parentType.IsInstanceOfType( this ) || ( (m_Parent != null) && m_Parent.CanConvertTo( parentType ) );
		}

		/// <summary>
		///	Called by Chart prior to serializing the chart. Clear the backpointers to
		///	the parent
		/// </summary>
		/// <remarks>
		///	Called by Chart prior to serializing the chart. Clear the backpointers to
		///	the parent
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			// Back pointers are cleared before serializing, because these fields are marked
			// NonSerialized and would otherwise keep the whole chart graph alive through the wall.
			m_Parent = null;
			m_Chart = null;
			m_ChartWallCollection = null;

			// Nested members get the same treatment, so none of them keeps a pointer to the parent
			// during serialization.
			ReflectorReplicator rr = new ReflectorReplicator( );
			rr.ClearBackpointers( this );
		}

		/// <summary>
		///	Creates a clone of the chart wall.
		/// </summary>
		/// <returns>
		///	Creates a clone of the chart wall.
		///	</returns>
		public object Clone()
		{
			// The copy is made by the reflection replicator, and the new wall is then bound to the
			// same parent as this wall, so its chart and collection back pointers point at the
			// owner of the source wall.
			ReflectorReplicator rr = new ReflectorReplicator( );
			ChartWall newWall = (ChartWall)rr.Replicate( this );
			if( m_Parent != null )
				newWall.UpdateBackpointers( m_Parent );
			return newWall;
		}

		/// <summary>
		///	Converts the chart element to a specified type.
		/// </summary>
		/// <returns>
		///	Converts the chart element to a specified type.
		///	</returns>
		/// <remarks>
		///	Converts the chart element to a specified type.
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object ConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return this;
			else if ( (m_Parent != null) && m_Parent.CanConvertTo( parentType ) )
				return m_Parent.ConvertTo( parentType );

			// Null means that neither this wall nor any ancestor can be viewed as the requested
			// type.
			return null;
		}

		/// <summary>
		///	Creates all chart wall objects that are not serialized (called for
		///	deserialization)
		/// </summary>
		/// <remarks>
		///	Creates all chart wall objects that are not serialized (called for
		///	deserialization)
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
			// The constructor also calls this, so a newly created wall and a deserialized wall
			// both get their non-serialized members created the same way.
			ReflectorReplicator rr = new ReflectorReplicator( );
			rr.CreateNonSerializedObjects( this );
		}

		/// <summary>
		///	Get the type of Xceed.Chart element
		/// </summary>
		/// <returns>
		///	Get the type of Xceed.Chart element
		///	</returns>
		/// <remarks>
		///	Get the type of Xceed.Chart element
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ChartElement GetChartElement()
		{
			return ChartElement.ChartWall;
		}


		/// <summary>
		///	Return an event description related to a wall.
		/// </summary>
		/// <param name="nID">the event id</param>
		/// <returns>
		///	Return an event description related to a wall.
		///	</returns>
		/// <remarks>
		///	Return an event description related to a wall.
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string GetEventDescription( int nID )
		{
			StringBuilder s = new StringBuilder( );

			s.Append( "<Wall> <parameter value = \"" );
			s.AppendFormat( "{0:}\"",m_Chart.m_ChartCollection.IndexOf(m_Chart));

			s.Append( "/> <parameter value = \"" );

			// LastIndexOf returns -1 when the wall is not in the collection, and that -1 then
			// appears in the description.
			s.AppendFormat( "{0:}\"", m_ChartWallCollection.LastIndexOf( this ) );

			s.Append( "/>  </Wall>" );

			return s.ToString( );
		}

		/// <summary>
		///	Get current chart wall name
		/// </summary>
		/// <returns>
		///	Get current chart wall name
		///	</returns>
		/// <remarks>
		///	Get current chart wall name
		///	</remarks>
		internal string GetName()
		{
			switch ( m_Type )
			{
				case ChartWallType.Left :
					return "Left";

				case ChartWallType.Back :
					return "Back";

				case ChartWallType.Right :
					return "Right";

				case ChartWallType.Front :
					return "Front";

				case ChartWallType.Floor :
					return "Floor";

				case ChartWallType.Radar :
					return "Radar";

				case ChartWallType.Polar :
					return "Polar";

				// Wall types not listed here have no name and return an empty string.
				default:
					return "";
			}
		}

		/// <summary>
		///	Fills the description of the chart element
		/// </summary>
		/// <remarks>
		///	Fills the description of the chart element
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.ChartWall;
			// The indices are the same pair used in GetEventDescription: the chart index followed
			// by the wall index.
			objectDescription.m_arrIndices = new int[]{m_Chart.m_ChartCollection.IndexOf(m_Chart), m_ChartWallCollection.LastIndexOf(this)};
		}

		/// <summary>
		///	Returns the parent IRebindable element
		/// </summary>
		/// <returns>
		///	Returns the parent IRebindable element
		///	</returns>
		/// <remarks>
		///	Returns the parent IRebindable element
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		/// <summary>
		///	Return the current wall width (depend on the visible state of wall)
		/// </summary>
		/// <returns>
		///	Return the current wall width (depend on the visible state of wall)
		///	</returns>
		/// <remarks>
		///	Return the current wall width (depend on the visible state of wall)
		///	</remarks>
		internal float GetVisibleWidth()
		{
			// A hidden wall takes up no space, so layout code sees a width of 0 no matter what is
			// stored in m_fWidth.
			if ( m_bVisible == false )
				return 0;

			return m_fWidth;
		}

		/// <summary>
		///	Virtual method used to precalculate some stuff prior to displaying the
		///	chart.
		/// </summary>
		/// <remarks>
		///	Virtual method used to precalculate some stuff prior to displaying the
		///	chart.
		///	</remarks>
		internal virtual void PrepareForRender()
		{
		}

		internal virtual void RenderLines( SceneGL scene, ref WallsRenderInfo w )
		{
		}

		internal virtual void RenderPolygons( SceneGL scene, RenderPass rm )
		{
		}

		/// <summary>
		///	Specify the current texture generation based on the current wall's
		///	position.
		/// </summary>
		protected void SetFrontBackTextureFace( SceneGL scene )
		{
			// With no current texture there is nothing to map, so the method does nothing; callers
			// may call it for untextured fills.
			if ( scene.CurrentTexture != null )
			{
				// Texture generation plane for the front and back faces: the origin is the outer
				// lower corner of the chart in the XY plane at Z = 0, and the two axis points run
				// along Y up to the end of the plot (using m_fEndY, not an outer end) and along X
				// out to the outer end.
				Vector O =  new Vector( m_Chart.m_fOuterBeginX, m_Chart.m_fOuterBeginY, 0 );
				Vector Ox = new Vector( m_Chart.m_fOuterBeginX, m_Chart.m_fEndY, 0 );
				Vector Oy = new Vector( m_Chart.m_fOuterEndX, m_Chart.m_fOuterBeginY, 0 );
			
				scene.CurrentTexture.SetTextureGenerationPlanes( ref O, ref Ox, ref Oy );
			}
		}

		/// <summary>
		///	Specify the current texture generation based on the current wall's
		///	position.
		/// </summary>
		/// <remarks>
		///	Specify the current texture generation based on the current wall's
		///	position.
		///	</remarks>
		protected void SetLeftRightTextureFace( SceneGL scene )
		{
			if ( scene.CurrentTexture != null )
			{
				Vector O =  new Vector( 0, m_Chart.m_fOuterBeginY, m_Chart.m_fOuterBeginZ );
				Vector Ox = new Vector( 0, m_Chart.m_fEndY, m_Chart.m_fOuterBeginZ );
				Vector Oy = new Vector( 0, m_Chart.m_fOuterBeginY, m_Chart.m_fOuterEndZ );

				scene.CurrentTexture.SetTextureGenerationPlanes( ref O, ref Ox, ref Oy );
			}
		}
		/// <summary>
		///	Sets a reference to the parent object
		/// </summary>
		/// <param name="parent">Parent object</param>
		/// <remarks>
		///	Sets a reference to the parent object
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		///	Specify the current texture generation based on the current wall's
		///	position.
		/// </summary>
		protected void SetTopBottomTextureFace( SceneGL scene )
		{
			if ( scene.CurrentTexture != null )
			{
				Vector O =  new Vector( m_Chart.m_fOuterBeginX, 0, m_Chart.m_fOuterBeginZ );
				Vector Ox = new Vector( m_Chart.m_fOuterBeginX, 0, m_Chart.m_fOuterEndZ );
				Vector Oy = new Vector( m_Chart.m_fOuterEndX, 0, m_Chart.m_fOuterBeginZ );

				scene.CurrentTexture.SetTextureGenerationPlanes( ref O, ref Ox, ref Oy );
			}
		}

		/// <summary>
		///	Called after deserializing the chart wall. Sets the back pointer of the
		///	chart wall and rebinds any chart wall back pointers, if any.
		/// </summary>
		/// <remarks>
		///	Called after deserializing the chart wall. Sets the back pointer of the
		///	chart wall and rebinds any chart wall back pointers, if any.
		///	</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			// The parent must be non-null here, because it is dereferenced on the next line.
			m_Parent = parent;

			// The parent resolves the owning chart and the wall collection through its ConvertTo
			// chain; if neither the parent nor its ancestors can convert, these become null and
			// GetEventDescription and GetObjectDescription will then fail when they dereference
			// them.
			m_Chart = (Chart)m_Parent.ConvertTo( typeof( Chart ) );
			m_ChartWallCollection = (ChartWallCollection)m_Parent.ConvertTo( typeof( ChartWallCollection ) );

			ReflectorReplicator rr = new ReflectorReplicator( );
			// Rebinding of nested members runs only after m_Chart and m_ChartWallCollection are
			// set, so children that convert through this wall can already reach the chart and the
			// collection.
			rr.UpdateBackpointers( this, this );
		}
	}
}
