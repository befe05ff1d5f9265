/*
 * Groups the markers, fill effect, line properties and mode used when drawing empty data points,
 * and keeps a non-serialized link to the owning parent. The constructor makes markers visible,
 * sets mode Normal and creates fresh fill and line objects before building non-serialized members.
 * ReflectorReplicator does the member-wise work for cloning, building non-serialized objects and
 * relinking backpointers. Clone re-attaches the copy to the original's parent.
 */
using System;
using SysGDI = System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

using GeomFloat = Xceed.Chart.GraphicsCore.GeomFloat;
using IRebindable = Xceed.Chart.Utilities.IRebindable;
using IRebindableParent = Xceed.Chart.Utilities.IRebindableParent;
using PropertyChanger = Xceed.Chart.Utilities.PropertyChanger;
using ReflectorReplicator = Xceed.Chart.Utilities.ReflectorReplicator;
using RenderPass = Xceed.Chart.GraphicsCore.RenderPass;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// Appearance properties to be used when rendering empty data points.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof ( ExpandableObjectConverter ) )]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class EmptyDataPointsAppearance : ICloneable, IRebindable
	{
		internal Markers m_Markers = new Markers( );
		internal FillEffect m_FillEffect;
		internal LineProperties m_LineProps;
		internal EmptyDataPointsAppearanceMode m_Mode;
		/// <summary>
		/// This field is not serialized, so after deserialization it stays null until SetParent or
		/// UpdateBackpointers supplies a parent.
		/// </summary>
		[NonSerialized]
		internal IRebindableParent m_Parent;
		[EditorBrowsable( EditorBrowsableState.Never )]
		public EmptyDataPointsAppearance()
		{
			m_Markers.Visible = true;
			m_Mode = EmptyDataPointsAppearanceMode.Normal;
			m_FillEffect = new FillEffect();
			m_LineProps = new LineProperties();
			CreateNonSerializedObjects();
		}

		/// <summary>
		/// Only this object's own link is cleared; members are not visited here.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
		}

		public object Clone()
		{	
			ReflectorReplicator replicator;
			EmptyDataPointsAppearance copy;
			
			replicator = new ReflectorReplicator();
			copy = (EmptyDataPointsAppearance) replicator.Replicate( this );
			// The replica is rebound to the same parent as the original and pushes that parent
			// down to its members, so the copy shares the owner but not the settings.
			copy.UpdateBackpointers( m_Parent );

			return copy;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			ReflectorReplicator replicator;
			replicator = new ReflectorReplicator();
			replicator.CreateNonSerializedObjects( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent  )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent  )
		{
			// The parent is stored here first, then the replicator passes it on to the nested
			// members.
			m_Parent = parent;
			ReflectorReplicator replicator;
			replicator = new ReflectorReplicator();
			replicator.UpdateBackpointers( this, parent );
		}

		[Description("Controls the fill effect applied to the empty data points when the Mode is set to DifferentAppearance")]
		[Category("Empty Data Points Appearance")]
		public FillEffect FillEffect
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
		[Description("Controls the line properties applied to the empty data points when the Mode is set to DifferentAppearance")]
		[Category("Empty Data Points Appearance")]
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
		[Description("Controls the appearance of the empty data points markers when the Mode is set to Marker")]
		[Category("Empty Data Points Appearance")]
		public Markers Markers
		{
			get
			{
				return m_Markers;
			}
			set
			{
				m_Markers = value;
			}
		}
		[DefaultValue(EmptyDataPointsAppearanceMode.Normal)]
		[Description("Specifies the way in which empty data points are visualized")]
		[Category("Empty Data Points Appearance")]
		public EmptyDataPointsAppearanceMode Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				m_Mode = value;
			}
		}

	}
}
