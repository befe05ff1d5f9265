using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsGL.Text;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
/// <summary>
/// Defines a new series.
/// 
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
[TypeConverter(typeof(SeriesBaseConverter))]
[Serializable]
public abstract class SeriesBase : ICloneable, IUserControlSupport
	, IRebindable, IRebindableParent 
{
	internal TypedArrayList m_arrVerticalAxes = new TypedArrayList("Vertical Axes",typeof(Int32)) ;

	internal TypedArrayList m_arrHorizontalAxes;

	///<summary>
	///Appearance of the series (form used for rendering in 3D).
	/// 
	///</summary>
	internal Appearance m_Appearance;

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal bool m_bVisible = true;

	///<summary>
	///Gets a value indicating if the series is inflated to fit in the chart area.
	///<para>
	///DefaultValue : false.
	///</para>
	///<para>
	///Required PropertyCategory: SeriesCategory.GeneralSettings.
	///</para>
	///</summary>
	internal bool m_bInflateMargins ;
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	[NonSerialized]
	internal Chart m_Chart ;

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	[NonSerialized]
	internal ChartControlBase m_ChartControl ;

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal DataLabels m_DataLabels;

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	[NonSerialized]
	internal DepthAxis m_DepthAxis;

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal EmptyDataPointsAppearance m_EDPAppearance ;

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	[NonSerialized]
	internal HorizontalAxis m_HorizontalAxis;

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal SeriesInteractivity m_Interactivity;

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal SeriesLegend m_Legend;

	///<summary>
	///Points markers (displayed).
	/// 
	///</summary>
	internal Markers m_Markers;

	///<summary>
	///Name of the series.
	/// 
	///</summary>
	internal string m_sName = "<new series>";

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	[NonSerialized]
	internal IRebindableParent m_Parent ;

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	[NonSerialized]
	internal RenderPass m_RenderPass;

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	[NonSerialized]
	internal SeriesCollection m_SeriesCollection;

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal Shadow m_Shadow;

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	[NonSerialized]
	internal VerticalAxis m_VerticalAxis;

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal abstract SeriesType GetSeriesType() ;

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public SeriesBase() 
	{
		// Each new series starts on axis id 0 (vertical) and axis id 2 (horizontal). DisplayOnAxis
		// keeps the entries of each list unique.
		this.m_arrVerticalAxes.Add((int)StandardAxis.MainVertical);
		m_arrHorizontalAxes = new TypedArrayList("Horizontal Axes",typeof(int));
		m_arrHorizontalAxes.Add((int)StandardAxis.MainHorizontal);
		m_EDPAppearance = new EmptyDataPointsAppearance(); 
		m_Legend = new SeriesLegend();
		m_Shadow = new Shadow();
		// This runs last so that objects not saved by serialization are built after the fields
		// above exist. The same call is public so it can be repeated after deserialization.
		CreateNonSerializedObjects();
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal bool CacheAxes()
	{	
		// Only the first entry of each axis list is used as the series' primary vertical or
		// horizontal axis. With an empty list the cached axes are not updated, and CanRender may
		// then fail on a null axis.
		int axis = -1;
		if (this.m_arrVerticalAxes.Count == 0)
			return false;
		
		axis = (int) this.m_arrVerticalAxes[0];
		m_VerticalAxis = (VerticalAxis)m_Chart.Axis(axis);
		if (m_arrHorizontalAxes.Count == 0)
			return false;

		axis = (int) m_arrHorizontalAxes[0];
		m_HorizontalAxis = (HorizontalAxis)this.m_Chart.Axis(axis);
		m_DepthAxis = (DepthAxis)this.m_Chart.Axis(StandardAxis.Depth);
		return true;
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual bool CanConvertTo(Type parentType) 
	{
		// The check first matches this object by type and then delegates up the parent chain.
		// ConvertTo follows the same order.
		return (parentType.IsInstanceOfType(this) || 
			((m_Parent != null) && m_Parent.CanConvertTo(parentType)));
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal bool CanDrawDataLabelArrow(DataPoint dp) 
	{
		return (this.m_DataLabels.m_ArrowLine.CanRender()
			&& this.m_DataLabels.MustDrawAtIndex(dp.m_nIndex)
			&& dp.CanRenderDataLabel()
			&& this.CanProduceFormattedString(dp.m_nIndex, this.m_DataLabels.m_sFormat));
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual bool CanProduceFormattedString(int nIndex, string sFormatString) 
	{
		return (sFormatString != null && sFormatString.Length > 0);
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual bool CanRender() 
	{
		// Drawing requires that the series is visible and that CacheAxes has resolved all three
		// axes.
		if (!this.m_bVisible)
		{
			return false;
		}
		if (this.m_VerticalAxis == null)
		{
			return false;
		}
		if (this.m_HorizontalAxis == null)
		{
			return false;
		}
		if (this.m_DepthAxis == null)
		{
			return false;
		}
		
		return true;
	}
	
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void ClearBackpointers() 
	{
		// These four references are cleared here, before the replicator clears the rest.
		this.m_Parent = null;
		this.m_Chart = null;
		this.m_ChartControl = null;
		this.m_SeriesCollection = null;
		(new ReflectorReplicator()).ClearBackpointers(this);
	}
	
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	
	public virtual object Clone() 
	{
		ReflectorReplicator rr = new ReflectorReplicator();
		SeriesBase clonedSeriesBase = (SeriesBase) rr.Replicate(this);
		// The replicated copy gets the source's parent again, so its chart, control and collection
		// back-references point to the same owners as the original.
		clonedSeriesBase.UpdateBackpointers(this.m_Parent);

		return clonedSeriesBase;
	}
	
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual object ConvertTo(Type parentType) 
	{
		if (parentType.IsInstanceOfType(this))
		{
			return this;
		}
		if ((m_Parent != null) && m_Parent.CanConvertTo(parentType))
		{
			return m_Parent.ConvertTo(parentType);
		}

		return null;
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void CreateNonSerializedObjects()
	{
		ReflectorReplicator rp = new ReflectorReplicator();
		rp.CreateNonSerializedObjects(this);
	}
	
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal void DisableClippingPlanes(SceneGL scene) 
	{
		// Planes are disabled as EnableClippingPlanes numbers them, two indices per paged axis.
		// Each paged axis moves the next index up by two. With only the horizontal and depth axes
		// paged, planes 0 to 3 are turned off.
		int clipIndex = 0;
		// Pending geometry is flushed first so that vertices already queued are still clipped by
		// the planes that are about to be removed.
		scene.FlushArrays();
		if (this.m_VerticalAxis.m_AxisRuler.m_PagingMode
			!= RulerPagingMode.None) 
		{
			scene.DisableClipPlaneNF(clipIndex++);
			scene.DisableClipPlaneNF(clipIndex++);
		}
		if (this.m_HorizontalAxis.m_AxisRuler.m_PagingMode
			!= RulerPagingMode.None)
		{
			scene.DisableClipPlaneNF(clipIndex++);
			scene.DisableClipPlaneNF(clipIndex++);
		}
		if (this.m_DepthAxis.m_AxisRuler.m_PagingMode
			!= RulerPagingMode.None) 
		{
			scene.DisableClipPlaneNF(clipIndex++);
			scene.DisableClipPlaneNF(clipIndex++);
		}
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal void DisableClipRegion2D(SceneGDI scene) 
	{
		// The clip rect is reset only under the same condition EnableClipRegion2D uses to set it,
		// so the two calls stay paired.
		if ((this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None)
			|| (this.m_HorizontalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None)) 
		{
			scene.ResetClipRect();
		}
	}
	
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	
	public virtual void DisplayOnAxis(int axisId, bool display) 
	{
		// The depth axis is shared by every series, so it cannot be toggled. IsDisplayedOnAxis
		// always reports true for it.
		if (axisId == (int) StandardAxis.Depth) 
		{
			throw new Exception
				("The specified axis must not be the depth axis");
		}
		
		// The axis id is sorted into the vertical or horizontal list by the runtime type of the
		// chart's axis, so m_Chart must already be bound.
		TypedArrayList typAL = ((m_Chart.Axis(axisId) is VerticalAxis) 
			? m_arrVerticalAxes : m_arrHorizontalAxes);
		bool bIsDisplayed = IsDisplayedOnAxis(axisId);

		if (display) 
		{
			// A duplicate add is ignored, and removing an axis that is not shown does nothing.
			if (!bIsDisplayed) 
			{
				typAL.Add(axisId);
			}
		}
		else if (bIsDisplayed) 
		{
			typAL.RemoveAt(typAL.FindInt(axisId));
		}
	}
	
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>
	
	public virtual void DisplayOnAxis(StandardAxis axis, bool display)
	{
		DisplayOnAxis((int) axis,display);
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal void EnableClippingPlanes(SceneGL scene) 
	{
		Vector vClipPoint;
		Vector vClipNormal;

		vClipPoint = new Vector();
		vClipNormal = new Vector();
		int clipIndex = 0;

		// Queued geometry is flushed so that earlier primitives are not drawn with the new clip
		// state.
		scene.FlushArrays();

		// Each paged axis bounds the visible range by two opposite planes: one at the ruler begin
		// facing +axis and one at the ruler end facing -axis. Depth uses the opposite signs.
		if (this.m_HorizontalAxis.m_AxisRuler.m_PagingMode
			!= RulerPagingMode.None) 
		{
			vClipNormal.x = 1;
			vClipNormal.y = 0;
			vClipNormal.z = 0;
			
			vClipPoint.x = this.m_HorizontalAxis.m_AxisRuler.m_fBegin;
			vClipPoint.y = this.m_HorizontalAxis.m_CenterVector.y;
			vClipPoint.z = this.m_HorizontalAxis.m_CenterVector.z;
			scene.EnableClipPlaneNF(clipIndex++, vClipPoint, vClipNormal);

			vClipNormal.x = -1;
			vClipPoint.x = this.m_HorizontalAxis.m_AxisRuler.m_fEnd;
			scene.EnableClipPlaneNF(clipIndex++, vClipPoint, vClipNormal);

		}

		if (this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None) 
		{
			vClipNormal.x = 0;
			vClipNormal.y = 1;
			vClipNormal.z = 0;
			
			vClipPoint.x = this.m_VerticalAxis.m_CenterVector.x;
			vClipPoint.y = this.m_VerticalAxis.m_AxisRuler.m_fBegin;
			vClipPoint.z = this.m_VerticalAxis.m_CenterVector.z;
			scene.EnableClipPlaneNF(clipIndex++, vClipPoint, vClipNormal);
			
			vClipNormal.y = -1;
			vClipPoint.y = this.m_VerticalAxis.m_AxisRuler.m_fEnd;
			scene.EnableClipPlaneNF(clipIndex++, vClipPoint, vClipNormal);
		}

		if (this.m_DepthAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None) 
		{
			vClipNormal.x = 0;
			vClipNormal.y = 0;
			vClipNormal.z = -1;

			vClipPoint.x = this.m_DepthAxis.m_CenterVector.x;
			vClipPoint.y = this.m_DepthAxis.m_CenterVector.y;
			vClipPoint.z = this.m_DepthAxis.m_AxisRuler.m_fBegin;
			scene.EnableClipPlaneNF(clipIndex++, vClipPoint, vClipNormal);

			vClipNormal.z = 1;
			vClipPoint.z = this.m_DepthAxis.m_AxisRuler.m_fEnd;
			scene.EnableClipPlaneNF(clipIndex++, vClipPoint, vClipNormal);
		}
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	
	internal void EnableClipRegion2D(SceneGDI scene) 
	{
		if ((this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None)
			|| (this.m_HorizontalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None)) 
		{
			// The rectangle starts very large, so an axis that is not paged leaves that dimension
			// effectively unclipped.
			RectangleF clippingRectangle = new RectangleF(-20000,-20000,40000,40000);

			if (this.m_HorizontalAxis.m_AxisRuler.m_PagingMode 
				!= RulerPagingMode.None) 
			{
				float fBegin = scene.ModelScaleX(this.m_HorizontalAxis.m_AxisRuler.m_fBegin);
				float fEnd = scene.ModelScaleX(this.m_HorizontalAxis.m_AxisRuler.m_fEnd);
				
				clippingRectangle.X = fBegin;
				clippingRectangle.Width = fEnd - fBegin;
			}
			
			if (this.m_VerticalAxis.m_AxisRuler.m_PagingMode 
				!= RulerPagingMode.None) 
			{
				float fBegin = scene.ModelScaleY(this.m_VerticalAxis.m_AxisRuler.m_fBegin);
				float fEnd = scene.ModelScaleY(this.m_VerticalAxis.m_AxisRuler.m_fEnd);

				// Screen Y may grow opposite to model Y, so Min and Abs keep the height positive
				// whichever end maps higher.
				clippingRectangle.Y = Math.Min(fBegin, fEnd);
				clippingRectangle.Height = Math.Abs(fEnd - fBegin);
			}

			scene.SetClipRect(clippingRectangle);
		}
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual int GetCategoriesCount() 
	{
		return 0;
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual TypedArrayList GetDataLabelsFormatStrings() 
	{
		TypedArrayList arrFormat = new TypedArrayList("Data Labels Format",typeof(string));

		arrFormat.Add("<value>");
		arrFormat.Add("<label>");
		arrFormat.Add("<value> <label>");
		return arrFormat;
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	public virtual DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign) 
	{
		return new DataSeriesCollection();
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void GetEqualMinMaxInflate(ref double rMin, ref double rMax)
	{
		// When min equals max the range is widened by one above. For example 5..5 becomes 5..6,
		// which avoids a zero-length axis range.
		++rMax;
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual string GetFormattedString(int index, string sFormatString)
	{	
		return "";
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void GetInflateMinMax(Axis axis, InflateInfo info)
	{
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual TypedArrayList GetLegendFormatStrings() 
	{
		return GetDataLabelsFormatStrings();
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void GetLegendLineInfo(out LineProperties lp)
	{
		lp = new LineProperties();
		// A width of 0 means no legend line by default. Series with HasLegendLine set override
		// this.
		lp.Width = 0;
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual LegendMarkShape GetLegendMarkShape()
	{
		return LegendMarkShape.Rectangle;
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual int GetLevelsCount() 
	{
		return 0;
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual object GetMaxValue(DimensionType DimType, int nAxisId ) 
	{
		return 0;
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void GetMinMaxValue(DimensionType DimType, int nAxisId, ref object rMin, ref object rMax)
	{
		rMin = GetMinValue(DimType, nAxisId);
		rMax = GetMaxValue(DimType, nAxisId);
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual bool GetMinMaxValueDbl(DimensionType DimType, int nAxisId, ref double rMin, ref double rMax)
	{
		object objValue;
		object objMaxValue;
		
		objValue = GetMinValue(DimType, nAxisId);
		// A DBNull from either bound means there is no data. The method then returns false and
		// leaves rMin and rMax unchanged.
		if (objValue == DBNull.Value) 
			return false;

		objMaxValue = GetMaxValue(DimType, nAxisId);
		if (objMaxValue == DBNull.Value) 
			return false;

		rMin = CommonFunctions.ToDouble(objValue);
		rMax = CommonFunctions.ToDouble(objMaxValue);

		return true;
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual object GetMinValue(DimensionType DimType, int nAxisId)
	{
		return 0;
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual IRebindableParent GetParent() 
	{
		return this.m_Parent;
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual int GetSeriesIndex()
	{
		// Every earlier series adds its span, so hidden series, which have span 0, take up no
		// slot. For example, with visible A, hidden B and visible C, C gets index 1.
		int index = 0;
		for (int i=0; i < m_SeriesCollection.Count; i++) 
		{
			SeriesBase series = (SeriesBase) (m_SeriesCollection[i]);

			if (series == this) 
			{
				return index;
			}
			
			index += series.GetSeriesSpan();
		}
		// If this series is not in the collection, the total span of all series is returned.
		return index;
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual int GetSeriesSpan() 
	{
		if (!m_bVisible)
			return 0;

		return 1;
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual SeriesTolerance GetSeriesTolerance() 
	{
		return SeriesTolerance.All;
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual string GetSeriesTypeStr() 
	{
		return "<undefined_series>";
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal static LegendMarkShape GetShapeFromBarStyle(BarStyle bs)
	{
		switch (bs) 
		{
			case BarStyle.Bar:
			case BarStyle.Cylinder:
			case BarStyle.SmoothEdgeBar:
			case BarStyle.CutEdgeBar:
				return LegendMarkShape.Rectangle;
			case BarStyle.Cone:
			case BarStyle.Pyramid:
				return LegendMarkShape.Triangle;
			case BarStyle.InvertedCone:
			case BarStyle.InvertedPyramid:
				return LegendMarkShape.InvertedTriangle;
			case BarStyle.Ellipsoid:
				return LegendMarkShape.Circle;
			default:
				return LegendMarkShape.Rectangle;
		}
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal static LegendMarkShape GetShapeFromPointStyle(PointStyle ps)
	{
		switch (ps) 
		{
			case PointStyle.Bar:
				return LegendMarkShape.Rectangle;
			case PointStyle.Cylinder:
				return LegendMarkShape.Circle;
			case PointStyle.Cone:
			case PointStyle.Pyramid:
				return LegendMarkShape.Triangle;
			case PointStyle.InvertedCone:
			case PointStyle.InvertedPyramid:
				return LegendMarkShape.InvertedTriangle;
			case PointStyle.Sphere:
			case PointStyle.Ellipse:
				return LegendMarkShape.Circle;
			case PointStyle.Cross:
				return LegendMarkShape.Cross;
			case PointStyle.DiagonalCross:
				return LegendMarkShape.DiagonalCross;
			case PointStyle.Star:
				return LegendMarkShape.Star;
			default:
				return LegendMarkShape.Rectangle;
		}
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	
	public UserControlBase GetUserControl() 
	{
		return new SeriesBaseUserControl();
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual bool HasLegendLine()
	{
		return false;
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal bool IsDataSeriesIncluded(
		DataSeriesMask included, DataSeriesMask excluded, DataSeriesMask series)
	{
		// Exclusion wins over inclusion. Fill effects and line properties are also excluded by
		// Appearance, and cursors, tooltips, new-window links and URLs by Interactivity.
		if ((excluded & series) != 0)
			return false;

		if (series == DataSeriesMask.FillEffects ||
			series == DataSeriesMask.LineProperties)
		{
			if ((excluded & DataSeriesMask.Appearance) != 0)
				return false;
		}

		if (series == DataSeriesMask.Cursors || series == DataSeriesMask.Tooltips
			|| series == DataSeriesMask.OpenInNewWindow || series == DataSeriesMask.URLs)
		{
			if ((excluded & DataSeriesMask.Interactivity) != 0)
				return false;
		}

		// Inclusion works the other way: All, the series' own flag, or the group flag (Appearance
		// or Interactivity) for series belonging to that group.
		return (included & DataSeriesMask.All) != 0 || 
			((included & series) != 0) ||
			(((series == DataSeriesMask.FillEffects ||
			series == DataSeriesMask.LineProperties)
			&& (included & DataSeriesMask.Appearance) != 0) ||
			((series == DataSeriesMask.Cursors ||
			series == DataSeriesMask.Tooltips ||
			series == DataSeriesMask.OpenInNewWindow ||
			series == DataSeriesMask.URLs)
			&& (included & DataSeriesMask.Interactivity) != 0));
	}

	///<summary>
	///Returns True if specified series is displayed on specified axis.
	///<para>
	///(public method)
	///</para>
	///</summary>
	///<param name="axisId">
	///Axis Id to be checked if contain series.
	///</param>
	public virtual bool IsDisplayedOnAxis(int axisId)
	{
		if (axisId == (int) StandardAxis.Depth)
			return true;

		var typAL = ((m_Chart.Axis(axisId) is
			VerticalAxis)? (this.m_arrVerticalAxes) : m_arrHorizontalAxes);
		return (typAL.FindInt(axisId) != -1);
	}

	///<summary>
	///Returns True if specified series is displayed on specified axis.
	///<para>
	///(public method)
	///</para>
	///</summary>
	///<param name="axis">
	///Axis Id to be checked if contain series.
	///</param>
	public virtual bool IsDisplayedOnAxis(StandardAxis axis)
	{
		return this.IsDisplayedOnAxis((int) axis);
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal VertAlign ModifyLabelVerticalAling(DataPoint dp)
	{
		// Top and Bottom swap only when the point is displayed pointing down. The mirrored label
		// then stays on the outer end of the point. Callers must restore the returned value
		// afterwards.
		VertAlign vaOriginalAlign = this.m_DataLabels.m_Text.VertAlign;
		
		switch (vaOriginalAlign)
		{
			case (VertAlign.Center):
				return vaOriginalAlign;
				
			case (VertAlign.Top):
				if (dp.GetDisplayVertOrientation() == 
					VerticalOrientation.Down)
				{
					this.m_DataLabels.m_Text.VertAlign = VertAlign.Bottom;
				}
				return vaOriginalAlign;
				
			case (VertAlign.Bottom):
				if (dp.GetDisplayVertOrientation() == 
					VerticalOrientation.Down)
				{
					this.m_DataLabels.m_Text.VertAlign = VertAlign.Top;
				}
				return vaOriginalAlign;
				
			default:
				return vaOriginalAlign;
		}
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal void PopulateLegend() 
	{		
		// A legend mode that no case handles adds nothing to the legend.
		switch (this.Legend.m_Mode) 
		{
			case (SeriesLegendMode.Series):
				this.PopulateLegendSeries();
				break;
			case (SeriesLegendMode.DataPoints):
				this.PopulateLegendDataPoints();
				break;
			case (SeriesLegendMode.SeriesLogic):
				this.PopulateLegendSeriesCustom();
				break;
		}
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void PopulateLegendDataPoints() 
	{		
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual void PopulateLegendSeries() 
	{		
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void PopulateLegendSeriesCustom() 
	{		
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual void PrepareForRender() 
	{
		CacheAxes();
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void Render(SceneGL scene, RenderPass rp)
	{
		m_RenderPass = rp;
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual void Render2D(SceneGDI scene, RenderPass rp)
	{
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void RenderDataLabel(SceneGL scene, DataPoint dp) 
	{
		if (m_DataLabels.MustDrawAtIndex(dp.m_nIndex)) 
		{
			// Calculate runs before CanRenderDataLabel and before the label vectors are read,
			// since those read the point's computed geometry.
			dp.Calculate();
		
			if (dp.CanRenderDataLabel()) 
			{			
				string sText = GetFormattedString(dp.m_nIndex,m_DataLabels.m_sFormat);
				// An empty result means the format gave no text, so no label is drawn. The base
				// GetFormattedString always returns empty, so nothing is drawn until a derived
				// series overrides it.
				if (sText.Length > 0) 
				{
					// ModifyLabelVerticalAling may flip the shared text alignment for points that
					// face down, and it returns the alignment as it was before. That value must be
					// written back after rendering, or the flip would carry over to every label
					// drawn after this one.
					VertAlign vaOriginal = this.ModifyLabelVerticalAling(dp);
					m_DataLabels.m_Text.Render(scene, m_Chart.m_View, dp.GetLabelEndVector(), sText);
					this.m_DataLabels.m_Text.VertAlign = vaOriginal;
				}
			}
		}		
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual void RenderDataLabel2D(SceneGDI scene, DataPoint dp) 
	{
		if (m_DataLabels.MustDrawAtIndex(dp.m_nIndex)) 
		{
			dp.Calculate();
		
			if (dp.CanRenderDataLabel()) 
			{			
				string sText = GetFormattedString(dp.m_nIndex,m_DataLabels.m_sFormat);
				if (sText.Length > 0) 
				{
					// The shared text alignment is flipped only for the duration of this one label
					// and then restored below, so later labels keep the alignment the user set.
					VertAlign vaOriginal = this.ModifyLabelVerticalAling(dp);
					Vector vEnd = dp.GetLabelEndVector();
					m_DataLabels.m_Text.Render2D(scene, this.m_Chart.m_View.Project(vEnd.x,vEnd.y), sText);
					this.m_DataLabels.m_Text.VertAlign = vaOriginal;
				}
			}
		}		
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void RenderDataLabelArrow(SceneGL scene, DataPoint dp)
	{
		scene.ActivateLineProperties(m_DataLabels.m_ArrowLine);
		scene.Line.v1 = dp.GetLabelBeginVector();
		scene.Line.v2 = dp.GetLabelEndVector();
		scene.Line.RenderBorder();
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual void RenderDataLabelArrow2D(SceneGDI scene, DataPoint dataPoint) 
	{
		scene.ActivateLineProperties(m_DataLabels.m_ArrowLine, 0);
		scene.Line.v1 = scene.ModelScale(dataPoint.GetLabelBeginVector());
		scene.Line.v2 = scene.ModelScale(dataPoint.GetLabelEndVector());
		scene.Line.Render();
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal void RenderMarker(SceneGL scene, DataPoint dp, Markers markers)
	{
		// The marker is made 2 units deeper than the point. Presumably this keeps it from being
		// hidden inside the point's own geometry.
		float fMarkerDepth = dp.GetMarkerDepth()+2;

		Vector vCenter = new Vector();
		vCenter.x = dp.GetXCenter();
		vCenter.z = dp.GetZCenter();

		switch(this.m_Markers.m_VertAlign)
		{
			case(VertAlign.Center):
				vCenter.y = dp.GetYCenter();
				break;
			case(VertAlign.Top):
				vCenter.y = dp.m_fYEnd;
				break;
			case(VertAlign.Bottom):
				vCenter.y = dp.m_fYBegin;
				break;
		}

		GLPrimitive glMarkerPrim = markers.GetMarkerPrimitive(scene, vCenter, fMarkerDepth);

		// Cylinder primitives are turned 90 degrees about X around the marker center so that they
		// face the viewer. The other styles are drawn without a transform.
		if (markers.Style == PointStyle.Cylinder) 
		{
			scene.BeginTransform();
			scene.SetTranslationNF(vCenter.x, vCenter.y, vCenter.z);
			scene.SetRotationNF(90, 1, 0, 0);
			scene.RenderPrimitive(glMarkerPrim, markers.m_FillEffect, markers.m_Border);
			scene.EndTransform();
		}
		else 
		{
			scene.RenderPrimitive(glMarkerPrim, markers.m_FillEffect, markers.m_Border);
		}
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal void RenderMarker2D(
		SceneGDI scene, DataPoint dp, Markers markers, RenderPass rp) 
	{
		float fXMarkerCoord = (dp.GetXCenter());
		float fYMarkerCoord;
		switch (this.m_Markers.m_VertAlign) 
		{
			case (VertAlign.Center):
				fYMarkerCoord = dp.GetYCenter();
				break;
			case (VertAlign.Top):
				fYMarkerCoord = dp.m_fYEnd;
				break;
			case (VertAlign.Bottom):
				fYMarkerCoord = dp.m_fYBegin;
				break;
			// An unexpected alignment falls back to the bottom of the point. The 3D version has no
			// default case, so y stays 0 there.
			default:
				fYMarkerCoord = dp.m_fYBegin;
				break;
		}

		ShapeBase shape = markers.GetMarkerPrimitive2D(scene);
		// With anti-aliasing, MapRectNR is used instead of MapRect.
		if (scene.SmoothingMode == SmoothingMode.AntiAlias) 
		{
			shape.m_Rect = scene.MapRectNR(
				fXMarkerCoord - markers.m_fWidth/2, 
				fYMarkerCoord - markers.m_fHeight/2, 
				markers.m_fWidth,
				markers.m_fHeight);
		}
		else 
		{
			shape.m_Rect = scene.MapRect(
				fXMarkerCoord-markers.m_fWidth/2, 
				fYMarkerCoord-markers.m_fHeight/2, 
				markers.m_fWidth, 
				markers.m_fHeight);
		}
		// On the Shadow_0 pass only the shadow silhouette is drawn, and fill and border are not
		// activated.
		if (rp == RenderPass.Shadow_0) 
		{
			shape.RenderShadow();
		}
		else 
		{
			scene.ActivateFillEffect(markers.FillEffect);
			scene.ActivateLineProperties(markers.Border, 0);
			shape.Render();
		}			
	}
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void RenderMarkers2D(SceneGDI scene, RenderPass rp) 
	{
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual void RenderShadows2D(SceneGDI scene) 
	{
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void RenderTexts(SceneGL scene) 
	{
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal virtual void RenderTexts2D(SceneGDI scene)
	{
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal void ReplaceFormatCommandSeries(
		string commandName, DataSeries series, int index, ref string format) 
	{
		// An index beyond the data series replaces the command with an empty string, so no
		// placeholder is left in the label.
		if (index < series.Count)
		{
			if (series.DataSeriesType == DataSeriesType.String)
			{
				format = format.Replace(commandName, (string) series[index]);
			}
			else
			{
				string val = series.GetFormattedValue(index);
				format = format.Replace(commandName, val);
			}
		}
		else
		{
			format = format.Replace(commandName,"");
		}
	}
	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	internal void ReplaceFormatCommandValue(string commandName, double val, ValueFormatting valueFormat, ref string format) 
	{
		string value = valueFormat.FormatValue(val);
		format = format.Replace(commandName, value);
	}

	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	internal virtual void SetDataSeries(DataSeriesCollection col) 
	{
	}

	///<summary>
	///Note: Not to be used.
	///<para>
	///(internal use)
	///</para>
	///</summary>

	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void SetParent(IRebindableParent parent)
	{
		this.m_Parent = parent;
	}
	
	///<summary>
	///Note: Not to be used.
	///(internal use)
	///</summary>
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void UpdateBackpointers(IRebindableParent parent) 
	{
		this.m_Parent = parent;

		// Chart, control and collection are resolved through the parent chain. Each is null if no
		// ancestor converts to that type.
		this.m_Chart = (this.m_Parent == null) ? null : (Chart) this.m_Parent.ConvertTo(typeof(Chart));
		this.m_ChartControl = (this.m_Parent == null) ? null : (ChartControlBase) this.m_Parent.ConvertTo(typeof(ChartControlBase));
		this.m_SeriesCollection = (this.m_Parent == null) ? null : (SeriesCollection) this.m_Parent.ConvertTo(typeof(SeriesCollection));
		
		ReflectorReplicator rp = new ReflectorReplicator();
		rp.UpdateBackpointers(this,this);
	}

	///<summary>
	///Controls the shadow of the series.
	///<para>
	///Required PropertyCategory: SeriesCategory.SeriesAppearance.
	///</para>
	///</summary>
	[Category("Series Appearance")]
	[Description("Controls the shadow of the series.")]
	public Shadow Shadow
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

	///<summary>
	///Controls the appearance of empty data points.
	///<para>
	///Required PropertyCategory: SeriesCategory.Attributes.
	///</para>
	///</summary>
	[Category("Attributes")]
	[Description("Controls the appearance of empty data points.")]
	public EmptyDataPointsAppearance EmptyDataPointsAppearance
	{
		get
		{
			return m_EDPAppearance;
		}
	}

	///<summary>
	///Controls the visibility of the series.
	///<para>
	///DefaultValue : true.
	///</para>
	///<para>
	///Required PropertyCategory: SeriesCategory.GeneralSettings.
	///</para>
	///</summary>

	[Category("General")]
	[DefaultValue(true)]
	[Description("Controls the visibility of the series.")]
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

	///<summary>
	///Controls the representation of the series in the legend.
	///<para>
	///Required PropertyCategory: SeriesCategory.Attributes.
	///</para>
	///</summary>
	[Category("Attributes")]
	[Description("Controls the representation of the series in the legend.")]
	public SeriesLegend Legend
	{
		get
		{
			return m_Legend;
		}
	}

	///<summary>
	///The name of the series.
	///<para>
	///Required PropertyCategory: SeriesCategory.GeneralSettings.
	///</para>
	///</summary>
	[Category("General")]
	[Description("The name of the series.")]
	public string Name
	{
		get 
		{
			return m_sName;
		}
		set 
		{
			m_sName = value;
		}
	}

	///<summary>
	///Gets or sets a value indicating whether the series' margins are inflated to fit the chart area.
	///<para>
	///DefaultValue : false.
	///</para>
	///<para>
	///Required PropertyCategory: SeriesCategory.GeneralSettings.
	///</para>
	///</summary>
	[Category("General")]
	[DefaultValue(false)]
	[Description("Inflates the margins of the series to fit the chart area.")]
	public bool InflateMargins
	{
		get
		{
			return this.m_bInflateMargins;
		}
		set
		{
			this.m_bInflateMargins = value;
		}
	}
}
}
