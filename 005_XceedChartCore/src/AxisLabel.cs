using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// This class describes the labels added to a chart axis.
	/// </summary>
	[Serializable, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class AxisLabel: ICloneable, IRebindable
	{
		#region Private members

		// binding produces an object copy of this object (value type)
		internal double m_dValue;
		internal float m_fOffset;
		internal int m_nAngle;

		// bindable with fixups
		private Xceed.Chart.Standard.LineProperties m_LineProps = new Xceed.Chart.Standard.LineProperties();
		/// <summary>
		/// Starts as an empty string rather than null, matching the DefaultValue on Text.
		/// </summary>
		internal string               m_sText = "";
		private Xceed.Chart.Standard.ChartText m_TextProps = new Xceed.Chart.Standard.ChartText();

		// others
		[NonSerialized]
		internal IRebindableParent    m_Parent;

		#endregion Private members

		#region Constructors

		public AxisLabel()
		{
			CreateNonSerializedObjects();
		}

		#endregion Constructors

		#region Public members

		// Properties

		/// <summary>
		/// The text of the axis label
		/// </summary>
		[Category("General")]
		[Description("The text of the axis label")]
		[DefaultValue("")]
		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}

		/// <summary>
		/// The value of the axis label
		/// </summary>
		[Category("General")]
		[Description("The value of the axis label")]
		[DefaultValue(0.0)]
		public double Value
		{
			get { return m_dValue; }
			set { m_dValue = value; }
		}

		/// <summary>
		/// Offset of the label from the original position
		/// </summary>
		[Category("General")]
		[Description("Offset of the label from the original position")]
		[DefaultValue((float)0.0)]
		public float Offset
		{
			get { return m_fOffset; }
			set { m_fOffset = value; }
		}

		/// <summary>
		/// Angle of the offset from the original position
		/// </summary>
		[Category("General")]
		[Description("Angle of the offset from the original position")]
		[DefaultValue(0)]
		public int Angle
		{
			get { return m_nAngle; }
			set { m_nAngle = value; }
		}

		/// <summary>
		/// Gives you access to the text properties applied on the label
		/// </summary>
		[Category("Appearance")]
		[Description("Gives you access to the text properties applied on the label")]
		public Xceed.Chart.Standard.ChartText TextProps
		{
			get { return m_TextProps; }
			set { m_TextProps = value; }
		}

		/// <summary>
		/// Controls the appearance of the axis connection line
		/// </summary>
		[Category("Appearance")]
		[Description("Controls the appearance of the axis connection line")]
		public Xceed.Chart.Standard.LineProperties LineProps
		{
			get { return m_LineProps; }
			set { m_LineProps = value; }
		}

		// Methods
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ClearBackpointers()
		{
			// The parent is cleared explicitly as well as through the replicator.
			m_Parent = null;
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.ClearBackpointers(this);
		}

		public object Clone() 
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			AxisLabel axisLabel = (AxisLabel)replicator.Replicate(this);
			// The copy is bound to the source's parent.
			replicator.UpdateBackpointers(axisLabel, m_Parent);
			return axisLabel;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
			public void CreateNonSerializedObjects()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.CreateNonSerializedObjects(this);
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
			public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
			public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
			public void UpdateBackpointers(IRebindableParent parent)
		{
			// The parent is set directly before the replicator updates the child objects.
			m_Parent = parent;
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.UpdateBackpointers(this, parent);
		}
		#endregion
	}
}
