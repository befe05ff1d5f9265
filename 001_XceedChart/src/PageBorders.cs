/*
 * Lets the user pick a background frame for the bound chart control from one list. Entry 0 removes
 * the frame, entries 1 to 5 are standard frames, and entries from nImageFrameStartIndex on are
 * image frames filled with m_FrameColor. Choosing an entry or a colour calls UpdateChartFromPage,
 * which sets the frame and refreshes the control in preview mode. UpdatePageFromChart resets the
 * page to defaults and does not read the chart.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Core;

namespace Xceed.Chart
{
    [	ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ),
	ToolboxItem( false )]
    internal class PageBorders : System.Windows.Forms.UserControl, IWizardPage
    {			
        public PageBorders()
        {
            InitializeComponent();

            // The flag keeps this first selection from writing to the chart. The handler still
            // runs and disables the colour button, because index 2 is below 6.
            m_bIgnoreUpdate = true;
            m_BordersList.SelectedIndex = 2; // default to Sunken
            m_FrameColor = Color.White;     // only affects image frames
            m_bIgnoreUpdate = false;
        }

        /// <summary>
        /// First list index that holds an image frame; lower indices are None or standard frames.
        /// </summary>
        const int nImageFrameStartIndex = 6;
        private bool m_bPreview;
        private bool m_bIgnoreUpdate;
        private Xceed.Chart.Core.ChartControlBase m_ChartCtrl;

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox m_BordersList;
        private System.Windows.Forms.Button m_FrameColorBtn;
        private System.Windows.Forms.ColorDialog m_ColorDialog;
        private System.ComponentModel.Container components = null;
        private Color m_FrameColor;

        private void InitializeComponent()
        {
            this.m_BordersList = new System.Windows.Forms.ListBox();
            this.m_FrameColorBtn = new System.Windows.Forms.Button();
            this.m_ColorDialog = new System.Windows.Forms.ColorDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_BordersList
            // 
            this.m_BordersList.Items.AddRange(new object[] {
                                                               "None",
                                                               "Single Fixed",
                                                               "Sunken",
                                                               "Raised",
                                                               "Sunken-Raised",
                                                               "Raised-Sunken",
                                                               "Common (image frame)",
                                                               "Embed (image frame)",
                                                               "Emboss (image frame)",
                                                               "Rounded (image frame)",
                                                               "RoundedBorder (image frame)",
                                                               "Rectangular (image frame)",
                                                               "Thin (image frame)",
                                                               "Thick (image frame)",
                                                               "OuterRounded (image frame)",
                                                               "OpenLeft (image frame)",
                                                               "OpenRight (image frame)"});
            this.m_BordersList.Location = new System.Drawing.Point(7, 23);
            this.m_BordersList.Name = "m_BordersList";
            this.m_BordersList.Size = new System.Drawing.Size(180, 238);
            this.m_BordersList.TabIndex = 0;
            this.m_BordersList.SelectedIndexChanged += new System.EventHandler(this.BordersList_SelectedIndexChanged);
            // 
            // m_FrameColorBtn
            // 
            this.m_FrameColorBtn.Location = new System.Drawing.Point(197, 23);
            this.m_FrameColorBtn.Name = "m_FrameColorBtn";
            this.m_FrameColorBtn.Size = new System.Drawing.Size(107, 26);
            this.m_FrameColorBtn.TabIndex = 1;
            this.m_FrameColorBtn.Text = "Frame Color...";
            this.m_FrameColorBtn.Click += new System.EventHandler(this.FrameColorBtn_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Predefined Border Style:";
            // 
            // PageBorders
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_FrameColorBtn);
            this.Controls.Add(this.m_BordersList);
            this.Name = "PageBorders";
            this.Size = new System.Drawing.Size(350, 340);
            this.ResumeLayout(false);

        }
        #endregion

        private void BordersList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The button state is updated even while m_bIgnoreUpdate is set, so it always matches
            // the selection.
            if( m_BordersList.SelectedIndex < nImageFrameStartIndex )
                m_FrameColorBtn.Enabled = false;
            else
                m_FrameColorBtn.Enabled = true;

            if( !m_bIgnoreUpdate )
                UpdateChartFromPage();
        }

        /// <summary>
        /// The dialog starts on the current colour, and its colour after closing is kept and
        /// applied to the chart at once.
        /// </summary>
        private void FrameColorBtn_Click(object sender, System.EventArgs e)
        {
            m_ColorDialog.Color = m_FrameColor;
            m_ColorDialog.ShowDialog();
            m_FrameColor = m_ColorDialog.Color;

            UpdateChartFromPage();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region IWizardPage Members
        public void SetChartControl( ChartControlBase chart, bool bPreview )
        {
            m_ChartCtrl = chart;
            m_bPreview = bPreview;
        }

        /// <summary>
        /// Does not read the chart's frame. It only selects Single Fixed and white, without writing
        /// to the chart.
        /// </summary>
        public void UpdatePageFromChart()
        {
            m_bIgnoreUpdate = true;
            m_BordersList.SelectedIndex = 1; //default to single fixed
            m_FrameColor = Color.White;     // only affects image frames
            m_bIgnoreUpdate = false;
        }   

        public void UpdateChartFromPage()
        {
            if( m_BordersList.SelectedIndex == 0 )
            {
                m_ChartCtrl.Background.FrameType = Xceed.Chart.GraphicsCore.FrameType.None;
            }
            else if( m_BordersList.SelectedIndex < nImageFrameStartIndex )
            {
                // The list index is cast directly; for example, Sunken at index 2 becomes
                // (PredefinedStandardFrame)2.
                Xceed.Chart.Standard.PredefinedStandardFrame sty = (Xceed.Chart.Standard.PredefinedStandardFrame)m_BordersList.SelectedIndex;
                m_ChartCtrl.Background.StandardFrame.SetPredefinedFrameStyle( sty );
                m_ChartCtrl.Background.FrameType = Xceed.Chart.GraphicsCore.FrameType.Standard;
            }
            else
            {
                // Image frames are numbered from zero; for example, Emboss at index 8 gives 8 - 6
                // = 2.
                int nIndex = m_BordersList.SelectedIndex - nImageFrameStartIndex;
                Xceed.Chart.Standard.PredefinedImageFrame sty = (Xceed.Chart.Standard.PredefinedImageFrame)nIndex;
                m_ChartCtrl.Background.ImageFrame.SetPredefinedFrameStyle( sty );
                m_ChartCtrl.Background.ImageFrame.FillEffect.SetSolidColor( m_FrameColor );
                m_ChartCtrl.Background.FrameType = Xceed.Chart.GraphicsCore.FrameType.Image;
            }

            if( m_bPreview )
                m_ChartCtrl.Refresh();
        }
        #endregion
    }
}
