/*
 * Edits a single chart axis through a tab set. UpdateFromObject rebuilds the tabs for the given
 * axis. It points property grids at the axis and its scale objects, filtered by category, and
 * fills the wall gridline checklists and the position table. It also embeds freshly created forms
 * for const lines, stripes and custom labels. UpdateObject later writes the wall checks, the
 * selected scale tab and the output collections of those forms onto the axis passed in. Edits to
 * the position table are applied straight away through a RowChanged handler, so UpdateFromObject
 * has to run before either path is used.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// State is the axis in m_Axis plus the three embedded collection forms, and each
	/// UpdateFromObject call replaces all of them.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class AxisUserControl : UserControlBase
	{
		private Xceed.Chart.UIControls.TabControl AxisTab;
		private System.ComponentModel.Container components = null;
		private Xceed.Chart.UIControls.TabPage ConstLinesPage;
		private Xceed.Chart.UIControls.TabPage DateTimePage;
		private PropertyGrid DateTimePropertyGrid;
		private Xceed.Chart.UIControls.TabPage DimensionPage;
		private PropertyGrid DimensionPropertyGrid;
		private Xceed.Chart.UIControls.TabPage GeneralPage;
		private PropertyGrid GeneralPropertyGrid;
		private Xceed.Chart.UIControls.TabPage GridLinesPage;
		private Panel GridlinesPanel;
		private PropertyGrid GridlinesPropertyGrid;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Xceed.Chart.UIControls.TabPage LabelsPage;
		private Xceed.Chart.UIControls.TabPage LogarithmicPage;
		private PropertyGrid LogarithmicPropertyGrid;
		/// <summary>
		/// The axis last loaded by UpdateFromObject. The text layout combo and the position rows
		/// act on this axis directly, not on the object later handed to UpdateObject.
		/// </summary>
		protected Axis m_Axis;
		/// <summary>
		/// The const line, stripe and label forms are created anew on each UpdateFromObject call.
		/// UpdateObject reads their output collections.
		/// </summary>
		protected AxisConstLineCollectionForm m_ConstLinesForm;
		protected AxisLabelCollectionForm m_LabelsForm;
		protected AxisStripeCollectionForm m_StripesForm;
		/// <summary>
		/// Item i of each gridline checklist stands for m_arrAllowedWalls[i], and UpdateObject maps
		/// the checks back by that index.
		/// </summary>
		private CheckedListBox MajorGridlinesList;
		private CheckedListBox MinorGridlinesList;
		private Xceed.Chart.UIControls.TabPage NumericPage;
		private PropertyGrid NumericPropertyGrid;
		private Panel panel2;
		private System.Windows.Forms.DataGrid PosDataGrid;
		/// <summary>
		/// Backs PosDataGrid, with add and delete turned off in the designer, so the grid holds
		/// only the rows UpdatePositionPanel builds.
		/// </summary>
		private System.Data.DataView PosDataView;
		private Xceed.Chart.UIControls.TabPage PositionPage;
	    private PropertyGrid PositionPropertyGrid;
		private Panel PosPanel;
		private Xceed.Chart.UIControls.TabPage RulerPage;
		private System.Windows.Forms.PropertyGrid RulerPropertyGrid;
		private Xceed.Chart.UIControls.TabPage ScalePage;
		private Xceed.Chart.UIControls.TabControl ScaleTab;
		private Splitter splitter1;
		private Xceed.Chart.UIControls.TabPage StripesPage;
		private System.Windows.Forms.ComboBox TextLayoutCombo;
		private Xceed.Chart.UIControls.TabPage TextsPage;
		private PropertyGrid TextsPropertyGrid;
		private Xceed.Chart.UIControls.TabPage TicksPage;
		private PropertyGrid TicksPropertyGrid;

		public AxisUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private void AxisTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void AxisUserControl_Load(object sender, System.EventArgs e)
		{
			ScaleTab.HasArrows = false;
			// The designer turns the toolbar and help pane off on every grid. At load time all ten
			// grids are switched back to show both.
			ArrayList property_grids = new ArrayList();
			property_grids.Add(this.GeneralPropertyGrid);
			property_grids.Add(this.DimensionPropertyGrid);
			property_grids.Add(this.NumericPropertyGrid);
			property_grids.Add(this.LogarithmicPropertyGrid);
			property_grids.Add(this.DateTimePropertyGrid);
			property_grids.Add(this.GridlinesPropertyGrid);
			property_grids.Add(this.TicksPropertyGrid);
			property_grids.Add(this.PositionPropertyGrid);
			property_grids.Add(this.TextsPropertyGrid);
			property_grids.Add(this.RulerPropertyGrid);

			foreach(PropertyGrid propertyGrid in property_grids)
			{
                propertyGrid.ToolbarVisible = true;
                 propertyGrid.HelpVisible = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer adds container-managed components, hence
			// the guard.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GeneralPropertyGrid = new PropertyGrid();
			this.splitter1 = new Splitter();
			this.TextLayoutCombo = new ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox2 = new GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.MinorGridlinesList = new CheckedListBox();
			this.MajorGridlinesList = new CheckedListBox();
			this.AxisTab = new Xceed.Chart.UIControls.TabControl();
			this.GeneralPage = new Xceed.Chart.UIControls.TabPage();
			this.ConstLinesPage = new Xceed.Chart.UIControls.TabPage();
			this.ScalePage = new Xceed.Chart.UIControls.TabPage();
			this.ScaleTab = new Xceed.Chart.UIControls.TabControl();
			this.DimensionPage = new Xceed.Chart.UIControls.TabPage();
			this.DimensionPropertyGrid = new PropertyGrid();
			this.NumericPage = new Xceed.Chart.UIControls.TabPage();
			this.NumericPropertyGrid = new PropertyGrid();
			this.LogarithmicPage = new Xceed.Chart.UIControls.TabPage();
			this.LogarithmicPropertyGrid = new PropertyGrid();
			this.DateTimePage = new Xceed.Chart.UIControls.TabPage();
			this.DateTimePropertyGrid = new PropertyGrid();
			this.GridLinesPage = new Xceed.Chart.UIControls.TabPage();
			this.GridlinesPropertyGrid = new PropertyGrid();
			this.GridlinesPanel = new Panel();
			this.TicksPage = new Xceed.Chart.UIControls.TabPage();
			this.TicksPropertyGrid = new PropertyGrid();
			this.TextsPage = new Xceed.Chart.UIControls.TabPage();
			this.TextsPropertyGrid = new PropertyGrid();
			this.panel2 = new Panel();
			this.PositionPage = new Xceed.Chart.UIControls.TabPage();
			this.PositionPropertyGrid = new PropertyGrid();
			this.PosPanel = new Panel();
			this.groupBox1 = new GroupBox();
			this.RulerPage = new Xceed.Chart.UIControls.TabPage();
			this.RulerPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.StripesPage = new Xceed.Chart.UIControls.TabPage();
			this.LabelsPage = new Xceed.Chart.UIControls.TabPage();
			this.PosDataGrid = new System.Windows.Forms.DataGrid();
			this.PosDataView = new System.Data.DataView();
			this.groupBox2.SuspendLayout();
			this.AxisTab.SuspendLayout();
			this.GeneralPage.SuspendLayout();
			this.ScalePage.SuspendLayout();
			this.ScaleTab.SuspendLayout();
			this.DimensionPage.SuspendLayout();
			this.NumericPage.SuspendLayout();
			this.LogarithmicPage.SuspendLayout();
			this.DateTimePage.SuspendLayout();
			this.GridLinesPage.SuspendLayout();
			this.GridlinesPanel.SuspendLayout();
			this.TicksPage.SuspendLayout();
			this.TextsPage.SuspendLayout();
			this.panel2.SuspendLayout();
			this.PositionPage.SuspendLayout();
			this.PosPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.RulerPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PosDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PosDataView)).BeginInit();
			this.SuspendLayout();
			// 
			// GeneralPropertyGrid
			// 
			this.GeneralPropertyGrid.CommandsVisibleIfAvailable = true;
			this.GeneralPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GeneralPropertyGrid.HelpVisible = false;
			this.GeneralPropertyGrid.LargeButtons = false;
			this.GeneralPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.GeneralPropertyGrid.Name = "GeneralPropertyGrid";
			this.GeneralPropertyGrid.Size = new System.Drawing.Size(365, 297);
			this.GeneralPropertyGrid.TabIndex = 2;
			this.GeneralPropertyGrid.Text = "PropertyGrid";
			this.GeneralPropertyGrid.ToolbarVisible = false;
			this.GeneralPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.GeneralPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 341);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(373, 1);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// TextLayoutCombo
			// 
			this.TextLayoutCombo.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)); 
			this.TextLayoutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TextLayoutCombo.Items.AddRange(new object[] { "Horizontal", "Vertical", "Tilted Ascending", "Tilted Descending", "Staggered2", "Staggered3" });
			this.TextLayoutCombo.Location = new System.Drawing.Point(8, 29);
			this.TextLayoutCombo.Name = "TextLayoutCombo";
			this.TextLayoutCombo.Size = new System.Drawing.Size(346, 21);
			this.TextLayoutCombo.TabIndex = 5;
			this.TextLayoutCombo.SelectedIndexChanged += new System.EventHandler(this.TextLayoutCombo_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(146, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Set Predefined Text Layout:";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right))); 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] { this.label2, this.label1, this.MinorGridlinesList, this.MajorGridlinesList });
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(349, 102);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Gridlines Visibility";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(183, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(116, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "Show Minor At Walls:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(121, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "Show Major At Walls:";
			// 
			// MinorGridlinesList
			// 
			this.MinorGridlinesList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.MinorGridlinesList.CheckOnClick = true;
			this.MinorGridlinesList.Location = new System.Drawing.Point(183, 32);
			this.MinorGridlinesList.Name = "MinorGridlinesList";
			this.MinorGridlinesList.Size = new System.Drawing.Size(159, 64);
			this.MinorGridlinesList.TabIndex = 0;
			// 
			// MajorGridlinesList
			// 
			this.MajorGridlinesList.CheckOnClick = true;
			this.MajorGridlinesList.Location = new System.Drawing.Point(7, 32);
			this.MajorGridlinesList.Name = "MajorGridlinesList";
			this.MajorGridlinesList.Size = new System.Drawing.Size(168, 64);
			this.MajorGridlinesList.TabIndex = 2;
			// 
			// AxisTab
			// 
			this.AxisTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.GeneralPage, this.ConstLinesPage, this.ScalePage, this.GridLinesPage, this.TicksPage, this.TextsPage, this.PositionPage, this.RulerPage, this.StripesPage, this.LabelsPage });
			this.AxisTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AxisTab.Name = "AxisTab";
			this.AxisTab.SelectedIndex = 0;
			this.AxisTab.Size = new System.Drawing.Size(373, 341);
			this.AxisTab.TabIndex = 6;
			this.AxisTab.SelectedTabChanged += new System.EventHandler(this.AxisTab_SelectedIndexChanged);
			// 
			// GeneralPage
			// 
			this.GeneralPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.GeneralPropertyGrid });
			this.GeneralPage.Location = new System.Drawing.Point(4, 40);
			this.GeneralPage.Name = "GeneralPage";
			this.GeneralPage.Size = new System.Drawing.Size(365, 297);
			this.GeneralPage.TabIndex = 0;
			this.GeneralPage.Caption = "General";
			// 
			// ConstLinesPage
			// 
			this.ConstLinesPage.Location = new System.Drawing.Point(4, 40);
			this.ConstLinesPage.Name = "ConstLinesPage";
			this.ConstLinesPage.Size = new System.Drawing.Size(365, 297);
			this.ConstLinesPage.TabIndex = 5;
			this.ConstLinesPage.Caption = "Const Lines";
			// 
			// ScalePage
			// 
			this.ScalePage.Controls.AddRange(new System.Windows.Forms.Control[] { this.ScaleTab });
			this.ScalePage.Location = new System.Drawing.Point(4, 40);
			this.ScalePage.Name = "ScalePage";
			this.ScalePage.Size = new System.Drawing.Size(365, 297);
			this.ScalePage.TabIndex = 1;
			this.ScalePage.Caption = "Scale";
			// 
			// ScaleTab
			// 
			this.ScaleTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.DimensionPage, this.NumericPage, this.LogarithmicPage, this.DateTimePage });
			this.ScaleTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScaleTab.Name = "ScaleTab";
			this.ScaleTab.SelectedIndex = 0;
			this.ScaleTab.Size = new System.Drawing.Size(365, 297);
			this.ScaleTab.TabIndex = 0;
			// 
			// DimensionPage
			// 
			this.DimensionPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.DimensionPropertyGrid });
			this.DimensionPage.Location = new System.Drawing.Point(4, 22);
			this.DimensionPage.Name = "DimensionPage";
			this.DimensionPage.Size = new System.Drawing.Size(357, 271);
			this.DimensionPage.TabIndex = 0;
			this.DimensionPage.Caption = "Dimension";
			// 
			// DimensionPropertyGrid
			// 
			this.DimensionPropertyGrid.CommandsVisibleIfAvailable = true;
			this.DimensionPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DimensionPropertyGrid.HelpVisible = false;
			this.DimensionPropertyGrid.LargeButtons = false;
			this.DimensionPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.DimensionPropertyGrid.Name = "DimensionPropertyGrid";
			this.DimensionPropertyGrid.Size = new System.Drawing.Size(357, 271);
			this.DimensionPropertyGrid.TabIndex = 3;
			this.DimensionPropertyGrid.Text = "DimensionPropertyGrid";
			this.DimensionPropertyGrid.ToolbarVisible = false;
			this.DimensionPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.DimensionPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// NumericPage
			// 
			this.NumericPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.NumericPropertyGrid });
			this.NumericPage.Location = new System.Drawing.Point(4, 22);
			this.NumericPage.Name = "NumericPage";
			this.NumericPage.Size = new System.Drawing.Size(357, 271);
			this.NumericPage.TabIndex = 1;
			this.NumericPage.Caption = "Numeric";
			// 
			// NumericPropertyGrid
			// 
			this.NumericPropertyGrid.CommandsVisibleIfAvailable = true;
			this.NumericPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NumericPropertyGrid.HelpVisible = false;
			this.NumericPropertyGrid.LargeButtons = false;
			this.NumericPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.NumericPropertyGrid.Name = "NumericPropertyGrid";
			this.NumericPropertyGrid.Size = new System.Drawing.Size(357, 271);
			this.NumericPropertyGrid.TabIndex = 4;
			this.NumericPropertyGrid.Text = "NumericPropertyGrid";
			this.NumericPropertyGrid.ToolbarVisible = false;
			this.NumericPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.NumericPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// LogarithmicPage
			// 
			this.LogarithmicPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.LogarithmicPropertyGrid });
			this.LogarithmicPage.Location = new System.Drawing.Point(4, 22);
			this.LogarithmicPage.Name = "LogarithmicPage";
			this.LogarithmicPage.Size = new System.Drawing.Size(357, 271);
			this.LogarithmicPage.TabIndex = 2;
			this.LogarithmicPage.Caption = "Logarithmic";
			// 
			// LogarithmicPropertyGrid
			// 
			this.LogarithmicPropertyGrid.CommandsVisibleIfAvailable = true;
			this.LogarithmicPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LogarithmicPropertyGrid.HelpVisible = false;
			this.LogarithmicPropertyGrid.LargeButtons = false;
			this.LogarithmicPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.LogarithmicPropertyGrid.Name = "LogarithmicPropertyGrid";
			this.LogarithmicPropertyGrid.Size = new System.Drawing.Size(357, 271);
			this.LogarithmicPropertyGrid.TabIndex = 5;
			this.LogarithmicPropertyGrid.Text = "LogarithmicPropertyGrid";
			this.LogarithmicPropertyGrid.ToolbarVisible = false;
			this.LogarithmicPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.LogarithmicPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// DateTimePage
			// 
			this.DateTimePage.Controls.AddRange(new System.Windows.Forms.Control[] { this.DateTimePropertyGrid });
			this.DateTimePage.Location = new System.Drawing.Point(4, 22);
			this.DateTimePage.Name = "DateTimePage";
			this.DateTimePage.Size = new System.Drawing.Size(357, 271);
			this.DateTimePage.TabIndex = 3;
			this.DateTimePage.Caption = "Date Time";
			// 
			// DateTimePropertyGrid
			// 
			this.DateTimePropertyGrid.CommandsVisibleIfAvailable = true;
			this.DateTimePropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DateTimePropertyGrid.HelpVisible = false;
			this.DateTimePropertyGrid.LargeButtons = false;
			this.DateTimePropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.DateTimePropertyGrid.Name = "DateTimePropertyGrid";
			this.DateTimePropertyGrid.Size = new System.Drawing.Size(357, 271);
			this.DateTimePropertyGrid.TabIndex = 6;
			this.DateTimePropertyGrid.Text = "DateTimePropertyGrid";
			this.DateTimePropertyGrid.ToolbarVisible = false;
			this.DateTimePropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.DateTimePropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// GridLinesPage
			// 
			this.GridLinesPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.GridlinesPropertyGrid, this.GridlinesPanel });
			this.GridLinesPage.Location = new System.Drawing.Point(4, 40);
			this.GridLinesPage.Name = "GridLinesPage";
			this.GridLinesPage.Size = new System.Drawing.Size(365, 297);
			this.GridLinesPage.TabIndex = 2;
			this.GridLinesPage.Caption = "Grid Lines";
			// 
			// GridlinesPropertyGrid
			// 
			this.GridlinesPropertyGrid.CommandsVisibleIfAvailable = true;
			this.GridlinesPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridlinesPropertyGrid.HelpVisible = false;
			this.GridlinesPropertyGrid.LargeButtons = false;
			this.GridlinesPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.GridlinesPropertyGrid.Name = "GridlinesPropertyGrid";
			this.GridlinesPropertyGrid.Size = new System.Drawing.Size(365, 182);
			this.GridlinesPropertyGrid.TabIndex = 7;
			this.GridlinesPropertyGrid.Text = "GridLinesPropertyGrid";
			this.GridlinesPropertyGrid.ToolbarVisible = false;
			this.GridlinesPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.GridlinesPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// GridlinesPanel
			// 
			this.GridlinesPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox2 });
			this.GridlinesPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.GridlinesPanel.Location = new System.Drawing.Point(0, 182);
			this.GridlinesPanel.Name = "GridlinesPanel";
			this.GridlinesPanel.Size = new System.Drawing.Size(365, 115);
			this.GridlinesPanel.TabIndex = 4;
			// 
			// TicksPage
			// 
			this.TicksPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.TicksPropertyGrid });
			this.TicksPage.Location = new System.Drawing.Point(4, 40);
			this.TicksPage.Name = "TicksPage";
			this.TicksPage.Size = new System.Drawing.Size(365, 297);
			this.TicksPage.TabIndex = 3;
			this.TicksPage.Caption = "Ticks";
			// 
			// TicksPropertyGrid
			// 
			this.TicksPropertyGrid.CommandsVisibleIfAvailable = true;
			this.TicksPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TicksPropertyGrid.HelpVisible = false;
			this.TicksPropertyGrid.LargeButtons = false;
			this.TicksPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.TicksPropertyGrid.Name = "TicksPropertyGrid";
			this.TicksPropertyGrid.Size = new System.Drawing.Size(365, 297);
			this.TicksPropertyGrid.TabIndex = 7;
			this.TicksPropertyGrid.Text = "TicksPropertyGrid";
			this.TicksPropertyGrid.ToolbarVisible = false;
			this.TicksPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.TicksPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// TextsPage
			// 
			this.TextsPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.TextsPropertyGrid, this.panel2 });
			this.TextsPage.Location = new System.Drawing.Point(4, 40);
			this.TextsPage.Name = "TextsPage";
			this.TextsPage.Size = new System.Drawing.Size(365, 297);
			this.TextsPage.TabIndex = 8;
			this.TextsPage.Caption = "Texts";
			// 
			// TextsPropertyGrid
			// 
			this.TextsPropertyGrid.CommandsVisibleIfAvailable = true;
			this.TextsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextsPropertyGrid.HelpVisible = false;
			this.TextsPropertyGrid.LargeButtons = false;
			this.TextsPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.TextsPropertyGrid.Name = "TextsPropertyGrid";
			this.TextsPropertyGrid.Size = new System.Drawing.Size(365, 236);
			this.TextsPropertyGrid.TabIndex = 9;
			this.TextsPropertyGrid.Text = "TextsPropertyGrid";
			this.TextsPropertyGrid.ToolbarVisible = false;
			this.TextsPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.TextsPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.TextLayoutCombo, this.label3 });
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 236);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(365, 61);
			this.panel2.TabIndex = 6;
			// 
			// PositionPage
			// 
			this.PositionPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.PositionPropertyGrid, this.PosPanel });
			this.PositionPage.Location = new System.Drawing.Point(4, 40);
			this.PositionPage.Name = "PositionPage";
			this.PositionPage.Size = new System.Drawing.Size(365, 297);
			this.PositionPage.TabIndex = 4;
			this.PositionPage.Caption = "Position";
			// 
			// PositionPropertyGrid
			// 
			this.PositionPropertyGrid.CommandsVisibleIfAvailable = true;
			this.PositionPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PositionPropertyGrid.HelpVisible = false;
			this.PositionPropertyGrid.LargeButtons = false;
			this.PositionPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PositionPropertyGrid.Name = "PositionPropertyGrid";
			this.PositionPropertyGrid.Size = new System.Drawing.Size(365, 182);
			this.PositionPropertyGrid.TabIndex = 8;
			this.PositionPropertyGrid.Text = "TicksPropertyGrid";
			this.PositionPropertyGrid.ToolbarVisible = false;
			this.PositionPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PositionPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// PosPanel
			// 
			this.PosPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox1 });
			this.PosPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PosPanel.Location = new System.Drawing.Point(0, 182);
			this.PosPanel.Name = "PosPanel";
			this.PosPanel.Size = new System.Drawing.Size(365, 115);
			this.PosPanel.TabIndex = 9;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right))); 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] { this.PosDataGrid });
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(350, 102);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Synchronize position with value displayed on another axis";
			// 
			// RulerPage
			// 
			this.RulerPage.Controls.AddRange(new System.Windows.Forms.Control[] { this.RulerPropertyGrid });
			this.RulerPage.Location = new System.Drawing.Point(4, 40);
			this.RulerPage.Name = "RulerPage";
			this.RulerPage.Size = new System.Drawing.Size(365, 297);
			this.RulerPage.TabIndex = 9;
			this.RulerPage.Caption = "Ruler";
			// 
			// RulerPropertyGrid
			// 
			this.RulerPropertyGrid.CommandsVisibleIfAvailable = true;
			this.RulerPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RulerPropertyGrid.HelpVisible = false;
			this.RulerPropertyGrid.LargeButtons = false;
			this.RulerPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.RulerPropertyGrid.Name = "RulerPropertyGrid";
			this.RulerPropertyGrid.Size = new System.Drawing.Size(365, 297);
			this.RulerPropertyGrid.TabIndex = 10;
			this.RulerPropertyGrid.Text = "RulerPropertyGrid";
			this.RulerPropertyGrid.ToolbarVisible = false;
			this.RulerPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.RulerPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// StripesPage
			// 
			this.StripesPage.Location = new System.Drawing.Point(4, 40);
			this.StripesPage.Name = "StripesPage";
			this.StripesPage.Size = new System.Drawing.Size(365, 297);
			this.StripesPage.TabIndex = 6;
			this.StripesPage.Caption = "Stripes";
			// 
			// LabelsPage
			// 
			this.LabelsPage.Location = new System.Drawing.Point(4, 40);
			this.LabelsPage.Name = "LabelsPage";
			this.LabelsPage.Size = new System.Drawing.Size(365, 297);
			this.LabelsPage.TabIndex = 7;
			this.LabelsPage.Caption = "Custom Labels";
			// 
			// PosDataGrid
			// 
			this.PosDataGrid.AllowSorting = false;
			this.PosDataGrid.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right))); 
			this.PosDataGrid.CaptionVisible = false;
			this.PosDataGrid.DataMember = "";
			this.PosDataGrid.DataSource = this.PosDataView;
			this.PosDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.PosDataGrid.Location = new System.Drawing.Point(8, 19);
			this.PosDataGrid.Name = "PosDataGrid";
			this.PosDataGrid.Size = new System.Drawing.Size(334, 75);
			this.PosDataGrid.TabIndex = 0;
			// 
			// PosDataView
			// 
			this.PosDataView.AllowDelete = false;
			this.PosDataView.AllowNew = false;
			// 
			// AxisUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.AxisTab, this.splitter1 });
			this.Name = "AxisUserControl";
			this.Size = new System.Drawing.Size(373, 342);
			this.Load += new System.EventHandler(this.AxisUserControl_Load);
			this.groupBox2.ResumeLayout(false);
			this.AxisTab.ResumeLayout(false);
			this.GeneralPage.ResumeLayout(false);
			this.ScalePage.ResumeLayout(false);
			this.ScaleTab.ResumeLayout(false);
			this.DimensionPage.ResumeLayout(false);
			this.NumericPage.ResumeLayout(false);
			this.LogarithmicPage.ResumeLayout(false);
			this.DateTimePage.ResumeLayout(false);
			this.GridLinesPage.ResumeLayout(false);
			this.GridlinesPanel.ResumeLayout(false);
			this.TicksPage.ResumeLayout(false);
			this.TextsPage.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.PositionPage.ResumeLayout(false);
			this.PosPanel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.RulerPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PosDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PosDataView)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Columns 0 to 3 are Axis Id, Axis Name, Value and Synchronize, as built in
		/// UpdatePositionPanel. Each committed row edit reapplies PositionAxis for that other axis,
		/// for example id 2, value 50, synchronize true.
		/// </summary>
		protected void OnPosGridRowChanged(object sender, System.Data.DataRowChangeEventArgs args)
		{
			int axisId = (int)args.Row[0];
			double dValue = CommonFunctions.ToDouble(args.Row[2]);
			bool bSynchronize = (bool)args.Row[3];

			try
			{
				m_Axis.PositionAxis(axisId,dValue,bSynchronize);
			}
			catch(Exception ex)
			{
				// When PositionAxis rejects the row, the message is shown and the row's
				// Synchronize cell is set to false.
				MessageBox.Show(ex.Message);
				args.Row[3] = false;
				
				// Force refresh (otherwise the read-only state is not updated in the cell)
				PosDataGrid.Refresh();
			}
		}

		private void TextLayoutCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and then no layout is applied.
			if(TextLayoutCombo.SelectedIndex == -1)
				return;

			// The item index is cast straight to PredefinedTextLayout, so the item order set in
			// InitializeComponent must match the enum's numeric values.
			m_Axis.SetPredefinedTextLayout((PredefinedTextLayout)TextLayoutCombo.SelectedIndex);
			
			// Refreshes the General grid so it shows values the layout call changed on the axis.
			GeneralPropertyGrid.Refresh();
		}

		public override void UpdateFromObject(object obj)
		{
			// Pages are cleared and re-added on every call, so tab order follows the Add calls
			// below, not the designer's order. A null object leaves no pages and no position
			// table.
			AxisTab.TabPages.Clear();
			PosDataView.Table = null;
			
			if(obj == null)
				return;

			m_Axis = (Axis)obj;
			// The tab control is hidden and its layout suspended while pages are rebuilt, and both
			// are restored at the end.
			AxisTab.Visible = false;
			AxisTab.SuspendLayout();

			// General
			
			{
				this.GeneralPage.Caption = "General";
				AxisTab.TabPages.Add(GeneralPage);

				// Limits which axis properties this grid lists, using their Category attributes.
				AttributeCollection attributes = new AttributeCollection(new CategoryAttribute("Appearance"),
																		 new CategoryAttribute("General"),
																		 new CategoryAttribute("Polar Axis Specific"),
																		 new CategoryAttribute("Radar Axis Specific"));
				GeneralPropertyGrid.BrowsableAttributes = attributes;
				GeneralPropertyGrid.SelectedObject = m_Axis;
			}

			// Scale

			{
				this.ScalePage.Caption = "Scale";
				AxisTab.TabPages.Add(ScalePage);
				
				DimensionPropertyGrid.SelectedObject = m_Axis.DimensionScale;
				NumericPropertyGrid.SelectedObject = m_Axis.NumericScale;
				LogarithmicPropertyGrid.SelectedObject = m_Axis.LogarithmicScale;
				DateTimePropertyGrid.SelectedObject = m_Axis.DateTimeScale;

				// The ScaleTab pages are Dimension, Numeric, Logarithmic and DateTime. The mode's
				// integer value picks the page here, and UpdateObject casts the page index back,
				// so this order must match AxisScaleMode.
				ScaleTab.SelectedIndex = (int)m_Axis.ScaleMode;
			}

			// Grid Lines
			
			{
				this.GridLinesPage.Caption = "Grid";
				AxisTab.TabPages.Add(GridLinesPage);

				AttributeCollection attributes = new AttributeCollection(new CategoryAttribute("Gridlines"));
				GridlinesPropertyGrid.BrowsableAttributes = attributes;
				GridlinesPropertyGrid.SelectedObject = m_Axis;
				// Polar and radar axes get no wall gridline panel.
				if((m_Axis is PolarAxis) || (m_Axis is RadarAxis))
				{
					GridlinesPanel.Visible = false;
				}
				else
				{
					GridlinesPanel.Visible = true;
					MajorGridlinesList.Items.Clear();
					MinorGridlinesList.Items.Clear();
					Chart oChart = m_Axis.m_Chart;
					// Adds one entry per allowed wall, in m_arrAllowedWalls order, with each check
					// taken from the axis's current major or minor setting for that wall.
					for(int i=0;i<m_Axis.m_arrAllowedWalls.Count;i++)
					{
						ChartWall oWall = oChart.Walls.GetWall((ChartWallType)m_Axis.m_arrAllowedWalls[i]);
						bool bV1 = m_Axis.GetMajorShowAtWall(oWall.m_Type);
						bool bV2 = m_Axis.GetMinorShowAtWall(oWall.m_Type);
						MajorGridlinesList.Items.Add(oWall.GetName(),bV1);
						MinorGridlinesList.Items.Add(oWall.GetName(),bV2);
					}
				}
			}

			// Ticks
			
			{
				this.TicksPage.Caption = "Ticks";
				AxisTab.TabPages.Add(TicksPage);

				AttributeCollection attributes = new AttributeCollection(new CategoryAttribute("Major Ticks"),new CategoryAttribute("Minor Ticks"));
				TicksPropertyGrid.BrowsableAttributes = attributes;
				TicksPropertyGrid.SelectedObject = m_Axis;
			}

			// Texts

			{
				AxisTab.TabPages.Add(TextsPage);

				AttributeCollection attributes = new AttributeCollection(new CategoryAttribute("Texts"));
				TextsPropertyGrid.BrowsableAttributes = attributes;
				TextsPropertyGrid.SelectedObject = m_Axis;
			}

			// Position
			
			{
				this.PositionPage.Caption = "Position";
				AxisTab.TabPages.Add(PositionPage);

				AttributeCollection attributes = new AttributeCollection(new CategoryAttribute("Position"));
				PositionPropertyGrid.BrowsableAttributes = attributes;
				PositionPropertyGrid.SelectedObject = m_Axis;

				// Builds the synchronization table from the chart's other axes.
				UpdatePositionPanel();
			}

			// Ruler
			
			{
				RulerPage.Caption = "Ruler";
				AxisTab.TabPages.Add(RulerPage);

				RulerPropertyGrid.SelectedObject = m_Axis.m_AxisRuler;
			}

			// Const Lines
			
			{
				ConstLinesPage.Caption = "Const lines";
				AxisTab.TabPages.Add(ConstLinesPage);
				// Clears out the form from the previous call before a new one is added.
				ConstLinesPage.Controls.Clear();
				m_ConstLinesForm = new AxisConstLineCollectionForm(false);
				ConstLinesPage.Controls.Add(m_ConstLinesForm);
				// The input collection has to be set before UpdateFromInCollection, which loads
				// the form from it.
				m_ConstLinesForm.m_CollectionIn = m_Axis.m_AxisConstlines;
				m_ConstLinesForm.UpdateFromInCollection();

				// make it appear as a very thin page
				m_ConstLinesForm.FormBorderStyle = FormBorderStyle.None;
				m_ConstLinesForm.Dock = DockStyle.Fill;
				m_ConstLinesForm.Show();
			}

			// Stripes
			
			{
				this.StripesPage.Caption = "Stripes";
				AxisTab.TabPages.Add(StripesPage);
				this.StripesPage.Controls.Clear();
				m_StripesForm = new AxisStripeCollectionForm(false);
				this.StripesPage.Controls.Add(m_StripesForm);
				m_StripesForm.m_CollectionIn = m_Axis.m_AxisStripes;
				m_StripesForm.UpdateFromInCollection();

				// make it appear as a very thin page
				m_StripesForm.FormBorderStyle = FormBorderStyle.None;
				m_StripesForm.Dock = DockStyle.Fill;
				m_StripesForm.Show();
			}

			// Labels
			
			{
				this.LabelsPage.Caption = "Labels";
				AxisTab.TabPages.Add(LabelsPage);
				LabelsPage.Controls.Clear();
				m_LabelsForm = new AxisLabelCollectionForm(false);
				LabelsPage.Controls.Add(m_LabelsForm);
				m_LabelsForm.m_CollectionIn = m_Axis.m_AxisCustomLabels;
				m_LabelsForm.UpdateFromInCollection();

				// make it appear as a very thin page
				m_LabelsForm.FormBorderStyle = FormBorderStyle.None;
				m_LabelsForm.Dock = DockStyle.Fill;
				m_LabelsForm.Show();
			}

			AxisTab.ResumeLayout();
			AxisTab.Visible = true;
		}

		public override void UpdateObject(ref object obj)
		{
			// A null object leaves everything unchanged.
			if(obj != null)
			{
				Axis axis = (Axis)obj;
				for(int i=0;i<axis.m_arrAllowedWalls.Count;i++)
				{
					ChartWallType type = (ChartWallType)axis.m_arrAllowedWalls[i];
					// Checklist index i matches m_arrAllowedWalls[i], because UpdateFromObject
					// filled the lists in that order.
					bool bMajor = this.MajorGridlinesList.CheckedIndices.Contains(i);
					bool bMinor = this.MinorGridlinesList.CheckedIndices.Contains(i);
					axis.SetMajorShowAtWall(type,bMajor);
					axis.SetMinorShowAtWall(type,bMinor);
				}

				// The selected scale page index becomes the scale mode, for example page 2 becomes
				// Logarithmic if the enum follows the page order.
				axis.ScaleMode = (AxisScaleMode)ScaleTab.SelectedIndex;

				// UpdateOutCollection runs before m_CollectionOut is read, so the output includes
				// the user's edits. The same holds for the stripe and label forms.
				m_ConstLinesForm.UpdateOutCollection();
				axis.ConstLines = (AxisConstLineCollection)m_ConstLinesForm.m_CollectionOut;
				m_StripesForm.UpdateOutCollection();
				axis.Stripes = (AxisStripeCollection)m_StripesForm.m_CollectionOut;
				m_LabelsForm.UpdateOutCollection();
				axis.CustomLabels = (AxisLabelCollection)m_LabelsForm.m_CollectionOut;
			}
		}

		private void UpdatePositionPanel()
		{
			// Polar and radar axes get no position panel, and PosDataView.Table stays null as
			// UpdateFromObject left it.
			if((m_Axis is PolarAxis) || (m_Axis is RadarAxis))
			{
				PosPanel.Visible = false;
				return;
			}
			
			PosPanel.Visible = true;

			System.Data.DataTable oTable = new System.Data.DataTable("Data");
			System.Data.DataColumn oCol = oTable.Columns.Add("Axis Id",typeof(int));
			oCol.ReadOnly = true;
			oCol = oTable.Columns.Add("Axis Name",typeof(string));
			oCol.ReadOnly = true;
			oTable.Columns.Add("Value",typeof(double));
			oTable.Columns.Add("Synchronize",typeof(bool));

			foreach(Axis oAxis in m_Axis.m_Chart.m_Axes)
			{
				// Skips the axis itself and every axis with the same orientation. For example, a
				// vertical axis lists only axes of another orientation.
				if((oAxis.AxisId == m_Axis.AxisId) || (oAxis.m_AxisOrientation == m_Axis.m_AxisOrientation))
					continue;

				AxisPosition oPos = m_Axis.m_arrAxisPositions.GetByAxisId(oAxis.AxisId);
				double dValue;
				bool bSynchronize;
				
				// An axis with no stored position shows value 0 with synchronize off.
				if(oPos == null)
				{
					dValue = 0;
					bSynchronize = false;
				}
				else
				{
					dValue = oPos.m_dValue;
					bSynchronize = oPos.m_bSynchronize;
				}

				object[] vars = { oAxis.AxisId, oAxis.GetName(), dValue, bSynchronize };
				oTable.Rows.Add( vars );
			}

			// The table is named "Data", matching the style's MappingName below, so the grid uses
			// these column styles.
			PosDataView.Table = oTable;
						
			// Set the DataGrid
			{
				System.Windows.Forms.DataGridTableStyle oStyle = new System.Windows.Forms.DataGridTableStyle();
				
				{
					System.Windows.Forms.DataGridColumnStyle ColumnStyle = null;
					
					ColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
					ColumnStyle.HeaderText = "Axis Id";
					ColumnStyle.MappingName = "Axis Id";
					oStyle.GridColumnStyles.Add(ColumnStyle);
					
					ColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
					ColumnStyle.HeaderText = "Axis Name";
					ColumnStyle.MappingName = "Axis Name";
					oStyle.GridColumnStyles.Add(ColumnStyle);
					
					ColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
					ColumnStyle.HeaderText = "Value";
					ColumnStyle.MappingName = "Value";
					oStyle.GridColumnStyles.Add(ColumnStyle);
					
					// With AllowNull off, the checkbox toggles between true and false only, with
					// no null state.
					ColumnStyle = new System.Windows.Forms.DataGridBoolColumn();
					((System.Windows.Forms.DataGridBoolColumn)ColumnStyle).AllowNull = false;
					ColumnStyle.HeaderText = "Synchronize";
					ColumnStyle.MappingName = "Synchronize";
					oStyle.GridColumnStyles.Add(ColumnStyle);
					
									
					PosDataGrid.TableStyles.Clear();
					oStyle.DataGrid = PosDataGrid;
					oStyle.MappingName = "Data";
					PosDataGrid.TableStyles.Add(oStyle);
					// RowChanged is hooked only after the rows are added, so filling the table
					// does not call PositionAxis. Each call hooks the new table built here.
					PosDataGrid.AllowSorting = false;
					((System.Data.DataView)(PosDataGrid.DataSource)).Table.RowChanged += new System.Data.DataRowChangeEventHandler(this.OnPosGridRowChanged);
				}
			}
		}
	}
}
