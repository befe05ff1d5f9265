/*
 * Edits the chart's header and footer labels from a wizard page. One LabelWizardOptions entry is
 * kept per item of m_TitleCombo, and each editing handler writes its control's value into the
 * entry for the selected item, then calls UpdateChartFromPage. UpdateChartFromPage clears the
 * chart's labels and rebuilds them from both entries. UpdatePageFromChart resets both entries to
 * fixed defaults and loads the header entry into the controls, with m_bIgnoreUpdate muting the
 * handlers while it does so. SetChartControl has to run before either update method, since both
 * use m_ChartCtrl.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart
{
[ClassInterface(ClassInterfaceType.AutoDual)]
[ToolboxItem(false)]
	internal class PageLabels : System.Windows.Forms.UserControl, IWizardPage
	{
		// Components Data Members
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox m_TitleCombo;
		private System.Windows.Forms.Label m_Label1;
		private System.Windows.Forms.Button m_BtnFont;
		private System.Windows.Forms.TextBox m_LabelText;
		private System.Windows.Forms.ComboBox m_BackplaneCombo;
		private System.Windows.Forms.GroupBox m_GroupBox1;
		private System.Windows.Forms.Label m_Label2;
		private System.Windows.Forms.Label m_Label4;
		private System.Windows.Forms.ComboBox m_HorzPosCombo;
		private System.Windows.Forms.Label m_Label3;
		private System.Windows.Forms.Button m_BtnBackColor;
		private System.Windows.Forms.FontDialog m_FontDialog;
		private System.Windows.Forms.ColorDialog m_ColorDialog;


		// Other Data Members
		private Core.ChartControlBase m_ChartCtrl;
		/// <summary>
		/// Indexed by m_TitleCombo.SelectedIndex: entry 0 is the header and entry 1 the footer, the
		/// order UpdateChartFromPage reads them in.
		/// </summary>
		private System.Collections.ArrayList m_LabelsOptions;
		/// <summary>
		/// Set while controls are filled from code, so their change events do not copy half-loaded
		/// values back into an entry.
		/// </summary>
		private bool m_bIgnoreUpdate;
		/// <summary>
		/// When true, every rebuild refreshes the chart control so the change shows at once.
		/// </summary>
		private bool m_bPreview;


		// UserControl overrides

		public PageLabels()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Two entries, one per item of m_TitleCombo; UpdatePageFromChart gives their fields
			// default values.
			m_LabelsOptions = new System.Collections.ArrayList();
			m_LabelsOptions.Add( new LabelWizardOptions() );
			m_LabelsOptions.Add( new LabelWizardOptions() );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();

			base.Dispose( disposing );
		}



		// Private methods
		private void ApplyLabelOptions( LabelWizardOptions opt, ChartLabel lab )
		{
			// Copies one entry onto a label that UpdateChartFromPage has just created: font, text
			// color and backplane color first, then backplane style and horizontal position.
			lab.TextProps.Font = opt.m_Font;
			lab.TextProps.FillEffect.SetSolidColor( opt.m_Color );
			lab.TextProps.Backplane.FillEffect.Color = opt.m_BackplaneColor;
			
			// Index follows the m_BackplaneCombo items. Index 1 (Rectangle) has no case, so the
			// label keeps the style it was created with.
			switch( opt.m_nBackplaneStyleIndex )
			{
				case 0: // No backplane.
					lab.TextProps.Backplane.Visible = false;
					break;
				case 2: // Elliptical backplane.
					lab.TextProps.Backplane.Style = BackplaneStyle.Ellipse;
					break;
				case 3: // Cut-edge backplane.
					lab.TextProps.Backplane.Style = BackplaneStyle.CutEdgeRectangle;
					break;
				case 4: // Smoothed cut-edge backplane.
					lab.TextProps.Backplane.Style = BackplaneStyle.SmoothedCutEdgeRectangle;
					break;
			}
 
			// Horizontal position of the header.
			switch( opt.m_nHorzPositionIndex )
			{
				// Index follows the m_HorzPosCombo items Center, Left, Right.
				case 0: // OK, we're already centered by default.
					break;
				
				case 1: // Left.
					// Left pairs a margin of 4 with left alignment; the Right case mirrors it with
					// 96 and right alignment.
					lab.HorizontalMargin = 4;
					lab.TextProps.HorzAlign = HorzAlign.Left;
					break;

				case 2: // Right.
					lab.HorizontalMargin = 96;
					lab.TextProps.HorzAlign = HorzAlign.Right;
					break;
			}
		}

		private void BackplaneCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_bIgnoreUpdate == false )
			{
				// The selected title item decides whether the header or the footer entry is
				// edited.
				int nDisplayIndex = m_TitleCombo.SelectedIndex;
				LabelWizardOptions opt = (LabelWizardOptions)m_LabelsOptions[nDisplayIndex];
				opt.m_nBackplaneStyleIndex = m_BackplaneCombo.SelectedIndex;
				UpdateChartFromPage();
			}
		}

		/// <summary>
		/// The stored color seeds the dialog. The dialog result is not checked, so whatever Color
		/// the dialog holds afterwards is stored and applied.
		/// </summary>
		private void BtnBackColor_Click(object sender, System.EventArgs e)
		{
			int nDisplayIndex = m_TitleCombo.SelectedIndex;
			LabelWizardOptions opt = (LabelWizardOptions)m_LabelsOptions[nDisplayIndex];
			m_ColorDialog.Color = opt.m_BackplaneColor;
			m_ColorDialog.ShowDialog();
			opt.m_BackplaneColor = m_ColorDialog.Color;
			UpdateChartFromPage();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// The item order of each combo defines the indices stored in LabelWizardOptions and
		/// decoded in ApplyLabelOptions.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_TitleCombo = new System.Windows.Forms.ComboBox();
			this.m_Label1 = new System.Windows.Forms.Label();
			this.m_BtnFont = new System.Windows.Forms.Button();
			this.m_LabelText = new System.Windows.Forms.TextBox();
			this.m_BackplaneCombo = new System.Windows.Forms.ComboBox();
			this.m_GroupBox1 = new System.Windows.Forms.GroupBox();
			this.m_BtnBackColor = new System.Windows.Forms.Button();
			this.m_Label4 = new System.Windows.Forms.Label();
			this.m_HorzPosCombo = new System.Windows.Forms.ComboBox();
			this.m_Label3 = new System.Windows.Forms.Label();
			this.m_Label2 = new System.Windows.Forms.Label();
			this.m_FontDialog = new System.Windows.Forms.FontDialog();
			this.m_ColorDialog = new System.Windows.Forms.ColorDialog();
			this.m_GroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_TitleCombo
			// 
			this.m_TitleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_TitleCombo.Items.AddRange(new object[] {
			                                               	"Header",
			                                               	"Footer"});
			this.m_TitleCombo.Location = new System.Drawing.Point(6, 22);
			this.m_TitleCombo.Name = "m_TitleCombo";
			this.m_TitleCombo.Size = new System.Drawing.Size(180, 21);
			this.m_TitleCombo.TabIndex = 1;
			this.m_TitleCombo.SelectedIndexChanged += new System.EventHandler(this.TitleCombo_SelectedIndexChanged);
			// 
			// m_Label1
			// 
			this.m_Label1.Location = new System.Drawing.Point(5, 5);
			this.m_Label1.Name = "m_Label1";
			this.m_Label1.Size = new System.Drawing.Size(50, 15);
			this.m_Label1.TabIndex = 0;
			this.m_Label1.Text = "Label:";
			// 
			// m_BtnFont
			// 
			this.m_BtnFont.Location = new System.Drawing.Point(208, 31);
			this.m_BtnFont.Name = "m_BtnFont";
			this.m_BtnFont.Size = new System.Drawing.Size(113, 22);
			this.m_BtnFont.TabIndex = 2;
			this.m_BtnFont.Text = "Font...";
			this.m_BtnFont.Click += new System.EventHandler(this.BtnFont_Click);
			// 
			// m_LabelText
			// 
			this.m_LabelText.Location = new System.Drawing.Point(8, 32);
			this.m_LabelText.Name = "m_LabelText";
			this.m_LabelText.Size = new System.Drawing.Size(190, 20);
			this.m_LabelText.TabIndex = 1;
			this.m_LabelText.Text = "";
			this.m_LabelText.TextChanged += new System.EventHandler(this.LabelText_TextChanged);
			// 
			// m_BackplaneCombo
			// 
			this.m_BackplaneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_BackplaneCombo.Items.AddRange(new object[] {
			                                                  	"None",
			                                                  	"Rectangle",
			                                                  	"Ellipse",
			                                                  	"Cut-edge rectangle",
			                                                  	"Smooth-edge rectangle"});
			this.m_BackplaneCombo.Location = new System.Drawing.Point(8, 87);
			this.m_BackplaneCombo.Name = "m_BackplaneCombo";
			this.m_BackplaneCombo.Size = new System.Drawing.Size(190, 21);
			this.m_BackplaneCombo.TabIndex = 4;
			this.m_BackplaneCombo.SelectedIndexChanged += new System.EventHandler(this.BackplaneCombo_SelectedIndexChanged);
			// 
			// m_GroupBox1
			// 
			this.m_GroupBox1.Controls.Add(this.m_BtnBackColor);
			this.m_GroupBox1.Controls.Add(this.m_Label4);
			this.m_GroupBox1.Controls.Add(this.m_HorzPosCombo);
			this.m_GroupBox1.Controls.Add(this.m_Label3);
			this.m_GroupBox1.Controls.Add(this.m_Label2);
			this.m_GroupBox1.Controls.Add(this.m_BackplaneCombo);
			this.m_GroupBox1.Controls.Add(this.m_LabelText);
			this.m_GroupBox1.Controls.Add(this.m_BtnFont);
			this.m_GroupBox1.Location = new System.Drawing.Point(5, 45);
			this.m_GroupBox1.Name = "m_GroupBox1";
			this.m_GroupBox1.Size = new System.Drawing.Size(330, 260);
			this.m_GroupBox1.TabIndex = 2;
			this.m_GroupBox1.TabStop = false;
			// 
			// m_BtnBackColor
			// 
			this.m_BtnBackColor.Location = new System.Drawing.Point(208, 87);
			this.m_BtnBackColor.Name = "m_BtnBackColor";
			this.m_BtnBackColor.Size = new System.Drawing.Size(113, 22);
			this.m_BtnBackColor.TabIndex = 5;
			this.m_BtnBackColor.Text = "Backplane Color...";
			this.m_BtnBackColor.Click += new System.EventHandler(this.BtnBackColor_Click);
			// 
			// m_Label4
			// 
			this.m_Label4.Location = new System.Drawing.Point(8, 123);
			this.m_Label4.Name = "m_Label4";
			this.m_Label4.Size = new System.Drawing.Size(158, 15);
			this.m_Label4.TabIndex = 6;
			this.m_Label4.Text = "Horizontal Position:";
			// 
			// m_HorzPosCombo
			// 
			this.m_HorzPosCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_HorzPosCombo.Items.AddRange(new object[] {
			                                                 	"Center",
			                                                 	"Left",
			                                                 	"Right"});
			this.m_HorzPosCombo.Location = new System.Drawing.Point(8, 142);
			this.m_HorzPosCombo.Name = "m_HorzPosCombo";
			this.m_HorzPosCombo.Size = new System.Drawing.Size(190, 21);
			this.m_HorzPosCombo.TabIndex = 7;
			this.m_HorzPosCombo.SelectedIndexChanged += new System.EventHandler(this.HorzPosCombo_SelectedIndexChanged);
			// 
			// m_Label3
			// 
			this.m_Label3.Location = new System.Drawing.Point(8, 69);
			this.m_Label3.Name = "m_Label3";
			this.m_Label3.Size = new System.Drawing.Size(167, 15);
			this.m_Label3.TabIndex = 3;
			this.m_Label3.Text = "Backplane Style:";
			// 
			// m_Label2
			// 
			this.m_Label2.Location = new System.Drawing.Point(8, 13);
			this.m_Label2.Name = "m_Label2";
			this.m_Label2.Size = new System.Drawing.Size(162, 14);
			this.m_Label2.TabIndex = 0;
			this.m_Label2.Text = "Label Text:";
			// 
			// PageLabels
			// 
			this.Controls.Add(this.m_GroupBox1);
			this.Controls.Add(this.m_Label1);
			this.Controls.Add(this.m_TitleCombo);
			this.Name = "PageLabels";
			this.Size = new System.Drawing.Size(366, 335);
			this.m_GroupBox1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion

		private void HorzPosCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_bIgnoreUpdate == false )
			{
				int nDisplayIndex = m_TitleCombo.SelectedIndex;
				LabelWizardOptions opt = (LabelWizardOptions)m_LabelsOptions[nDisplayIndex];
				opt.m_nHorzPositionIndex = m_HorzPosCombo.SelectedIndex;
				UpdateChartFromPage();
			}
		}

		/// <summary>
		/// The dialog opens with the font and color that TitleCombo_SelectedIndexChanged loaded for
		/// the selected entry. ShowColor lets the user pick the text color as well.
		/// </summary>
		private void BtnFont_Click(object sender, System.EventArgs e)
		{
			int nDisplayIndex = m_TitleCombo.SelectedIndex;
			LabelWizardOptions opt = (LabelWizardOptions)m_LabelsOptions[nDisplayIndex];
			m_FontDialog.ShowColor = true;
			m_FontDialog.FontMustExist = true;
			m_FontDialog.ShowDialog();
			opt.m_Font = m_FontDialog.Font;
			opt.m_Color = m_FontDialog.Color;
			UpdateChartFromPage();
		}

		private void LabelText_TextChanged(object sender, System.EventArgs e)
		{
			if( m_bIgnoreUpdate == false )
			{
				int nDisplayIndex = m_TitleCombo.SelectedIndex;
				LabelWizardOptions opt = (LabelWizardOptions)m_LabelsOptions[nDisplayIndex];
				opt.m_sLabelText = m_LabelText.Text;
				UpdateChartFromPage();
			}
		}

		/// <summary>
		/// Switching between header and footer loads that entry into the controls, then rebuilds
		/// the chart.
		/// </summary>
		private void TitleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_bIgnoreUpdate == false )
			{
				int nDisplayIndex = m_TitleCombo.SelectedIndex;
				LabelWizardOptions opt = (LabelWizardOptions)m_LabelsOptions[nDisplayIndex];

				// Let's update all fields without calling UpdatePage.
				m_bIgnoreUpdate = true;
				// Each of these assignments fires a change handler, which would otherwise write
				// the partly loaded values into this same entry and rebuild the chart several
				// times.
				m_LabelText.Text = opt.m_sLabelText;
				m_BackplaneCombo.SelectedIndex = opt.m_nBackplaneStyleIndex;
				m_HorzPosCombo.SelectedIndex = opt.m_nHorzPositionIndex;
				m_FontDialog.Font = opt.m_Font;
				m_FontDialog.Color = opt.m_Color;
				m_bIgnoreUpdate = false;
				UpdateChartFromPage();
			}
		}

		#region IWizardPage members
		public void SetChartControl( Core.ChartControlBase chart, bool bPreview )
		{
			m_ChartCtrl = chart;
			m_bPreview = bPreview;
		}
		#endregion



		/// <summary>
		/// Rebuilds every label from scratch. An entry with empty text gets no label: with header
		/// "Sales" and footer "", only a header is added.
		/// </summary>
		public void UpdateChartFromPage()
		{
			// Clear old labels and add the significant ones.
			m_ChartCtrl.Labels.Clear();
			
			// Add header and footer if they are non-empty.
			ChartLabel lab;
			LabelWizardOptions optHeader	= (LabelWizardOptions)m_LabelsOptions[ 0 ];
			LabelWizardOptions optFooter	= (LabelWizardOptions)m_LabelsOptions[ 1 ];

			if ( optHeader.m_sLabelText.Length > 0 )
			{
				lab = m_ChartCtrl.Labels.AddHeader( optHeader.m_sLabelText );
				ApplyLabelOptions( optHeader, lab );
			}
			if ( optFooter.m_sLabelText.Length > 0 )
			{
				lab = m_ChartCtrl.Labels.AddFooter( optFooter.m_sLabelText );
				ApplyLabelOptions( optFooter, lab );
			}

			if ( m_bPreview == true )
				m_ChartCtrl.Refresh();
		}

		/// <summary>
		/// Resets both entries to defaults (empty text, rectangle backplane, centered, Arial 12,
		/// black text on white) rather than reading the chart's labels.
		/// </summary>
		public void UpdatePageFromChart()
		{
			for (IEnumerator en = m_LabelsOptions.GetEnumerator(); en.MoveNext() ;)
			{
				LabelWizardOptions optLabel = (LabelWizardOptions)en.Current;
				optLabel.m_sLabelText		= "";
				optLabel.m_nBackplaneStyleIndex	= 1;	// Rectangle backplane by default.
				optLabel.m_nHorzPositionIndex = 0;	// Centered header by default.
				optLabel.m_Font    = new Font( "Arial", 12 );
				optLabel.m_Color   = Color.Black;
				optLabel.m_BackplaneColor  = Color.White;
			}

			// toggle update
			m_bIgnoreUpdate = true;
			// With the flag set, this selection fires no handler. The explicit call below then
			// loads the controls and rebuilds the chart exactly once. This matters because the
			// selection event does not fire at all if index 0 was already selected.
			m_TitleCombo.SelectedIndex  = 0;
			m_bIgnoreUpdate = false;
			// and call manually
			TitleCombo_SelectedIndexChanged( ( object )null, ( System.EventArgs )null );
		}

}

}
