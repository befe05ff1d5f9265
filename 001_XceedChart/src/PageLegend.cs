/*
 * Edits the chart's first legend and the legend mode of the series in the first chart. The page
 * keeps no options of its own: every control change calls UpdateChartFromPage, which reads all
 * controls and writes them to the chart. UpdatePageFromChart fills the controls from the legend
 * with m_bIgnoreUpdate set, so loading never writes back. The second item of the data mode combo
 * depends on whether the first series is a surface series.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart
{
[ClassInterface(ClassInterfaceType.AutoDual)]
[ToolboxItem(false)]
	internal class PageLegend : System.Windows.Forms.UserControl, IWizardPage
	{
		// Components Data Members
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox m_ShowLegendCheck;
		private System.Windows.Forms.CheckBox m_LegendShadowCheck;
		private System.Windows.Forms.Label m_Label1;
		private System.Windows.Forms.ComboBox m_PositionCombo;
		private System.Windows.Forms.Label m_Label2;
		private System.Windows.Forms.ComboBox m_DataModeCombo;
		private System.Windows.Forms.Label m_Label4;
		private System.Windows.Forms.TextBox m_HeaderEdit;
		private System.Windows.Forms.Button m_ColorButton;
		private System.Windows.Forms.ColorDialog m_ColorDlg;

		// Other Data Members
		private Core.ChartControlBase	m_ChartCtrl;
		/// <summary>
		/// Checked by UpdateChartFromPage, so every handler is muted while UpdatePageFromChart sets
		/// the controls.
		/// </summary>
		private bool				m_bIgnoreUpdate;
		private bool				m_bPreview;


		// UserControl overrides

		public PageLegend()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}



		// Private methods
		private WizardLegendMode GetWizardLegendMode( Core.Chart chart )
		{
			// Check if the chart contains a surface series.
			if ( chart.Series.Count > 0 )
			{
			    // Only the first series is tested. A surface series leads to CustomData, anything
			    // else to SeriesData, and a chart with no series also gives SeriesData.
			    if ( chart.Series[0] is SurfaceSeriesBase )
				    return WizardLegendMode.CustomData;
			}
			return WizardLegendMode.SeriesData;
		}

		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_Label4 = new System.Windows.Forms.Label();
			this.m_HeaderEdit = new System.Windows.Forms.TextBox();
			this.m_Label1 = new System.Windows.Forms.Label();
			this.m_PositionCombo = new System.Windows.Forms.ComboBox();
			this.m_Label2 = new System.Windows.Forms.Label();
			this.m_DataModeCombo = new System.Windows.Forms.ComboBox();
			this.m_LegendShadowCheck = new System.Windows.Forms.CheckBox();
			this.m_ShowLegendCheck = new System.Windows.Forms.CheckBox();
			this.m_ColorButton = new System.Windows.Forms.Button();
			this.m_ColorDlg = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// m_Label4
			// 
			this.m_Label4.Location = new System.Drawing.Point(5, 170);
			this.m_Label4.Name = "m_Label4";
			this.m_Label4.Size = new System.Drawing.Size(269, 16);
			this.m_Label4.TabIndex = 6;
			this.m_Label4.Text = "Header Text:";
			// 
			// m_HeaderEdit
			// 
			this.m_HeaderEdit.Location = new System.Drawing.Point(5, 188);
			this.m_HeaderEdit.Name = "m_HeaderEdit";
			this.m_HeaderEdit.Size = new System.Drawing.Size(180, 20);
			this.m_HeaderEdit.TabIndex = 7;
			this.m_HeaderEdit.Text = "";
			this.m_HeaderEdit.TextChanged += new System.EventHandler(this.HeaderEdit_TextChanged);
			// 
			// m_Label1
			// 
			this.m_Label1.Location = new System.Drawing.Point(5, 59);
			this.m_Label1.Name = "m_Label1";
			this.m_Label1.Size = new System.Drawing.Size(269, 16);
			this.m_Label1.TabIndex = 2;
			this.m_Label1.Text = "Legend Position:";
			// 
			// m_PositionCombo
			// 
			this.m_PositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_PositionCombo.Items.AddRange(new object[] {
			                                                  	"Top",
			                                                  	"Bottom",
			                                                  	"Left",
			                                                  	"Right",
			                                                  	"Top-Right",
			                                                  	"Top-Left",
			                                                  	"Bottom-Right",
			                                                  	"Bottom-Left"});
			this.m_PositionCombo.Location = new System.Drawing.Point(5, 78);
			this.m_PositionCombo.Name = "m_PositionCombo";
			this.m_PositionCombo.Size = new System.Drawing.Size(182, 21);
			this.m_PositionCombo.TabIndex = 3;
			this.m_PositionCombo.SelectedIndexChanged += new System.EventHandler(this.PositionCombo_SelectedIndexChanged);
			// 
			// m_Label2
			// 
			this.m_Label2.Location = new System.Drawing.Point(5, 113);
			this.m_Label2.Name = "m_Label2";
			this.m_Label2.Size = new System.Drawing.Size(269, 16);
			this.m_Label2.TabIndex = 4;
			this.m_Label2.Text = "Legend Data Mode:";
			// 
			// m_DataModeCombo
			// 
			this.m_DataModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_DataModeCombo.Location = new System.Drawing.Point(5, 132);
			this.m_DataModeCombo.Name = "m_DataModeCombo";
			this.m_DataModeCombo.Size = new System.Drawing.Size(182, 21);
			this.m_DataModeCombo.TabIndex = 5;
			this.m_DataModeCombo.SelectedIndexChanged += new System.EventHandler(this.DataModeCombo_SelectedIndexChanged);
			// 
			// m_LegendShadowCheck
			// 
			this.m_LegendShadowCheck.Location = new System.Drawing.Point(5, 32);
			this.m_LegendShadowCheck.Name = "m_LegendShadowCheck";
			this.m_LegendShadowCheck.Size = new System.Drawing.Size(178, 16);
			this.m_LegendShadowCheck.TabIndex = 1;
			this.m_LegendShadowCheck.Text = "Show Legend Shadow";
			this.m_LegendShadowCheck.CheckedChanged += new System.EventHandler(this.LegendShadowCheck_CheckedChanged);
			// 
			// m_ShowLegendCheck
			// 
			this.m_ShowLegendCheck.Location = new System.Drawing.Point(5, 6);
			this.m_ShowLegendCheck.Name = "m_ShowLegendCheck";
			this.m_ShowLegendCheck.Size = new System.Drawing.Size(176, 16);
			this.m_ShowLegendCheck.TabIndex = 0;
			this.m_ShowLegendCheck.Text = "Show Legend";
			this.m_ShowLegendCheck.CheckedChanged += new System.EventHandler(this.ShowLegendCheck_CheckedChanged);
			// 
			// m_ColorButton
			// 
			this.m_ColorButton.Location = new System.Drawing.Point(5, 220);
			this.m_ColorButton.Name = "m_ColorButton";
			this.m_ColorButton.Size = new System.Drawing.Size(126, 22);
			this.m_ColorButton.TabIndex = 8;
			this.m_ColorButton.Text = "Legend Color...";
			this.m_ColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// PageLegend
			// 
			this.Controls.Add(this.m_ColorButton);
			this.Controls.Add(this.m_Label4);
			this.Controls.Add(this.m_HeaderEdit);
			this.Controls.Add(this.m_Label1);
			this.Controls.Add(this.m_PositionCombo);
			this.Controls.Add(this.m_Label2);
			this.Controls.Add(this.m_DataModeCombo);
			this.Controls.Add(this.m_LegendShadowCheck);
			this.Controls.Add(this.m_ShowLegendCheck);
			this.Name = "PageLegend";
			this.Size = new System.Drawing.Size(350, 324);
			this.ResumeLayout( false );
		}
		#endregion

		private void ShowLegendCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();	
		}

		private void LegendShadowCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();			
		}

		private void PositionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();						
		}

		private void DataModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();									
		}

		private void HeaderEdit_TextChanged(object sender, System.EventArgs e)
		{
			UpdateChartFromPage();									
		}

		private void ColorButton_Click(object sender, System.EventArgs e)
		{
			// The dialog result is ignored. UpdateChartFromPage reads the color straight from
			// m_ColorDlg, which also serves as the stored legend color.
			m_ColorDlg.ShowDialog();
			UpdateChartFromPage();
		}

		#region IWizardPage members
		public void SetChartControl( Core.ChartControlBase chart, bool bPreview )
		{
			m_ChartCtrl = chart;
			m_bPreview = bPreview;
		}
		#endregion




		public void UpdateChartFromPage()
		{
			if ( m_bIgnoreUpdate == false )
			{
				// Only the first chart and the first legend are edited.
				Core.Chart chart = m_ChartCtrl.Charts[0];
				Legend legend = m_ChartCtrl.Legends[0];

				// Show/hide the legend.
				if ( m_ShowLegendCheck.Checked == true )
					legend.Mode = LegendMode.Normal;
				else
					legend.Mode = LegendMode.None;

				// Legend shadow.
				legend.Backplane.Shadow.Type = 
					m_LegendShadowCheck.Checked ? ShadowType.Solid : ShadowType.None;				
				
				// The position.
				legend.SetPredefinedLegendStyle( (PredefinedLegendStyle)m_PositionCombo.SelectedIndex );
				
				// The text.
				legend.Header.Text = m_HeaderEdit.Text;

				// UpdatePageFromChart seeds this dialog color from the legend, so an untouched
				// page writes back the same color.
				legend.Backplane.FillEffect.Color = m_ColorDlg.Color;

				// The data mode.
				SeriesLegendMode dataMode = SeriesLegendMode.Series;
				// Index 0 always gives Series. Index 1 gives SeriesData or CustomData, chosen the
				// same way as the item text in UpdatePageFromChart.
				if ( m_DataModeCombo.SelectedIndex == 1 )
				{
				    if ( GetWizardLegendMode( chart ) == WizardLegendMode.SeriesData ) 
    					dataMode = SeriesLegendMode.SeriesData;
				    else
					    dataMode = SeriesLegendMode.CustomData;
				}
				// All series get the same legend mode.
				foreach( SeriesBase series in chart.Series )
					series.Legend.Mode = dataMode;


				if ( m_bPreview == true )
					m_ChartCtrl.Refresh();
			}
		}

		public void UpdatePageFromChart()
		{
			Legend legend = m_ChartCtrl.Legends[0];
			Core.Chart chart   = m_ChartCtrl.Charts[0];
			WizardLegendMode compMode = GetWizardLegendMode( chart );

			// toggle update flag
			m_bIgnoreUpdate = true;

			// Items are rebuilt on each load because the text of the second item depends on the
			// chart's first series.
			m_DataModeCombo.Items.Clear();
			m_DataModeCombo.Items.Add( "Series" );
			if ( compMode == WizardLegendMode.SeriesData )
				m_DataModeCombo.Items.Add( "Data Items" );
			else
				m_DataModeCombo.Items.Add( "Custom Data" );
			m_DataModeCombo.SelectedIndex = 0;

			// Show Legend is always checked, and the position is set to item 4 (Top-Right) instead
			// of being read from the legend. The index is cast directly to PredefinedLegendStyle,
			// so the item order has to line up with that enum.
			m_ShowLegendCheck.Checked	   = true;
			m_LegendShadowCheck.Checked	   = ( legend.Backplane.Shadow.Type != ShadowType.None );
			m_PositionCombo.SelectedIndex  = 4;	// Top-right position
			m_ColorDlg.Color			   = legend.Backplane.FillEffect.Color;
			m_HeaderEdit.Text			   = legend.Header.Text;
			
			// Loading leaves the chart unchanged, because no update is called after the flag is
			// cleared.
			m_bIgnoreUpdate = false;
		}
	}
}
