/*
 * Picks a predefined light scheme for the first chart. The list index is cast to LightScheme and
 * applied, with a refresh in preview mode. UpdatePageFromChart enables the page only for the
 * OpenGL render device and guesses which scheme is active from the first light source.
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
	internal class PageLights : System.Windows.Forms.UserControl, IWizardPage
	{
		// Components Data Members
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListBox m_LightsList;
		private Label label1;

		// Other Data Members
		private Core.ChartControlBase m_ChartCtrl;
		private bool m_bIgnoreUpdate;
		private bool m_bPreview;


		// UserControl overrides

		public PageLights()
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

		#region IWizardPage members
		public void SetChartControl( Core.ChartControlBase chart, bool bPreview )
		{
			m_ChartCtrl = chart;
			m_bPreview = bPreview;
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_LightsList = new System.Windows.Forms.ListBox();
			label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			label1.Location = new System.Drawing.Point( 6, 6 );
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size( 207, 15 );
			label1.TabIndex = 0;
			label1.Text = "Predefined Light Scheme:";
			// 
			// m_LightsList
			// 
			this.m_LightsList.Items.AddRange(new object[] {
			                                               	"No Lights",
			                                               	"Soft Top Left",
			                                               	"Soft Frontal",
			                                               	"Soft Top Right",
			                                               	"Shiny Top Left",
			                                               	"Shiny Frontal",
			                                               	"Shiny Top Right",
			                                               	"Metallic Lustre",
			                                               	"Northern Lights"});
			this.m_LightsList.Location = new System.Drawing.Point(7, 23);
			this.m_LightsList.Name = "m_LightsList";
			this.m_LightsList.Size = new System.Drawing.Size(180, 238);
			this.m_LightsList.TabIndex = 1;
			this.m_LightsList.SelectedIndexChanged += new System.EventHandler(this.LightsList_SelectedIndexChanged);
			// 
			// PageLights
			// 
			this.Controls.Add(this.m_LightsList);
			this.Controls.Add(label1);
			this.Name = "PageLights";
			this.Size = new System.Drawing.Size(350, 340);
			this.ResumeLayout(false);
		}
		#endregion


		public void UpdateChartFromPage()
		{
			Core.Chart chart = m_ChartCtrl.Charts[0];

			// The list index is cast directly, so the list item order has to line up with
			// LightScheme.
			chart.LightModel.SetPredefinedScheme( ( LightScheme )m_LightsList.SelectedIndex );

			if ( m_bPreview == true )
				m_ChartCtrl.Refresh();
		}

		public void UpdatePageFromChart()
		{
			// Disable this page if the current renderer doesn't support lighting.
			Enabled = ( m_ChartCtrl.Settings.RenderDevice == RenderDevice.OpenGL );

			// Try to guess what predefined light scheme was applied.
			LightModel model = m_ChartCtrl.Charts[0].LightModel;

			// No light sources gives None. Otherwise a first source with x > 0 gives
			// SoftTopRightCorner, and any other x gives SoftTopLeftCorner. No other scheme is
			// recognized.
			LightScheme scheme = LightScheme.None;
			if ( model.LightSources.Count > 0 )
			{
				LightSource src = model.LightSources[0];
				if ( src.Position.x > 0 )
					scheme = LightScheme.SoftTopRightCorner;
				else
					scheme = LightScheme.SoftTopLeftCorner;
			}

			// toggle update
			m_bIgnoreUpdate = true;
			// The flag stops the selection handler from reapplying the guessed scheme over the
			// chart's current lights.
			m_LightsList.SelectedIndex = ( int )scheme;
			m_bIgnoreUpdate = false;
		}

		private void LightsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( m_bIgnoreUpdate == false )
				UpdateChartFromPage();		
		}
	}
}
