/*
 * Holds a chart's axes: seven standard axes built once at construction, followed by any custom
 * vertical or horizontal axes added later. Standard axes are found by using their id as a list
 * position, while custom axes get rising ids from a counter and are found by scanning. Before
 * drawing, PrepareForRender computes scales and then sizes, and the Render methods draw in list
 * order; all three skip the radar and polar axes. A modal property-grid editor adds and deletes
 * custom axes only.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// This class contains and manages all the required axis objects.
	/// </summary>
	[ Serializable, Editor(typeof(AxisCollectionEditor), typeof(UITypeEditor)), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class AxisCollection: RebindableArrayList
	{
		#region Private members

		/// <summary>
		/// Owning chart, not serialized; UpdateBackpointers sets it again from the parent.
		/// </summary>
		[NonSerialized]
		internal Chart m_Chart;

		/// <summary>
		/// Next custom axis id; starts at the first custom index (7) and only grows, so an id freed
		/// by RemoveCustomAxis is not handed out again.
		/// </summary>
		int m_nAxisIdCounter;

		#endregion Private members

		#region Constructors

		/// <summary>
		/// Adds the standard axes in StandardAxis order, because GetAxis, PrepareForRender and the
		/// Render methods treat these ids as list positions. Only the secondary vertical and
		/// secondary horizontal axes start hidden.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public AxisCollection() : base(typeof(Axis))
		{
			m_nAxisIdCounter = GetFirstCustomAxisIndex();

			Axis axis = new VerticalAxis();
			axis.m_nAxisId = (int)StandardAxis.MainVertical;
			axis.m_bVisible = true;
			axis.m_arrMajorLineWalls.Add(ChartWallType.Left);
			axis.m_arrMajorLineWalls.Add(ChartWallType.Back);
			base.AddNoRebind(axis);

			axis = new VerticalAxis();
			axis.m_nAxisId = (int)StandardAxis.SecondaryVertical;
			axis.m_bVisible = false;
			axis.m_PredefinedPos = AxisPredefinedPosition.BackRight;
			base.AddNoRebind(axis);

			axis = new HorizontalAxis();
			axis.m_nAxisId = (int)StandardAxis.MainHorizontal;
			axis.m_bVisible = true;
			axis.m_PredefinedPos = AxisPredefinedPosition.FrontBottom;
			axis.m_arrMajorLineWalls.Add(ChartWallType.Floor);
			base.AddNoRebind(axis);

			axis = new HorizontalAxis();
			axis.m_nAxisId = (int)StandardAxis.SecondaryHorizontal;
			axis.m_bVisible = false;
			axis.m_PredefinedPos = AxisPredefinedPosition.BackTop;
			base.AddNoRebind(axis);


			axis = new DepthAxis();
			axis.m_nAxisId = (int)StandardAxis.MainDepth;
			axis.m_bVisible = true;
			axis.m_PredefinedPos = AxisPredefinedPosition.BottomRight;
			base.AddNoRebind(axis);

			axis = new RadarAxis();
			axis.m_nAxisId = (int)StandardAxis.MainRadar;
			axis.m_bVisible = true;
			base.AddNoRebind(axis);


			axis = new PolarAxis();
			axis.m_nAxisId = (int)StandardAxis.MainPolar;
			axis.m_bVisible = true;
			base.AddNoRebind(axis);

			// Common properties are set only once all seven axes are in the list.
			foreach(Axis a in this)
				a.InitCommonProperties();

			CreateNonSerializedObjects();
			
		}

		#endregion

		/// <summary>
		/// Only vertical and horizontal axes can be added; depth or any other orientation throws
		/// ArgumentException. The first custom axis gets id 7, the next 8, and so on. The
		/// collection must already have a parent that converts to a Chart, whose predefined style
		/// sets the new axis's titles and texts.
		/// </summary>
		public Axis AddCustomAxis(AxisOrientation orientation, AxisPredefinedPosition pos)
		{
			Axis axis;
			switch(orientation)
			{
				case AxisOrientation.Vertical:
					axis = new VerticalAxis();
					break;
				case AxisOrientation.Horizontal:
					axis = new HorizontalAxis();
					break;
				case AxisOrientation.Depth:
					throw new ArgumentException("Cannot add custom depth axis");
				default:
					throw new ArgumentException();
			}
			this.Add(axis);
			axis.PredefinedPosition = pos;
			axis.m_bVisible = true;

			axis.m_nAxisId = m_nAxisIdCounter++;

			axis.InitCommonProperties();

			Chart chart = (Chart)GetParent().ConvertTo(typeof(Chart));
			axis.InitTitlesAndTexts(chart.PredefinedChartStyle);

			return axis;
		}

		/// <summary>
		/// Fills arrSeries with the axis's own series plus, transitively, those of every other axis
		/// of the same runtime type that shares a series with the set; full passes repeat until one
		/// adds nothing. Example: A has {1}, B has {1,2}, C has {2,3}; from A, B adds 2, then C
		/// shares 2 and adds 3, giving {1,2,3}.
		/// </summary>
		internal void GetAllSeriesForAxis(int nAxisId, ref TypedArrayList arrSeries )
		{
			TypedArrayList arrTempSeries = new TypedArrayList( typeof( int ) );
			arrSeries.Clear();

			Axis axis = GetAxis(nAxisId);
			axis.GetDirectSeries( ref arrSeries );

			bool bFound = true;
			while(bFound)
			{
				bFound = false;
				for(int i = 0;i < this.Count;i++)
				{
					Axis tempAxis = (Axis)this[i];
					if(tempAxis.GetType() == axis.GetType()
						&& tempAxis.AxisId != nAxisId)
					{
						tempAxis.GetDirectSeries( ref arrTempSeries );

						for(int j = 0;j < arrSeries.Count;j++)
						{
							if(arrTempSeries.FindInt((int)arrSeries[j]) != -1)
							{
								for(int k = 0;k < arrTempSeries.Count;k++)
								{
									if(arrSeries.FindInt((int)arrTempSeries[k]) == -1)
									{
										arrSeries.Add((int)arrTempSeries[k]);
										bFound = true;
									}
								}
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// A standard id is read as a list position with no scan; a custom id is searched from the
		/// first custom index, and an unknown one gives null.
		/// </summary>
		public Axis GetAxis(int nAxisId)
		{
			if(IsStandardAxisId(nAxisId))
				return (Axis)this[nAxisId];

			for(int i = GetFirstCustomAxisIndex();i < this.Count;i++)
				if(((Axis)this[i]).AxisId == nAxisId)
					return (Axis)this[i];
			return null;
		}

		/// <summary>
		/// Also the list position of the first custom axis and the first custom id.
		/// </summary>
		internal int GetFirstCustomAxisIndex()
		{
			// 7 built in axes
			return 7;
		}

		/// <summary>
		/// Only the Vertical, HorizontalLeft and HorizontalRight styles move grids and positions
		/// and then reset every axis's titles; any other style returns at once and changes nothing.
		/// </summary>
		internal void InitFromChartStyle(PredefinedChartStyle style)
		{
			Axis axisMainVert = GetAxis((int)StandardAxis.MainVertical);
			Axis axisSecVert = GetAxis((int)StandardAxis.SecondaryVertical);
			Axis axisMainDepth = GetAxis((int)StandardAxis.MainDepth);

			switch(style)
			{
				case PredefinedChartStyle.Vertical:
					axisMainVert.SetMajorShowAtWall(ChartWallType.Right, false);
					axisMainVert.SetMinorShowAtWall(ChartWallType.Right, false);
					axisMainVert.SetMajorShowAtWall(ChartWallType.Left, true);
					axisMainVert.m_PredefinedPos = AxisPredefinedPosition.FrontLeft ;
					axisSecVert.m_PredefinedPos = AxisPredefinedPosition.BackRight;
					axisMainDepth.m_PredefinedPos = AxisPredefinedPosition.BottomRight ;
					break;
				case PredefinedChartStyle.HorizontalLeft:
					axisMainVert.SetMajorShowAtWall(ChartWallType.Left, false);
					axisMainVert.SetMinorShowAtWall(ChartWallType.Left, false);
					axisMainVert.SetMajorShowAtWall(ChartWallType.Right, true);
					axisMainVert.m_PredefinedPos = AxisPredefinedPosition.FrontRight ;
					axisSecVert.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
					axisMainDepth.m_PredefinedPos = AxisPredefinedPosition.TopRight ;
					break;
				case PredefinedChartStyle.HorizontalRight:
					axisMainVert.SetMajorShowAtWall(ChartWallType.Right, false);
					axisMainVert.SetMinorShowAtWall(ChartWallType.Right, false);
					axisMainVert.SetMajorShowAtWall(ChartWallType.Left, true);
					axisMainVert.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
					axisSecVert.m_PredefinedPos = AxisPredefinedPosition.BackRight;
					axisMainDepth.m_PredefinedPos = AxisPredefinedPosition.TopLeft;
					break;
				default:
					return;
			}
			// init all the texts
			foreach(Axis axis in this)
			{
				axis.InitTitlesAndTexts(style);
			}

		}

		/// <summary>
		/// MainPolar is taken as the highest standard id; anything above it is custom.
		/// </summary>
		internal bool IsStandardAxisId(int nAxisId)
		{
			return nAxisId <= (int)StandardAxis.MainPolar;
		}

		/// <summary>
		/// Every axis gets its scale and ruler before any axis computes its center and dimensions.
		/// </summary>
		internal void PrepareForRender()
		{
			int n = 0;
			for(;n < this.Count;n++)
			{
				if(n != (int)StandardAxis.MainPolar && n != (int)StandardAxis.MainRadar)
					((Axis)this[n]).CalculateScaleAndRuler();
			}

			n = 0;
			for(;n < this.Count;n++)
			{
				if(n != (int)StandardAxis.MainPolar && n != (int)StandardAxis.MainRadar)
					((Axis)this[n]).CalculateCenterAndDimensions();
			}
		}

		/// <summary>
		/// A standard id throws ArgumentException; for a custom id only the first match is removed,
		/// and an id not found is ignored.
		/// </summary>
		public void RemoveCustomAxis(int nAxisId)
		{
			if(IsStandardAxisId(nAxisId))
				throw new ArgumentException("The specified axis is not a custom axis and cannot be removed");
			for(int i = GetFirstCustomAxisIndex();i < this.Count;i++)
			{
				if(((Axis)this[i]).AxisId == nAxisId)
				{
					this.RemoveAt(i);
					break;
				}
			}
		}

		#region Rendering functions

		internal void Render(SceneGL scene, RenderPass rp)
		{
			for(int n = 0;n < this.Count;n++)
			{
				if(n != (int)StandardAxis.MainPolar && n != (int)StandardAxis.MainRadar)
					((Axis)this[n]).Render(scene, rp);
			}
		}

		internal void Render2D(SceneGDI scene, RenderPass rp)
		{
			for(int n = 0;n < this.Count;n++)
			{
				if(n != (int)StandardAxis.MainPolar && n != (int)StandardAxis.MainRadar)
					((Axis)this[n]).Render2D(scene, rp);
			}
		}
		#endregion

		#region Rebinding functions

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers(IRebindableParent parent)
		{
			base.UpdateBackpointers (parent);
			m_Chart = (Chart)m_Parent.ConvertTo(typeof(Chart));
		}
		#endregion
	}

	#region AxisCollectionEditor UItype editor


	[EditorBrowsable(EditorBrowsableState.Never)]
		internal class AxisCollectionEditor: UITypeEditor
	{
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object inObj )
		{
			AxisCollectionForm collectionForm = new AxisCollectionForm( true );

			collectionForm.m_CollectionIn = (AxisCollection)inObj;

			if(collectionForm.ShowDialog() == DialogResult.Cancel)
			{
				// Closed with Cancel button so we return the input unchanged.
				return inObj;
			}

			// We return the modified collection
			return collectionForm.m_CollectionOut;
		}

		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
		internal class AxisCollectionForm : Xceed.Chart.Standard.CollectionForm
	{

		public AxisCollectionForm(bool bTopLevel) : base("Axis Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Custom Axis";
			m_sDeleteButtonTooltip = "Delete Custom Axis";
		}

		protected override bool CanDeleteAtIndex(int nIndex)
		{
			return nIndex >= ((AxisCollection)m_Collection).GetFirstCustomAxisIndex();
		}

		protected override object CreateCollection()
		{
			return new AxisCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			return 18 + (int)((Axis)obj).m_AxisOrientation;
		}

		protected override string GetObjectName(object obj, int index)
		{
			return ((Axis)obj).GetName();
		}

		/// <summary>
		/// Orientation index 0 is vertical with FrontLeft, FrontRight or BackRight; 1 is horizontal
		/// with FrontBottom, FrontTop or BackTop. An unmatched orientation index leaves Vertical,
		/// an unmatched position index leaves FrontLeft. The axis is added straight to the
		/// collection, so null is returned.
		/// </summary>
		protected override object OnAddButtonClicked()
		{
			AddAxisForm axisForm = new AddAxisForm();

			if(axisForm.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				AxisOrientation orientation = AxisOrientation.Vertical;
				AxisPredefinedPosition position = AxisPredefinedPosition.FrontLeft;
				switch(axisForm.OrientationComboBox.SelectedIndex)
				{
					case 0:
						{
							orientation = AxisOrientation.Vertical;
							switch(axisForm.PositionComboBox.SelectedIndex)
							{
								case 0:
									position = AxisPredefinedPosition.FrontLeft;
									break;
								case 1:
									position = AxisPredefinedPosition.FrontRight;
									break;
								case 2:
									position = AxisPredefinedPosition.BackRight;
									break;
								default:
									break;
							}
						}break;
					case 1:
						{
							orientation = AxisOrientation.Horizontal;
							switch(axisForm.PositionComboBox.SelectedIndex)
							{
								case 0:
									position = AxisPredefinedPosition.FrontBottom;
									break;
								case 1:
									position = AxisPredefinedPosition.FrontTop;
									break;
								case 2:
									position = AxisPredefinedPosition.BackTop;
									break;
								default:
									break;
							}
						}
						break;
					default:
						break;
				}
				((AxisCollection)m_Collection).AddCustomAxis(orientation, position);

				RebuildView();
				SelectObject(m_Collection.Count-1);
			}
			return null;
		}
	}
	#endregion AxisCollectionEditor UItype editor

}
