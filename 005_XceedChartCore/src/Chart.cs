/*
 * Holds one chart's axes, series, walls, light model and view, and renders them through either an
 * OpenGL-style scene (SceneGL) or a GDI scene (SceneGDI). Each Render or Render2D call first runs
 * PrepareForRender. That method classifies the series, computes the inner and outer model box, and
 * sets m_bCanRender; then the camera is fitted to the box and one or more render passes walk
 * walls, series and axes. RenderTexts and RenderTexts2D run a separate text pass afterwards and
 * depend on the m_bCanRender left by the preceding render. The control, collection and graphics
 * device are found by walking the IRebindableParent chain through ConvertTo. UpdateBackpointers
 * must therefore run before rendering, legend population or DisplayOnLegend assignment, all of
 * which dereference m_ChartControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using View = Xceed.Chart.Standard.View;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Fields marked NonSerialized are rebuilt by CreateNonSerializedObjects and rebound by
	/// UpdateBackpointers rather than restored by serialization.
	/// </summary>
	[Serializable()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Chart : ICloneable, IRebindable, IRebindableParent
	{
		public event EventHandler AfterPaint;
		/// <summary>
		/// BeforePaint fires inside Render and Render2D only once PrepareForRender has allowed
		/// drawing; AfterPaint fires only at the end of RenderTexts or RenderTexts2D.
		/// </summary>
		public event EventHandler BeforePaint;

		internal AxisCollection m_Axes = new AxisCollection();

		[NonSerialized()]
		protected bool m_bCanRender = false;
		internal bool m_bVisible = true;

		[NonSerialized()]
		internal ChartCollection m_ChartCollection;

		[NonSerialized()]
		internal ChartControlBase m_ChartControl;

		/// <summary>
		/// Inner box edges: X and Y run from -size/2 to +size/2, while Z runs the other way, from
		/// +depth/2 at the front to -depth/2 at the back; with the defaults, X spans -35..35, Y
		/// -27.5..27.5 and Z 7.5..-7.5.
		/// </summary>
		[NonSerialized()]
		internal float m_fBeginX;
		[NonSerialized()]
		internal float m_fBeginY;
		[NonSerialized()]
		internal float m_fBeginZ;

		internal float m_fDepth = 15;

		[NonSerialized()]
		internal float m_fEndX;
		[NonSerialized()]
		internal float m_fEndY;
		[NonSerialized()]
		internal float m_fEndZ;

		internal float m_fHeight = 55;

		/// <summary>
		/// Outer box edges, equal to the inner edges pushed out by wall widths; only the left,
		/// right, floor, front and back edges have outer counterparts.
		/// </summary>
		[NonSerialized()]
		internal float m_fOuterBeginX;
		[NonSerialized()]
		internal float m_fOuterBeginY;
		[NonSerialized()]
		internal float m_fOuterBeginZ;

		[NonSerialized()]
		internal float m_fOuterEndX;
		[NonSerialized()]
		internal float m_fOuterEndZ;

		internal float m_fWidth = 70;

		[NonSerialized()]
		internal Legend m_Legend;

		internal LightModel m_LightModel = new LightModel();

		internal int m_nDataSourceIndex = -1;
		/// <summary>
		/// Index into the control's legend list; PopulateLegend requires it to be at least 0, so -1
		/// keeps the chart off every legend.
		/// </summary>
		internal int m_nDisplayOnLegend = 0;

		[NonSerialized()]
		internal IRebindableParent m_Parent;

		internal PredefinedChartStyle m_PredefinedChartStyle = 0;

		internal SeriesCollection m_Series = new SeriesCollection();

		internal string m_sName = "Chart";

		internal View m_View = new View();

		internal ChartWallCollection m_Walls = new ChartWallCollection();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Chart()
		{
			m_LightModel.SetPredefinedScheme(LightScheme.LightScheme1);
			CreateNonSerializedObjects();
		}

		public Axis Axis(int nAxisId)
		{
			return m_Axes.GetAxis(nAxisId);
		}

		/// <summary>
		/// StandardAxis values are cast to int ids, so both overloads resolve through the same
		/// collection lookup.
		/// </summary>
		public Axis Axis(StandardAxis type)
		{
			return m_Axes.GetAxis((int) type);
		}

		/// <summary>
		/// Reads m_ChartControl.m_Settings, so the chart must already be bound to a control.
		/// Example: width 70 with a visible left wall width of 2 gives m_fBeginX -35 and
		/// m_fOuterBeginX -37.
		/// </summary>
		private void CalculateBeginEndCoordinates()
		{
			m_fBeginX = -m_fWidth / 2;
			m_fEndX = m_fWidth / 2;
			m_fBeginY = -m_fHeight / 2;
			m_fEndY = m_fHeight / 2;
			m_fBeginZ = m_fDepth / 2;
			m_fEndZ = - m_fDepth / 2;

			// Every device but GDI widens the outer box by the visible wall widths; GDI, which
			// draws only the back wall, keeps outer and inner edges equal. The outer edges grow
			// outward, so the front moves to +Z and the back to -Z.
			if (m_ChartControl.m_Settings.RenderDevice != RenderDevice.GDI)
			{
				m_fOuterBeginX = m_fBeginX - Wall(ChartWallType.Left).GetVisibleWidth();
				m_fOuterEndX = m_fEndX + Wall(ChartWallType.Right).GetVisibleWidth();
				m_fOuterBeginY = m_fBeginY - Wall(ChartWallType.Floor).GetVisibleWidth();
				m_fOuterBeginZ = m_fBeginZ + Wall(ChartWallType.Front).GetVisibleWidth();
				m_fOuterEndZ = m_fEndZ - Wall(ChartWallType.Back).GetVisibleWidth();
			}
			else
			{
				m_fOuterBeginX = m_fBeginX;
				m_fOuterEndX = m_fEndX;
				m_fOuterBeginY = m_fBeginY;
				m_fOuterBeginZ = m_fBeginZ;
				m_fOuterEndZ = m_fEndZ;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool CanConvertTo(Type parentType)
		{
			return parentType.IsInstanceOfType(this) ||
				(m_Parent != null && m_Parent.CanConvertTo(parentType));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			m_Parent = null;

			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.ClearBackpointers(this);
		}

		/// <summary>
		/// The replica is rebound to this chart's parent, so it resolves the same control and
		/// collection; nothing here adds it to any collection.
		/// </summary>
		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			Chart other = (Chart) replicator.Replicate(this);
			other.UpdateBackpointers(m_Parent);
			return other;
		}

		/// <summary>
		/// The device is found through the parent chain; false means no device was reachable,
		/// otherwise the device's UnProject result is returned.
		/// </summary>
		public bool ConvertClientToModelCoordinate(Vector vecViewPoint, ref Vector vecModelPoint)
		{
			GraphicsDeviceBase device = (GraphicsDeviceBase) ConvertTo(typeof(GraphicsDeviceBase));
			if (device == null)
			{
				return false;
			}

			return device.UnProject(m_View, ref vecViewPoint, ref vecModelPoint);
		}

		/// <summary>
		/// Returns false only when no device is reachable; once projection runs the result is
		/// always true.
		/// </summary>
		public bool ConvertModelToClientCoordinate(Vector vecModelPoint, ref Vector vecClientPoint)
		{
			GraphicsDeviceBase device = (GraphicsDeviceBase) ConvertTo(typeof(GraphicsDeviceBase));
			if (device == null)
			{
				return false;
			}

			device.Project(m_View, ref vecModelPoint, ref vecClientPoint);

			return true;
		}

		/// <summary>
		/// Same projection as ConvertModelToClientCoordinate, then shifted by the camera viewport
		/// margin: a projected point (120, 80) with margins Left 10 and Top 5 becomes (110, 75).
		/// </summary>
		public bool ConvertModelToViewportCoordinate(Vector vecModelPoint, ref Vector vecViewPoint)
		{
			GraphicsDeviceBase device = (GraphicsDeviceBase) ConvertTo(typeof(GraphicsDeviceBase));
			if (device == null)
			{
				return false;
			}

			device.Project(m_View, ref vecModelPoint, ref vecViewPoint);

			vecViewPoint.x = vecViewPoint.x - device.m_CameraViewportMargin.Left;
			vecViewPoint.y = vecViewPoint.y - device.m_CameraViewportMargin.Top;

			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object ConvertTo(Type parentType)
		{
			if (parentType.IsInstanceOfType(this))
			{
				return this;
			}
			else
			{
				if (m_Parent != null && m_Parent.CanConvertTo(parentType))
					return m_Parent.ConvertTo(parentType);

				return null;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.CreateNonSerializedObjects(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		/// <summary>
		/// SelfAlike uses width, height and depth; None uses width for both X and Y; All adds wall
		/// widths only when asked. Example: 70x55x15 with left 1, right 1, floor 2, front 0 and
		/// back 1 gives (72, 57, 16).
		/// </summary>
		private Vector GetSceneDimensions(bool bIncludeWallWidth)
		{
			if (m_Series.m_SeriesTolerance == SeriesTolerance.SelfAlike)
			{
				return new Vector(m_fWidth, m_fHeight, m_fDepth);
			}
			else if (m_Series.m_SeriesTolerance == SeriesTolerance.None)
			{
				return new Vector(m_fWidth, m_fWidth, m_fDepth);
			}
			else
			{
				Vector vecSceneDimensions = new Vector(m_fWidth, m_fHeight, m_fDepth);

				if (bIncludeWallWidth)
				{
					vecSceneDimensions.x += Wall(ChartWallType.Left).GetVisibleWidth();
					vecSceneDimensions.x += Wall(ChartWallType.Right).GetVisibleWidth();
					vecSceneDimensions.y += Wall(ChartWallType.Floor).GetVisibleWidth();
					vecSceneDimensions.z += Wall(ChartWallType.Front).GetVisibleWidth();
					vecSceneDimensions.z += Wall(ChartWallType.Back).GetVisibleWidth();
				}

				return vecSceneDimensions;
			}
		}

		/// <summary>
		/// Shifts the scene centre by half the difference between opposite walls. Example: left 3,
		/// right 1, floor 2, front 0 and back 2 gives (1, 1, 1). SelfAlike and None get no offset.
		/// </summary>
		private Vector GetSceneOffset()
		{
			float fOffsetX = 0.0f;
			float fOffsetY = 0.0f;
			float fOffsetZ = 0.0f;

			if (m_Series.m_SeriesTolerance == SeriesTolerance.SelfAlike || 
				m_Series.m_SeriesTolerance == SeriesTolerance.None)
			{
				return new Vector(fOffsetX, fOffsetY, fOffsetZ);
			}
			else
			{
				fOffsetX = fOffsetX + Wall(ChartWallType.Left).GetVisibleWidth();
				fOffsetX = fOffsetX - Wall(ChartWallType.Right).GetVisibleWidth();
				fOffsetY = fOffsetY + Wall(ChartWallType.Floor).GetVisibleWidth();
				fOffsetZ = fOffsetZ - Wall(ChartWallType.Front).GetVisibleWidth();
				fOffsetZ = fOffsetZ + Wall(ChartWallType.Back).GetVisibleWidth();

				return new Vector(fOffsetX / 2, fOffsetY / 2, fOffsetZ / 2);
			}
		}

		/// <summary>
		/// Styles not listed in the switch leave the current projection unchanged.
		/// </summary>
		private void InitViewFromChartStyle()
		{
			switch (m_PredefinedChartStyle)
			{
				case PredefinedChartStyle.HorizontalLeft:
					m_View.SetPredefinedProjection(PredefinedProjection.HorizontalLeft);
					break;

				case PredefinedChartStyle.HorizontalRight:
					m_View.SetPredefinedProjection(PredefinedProjection.HorizontalRight);
					break;

				case PredefinedChartStyle.Vertical:
					m_View.SetPredefinedProjection(PredefinedProjection.VerticalBar);
					break;
			}
		}

		private void MakeRenderPass(SceneGL scene, RenderPass rp)
		{
			// The pass is stored on the scene before any element renders so that each element can
			// read which pass is running.
			scene.CurrentPass = rp;

			switch (m_Series.m_SeriesTolerance)
			{
				case SeriesTolerance.All:
					m_Walls.Render(scene, rp);
					m_Series.Render(scene, rp);
					m_Axes.Render(scene, rp);
					break;

				case SeriesTolerance.None:
					m_Series.RenderExclusiveSeries(scene, rp);
					break;

				case SeriesTolerance.SelfAlike:

					// Polar and Radar draw their own axis and wall before the tolerated series;
					// any other tolerated type draws only the series.
					switch (m_Series.m_ToleratedSeriesType)
					{
						case SeriesType.Polar:
							m_Axes.GetAxis((int) StandardAxis.PolarAxis).Render(scene, rp);
							m_Walls.PolarWall.Render(scene, rp);
							break;

						case SeriesType.Radar:
							m_Axes.GetAxis((int) StandardAxis.RadarAxis).Render(scene, rp);
							m_Walls.RadarWall.Render(scene, rp);
							break;
					}

					m_Series.RenderToleratedSeries(scene, rp);
					break;
			}
		}

		/// <summary>
		/// Unlike the 3D version, this sets no current pass on the scene, and it draws the polar or
		/// radar wall before its axis rather than after.
		/// </summary>
		private void MakeRenderPass2D(SceneGDI scene, RenderPass rp)
		{
			switch (m_Series.m_SeriesTolerance)
			{
				case SeriesTolerance.All:
					m_Walls.Render2D(scene, rp);
					m_Series.Render2D(scene, rp);
					m_Axes.Render2D(scene, rp);
					break;

				case SeriesTolerance.None:
					m_Series.RenderExclusiveSeries2D(scene, rp);
					break;

				case SeriesTolerance.SelfAlike:

					switch (m_Series.m_ToleratedSeriesType)
					{
						case SeriesType.Polar:
							m_Walls.PolarWall.Render2D(scene, rp);
							m_Axes.GetAxis((int) StandardAxis.PolarAxis).Render2D(scene, rp);
							break;

						case SeriesType.Radar:
							m_Walls.RadarWall.Render2D(scene, rp);
							m_Axes.GetAxis((int) StandardAxis.RadarAxis).Render2D(scene, rp);
							break;
					}

					m_Series.RenderToleratedSeries2D(scene, rp);
					break;
			}
		}

		/// <summary>
		/// Unprojects the client point at two depth values, 0.1 and 0.9, to build a view ray. The
		/// ray is then intersected with the plane spanned by the horizontal and vertical axis
		/// directions, moved along the depth axis to where fDepthValue lies. The result is false
		/// when no device is reachable, when the two axes are parallel (zero normal), or when
		/// Intersect fails.
		/// </summary>
		public bool MapClientPointToModelPlane(Axis horzAxis, Axis vertAxis, Axis depthAxis, 
			float fDepthValue, Point ptViewPoint, ref Vector vecModelPoint)
		{
			Vector vecModelPointViewCoordBegin = new Vector(
				ptViewPoint.X, ptViewPoint.Y, 0.1f);

			Vector vecModelPointViewCoordEnd = new Vector(
				ptViewPoint.X, ptViewPoint.Y, 0.9f);

			Vector vecModelPointBegin = new Vector();

			if (!ConvertClientToModelCoordinate(vecModelPointViewCoordBegin, 
				ref vecModelPointBegin))
			{
				return false;
			}

			Vector vecModelPointEnd = new Vector();

			if (!ConvertClientToModelCoordinate(vecModelPointViewCoordEnd, 
				ref vecModelPointEnd))
			{
				return false;
			}

			Line3D topViewLine = new Line3D();
			topViewLine.Origin = vecModelPointBegin;
			topViewLine.Direction.Subtract(ref vecModelPointEnd, 
				ref vecModelPointBegin);

			Vector vecHorzAxisDirectionVector = horzAxis.GetDirectionVector();
			Vector vecVertAxisDirectionVector = vertAxis.GetDirectionVector();
			vecHorzAxisDirectionVector.Normalize();
			vecVertAxisDirectionVector.Normalize();

			Vector vecWorkPlaneNormal = vecHorzAxisDirectionVector.
				CrossProduct(ref vecVertAxisDirectionVector);

			if (vecWorkPlaneNormal.GetLength() == 0)
			{
				return false;
			}

			Vector vecDepthAxisBeginVector = depthAxis.GetBeginVector();
			Vector vecDepthAxisDirectionVector = depthAxis.GetDirectionVector();
			vecDepthAxisDirectionVector.Normalize();

			// The coordinate is truncated to an integer before scaling the normalized depth
			// direction, so a coordinate of 7.8 moves the plane 7 model units.
			int nDepthValuePos = (int)depthAxis.GetValueCoordinate(fDepthValue);
			vecDepthAxisDirectionVector.Multiply(ref 
				vecDepthAxisDirectionVector, nDepthValuePos);

			vecDepthAxisBeginVector.Add(ref vecDepthAxisBeginVector, 
				ref vecDepthAxisDirectionVector);

			Plane3D workPlane = new Plane3D();
			workPlane.Define(ref vecWorkPlaneNormal, ref vecDepthAxisBeginVector);

			return workPlane.Intersect(ref topViewLine, ref vecModelPoint);
		}

		protected void OnAfterPaint()
		{
			if (AfterPaint != null)
				AfterPaint(this, new EventArgs());
		}

		protected void OnBeforePaint()
		{
			if (BeforePaint != null)
				BeforePaint(this, new EventArgs());
		}

		/// <summary>
		/// Also stores the chosen legend in m_Legend. Series add entries only when that legend is
		/// in Automatic mode: None adds just the tolerated series, SelfAlike adds the visible
		/// series of the tolerated type, and All adds every series whose CanRender is true.
		/// </summary>
		internal void PopulateLegend()
		{
			int nextSeriesOrder;
			SeriesBase series;

			if (m_bVisible && m_nDisplayOnLegend >= 0 && m_nDisplayOnLegend < m_ChartControl.m_Legends.Count)
			{
				m_Legend = m_ChartControl.m_Legends[(int)m_nDisplayOnLegend];

				if (m_Legend.Mode == LegendMode.Automatic)
				{
					switch (m_Series.m_SeriesTolerance)
					{
						case SeriesTolerance.None:
							m_Series.GetToleratedSeries().PopulateLegend();
							break;

						case SeriesTolerance.SelfAlike:

							nextSeriesOrder = m_Series.GetFirstFromType(m_Series.m_ToleratedSeriesType);
							// GetFirstFromType and GetNextFromType return -1 when no further
							// series of the type exists, which ends the walk.
							while (nextSeriesOrder != -1)
							{
								series = m_Series[nextSeriesOrder];
								if (series.m_bVisible)
									series.PopulateLegend();

								nextSeriesOrder = m_Series.GetNextFromType(
									m_Series.m_ToleratedSeriesType, nextSeriesOrder);
							}

							break;

						case SeriesTolerance.All:

							int tempLegendIndex;
							for (tempLegendIndex = 0; tempLegendIndex < m_Series.Count; tempLegendIndex++)
							{
								series = m_Series[tempLegendIndex];
								if (series.CanRender())
								{
									series.PopulateLegend();
								}
							}
							break;
					}
				}
			}
		}

		private void PrepareForRender()
		{
			// Tolerance must be determined first because every branch below, and the later passes,
			// switch on it.
			m_Series.DetermineTolerance();

			switch (m_Series.m_SeriesTolerance)
			{
				case SeriesTolerance.All:
				{
					// Only this branch computes outer coordinates, since only All draws the full
					// wall set.
					CalculateBeginEndCoordinates();
					m_Series.PrepareForRender();
					m_Axes.PrepareForRender();
					m_bCanRender = true;
					break;
				}

				case SeriesTolerance.None:
				{
					if (m_Series.m_ToleratedSeriesType == SeriesType.Pie)
					{
						int firstPieSerieIndex = m_Series.GetFirstFromType(SeriesType.Pie);
						PieSeries firstPieSeries = (PieSeries) m_Series[firstPieSerieIndex];
						// For pie, drawing depends only on the chart Width being nonzero; other
						// exclusive types always draw.
						m_bCanRender = (Width != 0);
					}
					else
						m_bCanRender = true;
					break;
				}

				case SeriesTolerance.SelfAlike:
				{
					// Inner box only; the outer fields keep their previous values in this mode.
					m_fBeginX = -m_fWidth / 2;
					m_fEndX = m_fWidth / 2;
					m_fBeginY = -m_fHeight / 2;
					m_fEndY = m_fHeight / 2;
					m_fBeginZ = m_fDepth / 2;
					m_fEndZ = -m_fDepth / 2;
					m_Series.PrepareForRender();

					switch (m_Series.m_ToleratedSeriesType)
					{
						case SeriesType.Polar:
						{
							PolarAxis polarAxis = (PolarAxis) m_Axes.GetAxis((int) StandardAxis.PolarAxis);
							polarAxis.PrepareForRender();
							// A zero radius on either axis, for example from a zero-size chart,
							// suppresses drawing.
							m_bCanRender = (polarAxis.m_fXRadius != 0) && (polarAxis.m_fYRadius != 0);
							break;
						}
						case SeriesType.Radar:
						{
							RadarAxis radarAxis = (RadarAxis) m_Axes.GetAxis((int) StandardAxis.RadarAxis);
							// Radar parameters are calculated before the axis prepares, so that
							// step sees them.
							radarAxis.CalculateRadarParameters();
							radarAxis.PrepareForRender();
							m_bCanRender = (radarAxis.m_fXRadius != 0) && (radarAxis.m_fYRadius != 0);
							break;
						}
					}
					break;
				}
			}
		}

		internal void Render(SceneGL scene)
		{
			if (m_bVisible)
			{
				PrepareForRender();

				if (m_bCanRender)
				{
					OnBeforePaint();

					// The camera is fitted to the box including wall widths, centred by the wall
					// offset.
					scene.Camera.m_vecSceneOffset = GetSceneOffset();
					scene.Camera.m_vecSceneDimensions = GetSceneDimensions(true);
					scene.Camera.Activate(m_View, true, true);
					scene.Camera.StoreProjection();
					scene.ActivateLightModel(m_LightModel);
					// Cleared before the solid pass so that only elements drawn in this render can
					// request an alpha pass.
					scene.AlphaPassIsRequested = false;
					scene.ActivatePolygonRendering();
					MakeRenderPass(scene, RenderPass.SolidPass);
					scene.DeactivatePolygonRendering();

					// With antialiasing on, transparent geometry is drawn before lines.
					if (scene.AlphaPassIsRequested && scene.EnableAntialiasing)
					{
						scene.ActivateAlphaRendering();
						MakeRenderPass(scene, RenderPass.AlphaPass);
						scene.DeactivateAlphaRendering();
					}

					scene.ActivateLineRendering();
					MakeRenderPass(scene, RenderPass.LinePass);
					scene.DeactivateLineRendering();

					if (scene.AlphaPassIsRequested)
					{
						// With antialiasing off, the alpha pass runs here after lines instead;
						// with antialiasing on and DoublePassBlending set, it runs a second time
						// here.
						if (!scene.EnableAntialiasing || m_ChartControl.m_Settings.DoublePassBlending)
						{
							scene.ActivateAlphaRendering();
							MakeRenderPass(scene, RenderPass.AlphaPass);
							scene.DeactivateAlphaRendering();
						}
					}
				}
			}
		}

		internal void Render2D(SceneGDI scene)
		{
			if (m_bVisible)
			{
				PrepareForRender();

				if (m_bCanRender)
				{
					OnBeforePaint();

					scene.Camera.m_vecSceneOffset = GetSceneOffset();
					// The 2D camera is fitted without wall widths, and its model scales are copied
					// onto the scene for the 2D renderers; only a solid pass runs.
					scene.Camera.m_vecSceneDimensions = GetSceneDimensions(false);
					scene.Camera.Activate(m_View, true);
					scene.m_fModelScaleX = scene.Camera.m_fModelScaleX;
					scene.m_fModelScaleY = scene.Camera.m_fModelScaleY;
					MakeRenderPass2D(scene, RenderPass.SolidPass);
				}
			}
		}

		internal void RenderTexts(SceneGL scene)
		{
			// Depends on m_bCanRender from the Render call that preceded it.
			if (m_bVisible && m_bCanRender)
			{
				MakeRenderPass(scene, RenderPass.TextPass);
				OnAfterPaint();
			}
		}

		internal void RenderTexts2D(SceneGDI scene)
		{
			if (m_bVisible && m_bCanRender)
			{
				MakeRenderPass2D(scene, RenderPass.TextPass);
				OnAfterPaint();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		/// Runs a modal dialog; any result but Cancel replaces the collection through the Axes
		/// setter, which rebinds it to this chart, and Cancel leaves the original in place.
		/// </summary>
		public bool ShowAxesEditor()
		{
			AxisCollectionForm form = new AxisCollectionForm(true);
			form.m_CollectionIn = this.Axes;
			if (form.ShowDialog() != DialogResult.Cancel)
			{
				this.Axes = (AxisCollection) form.m_CollectionOut;

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Same pattern as ShowAxesEditor, for the series collection.
		/// </summary>
		public bool ShowSeriesEditor()
		{
			SeriesCollectionForm form = new SeriesCollectionForm(true);
			form.m_CollectionIn = this.Series;
			if (form.ShowDialog() != DialogResult.Cancel)
			{
				this.Series = (SeriesCollection) form.m_CollectionOut;

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Same pattern as ShowAxesEditor, for the wall collection.
		/// </summary>
		public bool ShowWallsEditor()
		{
			ChartWallCollectionForm form = new ChartWallCollectionForm(true);
			form.m_CollectionIn = this.Walls;
			if (form.ShowDialog() != DialogResult.Cancel)
			{
				this.Walls = (ChartWallCollection) form.m_CollectionOut;

				return true;
			}
			else
			{
				return false;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			// The parent is set first because the ConvertTo lookups below walk up from it.
			m_Parent = parent;
			// m_Parent may be null; the control and collection are looked up through it
			// and may come back null.
			m_ChartControl = (ChartControlBase)ConvertTo(typeof(ChartControlBase));
			m_ChartCollection = (ChartCollection)ConvertTo(typeof(ChartCollection));
			
			ReflectorReplicator replicator = new ReflectorReplicator();
			// Passes this chart as the new parent for the members the replicator visits.
			replicator.UpdateBackpointers(this, this);
		}

		internal void UpdateControl()
		{			
		}

		public ChartWall Wall(ChartWallType type)
		{
			return m_Walls.GetWall(type);
		}

		[Description("Gives you access to the collection of chart axes")]
		[Category("Attributes")]
		[EditorAttribute("Xceed.Chart.Core.AxisCollectionEditor, System.Design",
			typeof(System.Drawing.Design.UITypeEditor))]
		public AxisCollection Axes
		{
			get { return m_Axes; }
			// Assigning a new collection rebinds it to this chart; replacing m_Axes directly would
			// skip that step.
			set
			{
				m_Axes = value;
				m_Axes.UpdateBackpointers(this);
			}
		}

		[Browsable(false)]
		public int DataSourceIndex
		{
			get { return m_nDataSourceIndex; }
			set { m_nDataSourceIndex = value; }
		}

		[Description("Controls the chart area depth in model units")]
		[Category("Dimensions")]
		[DefaultValue(15f)]
		public float Depth
		{
			get { return m_fDepth; }
			set
			{
				// Negative values clamp to zero, so -5 becomes 0.
				if (value < 0)
					value = 0;
				m_fDepth = value;
			}
		}

		[Description("Specifies the index of the legend on which the chart information is displayed")]
		[DefaultValue(0)]
		[Category("General")]
		public int DisplayOnLegend
		{
			get { return ((int) m_nDisplayOnLegend); }
			// -1 is accepted without a lookup; any other value must be a valid index into the
			// control's legends, which requires m_ChartControl to be bound.
			set
			{
				if (value == -1)
				{
					m_nDisplayOnLegend = value;
				}
				else if (value < 0 || value >= m_ChartControl.m_Legends.Count)
				{
					throw new Exception("Invalid legend index");
				}
				else
				{
					m_nDisplayOnLegend = value;
				}
			}
		}

		[Description("Controls the chart area height in model units")]
		[Category("Dimensions")]
		[DefaultValue(55f)]
		public float Height
		{
			get { return m_fHeight; }
			set
			{
				// Negative values clamp to zero, as with Depth.
				if (value < 0)
					value = 0;
				m_fHeight = value;
			}
		}

		[Description("Gives you access to the LightModel controlling the chart scene lighting")]
		[Category("Attributes")]
		public LightModel LightModel
		{
			get { return m_LightModel; }
			set { m_LightModel = value; }
		}

		[Description("Defines the strategy used to fit the chart into the chart area.")]
		[Category("Margins")]
		[DefaultValue(0)]
		public MarginMode MarginMode
		{
			// Stored on m_View, so assigning a different View through the View property changes
			// the margin mode seen here.
			get { return m_View.m_nMarginMode; }
			set { m_View.m_nMarginMode = value; }
		}

		[Description("Controls the margin rectangle of the chart")]
		[Category("Margins")]
		[Editor(typeof(RectangleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public RectangleF Margins
		{
			// Also forwarded to m_View, so replacing the View changes the margins as well.
			get { return m_View.GetMarginsRect(); }
			set { m_View.SetMarginsRect(value); }
		}

		[Description("Controls the name of the chart")]
		[Category("General")]
		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		[Description("Controls the predefined chart style")]
		[DefaultValue(0)]
		[Category("General")]
		public PredefinedChartStyle PredefinedChartStyle
		{
			get { return m_PredefinedChartStyle; }
			set
			{
				// The new style is stored first, then applied to the view projection, the walls
				// and the axes, in that order.
				m_PredefinedChartStyle = value;

				InitViewFromChartStyle();
				m_Walls.InitFromChartStyle(value);
				m_Axes.InitFromChartStyle(value);
			}
		}

		[Description("Gives you access to the Series of the Chart object")]
		[Category("Attributes")]
		[EditorAttribute("Xceed.Chart.Core.SeriesCollectionEditor, System.Design", 
			typeof(System.Drawing.Design.UITypeEditor))]
		public SeriesCollection Series
		{
			get { return m_Series; }
			// Rebinds the new collection to this chart, as the Axes setter does.
			set
			{
				m_Series = value;
				m_Series.UpdateBackpointers(this);
			}
		}

		[Description("Gives you access to the View controlling the view on the scene")]
		[Category("Attributes")]
		public View View
		{
			get { return m_View; }
			set { m_View = value; }
		}

		[Description("Controls the visibility of the chart")]
		[Category("General")]
		[DefaultValue(true)]
		public bool Visible
		{
			// When false, Render, Render2D, the text passes and PopulateLegend all do nothing.
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		[Category("Attributes")]
		[Description("Gives you access to the collection of chart walls")]
		public ChartWallCollection Walls
		{
			get { return m_Walls; }
			// Rebinds the new wall collection to this chart, as the Axes setter does.
			set
			{
				m_Walls = value;
				m_Walls.UpdateBackpointers(this);
			}
		}

		[Description("Controls the width of the chart in model units")]
		[Category("Dimensions")]
		[DefaultValue(70f)]
		public float Width
		{
			get { return m_fWidth; }
			set
			{
				// Negative values clamp to zero; a zero width stops pie charts from rendering in
				// PrepareForRender.
				if (value < 0)
					value = 0;
				m_fWidth = value;
			}
		}
	}
}
