/*
 * Holds the state behind a chart control: charts, legends, labels, watermarks, background,
 * settings and a rendering scene that is GL or GDI according to Settings.RenderDevice. The
 * constructor builds every part, creates the scene, rebinds the children to this object and seeds
 * one chart and one legend, the same content Clear restores. Each property setter ignores null,
 * rebinds the new value to this control and refreshes or resyncs the scene, and the editor methods
 * route an accepted dialog result through those setters. The scene keeps its own reference to the
 * interactivity operations, which RecreateDevice and the InteractivityOperations setter keep in
 * step.
 */
using System;
using System.Windows.Forms;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	[System.Runtime.InteropServices.ClassInterface
	 (System.Runtime.InteropServices.ClassInterfaceType.AutoDual)] 
	public class ChartControlBase
		: IBaseControl, IRebindableParent, IRebindable, IDisposable
	{
		internal Background			m_Background;
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public GraphicsDeviceBase	m_ChartControlScene;
		internal ChartCollection	m_Charts;
		[NonSerialized]
		internal DataBindingManager	m_DataBindingManager = null;
		/// <summary>
		/// Stays null when the control is built without an outer component; the scene is given this
		/// same reference.
		/// </summary>
		internal InteractivityOperationsCollection		m_InteractivityOperations;
		internal ChartLabelCollection					m_Labels;
		internal LegendCollection						m_Legends;
		internal System.ComponentModel.IComponent		m_OuterControl;
		internal Settings								m_Settings;
		internal WatermarkCollection					m_Watermarks;

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public ChartControlBase( 
			System.ComponentModel.IComponent	outerControl
			)
		{
			m_OuterControl = outerControl;

			m_Charts = new ChartCollection();
			m_Legends = new LegendCollection();
			m_Labels = new ChartLabelCollection();
			m_Watermarks = new WatermarkCollection();
			m_Background = new Background();
			m_Settings = new Settings();

			if ( outerControl != null )
			{
				m_InteractivityOperations = new InteractivityOperationsCollection();
			}
			else
			{
				m_InteractivityOperations = null;
			}

			// Needs m_Settings and m_InteractivityOperations set above, since the scene type comes
			// from RenderDevice and the new scene is handed the interactivity collection.
			RecreateDevice();

			CreateNonSerializedObjects();

			// Runs after the scene exists so that the scene, if it is IRebindable, is rebound
			// along with the child objects.
			UpdateBackpointers( this );

			// The first scene takes the control's settings, as a later one does.
			m_Settings.SyncDeviceWithSettings();

			// Seeds one vertical chart and one legend, the same defaults Clear puts back.
			m_Charts.Add();
			m_Legends.Add();
			
			m_DataBindingManager = new DataBindingManager( this );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual bool CanConvertTo(
			Type	parentType
			)
		{
			// GraphicsDeviceBase is offered only while a scene exists; ConvertTo below returns the
			// scene for that type without this check.
			return parentType.IsInstanceOfType( this ) ||
				( parentType == typeof( IBaseControl ) ) ||
				( ( parentType == typeof( GraphicsDeviceBase ) ) && ( m_ChartControlScene != null ) );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void Clear()
		{
			m_Legends.Clear();
			m_Charts.Clear();
			// The index lives in ChartCollection itself, so clearing the list leaves it untouched;
			// it is reset here to point at the chart added below.
			m_Charts.ActiveChart = 0;
			m_Labels.Clear();
			m_Watermarks.Clear();
			m_Background.FillEffect.SetSolidColor( System.Drawing.Color.White );
			m_Background.FrameType = FrameType.StandardFrame;
			m_Background.StandardFrame.SetPredefinedFrameStyle( PredefinedStandardFrame.None );
			m_Settings.Clear();

			// Adds back one default chart and one legend, so the control is not left empty after
			// Clear.
			m_Charts.Add();
			m_Legends.Add();
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers( this );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual object ConvertTo(
			Type parentType
			)
		{
			if ( parentType.IsInstanceOfType( this ) )
			{
				return this;
			}

			if ( parentType == typeof( IBaseControl ) )
			{
				return this;
			}

			if ( parentType == typeof( GraphicsDeviceBase ) )
			{
				return m_ChartControlScene;
			}

			return false;
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects( this );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public GraphicsDeviceBase CreatePreviewDevice()
		{
			return ChartControlBase.CreatePreviewDevice( m_Settings.RenderDevice );
		}

		internal static GraphicsDeviceBase CreatePreviewDevice(
			RenderDevice	devType
			)
		{
			// Every device value other than GL gets the GDI preview scene.
			if ( devType == RenderDevice.GL )
			{
				return CreatePreviewDeviceGL();
			}
			
			return CreatePreviewDeviceGDI();
		}

		private static GraphicsDeviceBase CreatePreviewDeviceGDI()
		{
			return new Xceed.Chart.Graphics2D.PreviewSceneGDI();
		}

		private static GraphicsDeviceBase CreatePreviewDeviceGL()
		{
			return new Xceed.Chart.GraphicsGL.GLPreviewScene();
		}

		private void CreateSceneGDI ()
		{
			this.m_ChartControlScene = new SceneGDI();
		}

		private void CreateSceneGL ()
		{
			this.m_ChartControlScene = new SceneGL();
		}

		public void Dispose()
		{
			// The null check and reset make a second call do nothing; members that use the scene
			// directly need RecreateDevice before they run again.
			if ( m_ChartControlScene != null )
			{
				m_ChartControlScene.Dispose();
				m_ChartControlScene = null;
			}
		}

		public System.Drawing.RectangleF GetControlViewport()
		{
			// Without a scene or a render surface the viewport is an empty rectangle.
			if ( ( m_ChartControlScene == null ) ||
				( m_ChartControlScene.m_RenderSurface == null ) )
			{
				return new System.Drawing.RectangleF( 0, 0, 0, 0 );
			}

			System.Drawing.Size deviceSize = m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
			System.Drawing.RectangleF marginRect = m_ChartControlScene.m_CameraViewportMargin;

			// The margins are subtracted from the surface size, with their sums truncated to int;
			// e.g. a 400x300 surface with margins left 10, right 20, top 5, bottom 15 gives (10,
			// 5, 370, 280).
			return new System.Drawing.RectangleF( marginRect.Left, marginRect.Top,
				deviceSize.Width - (int)( marginRect.Left + marginRect.Right ),
				deviceSize.Height - (int)( marginRect.Top + marginRect.Bottom ) );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return null;
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void InitDevice( 
			Control ctrl
			) 
		{
			// The scene is told to expose itself only when rendering to a Windows control, and it
			// is sized to the control's client area.
			bool bExpose = (m_Settings.RenderSurface == TargetRenderSurface.WindowsControl);
			m_ChartControlScene.Init( bExpose, ctrl, ctrl.ClientSize, 32,
				m_Settings.TransparentBackground );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public bool ProcessDialogKey( System.Windows.Forms.Keys keys )
		{
			// Uses the scene's reference to the interactivity operations, not the control's field.
			return m_ChartControlScene.m_InteractivityOperations.ProcessDialogKey( keys );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void RecreateDevice()
		{
			// The old scene is disposed before the new one is created, so only one scene is held
			// at a time.
			if ( m_ChartControlScene != null )
			{
				m_ChartControlScene.Dispose();
				m_ChartControlScene = null;
			}

			if ( m_Settings.RenderDevice == RenderDevice.GL )
			{
				CreateSceneGL(); 
			}
			else
			{ 
				CreateSceneGDI(); 
			}

			// Each new scene is handed the control's collection here, as the old scene's reference
			// was dropped with it.
			m_ChartControlScene.m_InteractivityOperations = m_InteractivityOperations;
		}

		public void Refresh()
		{
			m_ChartControlScene.Refresh();
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void SetParent(
			IRebindableParent	parent
			)
		{
		}

		#region Form Editors

		/// <summary>
		///		Display the <b>ChartCollection</b> editor modally.
		/// </summary>
		/// <returns>
		///		True if the user pressed OK; false if the user cancelled
		///		the dialog.
		/// </returns>
		public bool ShowChartsEditor()
		{
			ChartCollectionForm colForm = new ChartCollectionForm( true );

			colForm.m_CollectionIn = this.Charts;
			if ( colForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return false;
			}

			// Assigning through the Charts setter rebinds the edited collection to this control
			// and refreshes the scene.
			this.Charts = (ChartCollection)colForm.m_CollectionOut;

			return true;
		}

		/// <summary>
		///		Display the ChartControl editor modally.
		/// </summary>
		public bool ShowEditor()
		{
			ChartControlEditor editor = new ChartControlEditor();

			// The editor works on this control directly, so nothing is copied back; only the
			// dialog result is reported.
			editor.m_ChartControl = this;
			if ( editor.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		///		Display the <b>ChartLabelCollection</b> editor modally.
		/// </summary>
		/// <returns>
		///		True if the user pressed OK; false if the user cancelled
		///		the dialog.
		/// </returns>
		public bool ShowLabelsEditor()
		{
			ChartLabelCollectionForm colForm = new ChartLabelCollectionForm( true );

			colForm.m_CollectionIn = this.Labels;
			if ( colForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return false;
			}

			this.Labels = (ChartLabelCollection)colForm.m_CollectionOut;

			return true;
		}

		/// <summary>
		///		Display the <b>LegendCollection</b> editor modally.
		/// </summary>
		/// <returns>
		///		True if the user pressed OK; false if the user cancelled
		///		the dialog.
		/// </returns>
		public bool ShowLegendsEditor()
		{
			LegendCollectionForm colForm = new LegendCollectionForm( true );

			colForm.m_CollectionIn = this.Legends;
			if ( colForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return false;
			}

			this.Legends = (LegendCollection)colForm.m_CollectionOut;

			return true;
		}

		/// <summary>
		///		Display the <b>Settings</b> editor modally.
		/// </summary>
		public bool ShowSettingsEditor()
		{
			ObjectForm settingsForm = new ObjectForm( true );

			settingsForm.m_ObjectIn = this.Settings;

			if ( settingsForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return false;
			}

			// Going through the Settings setter lets it compare old and new device and surface
			// options and rebuild the scene when they differ.
			this.Settings = (Settings)settingsForm.m_ObjectOut;

			return true;
		}

		/// <summary>
		///		Display the <b>WatermarkCollection</b> editor modally.
		/// </summary>
		/// <returns>
		///		True if the user pressed OK; false if the user cancelled
		///		the dialog.
		/// </returns>
		public bool ShowWatermarksEditor()
		{
			WatermarkCollectionForm colForm = new WatermarkCollectionForm( true );

			colForm.m_CollectionIn = this.Watermarks;
			if ( colForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return false;
			}

			this.Watermarks = (WatermarkCollection)colForm.m_CollectionOut;

			return true;
		}

		#endregion

		#region IRebindable

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers(
			IRebindableParent	parent
			)
		{
			// The parent argument is not used; this control is passed as both object and parent,
			// since GetParent reports no parent above it.
			new ReflectorReplicator().UpdateBackpointers( this, this );

			// The scene is rebound only if it implements IRebindable; otherwise it is left as is.
			Xceed.Chart.Utilities.IRebindable iRebScene = m_ChartControlScene as Xceed.Chart.Utilities.IRebindable;

			if ( iRebScene != null )
			{
				iRebScene.UpdateBackpointers( this );
			}
		}

		#endregion

		#region IBaseControl

		public Background Background
		{
			get
			{
				return m_Background;
			}
			set
			{
				// Null is ignored, as in the other setters here, so the current value stays.
				if ( value != null )
				{
					m_Background = value;
					m_Background.UpdateBackpointers( this );
					m_ChartControlScene.Refresh();
				}
			}
		}

		public ChartCollection Charts
		{
			get
			{
				return m_Charts;
			}
			set
			{
				if ( value != null )
				{
					m_Charts = value;
					// Non-serialized parts and backpointers are set up before the refresh draws
					// with the new collection.
					m_Charts.CreateNonSerializedObjects();
					m_Charts.UpdateBackpointers( this );
					m_ChartControlScene.Refresh();
				}
			}
		}

		public DataBindingManager DataBindingManager
		{
			get
			{ 
				return m_DataBindingManager; 
			}
		}

		public InteractivityOperationsCollection InteractivityOperations
		{
			get
			{
				return m_InteractivityOperations;
			}
			set
			{
				if ( value != null )
				{
					// The outgoing collection loses its backpointers before the swap, and the
					// scene's reference is updated below so interactions use the new one.
					if ( m_InteractivityOperations != null )
					{
						m_InteractivityOperations.ClearBackpointers();
					}

					m_InteractivityOperations = value;

					if ( m_InteractivityOperations != null )
					{
						m_InteractivityOperations.UpdateBackpointers( this );
					}

					// we have change the collection of interactivity operation
					// so we update our "local" one.
					if ( m_ChartControlScene != null )
					{
						m_ChartControlScene.m_InteractivityOperations = m_InteractivityOperations;
					}
				}
			}
		}

		public ChartLabelCollection Labels
		{
			get
			{
				return m_Labels;
			}
			set
			{
				if ( value != null )
				{
					m_Labels = value;
					m_Labels.CreateNonSerializedObjects();
					m_Labels.UpdateBackpointers( this );
					m_ChartControlScene.Refresh();
				}
			}
		}

		public LegendCollection Legends
		{
			get
			{
				return m_Legends;
			}
			set
			{
				if ( value != null )
				{
					// Unlike the Charts, Labels and Watermarks setters, this one clears the
					// outgoing legends' backpointers first.
					m_Legends.ClearBackpointers();
					m_Legends = value;
					m_Legends.CreateNonSerializedObjects();
					m_Legends.UpdateBackpointers( this );
					m_ChartControlScene.Refresh();
				}
			}
		}

		public Settings Settings
		{
			get
			{
				return m_Settings;
			}
			set
			{
				if ( value != null )
				{
					// Change flags are computed before the swap, because the old values are gone
					// once m_Settings is replaced.
					bool bReRenderDevice = ( m_Settings.RenderDevice != value.RenderDevice ); 

					bool bReRenderSurface = 
						( ( m_Settings.RenderSurface != value.RenderSurface ) ||
						( m_Settings.TransparentBackground != value.TransparentBackground ) );

					m_Settings = value;
					m_Settings.CreateNonSerializedObjects();
					m_Settings.UpdateBackpointers( this );

					// Switching GDI to GL calls ChangeRenderSurface(true); changing only
					// RenderSurface or TransparentBackground calls it with false; with neither
					// change it is skipped.
					if( bReRenderDevice || bReRenderSurface )
					{
						m_Settings.ChangeRenderSurface( bReRenderDevice );
					}

					// Runs on every assignment, whether or not the render surface was changed.
					m_Settings.SyncDeviceWithSettings();
				}
			}
		}

		public WatermarkCollection Watermarks
		{
			get
			{
				return m_Watermarks;
			}
			set
			{
				if ( value != null )
				{
					m_Watermarks = value;
					m_Watermarks.CreateNonSerializedObjects();
					m_Watermarks.UpdateBackpointers( this );
					m_ChartControlScene.Refresh();
				}
			}
		}

		#endregion

	}
}
