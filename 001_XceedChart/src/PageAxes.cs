/*
 * Edits the axes of the first chart in the bound chart control from a wizard page.
 * UpdatePageFromChart copies axis settings into AxisWizardOptions buffers, one for each entry of
 * the axis combo, and shows the selected buffer in the controls. Each control handler stores its
 * value in the selected buffer and calls UpdateChartFromPage, which copies the buffers back to the
 * axes. The type of the chart's first series sets how many axes are edited: none for pie, one for
 * polar or radar, and five otherwise. SetChartControl must run before either update method, and
 * m_bIgnoreUpdate stops control changes made by the code from being written back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Core;

namespace Xceed.Chart
{
    [	ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ),
	ToolboxItem( false )]
    internal class PageAxes : System.Windows.Forms.UserControl, IWizardPage
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.TextBox m_AxisTitle;
        private System.Windows.Forms.Label m_Label2;
        private System.Windows.Forms.CheckBox m_ShowAxisCheck;
        private System.Windows.Forms.ComboBox m_AxisCombo;
        private System.Windows.Forms.Label m_Label1;
        /// <summary>
        /// Five option buffers. Index i matches combo entry i and, in the five-axis layout,
        /// chart.Axes[i]; the polar and radar layouts use only index 0.
        /// </summary>
        private System.Collections.ArrayList m_AxisOptions;
        private Xceed.Chart.Core.ChartControlBase m_ChartCtrl;
        /// <summary>
        /// When true, each write to the chart is followed by a refresh of the control.
        /// </summary>
        private bool m_bPreview;
        /// <summary>
        /// Set while the code itself changes control values, so the change handlers skip storing
        /// values and writing to the chart.
        /// </summary>
        private bool m_bIgnoreUpdate;
        private System.Windows.Forms.GroupBox m_GroupBox1;
        private System.Windows.Forms.Label m_Label4;
        private System.Windows.Forms.ComboBox m_FormatCombo;
        private System.Windows.Forms.Label m_Label3;
        private System.Windows.Forms.ComboBox m_LabelLayoutCombo;
        private System.Windows.Forms.Button m_BtnTitleFont;
        private System.Windows.Forms.FontDialog m_TitleFontDlg;
        /// <summary>
        /// Options whose label layout was chosen in the combo since the last load. Only those
        /// layouts are written to the chart.
        /// </summary>
        private System.Collections.Hashtable m_LayoutEdited = new System.Collections.Hashtable();

        public PageAxes()
        {
            InitializeComponent();

            // These five buffers cover the five-axis layout and hold default values until
            // UpdatePageFromChart fills them.
            m_AxisOptions = new ArrayList();
            m_AxisOptions.Add( new AxisWizardOptions() );
            m_AxisOptions.Add( new AxisWizardOptions() );
            m_AxisOptions.Add( new AxisWizardOptions() );
            m_AxisOptions.Add( new AxisWizardOptions() );
            m_AxisOptions.Add( new AxisWizardOptions() );
        }

        /// <summary>
        /// Loads the newly selected buffer into the controls, then writes all buffers to the chart.
        /// </summary>
        private void AxisCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if( !m_bIgnoreUpdate )
            {
                // OnSelectedAxisChanged sets m_bIgnoreUpdate while it fills the controls, so
                // filling them does not make the other handlers write back.
                OnSelectedAxisChanged();
                UpdateChartFromPage();
            }
        }

        /// <summary>
        /// Each edit of the text stores it in the selected buffer and rewrites the chart at once.
        /// </summary>
        private void AxisTitle_TextChanged(object sender, System.EventArgs e)
        {
            if( !m_bIgnoreUpdate )
            {
                int nAxis = m_AxisCombo.SelectedIndex; 
                AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nAxis];

                opt.m_sAxisTitle = m_AxisTitle.Text;

                UpdateChartFromPage();
            }
        }

        private void InitializeComponent()
        {
            this.m_AxisCombo = new System.Windows.Forms.ComboBox();
            this.m_Label1 = new System.Windows.Forms.Label();
            this.m_ShowAxisCheck = new System.Windows.Forms.CheckBox();
            this.m_AxisTitle = new System.Windows.Forms.TextBox();
            this.m_Label2 = new System.Windows.Forms.Label();
            this.m_GroupBox1 = new System.Windows.Forms.GroupBox();
            this.m_BtnTitleFont = new System.Windows.Forms.Button();
            this.m_Label4 = new System.Windows.Forms.Label();
            this.m_FormatCombo = new System.Windows.Forms.ComboBox();
            this.m_Label3 = new System.Windows.Forms.Label();
            this.m_LabelLayoutCombo = new System.Windows.Forms.ComboBox();
            this.m_TitleFontDlg = new System.Windows.Forms.FontDialog();
            this.m_GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_AxisCombo
            // 
            this.m_AxisCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_AxisCombo.Location = new System.Drawing.Point(6, 22);
            this.m_AxisCombo.Name = "m_AxisCombo";
            this.m_AxisCombo.Size = new System.Drawing.Size(180, 21);
            this.m_AxisCombo.TabIndex = 1;
            this.m_AxisCombo.SelectedIndexChanged += new System.EventHandler(this.AxisCombo_SelectedIndexChanged);
            // 
            // m_Label1
            // 
            this.m_Label1.Location = new System.Drawing.Point(6, 6);
            this.m_Label1.Name = "m_Label1";
            this.m_Label1.Size = new System.Drawing.Size(156, 16);
            this.m_Label1.TabIndex = 0;
            this.m_Label1.Text = "Axis:";
            // 
            // m_ShowAxisCheck
            // 
            this.m_ShowAxisCheck.Location = new System.Drawing.Point(8, 15);
            this.m_ShowAxisCheck.Name = "m_ShowAxisCheck";
            this.m_ShowAxisCheck.Size = new System.Drawing.Size(165, 18);
            this.m_ShowAxisCheck.TabIndex = 0;
            this.m_ShowAxisCheck.Text = "Show Axis";
            this.m_ShowAxisCheck.CheckedChanged += new System.EventHandler(this.ShowAxisCheck_CheckedChanged);
            // 
            // m_AxisTitle
            // 
            this.m_AxisTitle.Location = new System.Drawing.Point(8, 65);
            this.m_AxisTitle.Name = "m_AxisTitle";
            this.m_AxisTitle.Size = new System.Drawing.Size(190, 20);
            this.m_AxisTitle.TabIndex = 2;
            this.m_AxisTitle.Text = "";
            this.m_AxisTitle.TextChanged += new System.EventHandler(this.AxisTitle_TextChanged);
            // 
            // m_Label2
            // 
            this.m_Label2.Location = new System.Drawing.Point(9, 46);
            this.m_Label2.Name = "m_Label2";
            this.m_Label2.Size = new System.Drawing.Size(175, 15);
            this.m_Label2.TabIndex = 1;
            this.m_Label2.Text = "Axis Title:";
            // 
            // m_GroupBox1
            // 
            this.m_GroupBox1.Controls.Add(this.m_BtnTitleFont);
            this.m_GroupBox1.Controls.Add(this.m_Label4);
            this.m_GroupBox1.Controls.Add(this.m_FormatCombo);
            this.m_GroupBox1.Controls.Add(this.m_Label3);
            this.m_GroupBox1.Controls.Add(this.m_LabelLayoutCombo);
            this.m_GroupBox1.Controls.Add(this.m_Label2);
            this.m_GroupBox1.Controls.Add(this.m_ShowAxisCheck);
            this.m_GroupBox1.Controls.Add(this.m_AxisTitle);
            this.m_GroupBox1.Location = new System.Drawing.Point(5, 45);
            this.m_GroupBox1.Name = "m_GroupBox1";
            this.m_GroupBox1.Size = new System.Drawing.Size(330, 260);
            this.m_GroupBox1.TabIndex = 2;
            this.m_GroupBox1.TabStop = false;
            // 
            // m_BtnTitleFont
            // 
            this.m_BtnTitleFont.Location = new System.Drawing.Point(207, 65);
            this.m_BtnTitleFont.Name = "m_BtnTitleFont";
            this.m_BtnTitleFont.Size = new System.Drawing.Size(93, 21);
            this.m_BtnTitleFont.TabIndex = 3;
            this.m_BtnTitleFont.Text = "Title Font...";
            this.m_BtnTitleFont.Click += new System.EventHandler(this.BtnTitleFont_Click);
            // 
            // m_Label4
            // 
            this.m_Label4.Location = new System.Drawing.Point(9, 155);
            this.m_Label4.Name = "m_Label4";
            this.m_Label4.Size = new System.Drawing.Size(184, 14);
            this.m_Label4.TabIndex = 6;
            this.m_Label4.Text = "Formatting:";
            // 
            // m_FormatCombo
            // 
            this.m_FormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_FormatCombo.Items.AddRange(new object[] {
                                                               "Currency",
                                                               "Number",
                                                               "Percentage",
                                                               "Scientific",
                                                               "Date"});
            this.m_FormatCombo.Location = new System.Drawing.Point(8, 174);
            this.m_FormatCombo.Name = "m_FormatCombo";
            this.m_FormatCombo.Size = new System.Drawing.Size(190, 21);
            this.m_FormatCombo.TabIndex = 7;
            this.m_FormatCombo.SelectedIndexChanged += new System.EventHandler(this.FormatCombo_SelectedIndexChanged);
            // 
            // m_Label3
            // 
            this.m_Label3.Location = new System.Drawing.Point(9, 99);
            this.m_Label3.Name = "m_Label3";
            this.m_Label3.Size = new System.Drawing.Size(180, 15);
            this.m_Label3.TabIndex = 4;
            this.m_Label3.Text = "Labels Layout:";
            // 
            // m_LabelLayoutCombo
            // 
            this.m_LabelLayoutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_LabelLayoutCombo.Items.AddRange(new object[] {
                                                                    "Horizontal",
                                                                    "Vertical",
                                                                    "Tilted ascending",
                                                                    "Tilted descending",
                                                                    "Staggered 2 levels",
                                                                    "Staggered 3 levels"});
            this.m_LabelLayoutCombo.Location = new System.Drawing.Point(8, 118);
            this.m_LabelLayoutCombo.Name = "m_LabelLayoutCombo";
            this.m_LabelLayoutCombo.Size = new System.Drawing.Size(190, 21);
            this.m_LabelLayoutCombo.TabIndex = 5;
            this.m_LabelLayoutCombo.SelectedIndexChanged += new System.EventHandler(this.LabelLayoutCombo_SelectedIndexChanged);
            // 
            // PageAxes
            // 
            this.Controls.Add(this.m_AxisCombo);
            this.Controls.Add(this.m_GroupBox1);
            this.Controls.Add(this.m_Label1);
            this.Name = "PageAxes";
            this.Size = new System.Drawing.Size(343, 338);
            this.m_GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void LabelLayoutCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if( !m_bIgnoreUpdate )
            {
                int nAxis = m_AxisCombo.SelectedIndex; 
                AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nAxis];

                opt.m_nLayoutIndex = m_LabelLayoutCombo.SelectedIndex;
                // Marking the buffer lets UpdateAxisFromOptions apply this layout. Unmarked
                // buffers leave the axis's own text layout alone, because the index read back from
                // the chart is only ever 0 or 2.
                m_LayoutEdited[opt] = true;

                UpdateChartFromPage();
            }
        }

        private void ShowAxisCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if( !m_bIgnoreUpdate )
            {
                int nAxis = m_AxisCombo.SelectedIndex; 
                AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nAxis];

                opt.m_bShowAxis = m_ShowAxisCheck.Checked;

                UpdateChartFromPage();
            }
        }

        private void FormatCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if( !m_bIgnoreUpdate )
            {
                int nAxis = m_AxisCombo.SelectedIndex; 
                AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nAxis];

                opt.m_nFormattingIndex = m_FormatCombo.SelectedIndex;

                UpdateChartFromPage();
            }
        }

        /// <summary>
        /// The dialog opens on the font and colour that OnSelectedAxisChanged loaded for this
        /// buffer, and whatever it holds after closing is stored and written to the chart.
        /// </summary>
        private void BtnTitleFont_Click(object sender, System.EventArgs e)
        {
            int nAxis = m_AxisCombo.SelectedIndex; 
            AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nAxis];

            // ShowColor adds the colour picker whose result goes to m_TitleColor.
            m_TitleFontDlg.ShowColor = true;
            m_TitleFontDlg.FontMustExist = true;
            m_TitleFontDlg.ShowDialog();

            opt.m_TitleFont = m_TitleFontDlg.Font;
            opt.m_TitleColor = m_TitleFontDlg.Color;

            UpdateChartFromPage();
        }

        #region IWizardPage Members
        public void SetChartControl( ChartControlBase chart, bool bPreview )
        {
            m_ChartCtrl = chart;
            m_bPreview = bPreview;
        }

        /// <summary>
        /// Reloads, from the chart, each buffer the current layout uses and rebuilds the axis
        /// combo. Clearing m_LayoutEdited means no layout is written until one is chosen again.
        /// </summary>
        public void UpdatePageFromChart()
        {
            Xceed.Chart.Core.Chart chart = m_ChartCtrl.Charts[0];
            m_LayoutEdited.Clear();
            
            WizardAxisMode axismode = GetWizardAxisMode( chart );            
            switch( axismode )
            {
                case WizardAxisMode.NoAxes:
                    //
                    // The axes are not used in this layout, then
                    // disable the property page
                    //
                    m_bIgnoreUpdate = true;

                    // With the combo empty and the group box disabled, no handler can reach a
                    // buffer. Returning here also skips selecting index 0, which an empty combo
                    // does not have.
                    m_AxisCombo.Items.Clear();
                    m_AxisCombo.Enabled = false;
                    m_GroupBox1.Enabled = false;

                    m_bIgnoreUpdate = false;
                    return;
                
                case WizardAxisMode.PolarAxes:
                {
                    //
                    // The polar layout uses a polar axis
                    //
                    Axis axis = chart.Axis( StandardAxis.PolarAxis );
                    AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[0];

                    // Only buffer 0 is loaded, and buffers 1 to 4 keep whatever they held before.
                    UpdateOptionsFromAxis( opt, axis );

                    m_bIgnoreUpdate = true;

                    m_AxisCombo.Items.Clear();
                    m_AxisCombo.Enabled = true;
                    m_GroupBox1.Enabled = true;

                    m_AxisCombo.Items.Add( "Polar Axis" );
                }
                    break;

                case WizardAxisMode.RadarAxes:
                {
                    //
                    // The radar layout uses a radar axis
                    //
                    Axis axis = chart.Axis( StandardAxis.RadarAxis );
                    AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[0];

                    UpdateOptionsFromAxis( opt, axis );

                    m_bIgnoreUpdate = true;

                    m_AxisCombo.Items.Clear();
                    m_AxisCombo.Enabled = true;
                    m_GroupBox1.Enabled = true;

                    m_AxisCombo.Items.Add( "Radar Axis" );
                }
                    break;

                default:
                    //
                    // The default layout is the 3D cube with 5 axes
                    //
                    for ( int i=0; i<m_AxisOptions.Count; ++i )
                    {
                        AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[i];
                        // Buffer i is read from chart.Axes[i], in the same order as the names
                        // added to the combo below.
                        Axis axis = (Xceed.Chart.Core.Axis)chart.Axes[i];
                        UpdateOptionsFromAxis( opt, axis );
                    }

                    m_bIgnoreUpdate = true;

                    m_AxisCombo.Items.Clear();
                    m_AxisCombo.Enabled = true;
                    m_GroupBox1.Enabled = true;

                    m_AxisCombo.Items.Add( "Primary Y Axis" );
                    m_AxisCombo.Items.Add( "Secondary Y Axis" );
                    m_AxisCombo.Items.Add( "Primary X Axis" );
                    m_AxisCombo.Items.Add( "Secondary X Axis" );
                    m_AxisCombo.Items.Add( "Depth Axis" );
                    break;
            }

            // The selection is made while m_bIgnoreUpdate is still true, so
            // AxisCombo_SelectedIndexChanged does nothing. OnSelectedAxisChanged is then called
            // directly to load buffer 0 without writing to the chart.
            m_AxisCombo.SelectedIndex = 0;
            m_bIgnoreUpdate = false;
            OnSelectedAxisChanged();
        }   

        /// <summary>
        /// Decides from the first series only. Pie gives no axes, polar and radar give one, and an
        /// empty series list or any other type gives the five-axis layout. For example, a chart
        /// whose first series is a RadarSeries edits only the radar axis.
        /// </summary>
        private WizardAxisMode GetWizardAxisMode( Xceed.Chart.Core.Chart chart )
        {
            if( chart.Series.Count > 0 )
            {
                if( chart.Series[0] is PieSeries )
                    return WizardAxisMode.NoAxes;
            
                if( chart.Series[0] is PolarSeries )
                    return WizardAxisMode.PolarAxes;  

                if( chart.Series[0] is RadarSeries )
                    return WizardAxisMode.RadarAxes;
            }

            return WizardAxisMode.CubeAxes;
        }     
               
        /// <summary>
        /// Copies the selected buffer into the controls and the font dialog. An entry must be
        /// selected, because an index of -1 would fail the buffer lookup.
        /// </summary>
        private void OnSelectedAxisChanged()
        {
            int nAxis = m_AxisCombo.SelectedIndex; 
            AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[nAxis];

            m_bIgnoreUpdate = true;

            m_ShowAxisCheck.Checked = opt.m_bShowAxis;
            m_AxisTitle.Text = opt.m_sAxisTitle;
            m_LabelLayoutCombo.SelectedIndex = opt.m_nLayoutIndex;
            // Categorized axes disable the formatting combo, and numeric ones enable it.
            m_FormatCombo.Enabled = opt.m_bNumericScale;
            // An index of -1 clears the combo's selection.
            m_FormatCombo.SelectedIndex = opt.m_nFormattingIndex;
            m_TitleFontDlg.Font = opt.m_TitleFont;
            m_TitleFontDlg.Color = opt.m_TitleColor;

            m_bIgnoreUpdate = false;
        }

        /// <summary>
        /// Reads one axis into a buffer. The text layout is reduced to two values: any non-zero
        /// orientation gives 2 (Tilted ascending), and zero gives 0 (Horizontal).
        /// </summary>
        private void UpdateOptionsFromAxis( AxisWizardOptions opt, Axis axis )
        {
            opt.m_bShowAxis = axis.Visible;
            opt.m_sAxisTitle = axis.Title;
            opt.m_TitleFont = axis.TitleText.Font;
            opt.m_TitleColor = axis.TitleText.FillEffect.Color;

            opt.m_bNumericScale = axis.ScaleMode != AxisScaleMode.Categorized;

            if( axis.Text.Orientation != 0 )
                opt.m_nLayoutIndex = 2;
            else
                opt.m_nLayoutIndex = 0;

            // Maps to the format combo order Currency=0, Number=1, Percentage=2, Scientific=3,
            // Date=4. Unlisted formats select no entry, so the axis keeps them.
            switch( axis.ValueFormatting.Format )
			{
				case Xceed.Chart.Utilities.ValueFormat.General:
					 opt.m_nFormattingIndex = 1;
					break;
				case Xceed.Chart.Utilities.ValueFormat.Currency:
					opt.m_nFormattingIndex = 0;
					break;
				case Xceed.Chart.Utilities.ValueFormat.Scientific:
					opt.m_nFormattingIndex = 3;
					break;
				case Xceed.Chart.Utilities.ValueFormat.Percentage:
					opt.m_nFormattingIndex = 2;
					break;
				case Xceed.Chart.Utilities.ValueFormat.Date:
					opt.m_nFormattingIndex = 4;
					break;
				default:
					opt.m_nFormattingIndex = -1;
					break;
			}              
        }

        /// <summary>
        /// The layout mode is recomputed on every call, not remembered from the last load, so
        /// buffers are written to the axes of the layout the chart has now.
        /// </summary>
        public void UpdateChartFromPage()
        {
            Xceed.Chart.Core.Chart chart = m_ChartCtrl.Charts[0];
            
            WizardAxisMode axismode = GetWizardAxisMode( chart );            
            switch( axismode )
            {
                case WizardAxisMode.NoAxes:
                    //
                    // The axes are not used in this layout, then
                    // don't update anything
                    //
                    return;

                case WizardAxisMode.PolarAxes:
                    {
                        //
                        // The polar layout uses a polar axis
                        //
                        AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[0];
                        // Only buffer 0 is written, to the polar axis.
                        Axis axis = chart.Axis( StandardAxis.PolarAxis );
                        UpdateAxisFromOptions( axis, opt );
                    }
                    break;
                
                case WizardAxisMode.RadarAxes:
                {
                    //
                    // The radar layout uses a radar axis
                    //
                    AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[0];
                    Axis axis = chart.Axis( StandardAxis.RadarAxis );
                    UpdateAxisFromOptions( axis, opt );
                }
                break;

                default:
                //
                // The default layout is the 3D cube with 5 axes
                //
                for ( int i=0; i<m_AxisOptions.Count; ++i )
                {
                    AxisWizardOptions opt = (AxisWizardOptions)m_AxisOptions[i];
                    Axis axis = (Xceed.Chart.Core.Axis)chart.Axes[i];
                    UpdateAxisFromOptions( axis, opt );
                }
                break;
            }

            if( m_bPreview )
                m_ChartCtrl.Refresh();
        }

        /// <summary>
        /// Visibility, title, title font and title colour are always written. The layout is written
        /// only for buffers marked in m_LayoutEdited, and the format only for indices 0 to 4; any
        /// other index leaves the switch without a match.
        /// </summary>
        private void UpdateAxisFromOptions( Axis axis, AxisWizardOptions opt )
        {
            axis.Visible = opt.m_bShowAxis;
            axis.Title = opt.m_sAxisTitle;
            axis.TitleText.Font = opt.m_TitleFont;
            axis.TitleText.FillEffect.SetSolidColor( opt.m_TitleColor );

            if( m_LayoutEdited.Contains( opt ) )
                axis.SetPredefinedTextLayout( (PredefinedTextLayout)opt.m_nLayoutIndex );

            switch( opt.m_nFormattingIndex )
            {
                case 0: //currency
                    axis.ValueFormatting.Format = Xceed.Chart.Utilities.ValueFormat.Currency;
                    break;
                case 1: //numeric
                    axis.ValueFormatting.Format = Xceed.Chart.Utilities.ValueFormat.General;
                    break;
                case 2: //percentage              
                    axis.ValueFormatting.Format = Xceed.Chart.Utilities.ValueFormat.Percentage;
                    break;
                case 3: //scientific              
                    axis.ValueFormatting.Format = Xceed.Chart.Utilities.ValueFormat.Scientific;
                    break;
                case 4: //date              
                    axis.ValueFormatting.Format = Xceed.Chart.Utilities.ValueFormat.Date;
                    break;
            }
        }

        #endregion
        /// <summary>
        /// Disposes the component container, if there is one, before the base control.
        /// </summary>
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

    }
}
