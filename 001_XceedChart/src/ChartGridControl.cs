/*
 * Shows and edits one chart series in a data grid, with a top panel holding a chart combo, a
 * series combo and a toolbar. Assigning ChartControl fills the chart combo, and selecting its
 * first entry fills the series combo. The series selection loads that series into the grid, swaps
 * in any user control the series supplies and refreshes the chart. Grid edits reach the series
 * through the toolbar's update button or, while BindToChart is set, on each row change or deletion
 * in a DataView source's table. The current chart and series indexes are the state all of these
 * steps share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.Core;

using System.Resources;

namespace Xceed.Chart
{
	/// <summary>
	/// User control that pairs a DataSeriesGrid with chart and series selectors; ChartControl must
	/// be set before any selection can load data.
	/// </summary>
	[ClassInterfaceAttribute( ClassInterfaceType.AutoDual ),
	 ToolboxBitmap( typeof( ChartGridControl ) ),
	 ToolboxItem( true )]
	public class ChartGridControl : System.Windows.Forms.UserControl
	{

		#region Private Fields...

		protected System.Windows.Forms.ContextMenu SeriesMenu;
		protected System.Windows.Forms.ToolBarButton ShowAppearanceButton;
		protected System.Windows.Forms.ToolBarButton ShowInteractivityButton;
		protected System.Windows.Forms.ToolBarButton UpdateSeriesButton;
		protected System.Windows.Forms.ToolBarButton UpdateFromSeriesButton;
		protected System.Windows.Forms.ToolBarButton BindToChartButton;
		private System.Windows.Forms.Panel UserControlContainer;

		protected Xceed.Chart.Core.DataSeriesGrid Grid;
		protected System.Windows.Forms.ToolBar GridToolBar;
		protected System.Windows.Forms.ImageList ImageList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.ComboBox SeriesCombo;
		private System.Windows.Forms.ComboBox ChartCombo;
		private System.Windows.Forms.Panel ControlPanel;

		protected bool m_bToolbarVisible;
		/// <summary>
		/// Flags that choose which combos and buttons UpdateToolbar shows while the toolbar is
		/// visible.
		/// </summary>
		protected ChartGridButtonsMask m_ChartGridButtonsMask;
		/// <summary>
		/// Index into m_ChartControl.Charts of the selected chart, or -1 when none; m_nCurSeries
		/// indexes that chart's Series the same way.
		/// </summary>
		protected int m_nCurChart;
		protected int m_nCurSeries;

		protected ChartControl m_ChartControl;

		/// <summary>
		/// When true, each row change in the grid's table is written straight to the series, and
		/// the manual update buttons are disabled.
		/// </summary>
		protected bool m_bBindToChart;


		#endregion Private Fields...

		public ChartGridControl(): base()
		{
			InitializeComponent();

			m_ChartControl = null;

			// Both indexes start at -1, so GetSeries returns null until a chart and a series are
			// picked.
			m_nCurChart = -1;
			m_nCurSeries = -1;

			m_bToolbarVisible = true;
			m_ChartGridButtonsMask = ChartGridButtonsMask.All;

			m_bBindToChart = false;

			// Hook things up
			Grid.DataSourceChanged += new EventHandler(this.OnDataSourceChanged);
		}

		protected override void Dispose ( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Dispatches toolbar clicks by comparing the clicked button with each button field; any
		/// other button does nothing.
		/// </summary>
		private void GridToolBar_ButtonClick ( object sender, ToolBarButtonClickEventArgs e )
		{
			if ( e.Button == UpdateSeriesButton )
			{
				// Writes grid edits into the selected series, then redraws the chart so they show.
				Grid.UpdateSeries ( GetSeries() );
				if ( m_ChartControl != null )
					m_ChartControl.Refresh();
			}
			else if ( e.Button == UpdateFromSeriesButton )
			{
				Grid.UpdateFromSeries ( GetSeries() );
			}
			else if ( e.Button == ShowAppearanceButton )
			{
				// Edits are saved to the series before the excluded columns change, then the grid
				// is reloaded with the new columns, so typed values survive the rebuild.
				Grid.UpdateSeries ( GetSeries() );
				UpdateSeriesMask();
				Grid.UpdateFromSeries ( GetSeries() );
			}
			else if ( e.Button == ShowInteractivityButton )
			{
				Grid.UpdateSeries ( GetSeries() );
				UpdateSeriesMask();
				Grid.UpdateFromSeries ( GetSeries() );
			}
			else if ( e.Button == BindToChartButton )
			{
				// Toggle the button to update the bind to chart property
				this.BindToChart = !m_bBindToChart;
			}
		}

		/// <summary>
		/// Returns the selected series, or null when there is no chart control or either index is
		/// out of range, because any exception from the lookup is caught.
		/// </summary>
		private SeriesBase GetSeries ()
		{
			try
			{
				Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[m_nCurChart];
				return chart.Series[m_nCurSeries];
			}
			catch ( Exception )
			{ }

			return null;
		}

		/// <summary>
		/// Excludes columns for toggles that are not pushed; the grid's mask is left untouched
		/// while the toolbar is hidden.
		/// </summary>
		private void UpdateSeriesMask()
		{
			if ( this.ToolbarVisible == true )
			{
				DataSeriesMask hSeriesMask = DataSeriesMask.Lines;

				// remove the appearance data column
				if ( ShowAppearanceButton.Pushed == false )
				{
					// This replaces Lines rather than adding to it: with both toggles up the mask
					// is Appearance | Interactivity, with only interactivity up it is Lines |
					// Interactivity, and with both down it stays Lines.
					hSeriesMask = DataSeriesMask.Appearance;
				}
				// remove the interactivity data column
				if ( ShowInteractivityButton.Pushed == false )
				{
					hSeriesMask = hSeriesMask | DataSeriesMask.Interactivity;
				}
				Grid.ExcludedSeries = hSeriesMask;
			}
		}

		[Category( CHART_GRID_CATEGORY ),
		 Description ( "Updates the grid control from the specified chart" )]
		public void UpdateFromChart()
		{
			// Rebuilding the chart combo reselects the first chart and then its first series.
			UpdateChartCombo();
		}

		private void UpdateToolbar()
		{
			if ( m_bToolbarVisible == false )
			{
				ControlPanel.Visible = false;
				Invalidate();
			}
			else
			{
				ControlPanel.Visible = true;

				// All shows every control directly; otherwise each control follows its own flag,
				// so SelectChart | SelectSeries shows the two combos and hides all five buttons.
				if ( m_ChartGridButtonsMask == ChartGridButtonsMask.All )
				{
					ChartCombo.Visible = true;
					SeriesCombo.Visible = true;
					ShowAppearanceButton.Visible = true;
					ShowInteractivityButton.Visible = true;
					UpdateSeriesButton.Visible = true;
					UpdateFromSeriesButton.Visible = true;
					BindToChartButton.Visible = true;
					Invalidate();
				}
				else
				{
					ChartCombo.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.SelectChart ) != 0;
					SeriesCombo.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.SelectSeries ) != 0;
					ShowAppearanceButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.ShowAppearance ) != 0;
					ShowInteractivityButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.ShowInteractivity ) != 0;
					UpdateSeriesButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.UpdateSeriesFromGrid ) != 0;
					UpdateFromSeriesButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.UpdateGridFromSeries ) != 0;
					BindToChartButton.Visible = ( m_ChartGridButtonsMask & ChartGridButtonsMask.BindToChart ) != 0;
					Invalidate();
				}
			}
		}

		#region Events related to the grid...

		/// <summary>
		/// Called when the data source changes in the grid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected void OnDataSourceChanged ( object sender, EventArgs args )
		{
			// Only a DataView source is listened to, through the row events of its table.
			if ( Grid.DataSource is DataView )
			{
				( Grid.DataSource as DataView ).Table.RowChanged +=
					new DataRowChangeEventHandler( this.OnRowChanged );
				( Grid.DataSource as DataView ).Table.RowDeleted +=
					new DataRowChangeEventHandler( this.OnRowChanged );
			}
		}

		/// <summary>
		/// Called when a row changes fromn the grid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected void OnRowChanged ( object sender, DataRowChangeEventArgs args )
		{
			// Bind the chart as a row as changed
			if ( m_bBindToChart )
			{
				// Runs for every changed or deleted row, so the whole series is rewritten on each
				// row edit.
				Grid.UpdateSeries ( GetSeries() );
				if ( m_ChartControl != null )
				{
					m_ChartControl.Refresh();
				}
			}
		}

		#endregion Events related to the grid...


		#region Misc events...

		private void ChartCombo_SelectedIndexChanged (
			object sender, System.EventArgs e )
		{
			// Also reached when UpdateChartCombo sets the selected index in code.
			SelectChart ( ChartCombo.SelectedIndex );
		}

		private void SeriesCombo_SelectedIndexChanged (
			object sender, System.EventArgs e )
		{
			SelectSeries ( SeriesCombo.SelectedIndex );
		}

		private void ChartGridControl_Load (
			object sender, System.EventArgs e )
		{

		}

		#endregion Misc events...

		/// <summary>
		/// The index must be stored first, because UpdateSeriesCombo reads m_nCurChart to list that
		/// chart's series.
		/// </summary>
		private void SelectChart ( int nChartIndex )
		{
			m_nCurChart = nChartIndex;
			UpdateSeriesCombo();
		}

		private void SelectSeries ( int nSeries )
		{
			// Stored before GetSeries, which reads it.
			m_nCurSeries = nSeries;

			// Make sure there's no control already there
			SeriesBase hSeries = GetSeries();

			// The previous series' control is removed and the container collapsed to zero height,
			// so a series without one leaves no empty band above the grid.
			UserControlContainer.Controls.Clear();
			UserControlContainer.Size = new Size ( 0, 0 );

			// A series implementing IDataUserControl supplies its own control for the grid; the
			// container takes that control's size so it keeps its height above the grid.
			if ( hSeries is IDataUserControl )
			{
				// Get the user control...
				UserControl hUserControl =
					( hSeries as IDataUserControl ).GetUserControl ( Grid );

				// Fill it...
				hUserControl.Dock = DockStyle.Fill;

				// Resize the container...
				UserControlContainer.Size = hUserControl.Size;

				// Add it to the container...
				UserControlContainer.Controls.Add ( hUserControl );
			}

			// Columns are set before loading, so the grid is built with the toolbar's current
			// exclusions.
			UpdateSeriesMask();
			Grid.UpdateFromSeries ( hSeries );
			UpdateGridCaption();

			m_ChartControl.Refresh();
		}

		private void UpdateGridCaption()
		{
			// Builds a caption such as Data for Chart: "Sales" and Series: "Q1" from the selected
			// chart and series names.
			Xceed.Chart.Core.Chart hChart = m_ChartControl.Charts[m_nCurChart];
			SeriesBase hSeries = GetSeries();

			Grid.CaptionText = "Data for Chart: \"" + hChart.Name + "\" and Series: \"" +
				hSeries.Name + "\"";
		}

		private void UpdateChartCombo()
		{
			// With no chart control, both combos are emptied and UpdateSeriesCombo loads the grid
			// with a null series.
			if ( m_ChartControl == null )
			{
				ChartCombo.Items.Clear();
				m_nCurChart = -1;
				UpdateSeriesCombo();
				return;
			}

			// update the chart combobox
			ChartCombo.Items.Clear();

			foreach ( Xceed.Chart.Core.Chart iChart in m_ChartControl.Charts )
			{
				ChartCombo.Items.Add ( iChart.Name );
			}

			// select the first chart
			if ( ChartCombo.Items.Count > 0 )
			{
				// Setting the index raises SelectedIndexChanged, which chains through SelectChart
				// and UpdateSeriesCombo down to SelectSeries for the first series.
				ChartCombo.SelectedIndex = 0;
			}
		}

		private void UpdateSeriesCombo()
		{
			// -1 means no chart is selected; loading a null series clears the grid.
			if ( m_nCurChart == -1 )
			{
				SeriesCombo.Items.Clear();
				Grid.UpdateFromSeries ( null );
				return;
			}

			SeriesCombo.Items.Clear();

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[m_nCurChart];

			foreach ( SeriesBase iSeries in chart.Series )
			{
				SeriesCombo.Items.Add ( iSeries.Name );
			}

			if ( SeriesCombo.Items.Count != 0 )
			{
				// Selecting the first series raises SelectedIndexChanged, which loads it through
				// SelectSeries.
				SeriesCombo.SelectedIndex = 0;
			}
		}

		#region Designer generated code

		[System.Diagnostics.CodeAnalysis.SuppressMessage ( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Inherent to designer generated code" )]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( ChartGridControl ) );
			this.ImageList = new System.Windows.Forms.ImageList( this.components );
			this.SeriesMenu = new System.Windows.Forms.ContextMenu();
			this.Grid = new Xceed.Chart.Core.DataSeriesGrid();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.ControlPanel = new System.Windows.Forms.Panel();
			this.GridToolBar = new System.Windows.Forms.ToolBar();
			this.ShowAppearanceButton = new System.Windows.Forms.ToolBarButton();
			this.ShowInteractivityButton = new System.Windows.Forms.ToolBarButton();
			this.UpdateFromSeriesButton = new System.Windows.Forms.ToolBarButton();
			this.UpdateSeriesButton = new System.Windows.Forms.ToolBarButton();
			this.BindToChartButton = new System.Windows.Forms.ToolBarButton();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.SeriesCombo = new System.Windows.Forms.ComboBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.ChartCombo = new System.Windows.Forms.ComboBox();
			this.UserControlContainer = new System.Windows.Forms.Panel();
			( ( System.ComponentModel.ISupportInitialize )( this.Grid ) ).BeginInit();
			this.ControlPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ImageList
			// 
			this.ImageList.ImageSize = new System.Drawing.Size( 16, 16 );
			this.ImageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "ImageList.ImageStream" ) ) );
			this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Grid
			// 
			this.Grid.DataMember = "";
			this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grid.ExcludedSeries = Xceed.Chart.Core.DataSeriesMask.Lines;
			this.Grid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.Grid.IncludedSeries = Xceed.Chart.Core.DataSeriesMask.BasicSeries;
			this.Grid.Location = new System.Drawing.Point( 0, 30 );
			this.Grid.Name = "Grid";
			this.Grid.Size = new System.Drawing.Size( 403, 256 );
			this.Grid.TabIndex = 0;
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Enabled = false;
			this.splitter3.Location = new System.Drawing.Point( 0, 25 );
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size( 403, 5 );
			this.splitter3.TabIndex = 7;
			this.splitter3.TabStop = false;
			// 
			// ControlPanel
			// 
			this.ControlPanel.Controls.Add( this.GridToolBar );
			this.ControlPanel.Controls.Add( this.splitter2 );
			this.ControlPanel.Controls.Add( this.SeriesCombo );
			this.ControlPanel.Controls.Add( this.splitter1 );
			this.ControlPanel.Controls.Add( this.ChartCombo );
			this.ControlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ControlPanel.Location = new System.Drawing.Point( 0, 0 );
			this.ControlPanel.Name = "ControlPanel";
			this.ControlPanel.Size = new System.Drawing.Size( 403, 25 );
			this.ControlPanel.TabIndex = 6;
			// 
			// GridToolBar
			// 
			this.GridToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.GridToolBar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
            this.ShowAppearanceButton,
            this.ShowInteractivityButton,
            this.UpdateFromSeriesButton,
            this.UpdateSeriesButton,
            this.BindToChartButton} );
			this.GridToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridToolBar.DropDownArrows = true;
			this.GridToolBar.ImageList = this.ImageList;
			this.GridToolBar.Location = new System.Drawing.Point( 200, 0 );
			this.GridToolBar.Name = "GridToolBar";
			this.GridToolBar.ShowToolTips = true;
			this.GridToolBar.Size = new System.Drawing.Size( 203, 28 );
			this.GridToolBar.TabIndex = 3;
			this.GridToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.GridToolBar_ButtonClick );
			// 
			// ShowAppearanceButton
			// 
			this.ShowAppearanceButton.ImageIndex = 0;
			this.ShowAppearanceButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.ShowAppearanceButton.ToolTipText = "Show Appearance Data";
			// 
			// ShowInteractivityButton
			// 
			this.ShowInteractivityButton.ImageIndex = 1;
			this.ShowInteractivityButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.ShowInteractivityButton.ToolTipText = "Show Interactivity Data";
			// 
			// UpdateFromSeriesButton
			// 
			this.UpdateFromSeriesButton.ImageIndex = 2;
			this.UpdateFromSeriesButton.ToolTipText = "Update Grid From Series";
			// 
			// UpdateSeriesButton
			// 
			this.UpdateSeriesButton.ImageIndex = 3;
			this.UpdateSeriesButton.ToolTipText = "Update Series From Grid";
			// 
			// BindToChartButton
			// 
			this.BindToChartButton.ImageIndex = 4;
			this.BindToChartButton.ToolTipText = "Binds the Chart to the Grid";
			// 
			// splitter2
			// 
			this.splitter2.Location = new System.Drawing.Point( 197, 0 );
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size( 3, 25 );
			this.splitter2.TabIndex = 7;
			this.splitter2.TabStop = false;
			// 
			// SeriesCombo
			// 
			this.SeriesCombo.Dock = System.Windows.Forms.DockStyle.Left;
			this.SeriesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SeriesCombo.Location = new System.Drawing.Point( 100, 0 );
			this.SeriesCombo.Name = "SeriesCombo";
			this.SeriesCombo.Size = new System.Drawing.Size( 97, 21 );
			this.SeriesCombo.TabIndex = 4;
			this.SeriesCombo.SelectedIndexChanged += new System.EventHandler( this.SeriesCombo_SelectedIndexChanged );
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point( 97, 0 );
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size( 3, 25 );
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// ChartCombo
			// 
			this.ChartCombo.Dock = System.Windows.Forms.DockStyle.Left;
			this.ChartCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ChartCombo.Location = new System.Drawing.Point( 0, 0 );
			this.ChartCombo.Name = "ChartCombo";
			this.ChartCombo.Size = new System.Drawing.Size( 97, 21 );
			this.ChartCombo.TabIndex = 5;
			this.ChartCombo.SelectedIndexChanged += new System.EventHandler( this.ChartCombo_SelectedIndexChanged );
			// 
			// UserControlContainer
			// 
			this.UserControlContainer.Dock = System.Windows.Forms.DockStyle.Top;
			this.UserControlContainer.Location = new System.Drawing.Point( 0, 30 );
			this.UserControlContainer.Name = "UserControlContainer";
			this.UserControlContainer.Size = new System.Drawing.Size( 403, 0 );
			this.UserControlContainer.TabIndex = 8;
			// 
			// ChartGridControl
			// 
			this.Controls.Add( this.Grid );
			this.Controls.Add( this.UserControlContainer );
			this.Controls.Add( this.splitter3 );
			this.Controls.Add( this.ControlPanel );
			this.Name = "ChartGridControl";
			this.Size = new System.Drawing.Size( 403, 286 );
			this.Load += new System.EventHandler( this.ChartGridControl_Load );
			( ( System.ComponentModel.ISupportInitialize )( this.Grid ) ).EndInit();
			this.ControlPanel.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		#endregion

		#region Properties exposed by the grid...

		/// <summary>
		/// Property-grid category shared by UpdateFromChart and every exposed property.
		/// </summary>
		private const  string CHART_GRID_CATEGORY  = "Xceed ChartGrid";

		[Category( CHART_GRID_CATEGORY ),
		 Description ( "The ChartControl attached to the grid" ),
		 DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible )]
		public ChartControl ChartControl
		{
			get
			{
				return m_ChartControl;
			}

			set
			{
				// Assigning a control, or null, rebuilds the chart combo at once and so reloads
				// the grid.
				m_ChartControl = value;
				UpdateChartCombo();
			}
		}

		[Category( CHART_GRID_CATEGORY ),
		 Description ( "Gives you access to the data series grid" ),
		 DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible )]
		public DataSeriesGrid DataSeriesGrid
		{
			get
			{
				return Grid;
			}

			set
			{
				// The new grid is docked, hooked for data source changes and put back with the
				// series' user control panel, the splitter and toolbar panel.
				Grid = value;
				Grid.Dock = DockStyle.Fill;

				// Hook things up
				Grid.DataSourceChanged += new EventHandler( this.OnDataSourceChanged );
			
				// Re-adding in this order keeps the docking of InitializeComponent: the last-added
				// ControlPanel docks to the top first, then the splitter and the user control
				// container, and the grid fills the rest.
				this.Controls.Clear();
				this.Controls.AddRange ( new System.Windows.Forms.Control[] 
				{
					this.Grid,
					this.UserControlContainer,
					this.splitter3,
					this.ControlPanel} );
			}
		}

		[Category( CHART_GRID_CATEGORY ),
		 Description ( "Controls the visibility of the grid toolbar" ),
		 DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible )]
		public bool ToolbarVisible
		{
			get
			{
				return m_bToolbarVisible;
			}

			set
			{
				m_bToolbarVisible = value;

				// Shows or hides the whole top panel at once.
				UpdateToolbar();
			}
		}

		[Category( CHART_GRID_CATEGORY ),
		 Description ( "Controls the displayed buttons" ),
		 DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible )]
		public ChartGridButtonsMask ChartGridButtonsMask
		{
			get
			{
				return m_ChartGridButtonsMask;
			}

			set
			{
				m_ChartGridButtonsMask = value;

				// Has no visible effect while ToolbarVisible is false, since UpdateToolbar then
				// only hides the panel; the mask applies when it is shown again.
				UpdateToolbar();
			}
		}

		[Category( CHART_GRID_CATEGORY ),
		 Description ( "Binds the Grid to the Chart control" ),
		 DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible )]
		public bool BindToChart
		{
			get
			{
				return m_bBindToChart;
			}

			set
			{
				// Manual update buttons are disabled while bound, and the toggle's pushed state is
				// set here so a value assigned in code matches the toolbar.
				m_bBindToChart = value;
				UpdateSeriesButton.Enabled = !m_bBindToChart;
				UpdateFromSeriesButton.Enabled = !m_bBindToChart;
				BindToChartButton.Pushed = m_bBindToChart;
			}
		}

		#endregion Properties exposed by the grid...
	}
}
