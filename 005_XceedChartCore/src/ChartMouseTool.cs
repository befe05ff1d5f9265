/*
 * Maps mouse positions on a chart into 3D model space and into values on a chosen pair of axes.
 * Init must run first. It takes the chart and device from the event, then stores the unit
 * directions of the horizontal and vertical axes and a model plane built from them.
 * MapViewPointToModelPlane turns the cursor into a ray and intersects it with that plane.
 * MapPointToAxisValues projects a model point onto each axis direction and converts it to ruler
 * values. MapPointToAxisRuler rebuilds a model point from those values when clamping is on.
 */
using System;
using Xceed.Chart.GraphicsCore;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Core
{
	#region Class ChartMouseTool

	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class ChartMouseTool : DragOperation
	{

	#region Protected Members

		/// <summary>
		/// Set by Init from the event's device and not serialized, so every mapping method depends
		/// on a successful Init in the same session.
		/// </summary>
		[NonSerialized]
		protected Chart m_Chart;

		[NonSerialized]
		protected Vector m_CurrentPoint;

		[NonSerialized]
		protected GraphicsDeviceBase m_Device;

		[NonSerialized]
		protected Axis m_HorzAxis;

		[NonSerialized]
		protected Plane3D m_ModelPlane;

		/// <summary>
		/// The only state that controls whether mapped values are clamped; MapPointToAxisValues and
		/// MapPointToAxisRuler both read it.
		/// </summary>
		protected bool m_bClampValuesToRuler = true;

		[NonSerialized]
		protected Vector m_StartPoint;

		[NonSerialized]
		protected Vector m_vecHorzAxis;

		[NonSerialized]
		protected Vector m_vecVertAxis;

		[NonSerialized]
		protected Axis m_VertAxis;

		/// <summary>
		/// The two ids are read only inside InitAxisVectors and InitMapPlane, so changing them has
		/// no effect until Init runs again; the vertical id starts at 0 and the horizontal one at
		/// 2.
		/// </summary>
		int m_nVerticalAxisId;
		int m_nHorizontalAxisId = 2;

	#endregion


	#region Constructors / Destructors / ... / State Serialization

		public ChartMouseTool ()
		{
		}

	#endregion

	#region Protected Methods

		/// <summary>
		/// Returns false and leaves later steps undone if the chart, the device or either geometric
		/// setup is unusable. The order matters because the plane is built from the axis vectors
		/// set in the step before it.
		/// </summary>
		protected bool Init (ref EventDescription eventDescription)
		{
			m_Chart = (Chart) eventDescription.m_Device.m_pFormControlCallback.GetChart();
			m_Device = eventDescription.m_Device;
			
			if (m_Chart == null || m_Device == null)
			{
				return false;
			}

			// Must come before InitMapPlane, which takes the cross product of the vectors stored
			// here.
			if (!InitAxisVectors ())
			{
				return false;
			}

			if (!InitMapPlane ())
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Looks up both axes by id and keeps their direction vectors. A zero-length direction
		/// gives no usable projection, so it stops with false before the vector is normalized.
		/// </summary>
		protected bool InitAxisVectors ()
		{
			m_HorzAxis = m_Chart.Axis (m_nHorizontalAxisId);
			m_vecHorzAxis = m_HorzAxis.GetDirectionVector ();
			if (m_vecHorzAxis.GetLength () == 0)
			{
				return false;
			}

			m_VertAxis = m_Chart.Axis (m_nVerticalAxisId);
			m_vecVertAxis = m_VertAxis.GetDirectionVector ();
			if (m_vecVertAxis.GetLength () == 0)
			{
				return false;
			}
			
			// Unit length lets a dot product with a point give the distance along the axis
			// directly, which MapPointToAxisValues relies on.
			m_vecVertAxis.Normalize ();
			m_vecHorzAxis.Normalize ();

			return true;
		}

		/// <summary>
		/// The plane's normal is horizontal × vertical and its origin is the horizontal axis's
		/// begin point, so the plane holds both axes.
		/// </summary>
		protected bool InitMapPlane ()
		{
			Vector NormalVector = new Vector ();
			NormalVector = m_vecHorzAxis.CrossProduct (ref m_vecVertAxis);
			// Parallel axes give a zero cross product, and no plane can be defined from them.
			if (NormalVector.GetLength () == 0)
			{
				return false;
			}

			Vector PlaneOrigin = m_Chart.Axis(m_nHorizontalAxisId).GetBeginVector ();
			m_ModelPlane.Define (ref NormalVector, ref PlaneOrigin);

			return true;
		}

		/// <summary>
		/// Produces the model point that matches the clamped axis values of vecPoint. With clamping
		/// off, the input is copied through unchanged.
		/// </summary>
		protected void MapPointToAxisRuler (ref Vector vecPoint, ref Vector vecRulerPoint)
		{
			if (!m_bClampValuesToRuler)
			{
				vecRulerPoint = vecPoint;
				return;
			}

			double dValueX = 0.0;
			double dValueY = 0.0; 
			MapPointToAxisValues (ref vecPoint, ref dValueX, ref dValueY);
			
			// The values were already clamped in MapPointToAxisValues, so these coordinates stay
			// on the rulers. For example, a point past the end of the horizontal ruler comes back
			// at that ruler's end coordinate.
			float fCoordinateX = m_HorzAxis.m_AxisRuler.GetValueCoordinate (dValueX);
			float fCoordinateY = m_VertAxis.m_AxisRuler.GetValueCoordinate (dValueY);

			Vector Vector1 = new Vector ();
			Vector Vector2 = new Vector ();
#pragma warning disable RECS0029
			Vector PlaneOrigin;
			PlaneOrigin = m_HorzAxis.GetBeginVector ();
			// Vector1 and Vector2 are the axis directions scaled by the ruler coordinates, i.e.
			// the in-plane part of the rebuilt point.
			Vector1.Multiply (ref m_vecHorzAxis, fCoordinateX);
			PlaneOrigin = m_VertAxis.GetBeginVector ();
			Vector2.Multiply (ref m_vecVertAxis, fCoordinateY);

			Vector NormalVector = m_vecHorzAxis.CrossProduct (ref m_vecVertAxis);

			// The part of the original point along the plane normal is kept, so the rebuilt point
			// keeps the input's offset from the plane.
			float A = NormalVector.DotProduct (ref vecPoint);

			NormalVector.Multiply(ref NormalVector, A); 
			
			// Result is x·horizontal + y·vertical + (normal·point)·normal.
			vecRulerPoint.Add (ref Vector1, ref Vector2);
			vecRulerPoint.Add (ref vecRulerPoint, ref NormalVector);
		}


		/// <summary>
		/// Projects the point onto each unit axis direction and converts that coordinate to an axis
		/// value with the axis's ruler. Clamping applies only when ClampValuesToRuler is true.
		/// </summary>
		protected void MapPointToAxisValues (ref Vector vecPoint, ref double dValueX, ref double dValueY)
		{
			float Coordinate = m_vecHorzAxis.DotProduct (ref vecPoint);
			dValueX = m_HorzAxis.m_AxisRuler.CoordinateToValue (Coordinate);

			Coordinate = m_vecVertAxis.DotProduct (ref vecPoint);
			dValueY = m_VertAxis.m_AxisRuler.CoordinateToValue (Coordinate);

			if (m_bClampValuesToRuler)
			{
				m_HorzAxis.m_AxisRuler.ClampValueToRuler (ref dValueX);
				m_VertAxis.m_AxisRuler.ClampValueToRuler (ref dValueY);
			}
		}

		/// <summary>
		/// Casts the event args to MouseEventArgs, so it only suits mouse events. Returns false if
		/// either unprojection fails; otherwise it returns whatever the plane intersection reports.
		/// </summary>
		protected bool MapViewPointToModelPlane (ref EventDescription eventDescription, ref Vector vecModelPoint)
		{
			MouseEventArgs args = (MouseEventArgs) eventDescription.m_EventArgs;

			// Same screen position at two depths. Unprojecting both gives two model points on the
			// line of sight under the cursor.
			Vector ViewVector1 = new Vector (args.X, args.Y, 0.1f);
			Vector ViewVector2 = new Vector (args.X, args.Y, 0.9f);

			Vector UnprojectedVector1 = new Vector ();
			Vector UnprojectedVector2 = new Vector ();
			if (!m_Device.UnProject ((ViewBase) m_Chart.View, ref ViewVector1, ref UnprojectedVector1))
			{
				return false;
			}
			if (!m_Device.UnProject ((ViewBase) m_Chart.View, ref ViewVector2, ref UnprojectedVector2))
			{
				return false;
			}

			Line3D Line = new Line3D ();
			Line.Origin = UnprojectedVector1;
			// Direction runs from the near point to the far point. Its length does not matter for
			// finding where the line meets the plane.
			Line.Direction.Subtract (ref UnprojectedVector2, ref UnprojectedVector1);
			
			return m_ModelPlane.Intersect (ref Line, ref vecModelPoint);
		}
	
	#endregion

	#region Public Properties

		/// <summary>
		/// The default of true matches the field's initializer.
		/// </summary>
		[DefaultValue (true)]
		[Category ("Axis Configuration")]
		[Description ("When set to true the tool will clamp the unprojected values to the axis rulers.")]
		public bool ClampValuesToRuler
		{
			get { return m_bClampValuesToRuler; }
			set { m_bClampValuesToRuler = value; }
		}

		/// <summary>
		/// The description text is shared with ClampValuesToRuler, but this property only selects
		/// which chart axis id Init uses as horizontal.
		/// </summary>
		[Category ("Axis Configuration")]
		[Description ("When set to true the tool will clamp the unprojected values to the axis rulers.")]
		public int HorizontalAxisId
		{
			get { return m_nHorizontalAxisId; }
			set { m_nHorizontalAxisId = value; }
		}


		[Category ("Axis Configuration")]
		[Description ("When set to true the tool will clamp the unprojected values to the axis rulers.")]
		public int VerticalAxisId
		{
			get { return m_nVerticalAxisId; }
			set { m_nVerticalAxisId = value; }
		}

	#endregion

	}

	#endregion

}
