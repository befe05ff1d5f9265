/*
 * A list of chart walls, filled once with one wall of each kind and addressed by ChartWallType.
 * The chart-level renderers call into it: the 3D path draws grid lines for five walls in the lines
 * pass and polygons for every wall in other passes, except the shadow pass. The 2D path draws only
 * the back wall. UpdateBackpointers refreshes the owning chart that the 3D line pass needs. The
 * nested editor and form let the walls be edited in a modal dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface (System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Editor (typeof (ChartWallCollectionEditor), typeof (UITypeEditor))]
	public class ChartWallCollection : RebindableArrayList
	{
		#region Internal Members

		/// <summary>
		/// Not serialized; it is filled again by UpdateBackpointers, so it must run before Render
		/// reaches the lines pass.
		/// </summary>
		[NonSerialized]
		internal Chart m_Chart;

		#endregion

	#region Constructors / Destructors / ... / State Serialization

		/// <summary>
		/// Walls are added without rebinding in a fixed order. GetWall treats each ChartWallType
		/// value as a list index, so this order must match the enum's numeric values.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public ChartWallCollection () : base ( typeof (ChartWall) )
		{
			base.AddNoRebind ( new LeftWall () );
			base.AddNoRebind ( new BackWall () );
			base.AddNoRebind ( new RightWall () );
			base.AddNoRebind ( new FrontWall () );
			base.AddNoRebind ( new ChartFloor () );
			base.AddNoRebind ( new RadarWall () );
			base.AddNoRebind ( new PolarWall () );
		}

	#endregion

	#region Public Methods

		/// <summary>
		/// No lookup by type is done. The enum value is the index, so removing or reordering list
		/// items breaks this mapping.
		/// </summary>
		public ChartWall GetWall (ChartWallType wall)
		{
			return (ChartWall) this[(int) wall];
		}

	#endregion

	#region Internal Properties

		internal PolarWall PolarWall
		{
			get { return (PolarWall) this[(int) ChartWallType.Polar]; }
		}

		internal RadarWall RadarWall
		{
			get { return (RadarWall) this[(int) ChartWallType.Radar]; }
		}

	#endregion

	#region Internal Methods

		/*
		 * NOTE: given a preset style this will set the walls visibility.
		 */
		internal void InitFromChartStyle (PredefinedChartStyle style)
		{
			// Only these three styles change visibility, and only of the left and right walls; any
			// other style leaves every wall as it was.
			switch (style)
			{
				case PredefinedChartStyle.Vertical:
					GetWall (ChartWallType.Left).m_bVisible = true;
					GetWall (ChartWallType.Right).m_bVisible = false;
					break;
				case PredefinedChartStyle.HorizontalRight:
					GetWall (ChartWallType.Left).m_bVisible = true;
					GetWall (ChartWallType.Right).m_bVisible = false;
					break;
				case PredefinedChartStyle.HorizontalLeft:
					GetWall (ChartWallType.Left).m_bVisible = false;
					GetWall (ChartWallType.Right).m_bVisible = true;
					break;
			}
		}

		internal void Render (SceneGL scene, RenderPass rp)
		{
			switch (rp)
			{
				// The render info is computed once from the owning chart and shared by the five
				// walls. The radar and polar walls draw no lines here.
				case RenderPass.LinesPass:
					WallsRenderInfo info = new WallsRenderInfo ();
					info.CalcRenderInfo (m_Chart);

					GetWall (ChartWallType.Floor).RenderLines (scene, ref info);
					GetWall (ChartWallType.Left).RenderLines (scene, ref info);
					GetWall (ChartWallType.Right).RenderLines (scene, ref info);
					GetWall (ChartWallType.Back).RenderLines (scene, ref info);
					GetWall (ChartWallType.Front).RenderLines (scene, ref info);

					break;

				// Walls draw nothing in the shadow pass.
				case RenderPass.ShadowPass:
					break;

				default:
					// Every other pass sends every wall, including radar and polar, in list order.
					foreach (ChartWall wall in this)
					{
						wall.RenderPolygons (scene, rp);
					}
					break;
			}
		}

		internal void Render2D (SceneGDI scene, RenderPass rp)
		{
			// Only the back wall is drawn in 2D, and only in the opaque pass.
			if (rp == RenderPass.OpaquePass)
			{
				BackWall backWall = (BackWall) GetWall (ChartWallType.Back);

				if (scene.RenderMode != DeviceRenderMode.Metafile)
				{
					// Cannot draw shadows because a bitmap must be drawn.
					backWall.RenderShadow2D (scene);
				}

				backWall.Render2D (scene);
			}
		}

	#endregion

	#region IRebindableItem Members

		[EditorBrowsable (EditorBrowsableState.Never)]
		public override void UpdateBackpointers (IRebindableParent parent)
		{
			base.UpdateBackpointers (parent);
			// The parent is converted to a Chart after the base call has stored it.
			m_Chart = (Chart) m_Parent.ConvertTo (typeof (Chart));
		}

	#endregion
	}

	#region Class ChartWallCollectionEditor

	/// <exclude />
	[EditorBrowsable (EditorBrowsableState.Never)]
	internal class ChartWallCollectionEditor : UITypeEditor
	{
		public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			ChartWallCollectionForm form = new ChartWallCollectionForm (true);
			form.m_CollectionIn = (ChartWallCollection) inObj;
			// Cancelling returns the collection that was passed in unchanged. Otherwise the form's
			// output collection replaces it.
			if (form.ShowDialog () == System.Windows.Forms.DialogResult.Cancel)
				return inObj;

			return form.m_CollectionOut;
		}

		public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	#endregion

	#region Class ChartWallCollectionForm

	/// <exclude />
	[EditorBrowsable (EditorBrowsableState.Never)]
	internal class ChartWallCollectionForm : CollectionForm
	{
		public ChartWallCollectionForm (bool bTopLevel)
			: base ("Chart Wall Collection Editor", bTopLevel)
		{
			m_bHasToolbar = false;
		}

		#region CollectionForm Overrides

		protected override object CreateCollection ()
		{
			return new ChartWallCollection ();
		}

		protected override int GetImageIndex (object obj, int index)
		{
			// Image indices start at a fixed base of 21 and follow the numeric wall type, so
			// consecutive wall types use consecutive images.
			return 21 + (int) ((ChartWall)obj).m_Type;
		}

		protected override string GetObjectName (object obj, int index)
		{
			return ((ChartWall)obj).GetName ();
		}

		#endregion

	}

	#endregion

}
