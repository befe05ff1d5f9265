/*
 * Provides a tabbed editor for one chart series. UpdateFromObject stores the series, rebuilds the
 * tab pages so that only the property groups the series has get a page, binds each property grid
 * to its group, and fills the axis-scaling panel and the data grid from the series. UpdateObject
 * goes the other way: it rebuilds the series' axis lists from the two combos and the custom-axis
 * checklist, then pushes grid edits into the series. The Data Points toolbar opens a collection
 * dialog and replaces the series' data series when the result has no duplicate names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A user control for chart series properties
	/// </summary>
	[System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
	internal class SeriesBaseUserControl : Xceed.Chart.Utilities.UserControlBase
	{
		#region Fields

		private Xceed.Chart.UIControls.TabPage AppearancePage;
		private System.Windows.Forms.PropertyGrid AppearancePropertyGrid;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckedListBox CustomAxesCheckedListBox;
		private DataSeriesGrid DataGrid;
		private Xceed.Chart.UIControls.TabPage DataLabelsPage;
		private System.Windows.Forms.PropertyGrid DataLabelsPropertyGrid;
		private Xceed.Chart.UIControls.TabPage DataPage;
		private System.Windows.Forms.ToolBar DataSeriesToolBar;
		private System.Windows.Forms.ImageList DataSeriesToolbarImageList;
		private System.Windows.Forms.ToolBarButton EditDataSeriesButton;
		private Xceed.Chart.UIControls.TabPage EmptyDataPointsAppearancePage;
		private System.Windows.Forms.PropertyGrid EmptyDataPointsPropertyGrid;
		private Xceed.Chart.UIControls.TabPage GeneralPage;
		private System.Windows.Forms.PropertyGrid GeneralPropertyGrid;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private Xceed.Chart.UIControls.TabPage InteractivityPage;
		private System.Windows.Forms.PropertyGrid InteractivityPropertyGrid;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Xceed.Chart.UIControls.TabPage LegendPage;
		private System.Windows.Forms.PropertyGrid LegendPropertyGrid;
		/// <summary>
		/// The series last passed to UpdateFromObject; the toolbar handler, scaling panel and
		/// data-grid refresh all read it, and a null passed to UpdateFromObject leaves it
		/// unchanged.
		/// </summary>
		private SeriesBase m_Series;
		private Xceed.Chart.UIControls.TabPage MarkersPage;
		private System.Windows.Forms.PropertyGrid MarkersPropertyGrid;
		private System.Windows.Forms.Splitter PropertiesPageSplitter;
		private System.Windows.Forms.Panel ScalingPanel;
		private Xceed.Chart.UIControls.TabControl SeriesTab;
		private System.Windows.Forms.ComboBox XAxesCombo;
		private System.Windows.Forms.ComboBox YAxesCombo;

		#endregion

		#region Constructors

		public SeriesBaseUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Components Creation

		private void DataSeriesToolBar_ButtonClick( object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
		{
			if( m_Series == null )
				return;

			if( e.Button == this.EditDataSeriesButton )
			{
				// Grid edits are written into the series first so the dialog starts from what the
				// user currently sees, not from stale series data.
				UpdateDataSeriesFromGrid( m_Series );
				DataSeriesCollectionForm dialog = new DataSeriesCollectionForm( true );
				DataSeriesCollection dsCollection = this.DataGrid.GetDataSeries( m_Series );
				dialog.m_CollectionIn = dsCollection;
				// Any result other than Cancel is treated as acceptance.
				if( dialog.ShowDialog() != DialogResult.Cancel )
				{
					// On duplicate names the message is shown and the method returns, so the
					// series keeps its previous data series and the grid is not refreshed.
					if( ((DataSeriesCollection)dialog.m_CollectionOut).HasDublicateSeriesNames() )
					{
						MessageBox.Show( "The collection of data series contains dublicate names - changes you have made will be discarded" );
						return;
					}

					m_Series.SetDataSeries( (DataSeriesCollection)dialog.m_CollectionOut );
					// The grid is rebuilt after the replacement so it shows the new collection
					// instead of the old one.
					UpdateDataSeriesGrid();
				}
			}
		}

		/// <summary>
		/// components owns the toolbar image list, so disposing it releases that list together with
		/// the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// OnPropertyValueChanged event handler function. Updates the buttons of the containing series collection form
		/// </summary>
		private void GeneralPropertyGrid_PropertyValueChanged( object s, System.Windows.Forms.PropertyValueChangedEventArgs e )
		{
			// check, if the SeriesUserControl is inside a SeriesCollection
			if( ( m_Container != null ) && ( m_Container is SeriesCollectionForm ) )
			{
				SeriesCollectionForm form = (SeriesCollectionForm)m_Container;
				// Each move button is enabled only if the selected series can swap places with its
				// neighbour one position up or down.
				form.MoveSeriesUpButton.Enabled = form.CanTransposition( form.m_nSelObj, form.m_nSelObj - 1 );
				form.MoveSeriesDownButton.Enabled = form.CanTransposition( form.m_nSelObj, form.m_nSelObj + 1 );

				// The enabled state of the "Delete Series" button must be updated
				string s1 = "";
				// The message returned through s1 is discarded; only the boolean result sets the
				// Delete button.
				form.DeleteButton.Enabled = ( (SeriesCollection)m_Collection ).CanDeleteSeries( form.m_nSelObj, ref s1 );
			}
		}

		/// <summary>
		/// Every page and grid is created up front, and pages are later added or left out per
		/// series. The combo item order None, Primary, Secondary, Both defines the indices 0 to 3
		/// that UpdateScalingPanel and UpdateScalingFromPanel translate to and from axis
		/// assignments.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( SeriesBaseUserControl ) );
			this.DataGrid = new DataSeriesGrid();
			this.DataPage = new Xceed.Chart.UIControls.TabPage();
			this.DataSeriesToolBar = new System.Windows.Forms.ToolBar();
			this.EditDataSeriesButton = new System.Windows.Forms.ToolBarButton();
			this.DataSeriesToolbarImageList = new System.Windows.Forms.ImageList( this.components );
			this.label2 = new System.Windows.Forms.Label();
			this.PropertiesPageSplitter = new System.Windows.Forms.Splitter();
			this.XAxesCombo = new System.Windows.Forms.ComboBox();
			this.GeneralPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.CustomAxesCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.GeneralPage = new Xceed.Chart.UIControls.TabPage();
			this.ScalingPanel = new System.Windows.Forms.Panel();
			this.YAxesCombo = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.SeriesTab = new Xceed.Chart.UIControls.TabControl();
			this.DataLabelsPage = new Xceed.Chart.UIControls.TabPage();
			this.DataLabelsPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.AppearancePage = new Xceed.Chart.UIControls.TabPage();
			this.AppearancePropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.MarkersPage = new Xceed.Chart.UIControls.TabPage();
			this.MarkersPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.EmptyDataPointsAppearancePage = new Xceed.Chart.UIControls.TabPage();
			this.EmptyDataPointsPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.LegendPage = new Xceed.Chart.UIControls.TabPage();
			this.LegendPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.InteractivityPage = new Xceed.Chart.UIControls.TabPage();
			this.InteractivityPropertyGrid = new System.Windows.Forms.PropertyGrid();

			((ISupportInitialize) (this.DataGrid)).BeginInit();
			this.DataPage.SuspendLayout();
			this.GeneralPage.SuspendLayout();
			this.ScalingPanel.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SeriesTab.SuspendLayout();
			this.DataLabelsPage.SuspendLayout();
			this.AppearancePage.SuspendLayout();
			this.MarkersPage.SuspendLayout();
			this.EmptyDataPointsAppearancePage.SuspendLayout();
			this.LegendPage.SuspendLayout();
			this.InteractivityPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// DataGrid
			// 
			this.DataGrid.AllowSorting = false;
			this.DataGrid.CaptionVisible = false;
			this.DataGrid.DataMember = "";
			this.DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGrid.ExcludedSeries = Xceed.Chart.Core.DataSeriesMask.None;
			this.DataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGrid.IncludedSeries = Xceed.Chart.Core.DataSeriesMask.All;
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.Size = new System.Drawing.Size( 463, 343 );
			this.DataGrid.TabIndex = 0;
			// 
			// DataPage
			// 
			this.DataPage.Controls.AddRange( new System.Windows.Forms.Control[]{
			this.DataGrid,
			this.DataSeriesToolBar} );
			this.DataPage.Location = new System.Drawing.Point( 4, 46 );
			this.DataPage.Name = "DataPage";
			this.DataPage.Size = new System.Drawing.Size( 463, 368 );
			this.DataPage.TabIndex = 1;
			this.DataPage.Caption = "Data Points";
			this.DataPage.Visible = false;
			// 
			// DataSeriesToolBar
			// 
			this.DataSeriesToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Normal;
			this.DataSeriesToolBar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
			this.EditDataSeriesButton} );
			this.DataSeriesToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DataSeriesToolBar.DropDownArrows = true;
			this.DataSeriesToolBar.ImageList = this.DataSeriesToolbarImageList;
			this.DataSeriesToolBar.Location = new System.Drawing.Point( 0, 343 );
			this.DataSeriesToolBar.Name = "DataSeriesToolBar";
			this.DataSeriesToolBar.ShowToolTips = true;
			this.DataSeriesToolBar.Size = new System.Drawing.Size( 463, 25 );
			this.DataSeriesToolBar.TabIndex = 6;
			this.DataSeriesToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.DataSeriesToolBar_ButtonClick );
			// 
			// EditDataSeriesButton
			// 
			this.EditDataSeriesButton.ImageIndex = 0;
			this.EditDataSeriesButton.ToolTipText = "Edit Data Series";
			// 
			// DataSeriesToolbarImageList
			// 
			this.DataSeriesToolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.DataSeriesToolbarImageList.ImageSize = new System.Drawing.Size( 16, 16 );
			this.DataSeriesToolbarImageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "DataSeriesToolbarImageList.ImageStream" ) ) );
			this.DataSeriesToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 13, 60 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 47, 13 );
			this.label2.TabIndex = 1;
			this.label2.Text = "Y Axes:";
			// 
			// PropertiesPageSplitter
			// 
			this.PropertiesPageSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PropertiesPageSplitter.Enabled = false;
			this.PropertiesPageSplitter.Location = new System.Drawing.Point( 0, 258 );
			this.PropertiesPageSplitter.MinExtra = 0;
			this.PropertiesPageSplitter.MinSize = 0;
			this.PropertiesPageSplitter.Name = "PropertiesPageSplitter";
			this.PropertiesPageSplitter.Size = new System.Drawing.Size( 463, 3 );
			this.PropertiesPageSplitter.TabIndex = 3;
			this.PropertiesPageSplitter.TabStop = false;
			// 
			// XAxesCombo
			// 
			this.XAxesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.XAxesCombo.ItemHeight = 13;
			this.XAxesCombo.Items.AddRange( new object[] {
			"None",
			"PrimaryX",
			"SecondaryX",
			"Both"} );
			this.XAxesCombo.Location = new System.Drawing.Point( 74, 33 );
			this.XAxesCombo.Name = "XAxesCombo";
			this.XAxesCombo.Size = new System.Drawing.Size( 121, 21 );
			this.XAxesCombo.TabIndex = 0;
			// 
			// GeneralPropertyGrid
			// 
			this.GeneralPropertyGrid.CommandsVisibleIfAvailable = true;
			this.GeneralPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GeneralPropertyGrid.HelpVisible = false;
			this.GeneralPropertyGrid.LargeButtons = false;
			this.GeneralPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.GeneralPropertyGrid.Name = "GeneralPropertyGrid";
			this.GeneralPropertyGrid.Size = new System.Drawing.Size( 463, 258 );
			this.GeneralPropertyGrid.TabIndex = 1;
			this.GeneralPropertyGrid.Text = "Property Grid";
			this.GeneralPropertyGrid.ToolbarVisible = false;
			this.GeneralPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.GeneralPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.GeneralPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler( this.GeneralPropertyGrid_PropertyValueChanged );
			// 
			// CustomAxesCheckedListBox
			// 
			this.CustomAxesCheckedListBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.CustomAxesCheckedListBox.CheckOnClick = true;
			this.CustomAxesCheckedListBox.Location = new System.Drawing.Point( 11, 20 );
			this.CustomAxesCheckedListBox.Name = "CustomAxesCheckedListBox";
			this.CustomAxesCheckedListBox.Size = new System.Drawing.Size( 217, 64 );
			this.CustomAxesCheckedListBox.TabIndex = 0;
			// 
			// GeneralPage
			// 
			this.GeneralPage.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.GeneralPropertyGrid,
			this.PropertiesPageSplitter,
			this.ScalingPanel} );
			this.GeneralPage.Location = new System.Drawing.Point( 4, 46 );
			this.GeneralPage.Name = "GeneralPage";
			this.GeneralPage.Size = new System.Drawing.Size( 463, 368 );
			this.GeneralPage.TabIndex = 0;
			this.GeneralPage.Caption = "General";
			// 
			// ScalingPanel
			// 
			this.ScalingPanel.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.YAxesCombo,
			this.XAxesCombo,
			this.groupBox2,
			this.groupBox3} );
			this.ScalingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ScalingPanel.Location = new System.Drawing.Point( 0, 261 );
			this.ScalingPanel.Name = "ScalingPanel";
			this.ScalingPanel.Size = new System.Drawing.Size( 463, 107 );
			this.ScalingPanel.TabIndex = 2;
			// 
			// YAxesCombo
			// 
			this.YAxesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.YAxesCombo.ItemHeight = 13;
			this.YAxesCombo.Items.AddRange( new object[] {
			"None",
			"PrimaryY",
			"SecondaryY",
			"Both"} );
			this.YAxesCombo.Location = new System.Drawing.Point( 74, 63 );
			this.YAxesCombo.Name = "YAxesCombo";
			this.YAxesCombo.Size = new System.Drawing.Size( 121, 21 );
			this.YAxesCombo.TabIndex = 1;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.label2,
			this.label1} );
			this.groupBox2.Location = new System.Drawing.Point( 10, 6 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 194, 93 );
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Scale Series on Standard Axes";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 13, 31 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 45, 13 );
			this.label1.TabIndex = 0;
			this.label1.Text = "X Axes:";
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.groupBox3.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.CustomAxesCheckedListBox} );
			this.groupBox3.Location = new System.Drawing.Point( 215, 6 );
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size( 238, 93 );
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Scale Series on Custom Axes";
			// 
			// SeriesTab
			// 
			this.SeriesTab.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.GeneralPage,
			this.DataLabelsPage,
			this.AppearancePage,
			this.MarkersPage,
			this.EmptyDataPointsAppearancePage,
			this.LegendPage,
			this.InteractivityPage,
			this.DataPage} );
			this.SeriesTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SeriesTab.Name = "SeriesTab";
			this.SeriesTab.SelectedIndex = 0;
			this.SeriesTab.Size = new System.Drawing.Size( 471, 418 );
			this.SeriesTab.TabIndex = 3;
			// 
			// DataLabelsPage
			// 
			this.DataLabelsPage.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.DataLabelsPropertyGrid} );
			this.DataLabelsPage.Location = new System.Drawing.Point( 4, 25 );
			this.DataLabelsPage.Name = "DataLabelsPage";
			this.DataLabelsPage.Size = new System.Drawing.Size( 463, 389 );
			this.DataLabelsPage.TabIndex = 3;
			this.DataLabelsPage.Caption = "Labels";
			// 
			// DataLabelsPropertyGrid
			// 
			this.DataLabelsPropertyGrid.CommandsVisibleIfAvailable = true;
			this.DataLabelsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataLabelsPropertyGrid.HelpVisible = false;
			this.DataLabelsPropertyGrid.LargeButtons = false;
			this.DataLabelsPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.DataLabelsPropertyGrid.Name = "DataLabelsPropertyGrid";
			this.DataLabelsPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
			this.DataLabelsPropertyGrid.TabIndex = 3;
			this.DataLabelsPropertyGrid.Text = "Property Grid";
			this.DataLabelsPropertyGrid.ToolbarVisible = false;
			this.DataLabelsPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.DataLabelsPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// AppearancePage
			// 
			this.AppearancePage.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.AppearancePropertyGrid} );
			this.AppearancePage.Location = new System.Drawing.Point( 4, 25 );
			this.AppearancePage.Name = "AppearancePage";
			this.AppearancePage.Size = new System.Drawing.Size( 463, 389 );
			this.AppearancePage.TabIndex = 7;
			this.AppearancePage.Caption = "Appearance";
			// 
			// AppearancePropertyGrid
			// 
			this.AppearancePropertyGrid.CommandsVisibleIfAvailable = true;
			this.AppearancePropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AppearancePropertyGrid.HelpVisible = false;
			this.AppearancePropertyGrid.LargeButtons = false;
			this.AppearancePropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.AppearancePropertyGrid.Name = "AppearancePropertyGrid";
			this.AppearancePropertyGrid.Size = new System.Drawing.Size( 463, 389 );
			this.AppearancePropertyGrid.TabIndex = 3;
			this.AppearancePropertyGrid.Text = "Property Grid";
			this.AppearancePropertyGrid.ToolbarVisible = false;
			this.AppearancePropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.AppearancePropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// MarkersPage
			// 
			this.MarkersPage.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.MarkersPropertyGrid} );
			this.MarkersPage.Location = new System.Drawing.Point( 4, 25 );
			this.MarkersPage.Name = "MarkersPage";
			this.MarkersPage.Size = new System.Drawing.Size( 463, 389 );
			this.MarkersPage.TabIndex = 2;
			this.MarkersPage.Caption = "Markers";
			// 
			// MarkersPropertyGrid
			// 
			this.MarkersPropertyGrid.CommandsVisibleIfAvailable = true;
			this.MarkersPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MarkersPropertyGrid.HelpVisible = false;
			this.MarkersPropertyGrid.LargeButtons = false;
			this.MarkersPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.MarkersPropertyGrid.Name = "MarkersPropertyGrid";
			this.MarkersPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
			this.MarkersPropertyGrid.TabIndex = 2;
			this.MarkersPropertyGrid.Text = "Property Grid";
			this.MarkersPropertyGrid.ToolbarVisible = false;
			this.MarkersPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.MarkersPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// EmptyDataPointsAppearancePage
			// 
			this.EmptyDataPointsAppearancePage.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.EmptyDataPointsPropertyGrid} );
			this.EmptyDataPointsAppearancePage.Location = new System.Drawing.Point( 4, 25 );
			this.EmptyDataPointsAppearancePage.Name = "EmptyDataPointsAppearancePage";
			this.EmptyDataPointsAppearancePage.Size = new System.Drawing.Size( 463, 389 );
			this.EmptyDataPointsAppearancePage.TabIndex = 4;
			this.EmptyDataPointsAppearancePage.Caption = "Empty Data Points";
			// 
			// EmptyDataPointsPropertyGrid
			// 
			this.EmptyDataPointsPropertyGrid.CommandsVisibleIfAvailable = true;
			this.EmptyDataPointsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EmptyDataPointsPropertyGrid.HelpVisible = false;
			this.EmptyDataPointsPropertyGrid.LargeButtons = false;
			this.EmptyDataPointsPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.EmptyDataPointsPropertyGrid.Name = "EmptyDataPointsPropertyGrid";
			this.EmptyDataPointsPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
			this.EmptyDataPointsPropertyGrid.TabIndex = 4;
			this.EmptyDataPointsPropertyGrid.Text = "Property Grid";
			this.EmptyDataPointsPropertyGrid.ToolbarVisible = false;
			this.EmptyDataPointsPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.EmptyDataPointsPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// LegendPage
			// 
			this.LegendPage.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.LegendPropertyGrid} );
			this.LegendPage.Location = new System.Drawing.Point( 4, 25 );
			this.LegendPage.Name = "LegendPage";
			this.LegendPage.Size = new System.Drawing.Size( 463, 389 );
			this.LegendPage.TabIndex = 5;
			this.LegendPage.Caption = "Legend";
			// 
			// LegendPropertyGrid
			// 
			this.LegendPropertyGrid.CommandsVisibleIfAvailable = true;
			this.LegendPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LegendPropertyGrid.HelpVisible = false;
			this.LegendPropertyGrid.LargeButtons = false;
			this.LegendPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.LegendPropertyGrid.Name = "LegendPropertyGrid";
			this.LegendPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
			this.LegendPropertyGrid.TabIndex = 5;
			this.LegendPropertyGrid.Text = "Property Grid";
			this.LegendPropertyGrid.ToolbarVisible = false;
			this.LegendPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.LegendPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// InteractivityPage
			// 
			this.InteractivityPage.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.InteractivityPropertyGrid} );
			this.InteractivityPage.Location = new System.Drawing.Point( 4, 25 );
			this.InteractivityPage.Name = "InteractivityPage";
			this.InteractivityPage.Size = new System.Drawing.Size( 463, 389 );
			this.InteractivityPage.TabIndex = 6;
			this.InteractivityPage.Caption = "Interactivity";
			// 
			// InteractivityPropertyGrid
			// 
			this.InteractivityPropertyGrid.CommandsVisibleIfAvailable = true;
			this.InteractivityPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InteractivityPropertyGrid.HelpVisible = false;
			this.InteractivityPropertyGrid.LargeButtons = false;
			this.InteractivityPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.InteractivityPropertyGrid.Name = "InteractivityPropertyGrid";
			this.InteractivityPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
			this.InteractivityPropertyGrid.TabIndex = 6;
			this.InteractivityPropertyGrid.Text = "Property Grid";
			this.InteractivityPropertyGrid.ToolbarVisible = false;
			this.InteractivityPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.InteractivityPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;

			// 
			// SeriesBaseUserControl
			// 
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
			this.SeriesTab} );
			this.Name = "SeriesBaseUserControl";
			this.Size = new System.Drawing.Size( 471, 418 );
			this.Load += new System.EventHandler( this.SeriesBaseUserControl_Load );
			( (ISupportInitialize) ( this.DataGrid ) ).EndInit();
			this.DataPage.ResumeLayout( false );
			this.GeneralPage.ResumeLayout( false );
			this.ScalingPanel.ResumeLayout( false );
			this.groupBox2.ResumeLayout( false );
			this.groupBox3.ResumeLayout( false );
			this.SeriesTab.ResumeLayout( false );
			this.DataLabelsPage.ResumeLayout( false );
			this.AppearancePage.ResumeLayout( false );
			this.MarkersPage.ResumeLayout( false );
			this.EmptyDataPointsAppearancePage.ResumeLayout( false );
			this.LegendPage.ResumeLayout( false );
			this.InteractivityPage.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// The designer creates the grids with toolbar and help hidden; they are switched on here
		/// for all seven grids once the control loads.
		/// </summary>
		private void SeriesBaseUserControl_Load( object sender, System.EventArgs e )
		{
			ArrayList PropertyGridArray = new ArrayList();
			PropertyGridArray.Add( this.GeneralPropertyGrid );
			PropertyGridArray.Add( this.EmptyDataPointsPropertyGrid );
			PropertyGridArray.Add( this.AppearancePropertyGrid );
			PropertyGridArray.Add( this.DataLabelsPropertyGrid );
			PropertyGridArray.Add( this.MarkersPropertyGrid );
			PropertyGridArray.Add( this.LegendPropertyGrid );
			PropertyGridArray.Add( this.InteractivityPropertyGrid );
			foreach( PropertyGrid A in PropertyGridArray )
			{
				A.ToolbarVisible = true;
				A.HelpVisible = true;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Updates the series from the data grid
		/// </summary>
		private void UpdateDataSeriesFromGrid( SeriesBase series )
		{
			// A null series is ignored, so the grid is left untouched.
			if( series == null )
				return;

			this.DataGrid.UpdateSeries( series );
		}

		private void UpdateDataSeriesGrid()
		{
			// Clearing the page drops any extra control added for an earlier series before the
			// grid and toolbar are re-added.
			this.DataPage.Controls.Clear();

			UserControl data_user_control = null;
			this.DataPage.Controls.Add( this.DataGrid );
			this.DataPage.Controls.Add( this.DataSeriesToolBar );

			if( m_Series is IDataUserControl )
			{
				// A series that implements IDataUserControl supplies its own control, built around
				// this grid, which is docked above the grid.
				data_user_control = ( (IDataUserControl)m_Series ).GetUserControl( this.DataGrid as DataSeriesGrid );
				data_user_control.Dock = DockStyle.Top;
				this.DataPage.Controls.Add( data_user_control );
			}

			//Set the Grid
			this.DataGrid.UpdateFromSeries( m_Series );
		}

		#endregion

		#region Methods

		public override void UpdateFromObject( object obj )
		{
			// With no series, only the general grid, scaling panel and data grid are cleared; the
			// other grids keep whatever they last showed.
			if( obj == null )
			{
				this.GeneralPropertyGrid.SelectedObject = null;
				this.ScalingPanel.Visible = false;
				this.DataGrid.UpdateFromSeries( null );
				return;
			}

			m_Series = (SeriesBase)obj;

			this.SeriesTab.SuspendLayout();
			// The tab control is hidden while its pages are removed and re-added, and shown again
			// only after both panels have been refilled.
			this.SeriesTab.Visible = false;

			this.SeriesTab.TabPages.Clear();

			// General, Empty Data Points and Data Points always get a page; every other page
			// appears only when the series has the matching non-null group.
			this.SeriesTab.TabPages.Add( this.GeneralPage );
			this.GeneralPropertyGrid.SelectedObject = m_Series;

			this.SeriesTab.TabPages.Add( this.EmptyDataPointsAppearancePage );
			this.EmptyDataPointsPropertyGrid.SelectedObject = m_Series.m_EDPAppearance;

			if( m_Series.m_Appearance != null )
			{
				this.SeriesTab.TabPages.Add( this.AppearancePage );
				this.AppearancePropertyGrid.SelectedObject = m_Series.m_Appearance;
			}

			if( m_Series.m_DataLabels != null )
			{
				this.SeriesTab.TabPages.Add( this.DataLabelsPage );
				this.DataLabelsPropertyGrid.SelectedObject = m_Series.m_DataLabels;
			}

			if( m_Series.m_Markers != null )
			{
				this.SeriesTab.TabPages.Add( this.MarkersPage );
				this.MarkersPropertyGrid.SelectedObject = m_Series.m_Markers;
			}

			if( m_Series.m_Legend != null )
			{
				this.SeriesTab.TabPages.Add( this.LegendPage );
				this.LegendPropertyGrid.SelectedObject = m_Series.m_Legend;
			}

			if( m_Series.m_Interactivity != null )
			{
				this.SeriesTab.TabPages.Add( this.InteractivityPage );
				this.InteractivityPropertyGrid.SelectedObject = m_Series.m_Interactivity;
			}
			
			this.SeriesTab.TabPages.Add( this.DataPage );

			// Both panels read m_Series, so they must run after it has been assigned.
			UpdateScalingPanel();
			UpdateDataSeriesGrid();

			this.SeriesTab.ResumeLayout();
			this.SeriesTab.Visible = true;
		}


		public override void UpdateObject( ref object obj )
		{
			// A null object is ignored and nothing is written back.
			if( obj != null )
			{
				this.UpdateScalingFromPanel( (SeriesBase)obj );
				UpdateDataSeriesFromGrid( (SeriesBase)obj );
			}
		}

		private void UpdateScalingFromPanel( SeriesBase series )
		{
			// Pie, polar and radar series have the panel hidden, so their axis lists are left as
			// they are.
			if( (series is PieSeries) || (series is PolarSeries) || (series is RadarSeries) )
				return;

			try
			{
				// Both lists are emptied first, so the panel state fully replaces the old
				// assignment; combo index 0 adds no standard axis.
				series.m_arrHorizontalAxes.Clear();
				series.m_arrVerticalAxes.Clear();

				//standard axes
				int nSelIndex = this.XAxesCombo.SelectedIndex;
				switch( nSelIndex )
				{
					// For example, X index 3 (Both) adds PrimaryX and then SecondaryX; an index of
					// -1 or out of range adds nothing.
					case 1:
						series.DisplayOnAxis( StandardAxis.PrimaryX, true );
						break;
					case 2:
						series.DisplayOnAxis( StandardAxis.SecondaryX, true );
						break;
					case 3:
						series.DisplayOnAxis( StandardAxis.PrimaryX, true );
						series.DisplayOnAxis( StandardAxis.SecondaryX, true );
						break;
				}
				nSelIndex = this.YAxesCombo.SelectedIndex;
				switch( nSelIndex )
				{
					case 1:
						series.DisplayOnAxis( StandardAxis.PrimaryY, true );
						break;
					case 2:
						series.DisplayOnAxis( StandardAxis.SecondaryY, true );
						break;
					case 3:
						series.DisplayOnAxis( StandardAxis.PrimaryY, true );
						series.DisplayOnAxis( StandardAxis.SecondaryY, true );
						break;
				}

				// custom axes
				int nFirstCustomAxisIndex = m_Series.m_Chart.Axes.GetFirstCustomAxisIndex();
				foreach( object CheckedItem in this.CustomAxesCheckedListBox.CheckedItems )
				{
					// The list holds the custom axes in order, starting at the first custom index.
					// For example, with a first custom index of 5, the third item (index 2) is the
					// axis at index 7, and the series is displayed on that axis's id.
					int nIndex = this.CustomAxesCheckedListBox.Items.IndexOf( CheckedItem );
					series.DisplayOnAxis( ( (Axis)m_Series.m_Chart.Axes[ nIndex + nFirstCustomAxisIndex ] ).AxisId, true );
				}
			}
			catch( Exception e )
			{
				// Any exception is only shown to the user, and the axis lists may by then be
				// partly rebuilt.
				MessageBox.Show( e.Message );
			}
		}

		private void UpdateScalingPanel()
		{
			// These series types show no scaling panel at all.
			if( ( m_Series is PieSeries ) || ( m_Series is PolarSeries ) || ( m_Series is RadarSeries ) )
			{
				this.ScalingPanel.Visible = false;
				return;
			}

			this.ScalingPanel.Visible = true;

			// standard axes
			bool b_PrimaryX = m_Series.IsDisplayedOnAxis( StandardAxis.PrimaryX );
			bool b_SecondaryX = m_Series.IsDisplayedOnAxis( StandardAxis.SecondaryX );
			// The two flags map back to the combo indices, e.g. primary shown and secondary not
			// gives index 1, both shown gives 3.
			if( !b_PrimaryX && !b_SecondaryX )
				this.XAxesCombo.SelectedIndex = 0;
			else if( b_PrimaryX && b_SecondaryX )
				this.XAxesCombo.SelectedIndex = 3;
			else if( b_PrimaryX )
				this.XAxesCombo.SelectedIndex = 1;
			else if( b_SecondaryX )
				this.XAxesCombo.SelectedIndex = 2;

			bool b_PrimaryY = m_Series.IsDisplayedOnAxis( StandardAxis.PrimaryY );
			bool b_SecondaryY = m_Series.IsDisplayedOnAxis( StandardAxis.SecondaryY );
			if( !b_PrimaryY && !b_SecondaryY )
				this.YAxesCombo.SelectedIndex = 0;
			else if( b_PrimaryY && b_SecondaryY )
				this.YAxesCombo.SelectedIndex = 3;
			else if( b_PrimaryY )
				this.YAxesCombo.SelectedIndex = 1;
			else if( b_SecondaryY )
				this.YAxesCombo.SelectedIndex = 2;

			// custom axes
			this.CustomAxesCheckedListBox.Items.Clear();

			// Items are added in axis order starting at the first custom index, which is the
			// offset UpdateScalingFromPanel relies on to map a checked item back to its axis.
			for( int axe_index = m_Series.m_Chart.Axes.GetFirstCustomAxisIndex(); axe_index < m_Series.m_Chart.Axes.Count; axe_index++ )
			{
				Axis A = (Axis)m_Series.m_Chart.Axes[ axe_index ];
				string s = "CustomAxis - ";
				// An orientation other than these three adds no middle part, giving "CustomAxis -
				// " followed directly by the id.
				switch( A.m_AxisOrientation )
				{
					case AxisOrientation.Vertical:
						s += "Vertical - ";
						break;
					case AxisOrientation.Horizontal:
						s += "Horizontal - ";
						break;
					case AxisOrientation.Depth:
						s += "Depth - ";
						break;
				}
				s += A.AxisId.ToString();
				// Each item starts checked only if the series is already displayed on that axis.
				bool b_Visible = m_Series.IsDisplayedOnAxis( A.AxisId );
				this.CustomAxesCheckedListBox.Items.Add( s, b_Visible );
			}
		}

		#endregion

	}
}
