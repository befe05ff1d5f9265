/*
 * Provides an editor dialog for a chart control, with two levels of tabs: one for settings that
 * apply to the whole control and one for the control's active chart. On Load, each tab page gets a
 * borderless collection or object editor form docked to fill it. The editors are fed from the
 * public m_ChartControl field, so that field must be set before the form loads. Editors work on
 * their own in/out copies. Selecting the Active Chart tab first writes the previously loaded
 * chart's edits back, then loads the currently active chart. OK writes every non-null editor
 * output back to the control and refreshes it.
 */
namespace Xceed.Chart.Core;

using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;

[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal class ChartControlEditor : global::System.Windows.Forms.Form
{
	private global::Xceed.Chart.UIControls.TabPage ActiveChartPage;

	private global::Xceed.Chart.UIControls.TabControl ActiveChartTabControl;

	private global::Xceed.Chart.UIControls.TabPage AxesPage;

	private global::Xceed.Chart.UIControls.TabPage BackgroundPage;

	private global::System.Windows.Forms.Button ButtonCancel;

	private global::Xceed.Chart.UIControls.TabPage Chart3DViewPage;

	private global::Xceed.Chart.UIControls.TabPage ChartControlPage;

	private global::Xceed.Chart.UIControls.TabControl ChartControlTab;

	private global::Xceed.Chart.UIControls.TabPage ChartsPage;

	private global::System.ComponentModel.Container components;

	private global::Xceed.Chart.UIControls.TabPage InteractivityPage;

	private global::Xceed.Chart.UIControls.TabPage LabelsPage;

	private global::Xceed.Chart.UIControls.TabPage LegendsPage;

	private global::Xceed.Chart.UIControls.TabPage LightModelPage;

	/// <summary>
	/// Chart whose series, axes, walls, light model and view are currently loaded into the Active
	/// Chart editors. It stays null until the Active Chart tab is shown with an active chart. It
	/// also serves as the previous chart whose edits are written back before another chart is
	/// loaded.
	/// </summary>
	private global::Xceed.Chart.Core.Chart m_ActiveChart;

	private global::Xceed.Chart.Core.AxisCollectionForm m_AxesForm;

	private global::Xceed.Chart.Utilities.ObjectForm m_BackgroundForm;

	/// <summary>
	/// True only while the Active Chart editors hold a real chart. While it is false, UpdateChart
	/// does nothing and returning to the Charts tab does not commit Settings.
	/// </summary>
	private bool m_bActiveChartLoaded;

	/// <summary>
	/// Set on Load when the control exposes interactivity operations. It guards every use of
	/// m_InteractivityForm, which is never created otherwise.
	/// </summary>
	private bool m_bHasInteractivity;

	/// <summary>
	/// The control being edited. Load dereferences it directly, so it has to be assigned before the
	/// form is shown.
	/// </summary>
	public global::Xceed.Chart.Core.ChartControlBase m_ChartControl;

	private global::Xceed.Chart.Core.ChartCollectionForm m_ChartsForm;

	private global::Xceed.Chart.Utilities.ObjectForm m_ChartViewForm;

	private global::Xceed.Chart.Core.InteractivityOperationsCollectionForm m_InteractivityForm;

	private global::Xceed.Chart.Standard.ChartLabelCollectionForm m_LabelsForm;

	private global::Xceed.Chart.Core.LegendCollectionForm m_LegendsForm;

	private global::Xceed.Chart.Utilities.ObjectForm m_LightModelForm;

	private global::Xceed.Chart.Core.SeriesCollectionForm m_SeriesForm;

	private global::Xceed.Chart.Utilities.ObjectForm m_SettingsForm;

	private global::Xceed.Chart.Core.ChartWallCollectionForm m_WallsForm;

	private global::Xceed.Chart.Standard.WatermarkCollectionForm m_WatermarksForm;

	private global::System.Windows.Forms.Button OKbutton;

	private global::System.Windows.Forms.Panel panel1;

	private global::Xceed.Chart.UIControls.TabControl PrimaryTabControl;

	private global::Xceed.Chart.UIControls.TabPage SeriesPage;

	private global::Xceed.Chart.UIControls.TabPage SettingsPage;

	private global::System.Windows.Forms.Splitter splitter1;

	private global::Xceed.Chart.UIControls.TabPage WallsPage;

	private global::Xceed.Chart.UIControls.TabPage WatermarksPage;

	/// <summary>
	/// m_ActiveChart starts null, so the first visit to the Active Chart tab has no previous chart
	/// to write back.
	/// </summary>
	public ChartControlEditor()
	{
		this.InitializeComponent();
		this.m_ActiveChart = null;
	}

	/// <summary>
	/// Handles any tab change in the Active Chart group but acts only when Series is selected. Axis
	/// edits are committed to the active chart first. The series are then written out, assigned to
	/// the chart and read back into the editor, so it shows the chart's current collection. The
	/// selected index is captured before this round trip and reselected afterwards, so the same
	/// position stays selected.
	/// </summary>
	private void ActiveChartTabControl_SelectedIndexChanged(global::System.Object sender, global::System.EventArgs e)
	{
		if (this.ActiveChartTabControl.SelectedTab == this.SeriesPage)
		{
			this.m_AxesForm.UpdateOutCollection();
			this.m_ActiveChart.Axes = (global::Xceed.Chart.Core.AxisCollection)this.m_AxesForm.m_CollectionOut;
			int selectedIndex = this.m_SeriesForm.m_nSelObj;
			this.m_SeriesForm.UpdateOutCollection();
			this.m_ActiveChart.Series = (global::Xceed.Chart.Core.SeriesCollection)this.m_SeriesForm.m_CollectionOut;
			this.m_SeriesForm.m_CollectionIn = this.m_ActiveChart.Series;
			this.m_SeriesForm.UpdateFromInCollection();
			this.m_SeriesForm.SelectObject(selectedIndex);
		}
	}

	/// <summary>
	/// Builds the embedded editors. Each one follows the same steps: create the form with false,
	/// add it to its tab page, set its input, remove the border, dock it to fill and show it.
	/// Object editors also call UpdateFromInObject before being shown; collection editors do not
	/// here. Control-wide editors are bound to their input now. The five Active Chart editors are
	/// created without input and receive a chart only when the Active Chart tab is selected.
	/// </summary>
	private void ChartControlEditor_Load(global::System.Object sender, global::System.EventArgs e)
	{
		this.PrimaryTabControl.HasArrows = false;
		this.ChartControlTab.HasArrows = false;
		this.ActiveChartTabControl.HasArrows = false;
		this.m_bActiveChartLoaded = false;
		this.m_ChartsForm = new global::Xceed.Chart.Core.ChartCollectionForm(false);
		this.ChartsPage.Controls.Add(this.m_ChartsForm);
		this.m_ChartsForm.m_CollectionIn = this.m_ChartControl.Charts;
		this.m_ChartsForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_ChartsForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_ChartsForm.Show();
		this.m_LegendsForm = new global::Xceed.Chart.Core.LegendCollectionForm(false);
		this.LegendsPage.Controls.Add(this.m_LegendsForm);
		this.m_LegendsForm.m_CollectionIn = this.m_ChartControl.Legends;
		this.m_LegendsForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_LegendsForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_LegendsForm.Show();
		this.m_LabelsForm = new global::Xceed.Chart.Standard.ChartLabelCollectionForm(false);
		this.LabelsPage.Controls.Add(this.m_LabelsForm);
		this.m_LabelsForm.m_CollectionIn = this.m_ChartControl.Labels;
		this.m_LabelsForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_LabelsForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_LabelsForm.Show();
		this.m_WatermarksForm = new global::Xceed.Chart.Standard.WatermarkCollectionForm(false);
		this.WatermarksPage.Controls.Add(this.m_WatermarksForm);
		this.m_WatermarksForm.m_CollectionIn = this.m_ChartControl.Watermarks;
		this.m_WatermarksForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_WatermarksForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_WatermarksForm.Show();
		this.m_SettingsForm = new global::Xceed.Chart.Utilities.ObjectForm(false);
		this.SettingsPage.Controls.Add(this.m_SettingsForm);
		this.m_SettingsForm.m_ObjectIn = this.m_ChartControl.Settings;
		this.m_SettingsForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_SettingsForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_SettingsForm.UpdateFromInObject();
		this.m_SettingsForm.Show();
		this.m_BackgroundForm = new global::Xceed.Chart.Utilities.ObjectForm(false);
		this.BackgroundPage.Controls.Add(this.m_BackgroundForm);
		this.m_BackgroundForm.m_ObjectIn = this.m_ChartControl.Background;
		this.m_BackgroundForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_BackgroundForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_BackgroundForm.UpdateFromInObject();
		this.m_BackgroundForm.Show();
		// Without interactivity operations, the Interactivity tab is removed rather than disabled,
		// and the selection is reset to the first tab, Charts.
		if (this.m_ChartControl.InteractivityOperations != null)
		{
			this.m_bHasInteractivity = true;
			this.m_InteractivityForm = new global::Xceed.Chart.Core.InteractivityOperationsCollectionForm(false);
			this.InteractivityPage.Controls.Add(this.m_InteractivityForm);
			this.m_InteractivityForm.m_CollectionIn = this.m_ChartControl.InteractivityOperations;
			this.m_InteractivityForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			this.m_InteractivityForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.m_InteractivityForm.Show();
		}
		else
		{
			this.m_bHasInteractivity = false;
			this.ChartControlTab.TabPages.Remove(this.InteractivityPage);
			this.ChartControlTab.SelectedIndex = 0;
		}
		// The Active Chart editors get no input here; PrimaryTabControl_SelectedIndexChanged binds
		// them to the active chart later.
		this.m_SeriesForm = new global::Xceed.Chart.Core.SeriesCollectionForm(false);
		this.SeriesPage.Controls.Add(this.m_SeriesForm);
		this.m_SeriesForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_SeriesForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_SeriesForm.Show();
		this.m_AxesForm = new global::Xceed.Chart.Core.AxisCollectionForm(false);
		this.AxesPage.Controls.Add(this.m_AxesForm);
		this.m_AxesForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_AxesForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_AxesForm.Show();
		this.m_WallsForm = new global::Xceed.Chart.Core.ChartWallCollectionForm(false);
		this.WallsPage.Controls.Add(this.m_WallsForm);
		this.m_WallsForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_WallsForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_WallsForm.Show();
		this.m_LightModelForm = new global::Xceed.Chart.Utilities.ObjectForm(false);
		this.LightModelPage.Controls.Add(this.m_LightModelForm);
		this.m_LightModelForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_LightModelForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_LightModelForm.UpdateFromInObject();
		this.m_LightModelForm.Show();
		this.m_ChartViewForm = new global::Xceed.Chart.Utilities.ObjectForm(false);
		this.Chart3DViewPage.Controls.Add(this.m_ChartViewForm);
		this.m_ChartViewForm.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.m_ChartViewForm.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.m_ChartViewForm.UpdateFromInObject();
		this.m_ChartViewForm.Show();
	}

	/// <summary>
	/// Index 0 is the Charts page. Returning to it after an active chart has been loaded commits
	/// the Settings editor through UpdateOutObject. The result is not assigned to the control here;
	/// that happens only in OKbutton_Click.
	/// </summary>
	private void ChartControlTab_SelectedIndexChanged(global::System.Object sender, global::System.EventArgs e)
	{
		if (this.ChartControlTab.SelectedIndex == 0 && this.m_bActiveChartLoaded)
		{
			this.m_SettingsForm.UpdateOutObject();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Returns the chart at the collection's ActiveChart index, or null when the collection is
	/// empty or the index is out of range. For example, with 3 charts, an index of 2 returns the
	/// third chart, while 3 or -1 returns null.
	/// </summary>
	private global::Xceed.Chart.Core.Chart GetActiveChart(global::Xceed.Chart.Core.ChartCollection chartCol)
	{
		if (chartCol.Count != 0)
		{
			int activeIndex = chartCol.ActiveChart;
			if (activeIndex >= 0 && activeIndex < chartCol.Count)
			{
				return chartCol[activeIndex];
			}
		}
		return null;
	}

	/// <summary>
	/// Designer layout: a PrimaryTabControl with Chart Control and Active Chart pages, each holding
	/// its own tab strip. Below it sit a disabled 1-pixel splitter and a 35-pixel bottom panel,
	/// with OK and Cancel anchored bottom-right. The handlers named SelectedIndexChanged are wired
	/// to each tab control's SelectedTabChanged event. OK and Cancel carry DialogResult values, so
	/// either one closes the form when it is shown with ShowDialog; only OK has a Click handler.
	/// </summary>
	private void InitializeComponent()
	{
		global::System.Resources.ResourceManager resources = new global::System.Resources.ResourceManager(typeof(global::Xceed.Chart.Core.ChartControlEditor));
		this.ChartControlTab = new global::Xceed.Chart.UIControls.TabControl();
		this.ChartsPage = new global::Xceed.Chart.UIControls.TabPage();
		this.LegendsPage = new global::Xceed.Chart.UIControls.TabPage();
		this.LabelsPage = new global::Xceed.Chart.UIControls.TabPage();
		this.WatermarksPage = new global::Xceed.Chart.UIControls.TabPage();
		this.BackgroundPage = new global::Xceed.Chart.UIControls.TabPage();
		this.SettingsPage = new global::Xceed.Chart.UIControls.TabPage();
		this.InteractivityPage = new global::Xceed.Chart.UIControls.TabPage();
		this.PrimaryTabControl = new global::Xceed.Chart.UIControls.TabControl();
		this.ChartControlPage = new global::Xceed.Chart.UIControls.TabPage();
		this.ActiveChartPage = new global::Xceed.Chart.UIControls.TabPage();
		this.ActiveChartTabControl = new global::Xceed.Chart.UIControls.TabControl();
		this.SeriesPage = new global::Xceed.Chart.UIControls.TabPage();
		this.AxesPage = new global::Xceed.Chart.UIControls.TabPage();
		this.WallsPage = new global::Xceed.Chart.UIControls.TabPage();
		this.Chart3DViewPage = new global::Xceed.Chart.UIControls.TabPage();
		this.LightModelPage = new global::Xceed.Chart.UIControls.TabPage();
		this.OKbutton = new global::System.Windows.Forms.Button();
		this.ButtonCancel = new global::System.Windows.Forms.Button();
		this.panel1 = new global::System.Windows.Forms.Panel();
		this.splitter1 = new global::System.Windows.Forms.Splitter();
		this.ChartControlTab.SuspendLayout();
		this.PrimaryTabControl.SuspendLayout();
		this.ChartControlPage.SuspendLayout();
		this.ActiveChartPage.SuspendLayout();
		this.ActiveChartTabControl.SuspendLayout();
		base.SuspendLayout();
		this.ChartControlTab.AllowTabReorder = false;
		this.ChartControlTab.Controls.Add(this.ChartsPage);
		this.ChartControlTab.Controls.Add(this.LegendsPage);
		this.ChartControlTab.Controls.Add(this.LabelsPage);
		this.ChartControlTab.Controls.Add(this.WatermarksPage);
		this.ChartControlTab.Controls.Add(this.BackgroundPage);
		this.ChartControlTab.Controls.Add(this.SettingsPage);
		this.ChartControlTab.Controls.Add(this.InteractivityPage);
		this.ChartControlTab.Cursor = global::System.Windows.Forms.Cursors.Arrow;
		this.ChartControlTab.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.ChartControlTab.Location = new global::System.Drawing.Point(0, 0);
		this.ChartControlTab.Name = "ChartControlTab";
		this.ChartControlTab.SelectedIndex = 0;
		this.ChartControlTab.SelectedTab = this.ChartsPage;
		this.ChartControlTab.Size = new global::System.Drawing.Size(730, 412);
		this.ChartControlTab.TabIndex = 0;
		this.ChartControlTab.SelectedTabChanged += new global::System.EventHandler(this.ChartControlTab_SelectedIndexChanged);
		this.ChartsPage.Caption = "Charts";
		this.ChartsPage.Name = "ChartsPage";
		this.ChartsPage.TabIndex = 6;
		this.LegendsPage.Caption = "Legends";
		this.LegendsPage.Name = "LegendsPage";
		this.LegendsPage.TabIndex = 1;
		this.LabelsPage.Caption = "Labels";
		this.LabelsPage.Name = "LabelsPage";
		this.LabelsPage.TabIndex = 4;
		this.WatermarksPage.Caption = "Watermarks";
		this.WatermarksPage.Name = "WatermarksPage";
		this.WatermarksPage.TabIndex = 5;
		this.BackgroundPage.Caption = "Background";
		this.BackgroundPage.Name = "BackgroundPage";
		this.BackgroundPage.TabIndex = 3;
		this.SettingsPage.Caption = "Settings";
		this.SettingsPage.Name = "SettingsPage";
		this.SettingsPage.TabIndex = 0;
		this.InteractivityPage.Caption = "Interactivity";
		this.InteractivityPage.Name = "InteractivityPage";
		this.InteractivityPage.TabIndex = 2;
		this.PrimaryTabControl.AllowTabReorder = false;
		this.PrimaryTabControl.Controls.Add(this.ChartControlPage);
		this.PrimaryTabControl.Controls.Add(this.ActiveChartPage);
		this.PrimaryTabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.PrimaryTabControl.Location = new global::System.Drawing.Point(0, 0);
		this.PrimaryTabControl.Name = "PrimaryTabControl";
		this.PrimaryTabControl.SelectedIndex = 0;
		this.PrimaryTabControl.SelectedTab = this.ChartControlPage;
		this.PrimaryTabControl.Size = new global::System.Drawing.Size(735, 439);
		this.PrimaryTabControl.TabIndex = 1;
		this.PrimaryTabControl.SelectedTabChanged += new global::System.EventHandler(this.PrimaryTabControl_SelectedIndexChanged);
		this.ChartControlPage.Caption = "Chart Control";
		this.ChartControlPage.Controls.Add(this.ChartControlTab);
		this.ChartControlPage.Name = "ChartControlPage";
		this.ChartControlPage.TabIndex = 0;
		this.ActiveChartPage.Caption = "Active Chart";
		this.ActiveChartPage.Controls.Add(this.ActiveChartTabControl);
		this.ActiveChartPage.Name = "ActiveChartPage";
		this.ActiveChartPage.TabIndex = 1;
		this.ActiveChartTabControl.AllowTabReorder = false;
		this.ActiveChartTabControl.Controls.Add(this.SeriesPage);
		this.ActiveChartTabControl.Controls.Add(this.AxesPage);
		this.ActiveChartTabControl.Controls.Add(this.WallsPage);
		this.ActiveChartTabControl.Controls.Add(this.Chart3DViewPage);
		this.ActiveChartTabControl.Controls.Add(this.LightModelPage);
		this.ActiveChartTabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.ActiveChartTabControl.Location = new global::System.Drawing.Point(0, 0);
		this.ActiveChartTabControl.Name = "ActiveChartTabControl";
		this.ActiveChartTabControl.SelectedIndex = 0;
		this.ActiveChartTabControl.SelectedTab = this.SeriesPage;
		this.ActiveChartTabControl.Size = new global::System.Drawing.Size(730, 412);
		this.ActiveChartTabControl.TabIndex = 0;
		this.ActiveChartTabControl.SelectedTabChanged += new global::System.EventHandler(this.ActiveChartTabControl_SelectedIndexChanged);
		this.SeriesPage.Caption = "Series";
		this.SeriesPage.Name = "SeriesPage";
		this.SeriesPage.TabIndex = 0;
		this.AxesPage.Caption = "Axes";
		this.AxesPage.Name = "AxesPage";
		this.AxesPage.TabIndex = 1;
		this.WallsPage.Caption = "Walls";
		this.WallsPage.Name = "WallsPage";
		this.WallsPage.TabIndex = 2;
		this.Chart3DViewPage.Caption = "View";
		this.Chart3DViewPage.Name = "Chart3DViewPage";
		this.Chart3DViewPage.TabIndex = 4;
		this.LightModelPage.Caption = "Light Model";
		this.LightModelPage.Name = "LightModelPage";
		this.LightModelPage.TabIndex = 3;
		this.OKbutton.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		this.OKbutton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
		this.OKbutton.Location = new global::System.Drawing.Point(572, 447);
		this.OKbutton.Name = "OKbutton";
		this.OKbutton.TabIndex = 3;
		this.OKbutton.Text = "OK";
		this.OKbutton.Click += new global::System.EventHandler(this.OKbutton_Click);
		this.ButtonCancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		this.ButtonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		this.ButtonCancel.Location = new global::System.Drawing.Point(654, 447);
		this.ButtonCancel.Name = "ButtonCancel";
		this.ButtonCancel.TabIndex = 4;
		this.ButtonCancel.Text = "Cancel";
		this.panel1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Location = new global::System.Drawing.Point(0, 440);
		this.panel1.Name = "panel1";
		this.panel1.Size = new global::System.Drawing.Size(735, 35);
		this.panel1.TabIndex = 5;
		this.panel1.Paint += new global::System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
		this.splitter1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
		this.splitter1.Enabled = false;
		this.splitter1.Location = new global::System.Drawing.Point(0, 439);
		this.splitter1.Name = "splitter1";
		this.splitter1.Size = new global::System.Drawing.Size(735, 1);
		this.splitter1.TabIndex = 6;
		this.splitter1.TabStop = false;
		this.AutoScaleBaseSize = new global::System.Drawing.Size(5, 13);
		base.ClientSize = new global::System.Drawing.Size(735, 475);
		base.Controls.Add(this.OKbutton);
		base.Controls.Add(this.ButtonCancel);
		base.Controls.Add(this.PrimaryTabControl);
		base.Controls.Add(this.splitter1);
		base.Controls.Add(this.panel1);
		base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.Name = "ChartControlEditor";
		this.ShowInTaskbar = false;
		this.Text = "Chart Editor";
		base.Load += new global::System.EventHandler(this.ChartControlEditor_Load);
		this.ChartControlTab.ResumeLayout(false);
		this.PrimaryTabControl.ResumeLayout(false);
		this.ChartControlPage.ResumeLayout(false);
		this.ActiveChartPage.ResumeLayout(false);
		this.ActiveChartTabControl.ResumeLayout(false);
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Commits all Chart Control editors, then assigns each non-null output back to the control. An
	/// editor whose output is null leaves the matching property unchanged. Interactivity is touched
	/// only when its editor exists.
	/// </summary>
	private void OKbutton_Click(global::System.Object sender, global::System.EventArgs e)
	{
		this.m_ChartsForm.UpdateOutCollection();
		this.m_LegendsForm.UpdateOutCollection();
		this.m_LabelsForm.UpdateOutCollection();
		this.m_WatermarksForm.UpdateOutCollection();
		this.m_SettingsForm.UpdateOutObject();
		this.m_BackgroundForm.UpdateOutObject();
		if (this.m_bHasInteractivity)
		{
			this.m_InteractivityForm.UpdateOutCollection();
		}
		if (this.m_ChartsForm.m_CollectionOut != null)
		{
			this.m_ChartControl.Charts = (global::Xceed.Chart.Core.ChartCollection)this.m_ChartsForm.m_CollectionOut;
		}
		if (this.m_LegendsForm.m_CollectionOut != null)
		{
			this.m_ChartControl.Legends = (global::Xceed.Chart.Core.LegendCollection)this.m_LegendsForm.m_CollectionOut;
		}
		if (this.m_WatermarksForm.m_CollectionOut != null)
		{
			this.m_ChartControl.Watermarks = (global::Xceed.Chart.Standard.WatermarkCollection)this.m_WatermarksForm.m_CollectionOut;
		}
		if (this.m_LabelsForm.m_CollectionOut != null)
		{
			this.m_ChartControl.Labels = (global::Xceed.Chart.Standard.ChartLabelCollection)this.m_LabelsForm.m_CollectionOut;
		}
		if (this.m_bHasInteractivity && this.m_InteractivityForm.m_CollectionOut != null)
		{
			this.m_ChartControl.InteractivityOperations = (global::Xceed.Chart.Core.InteractivityOperationsCollection)this.m_InteractivityForm.m_CollectionOut;
		}
		if (this.m_SettingsForm.m_ObjectOut != null)
		{
			this.m_ChartControl.Settings = (global::Xceed.Chart.Core.Settings)this.m_SettingsForm.m_ObjectOut;
		}
		if (this.m_BackgroundForm.m_ObjectOut != null)
		{
			this.m_ChartControl.Background = (global::Xceed.Chart.Standard.Background)this.m_BackgroundForm.m_ObjectOut;
		}
		// Charts is read after it has been reassigned, so the Active Chart edits go into the
		// active chart of the edited collection. UpdateChart skips this when no active chart was
		// loaded. Refresh then redraws the control with the new values.
		this.UpdateChart(this.GetActiveChart(this.m_ChartControl.Charts));
		this.m_ChartControl.Refresh();
	}

	private void panel1_Paint(global::System.Object sender, global::System.Windows.Forms.PaintEventArgs e)
	{
	}

	private void PrimaryTabControl_SelectedIndexChanged(global::System.Object sender, global::System.EventArgs e)
	{
		if (this.PrimaryTabControl.SelectedTab == this.ActiveChartPage)
		{
			// The active chart is taken from the Charts editor's m_Collection rather than from the
			// control's Charts, so the editor's current state decides which chart is loaded.
			global::Xceed.Chart.Core.Chart activeChart = this.GetActiveChart((global::Xceed.Chart.Core.ChartCollection)(global::System.Object)this.m_ChartsForm.m_Collection);
			// The page is disabled when there is no active chart.
			this.ActiveChartPage.Enabled = activeChart != null;
			// Order matters here. Edits still held by the editors belong to the previously loaded
			// chart, so they are written into the old m_ActiveChart before the field is replaced.
			// Swapping these two lines would copy those edits into the new chart instead.
			this.UpdateChart(this.m_ActiveChart);
			this.m_ActiveChart = activeChart;
			// With no active chart, every editor is cleared by giving it null input, and the
			// loaded flag is cleared so later write-backs are skipped.
			if (this.m_ActiveChart == null)
			{
				this.m_SeriesForm.m_CollectionIn = null;
				this.m_SeriesForm.UpdateFromInCollection();
				this.m_AxesForm.m_CollectionIn = null;
				this.m_AxesForm.UpdateFromInCollection();
				this.m_WallsForm.m_CollectionIn = null;
				this.m_WallsForm.UpdateFromInCollection();
				this.m_LightModelForm.m_ObjectIn = null;
				this.m_LightModelForm.UpdateFromInObject();
				this.m_ChartViewForm.m_ObjectIn = null;
				this.m_ChartViewForm.UpdateFromInObject();
				this.m_bActiveChartLoaded = false;
			}
			else
			{
				this.m_SeriesForm.m_CollectionIn = activeChart.Series;
				this.m_SeriesForm.UpdateFromInCollection();
				this.m_AxesForm.m_CollectionIn = activeChart.Axes;
				this.m_AxesForm.UpdateFromInCollection();
				this.m_WallsForm.m_CollectionIn = activeChart.Walls;
				this.m_WallsForm.UpdateFromInCollection();
				this.m_LightModelForm.m_ObjectIn = activeChart.LightModel;
				this.m_LightModelForm.UpdateFromInObject();
				this.m_ChartViewForm.m_ObjectIn = activeChart.View;
				this.m_ChartViewForm.UpdateFromInObject();
				// Each of the three preview controls gets a new preview device only when its
				// device type differs from the RenderDevice in the Settings editor's object.
				// Otherwise the existing preview device is kept.
				Xceed.Chart.GraphicsCore.GraphicsDeviceBase graphicsDeviceBase = null;
				global::Xceed.Chart.Core.Settings settings = (global::Xceed.Chart.Core.Settings)this.m_SettingsForm.m_Object;
				global::Xceed.Chart.Standard.LightModelEditorUC lightModelEditorUC = (global::Xceed.Chart.Standard.LightModelEditorUC)this.m_LightModelForm.m_UserControl;
				global::Xceed.Chart.Standard.ViewEditorUC viewEditorUC = (global::Xceed.Chart.Standard.ViewEditorUC)this.m_ChartViewForm.m_UserControl;
				global::Xceed.Chart.Standard.BackgroundEditorUC backgroundEditorUC = (global::Xceed.Chart.Standard.BackgroundEditorUC)this.m_BackgroundForm.m_UserControl;
				if (settings.RenderDevice != lightModelEditorUC.m_Preview.GetDeviceType())
				{
					graphicsDeviceBase = global::Xceed.Chart.Core.ChartControlBase.CreatePreviewDevice(settings.RenderDevice);
					lightModelEditorUC.UpdatePreviewDevice(graphicsDeviceBase);
				}
				if (settings.RenderDevice != viewEditorUC.m_Preview.GetDeviceType())
				{
					graphicsDeviceBase = global::Xceed.Chart.Core.ChartControlBase.CreatePreviewDevice(settings.RenderDevice);
					viewEditorUC.UpdatePreviewDevice(graphicsDeviceBase);
				}
				if (settings.RenderDevice != backgroundEditorUC.m_Preview.GetDeviceType())
				{
					graphicsDeviceBase = global::Xceed.Chart.Core.ChartControlBase.CreatePreviewDevice(settings.RenderDevice);
					backgroundEditorUC.UpdatePreviewDevice(graphicsDeviceBase);
				}
				this.m_bActiveChartLoaded = true;
			}
		}
	}

	/// <summary>
	/// Writes the five Active Chart editors back into the given chart. Each editor's
	/// UpdateOutCollection or UpdateOutObject runs before its output is assigned. It does nothing
	/// for a null chart or when no chart has been loaded, so callers pass the result of
	/// GetActiveChart or an initially null m_ActiveChart directly.
	/// </summary>
	private void UpdateChart(global::Xceed.Chart.Core.Chart chart)
	{
		if (chart != null && this.m_bActiveChartLoaded)
		{
			this.m_SeriesForm.UpdateOutCollection();
			chart.Series = (global::Xceed.Chart.Core.SeriesCollection)this.m_SeriesForm.m_CollectionOut;
			this.m_WallsForm.UpdateOutCollection();
			chart.Walls = (global::Xceed.Chart.Core.ChartWallCollection)this.m_WallsForm.m_CollectionOut;
			this.m_AxesForm.UpdateOutCollection();
			chart.Axes = (global::Xceed.Chart.Core.AxisCollection)this.m_AxesForm.m_CollectionOut;
			this.m_LightModelForm.UpdateOutObject();
			chart.LightModel = (global::Xceed.Chart.Standard.LightModel)this.m_LightModelForm.m_ObjectOut;
			this.m_ChartViewForm.UpdateOutObject();
			chart.View = (global::Xceed.Chart.Standard.View)this.m_ChartViewForm.m_ObjectOut;
		}
	}
}
