/*
 * Lets the user choose a printer, paper, orientation, margins, copies and chart print settings,
 * shows a preview, and prints the chart. The dialog works on the PrintManager returned by Clone()
 * in the constructor. UpdatePrintManager copies the control values into that object, and both
 * printing and the preview read from it. Load fills the controls and enables preview updates, and
 * a printer change reloads the paper lists and margins. Many edits then call UpdatePrintPreview,
 * while m_bUpdatePrintPreview holds off refreshes whenever the code itself is filling controls.
 */
namespace Xceed.Chart
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Resources;
	using Xceed.Chart.Core;

	[ClassInterface(ClassInterfaceType.AutoDual)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class PrintManagerDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox AutomaticQualityScaleCheckBox;
		private Label BottomMarginLabel;
		private NumericUpDown BottomMarginUpDown;
		private Button CloseButton;
		private Container components;
        private System.Windows.Forms.Label CopiesLabel;
        private System.Windows.Forms.NumericUpDown CopiesUpDown;
        private ComboBox InstalledPrintersCombo;
		private System.Windows.Forms.Label InstalledPrintersLabel;
		private Label label1;
		private Label LeftMarginLabel;
		private NumericUpDown LeftMarginUpDown;
		/// <summary>
		/// While false, UpdatePrintPreview and UpdatePrinterDependentSettings do nothing, so the
		/// control events fired by code-driven value changes don't start a preview or reload.
		/// </summary>
		private bool m_bUpdatePrintPreview;
		private ChartControl m_Chart;
		/// <summary>
		/// The object returned by Clone(); this dialog disposes it in Dispose.
		/// </summary>
		private PrintManager m_PrintManager;
		private GroupBox MarginsGroupBox;
		private Label OrientationCombo;
		private GroupBox PaperGroupBox;
		private ComboBox PaperOrientationCombo;
		private ComboBox PaperSizesCombo;
		private ComboBox PaperSourcesCombo;
		private CheckBox PrintBackgroundFrameCheckBox;
		private Button PrintButton;
		private CheckBox PrintGrayScaleCheckBox;
        private PrintPreviewControl PrintPreviewControl;
        private NumericUpDown QualityScaleUpDown;
		private Label RightMarginLabel;
		private NumericUpDown RightMarginUpDown;
		private Label Scale2DObjectsLabel;
		private NumericUpDown Scale2DObjectsUpDown;
		private GroupBox SettingsGroupBox;
		private Label SizeLabel;
		private Label SourceLabel;
		private Label TopMarginLabel;
		private NumericUpDown TopMarginUpDown;
		private Button UpdatePreviewChartBitmapButton;
		

		public PrintManagerDialog( PrintManager PrintManager, ChartControl chart )
		{
			m_PrintManager = PrintManager.Clone();
			m_Chart = chart;
			// It stays false until Load has filled the printer list, so events raised while
			// InitializeComponent and Load set values don't build a preview.
			m_bUpdatePrintPreview = false;

			this.InitializeComponent();
		}

		private void AutomaticQualityScaleCheckBox_CheckedChanged( object sender, System.EventArgs e )
		{
			// Automatic mode only greys out the manual value; UpdatePrintManager still copies
			// QualityScaleUpDown into the manager.
			if (this.AutomaticQualityScaleCheckBox.CheckState == System.Windows.Forms.CheckState.Checked)
			{
				this.QualityScaleUpDown.Enabled = false;
			}
			else
			{
				this.QualityScaleUpDown.Enabled = true;
			}
		}

		private void BottomMarginUpDown_Leave( object sender, System.EventArgs e )
		{
			// Passing false rebuilds the page layout without rendering the chart; the chart is
			// rendered only on load, on a printer change or by the Update preview chart button.
			this.UpdatePrintPreview( false );
		}

		private void BottomMarginUpDown_ValueChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void CloseButton_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			// This runs whether disposing is true or false, after the designer components.
			m_PrintManager.Dispose();

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ResourceManager manager = new ResourceManager( typeof( PrintManagerDialog ) );
			this.PaperGroupBox = new System.Windows.Forms.GroupBox();
			this.PaperSourcesCombo = new System.Windows.Forms.ComboBox();
			this.PaperSizesCombo = new System.Windows.Forms.ComboBox();
			this.SourceLabel = new System.Windows.Forms.Label();
			this.SizeLabel = new System.Windows.Forms.Label();
			this.InstalledPrintersCombo = new System.Windows.Forms.ComboBox();
			this.InstalledPrintersLabel = new System.Windows.Forms.Label();
			this.OrientationCombo = new System.Windows.Forms.Label();
			this.PaperOrientationCombo = new System.Windows.Forms.ComboBox();
			this.MarginsGroupBox = new System.Windows.Forms.GroupBox();
			this.BottomMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.RightMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.TopMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.BottomMarginLabel = new System.Windows.Forms.Label();
			this.RightMarginLabel = new System.Windows.Forms.Label();
			this.TopMarginLabel = new System.Windows.Forms.Label();
			this.LeftMarginLabel = new System.Windows.Forms.Label();
			this.LeftMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.SettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.Scale2DObjectsUpDown = new System.Windows.Forms.NumericUpDown();
			this.Scale2DObjectsLabel = new System.Windows.Forms.Label();
			this.PrintBackgroundFrameCheckBox = new System.Windows.Forms.CheckBox();
			this.QualityScaleUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.AutomaticQualityScaleCheckBox = new System.Windows.Forms.CheckBox();
			this.PrintGrayScaleCheckBox = new System.Windows.Forms.CheckBox();
			this.CloseButton = new System.Windows.Forms.Button();
			this.PrintButton = new System.Windows.Forms.Button();
			this.UpdatePreviewChartBitmapButton = new System.Windows.Forms.Button();
			this.CopiesLabel = new System.Windows.Forms.Label();
			this.CopiesUpDown = new System.Windows.Forms.NumericUpDown();
            this.PrintPreviewControl = new PrintPreviewControl();
			this.PaperGroupBox.SuspendLayout();
			this.MarginsGroupBox.SuspendLayout();
			this.BottomMarginUpDown.BeginInit();
			this.RightMarginUpDown.BeginInit();
			this.TopMarginUpDown.BeginInit();
			this.LeftMarginUpDown.BeginInit();
			this.SettingsGroupBox.SuspendLayout();
			this.Scale2DObjectsUpDown.BeginInit();
			this.QualityScaleUpDown.BeginInit();
			this.CopiesUpDown.BeginInit();
			base.SuspendLayout();
			this.PaperGroupBox.Controls.Add( this.PaperSourcesCombo );
			this.PaperGroupBox.Controls.Add( this.PaperSizesCombo );
			this.PaperGroupBox.Controls.Add( this.SourceLabel );
			this.PaperGroupBox.Controls.Add( this.SizeLabel );
			this.PaperGroupBox.Location = new System.Drawing.Point( 8, 0x48 );
			this.PaperGroupBox.Name = "PaperGroupBox";
			this.PaperGroupBox.Size = new System.Drawing.Size( 200, 80 );
			this.PaperGroupBox.TabIndex = 0;
			this.PaperGroupBox.TabStop = false;
			this.PaperGroupBox.Text = "Paper";
			this.PaperSourcesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PaperSourcesCombo.Location = new System.Drawing.Point( 0x38, 0x30 );
			this.PaperSourcesCombo.Name = "PaperSourcesCombo";
			this.PaperSourcesCombo.Size = new System.Drawing.Size( 0x88, 0x15 );
			this.PaperSourcesCombo.TabIndex = 3;
			this.PaperSizesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PaperSizesCombo.Location = new System.Drawing.Point( 0x38, 0x10 );
			this.PaperSizesCombo.Name = "PaperSizesCombo";
			this.PaperSizesCombo.Size = new System.Drawing.Size( 0x88, 0x15 );
			this.PaperSizesCombo.TabIndex = 2;
			this.PaperSizesCombo.SelectedIndexChanged += new System.EventHandler( this.PaperSizesCombo_SelectedIndexChanged );
			this.SourceLabel.Location = new System.Drawing.Point( 8, 0x35 );
			this.SourceLabel.Name = "SourceLabel";
			this.SourceLabel.Size = new System.Drawing.Size( 0x2d, 0x10 );
			this.SourceLabel.TabIndex = 1;
			this.SourceLabel.Text = "Source:";
			this.SizeLabel.Location = new System.Drawing.Point( 8, 0x15 );
			this.SizeLabel.Name = "SizeLabel";
			this.SizeLabel.Size = new System.Drawing.Size( 0x20, 0x10 );
			this.SizeLabel.TabIndex = 0;
			this.SizeLabel.Text = "Size:";
			this.InstalledPrintersCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.InstalledPrintersCombo.Location = new System.Drawing.Point( 0x70, 8 );
			this.InstalledPrintersCombo.Name = "InstalledPrintersCombo";
			this.InstalledPrintersCombo.Size = new System.Drawing.Size( 320, 0x15 );
			this.InstalledPrintersCombo.TabIndex = 1;
			this.InstalledPrintersCombo.SelectedIndexChanged += new System.EventHandler( this.InstalledPrintersCombo_SelectedIndexChanged );
			this.InstalledPrintersLabel.Location = new System.Drawing.Point( 8, 13 );
			this.InstalledPrintersLabel.Name = "InstalledPrintersLabel";
			this.InstalledPrintersLabel.Size = new System.Drawing.Size( 0x60, 0x10 );
			this.InstalledPrintersLabel.TabIndex = 2;
			this.InstalledPrintersLabel.Text = "Installed printers:";
			this.OrientationCombo.Location = new System.Drawing.Point( 8, 0x2d );
			this.OrientationCombo.Name = "OrientationCombo";
			this.OrientationCombo.Size = new System.Drawing.Size( 80, 0x10 );
			this.OrientationCombo.TabIndex = 3;
			this.OrientationCombo.Text = "Orientation:";
			this.PaperOrientationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PaperOrientationCombo.Location = new System.Drawing.Point( 0x70, 40 );
			this.PaperOrientationCombo.Name = "PaperOrientationCombo";
			this.PaperOrientationCombo.Size = new System.Drawing.Size( 0x60, 0x15 );
			this.PaperOrientationCombo.TabIndex = 4;
			this.PaperOrientationCombo.SelectedIndexChanged += new System.EventHandler( this.PaperOrientationCombo_SelectedIndexChanged );
			this.MarginsGroupBox.Controls.Add( this.BottomMarginUpDown );
			this.MarginsGroupBox.Controls.Add( this.RightMarginUpDown );
			this.MarginsGroupBox.Controls.Add( this.TopMarginUpDown );
			this.MarginsGroupBox.Controls.Add( this.BottomMarginLabel );
			this.MarginsGroupBox.Controls.Add( this.RightMarginLabel );
			this.MarginsGroupBox.Controls.Add( this.TopMarginLabel );
			this.MarginsGroupBox.Controls.Add( this.LeftMarginLabel );
			this.MarginsGroupBox.Controls.Add( this.LeftMarginUpDown );
			this.MarginsGroupBox.Location = new System.Drawing.Point( 8, 0x98 );
			this.MarginsGroupBox.Name = "MarginsGroupBox";
			this.MarginsGroupBox.Size = new System.Drawing.Size( 200, 0x80 );
			this.MarginsGroupBox.TabIndex = 5;
			this.MarginsGroupBox.TabStop = false;
			this.MarginsGroupBox.Text = "Margins (inches)";
			this.BottomMarginUpDown.DecimalPlaces = 2;
			int[] bits = new int[4];
			bits[0] = 1;
			bits[3] = 0x10000;
			this.BottomMarginUpDown.Increment = new decimal( bits );
			this.BottomMarginUpDown.Location = new System.Drawing.Point( 0x58, 0x60 );
			int[] numArray2 = new int[4];
			numArray2[0] = 0x2710;
			this.BottomMarginUpDown.Maximum = new decimal( numArray2 );
			this.BottomMarginUpDown.Name = "BottomMarginUpDown";
			this.BottomMarginUpDown.Size = new System.Drawing.Size( 0x40, 20 );
			this.BottomMarginUpDown.TabIndex = 14;
			this.BottomMarginUpDown.ValueChanged += new System.EventHandler( this.BottomMarginUpDown_ValueChanged );
			this.BottomMarginUpDown.Leave += new System.EventHandler( this.BottomMarginUpDown_Leave );
			this.RightMarginUpDown.DecimalPlaces = 2;
			int[] numArray3 = new int[4];
			numArray3[0] = 1;
			numArray3[3] = 0x10000;
			this.RightMarginUpDown.Increment = new decimal( numArray3 );
			this.RightMarginUpDown.Location = new System.Drawing.Point( 0x58, 0x48 );
			int[] numArray4 = new int[4];
			numArray4[0] = 0x2710;
			this.RightMarginUpDown.Maximum = new decimal( numArray4 );
			this.RightMarginUpDown.Name = "RightMarginUpDown";
			this.RightMarginUpDown.Size = new System.Drawing.Size( 0x40, 20 );
			this.RightMarginUpDown.TabIndex = 13;
			this.RightMarginUpDown.ValueChanged += new System.EventHandler( this.RightMarginUpDown_ValueChanged );
			this.RightMarginUpDown.Leave += new System.EventHandler( this.RightMarginUpDown_Leave );
			this.TopMarginUpDown.DecimalPlaces = 2;
			int[] numArray5 = new int[4];
			numArray5[0] = 1;
			numArray5[3] = 0x10000;
			this.TopMarginUpDown.Increment = new decimal( numArray5 );
			this.TopMarginUpDown.Location = new System.Drawing.Point( 0x58, 0x30 );
			int[] numArray6 = new int[4];
			numArray6[0] = 0x2710;
			this.TopMarginUpDown.Maximum = new decimal( numArray6 );
			this.TopMarginUpDown.Name = "TopMarginUpDown";
			this.TopMarginUpDown.Size = new System.Drawing.Size( 0x40, 20 );
			this.TopMarginUpDown.TabIndex = 12;
			this.TopMarginUpDown.ValueChanged += new System.EventHandler( this.TopMarginUpDown_ValueChanged );
			this.TopMarginUpDown.Leave += new System.EventHandler( this.TopMarginUpDown_Leave );
			this.BottomMarginLabel.Location = new System.Drawing.Point( 8, 100 );
			this.BottomMarginLabel.Name = "BottomMarginLabel";
			this.BottomMarginLabel.Size = new System.Drawing.Size( 0x40, 0x10 );
			this.BottomMarginLabel.TabIndex = 4;
			this.BottomMarginLabel.Text = "Bottom:";
			this.RightMarginLabel.Location = new System.Drawing.Point( 8, 0x4c );
			this.RightMarginLabel.Name = "RightMarginLabel";
			this.RightMarginLabel.Size = new System.Drawing.Size( 0x40, 0x10 );
			this.RightMarginLabel.TabIndex = 2;
			this.RightMarginLabel.Text = "Right:";
			this.TopMarginLabel.Location = new System.Drawing.Point( 8, 0x34 );
			this.TopMarginLabel.Name = "TopMarginLabel";
			this.TopMarginLabel.Size = new System.Drawing.Size( 0x40, 0x10 );
			this.TopMarginLabel.TabIndex = 1;
			this.TopMarginLabel.Text = "Top:";
			this.LeftMarginLabel.Location = new System.Drawing.Point( 8, 0x1c );
			this.LeftMarginLabel.Name = "LeftMarginLabel";
			this.LeftMarginLabel.Size = new System.Drawing.Size( 0x40, 0x10 );
			this.LeftMarginLabel.TabIndex = 0;
			this.LeftMarginLabel.Text = "Left:";
			this.LeftMarginUpDown.DecimalPlaces = 2;
			int[] numArray7 = new int[4];
			numArray7[0] = 1;
			numArray7[3] = 0x10000;
			this.LeftMarginUpDown.Increment = new decimal( numArray7 );
			this.LeftMarginUpDown.Location = new System.Drawing.Point( 0x58, 0x18 );
			int[] numArray8 = new int[4];
			numArray8[0] = 0x2710;
			this.LeftMarginUpDown.Maximum = new decimal( numArray8 );
			this.LeftMarginUpDown.Name = "LeftMarginUpDown";
			this.LeftMarginUpDown.Size = new System.Drawing.Size( 0x40, 20 );
			this.LeftMarginUpDown.TabIndex = 11;
			this.LeftMarginUpDown.ThousandsSeparator = true;
			this.LeftMarginUpDown.ValueChanged += new System.EventHandler( this.LeftMarginUpDown_ValueChanged );
			this.LeftMarginUpDown.Leave += new System.EventHandler( this.LeftMarginUpDown_Leave );
			this.SettingsGroupBox.Controls.Add( this.Scale2DObjectsUpDown );
			this.SettingsGroupBox.Controls.Add( this.Scale2DObjectsLabel );
			this.SettingsGroupBox.Controls.Add( this.PrintBackgroundFrameCheckBox );
			this.SettingsGroupBox.Controls.Add( this.QualityScaleUpDown );
			this.SettingsGroupBox.Controls.Add( this.label1 );
			this.SettingsGroupBox.Controls.Add( this.AutomaticQualityScaleCheckBox );
			this.SettingsGroupBox.Controls.Add( this.PrintGrayScaleCheckBox );
			this.SettingsGroupBox.Location = new System.Drawing.Point( 8, 280 );
			this.SettingsGroupBox.Name = "SettingsGroupBox";
			this.SettingsGroupBox.Size = new System.Drawing.Size( 200, 0x80 );
			this.SettingsGroupBox.TabIndex = 7;
			this.SettingsGroupBox.TabStop = false;
			this.SettingsGroupBox.Text = "Settings";
			this.Scale2DObjectsUpDown.DecimalPlaces = 2;
			int[] numArray9 = new int[4];
			numArray9[0] = 1;
			numArray9[3] = 0x10000;
			this.Scale2DObjectsUpDown.Increment = new decimal( numArray9 );
			this.Scale2DObjectsUpDown.Location = new System.Drawing.Point( 0x70, 0x60 );
			int[] numArray10 = new int[4];
			numArray10[0] = 0x3e8;
			this.Scale2DObjectsUpDown.Maximum = new decimal( numArray10 );
			this.Scale2DObjectsUpDown.Name = "Scale2DObjectsUpDown";
			this.Scale2DObjectsUpDown.Size = new System.Drawing.Size( 0x40, 20 );
			this.Scale2DObjectsUpDown.TabIndex = 6;
			this.Scale2DObjectsLabel.Location = new System.Drawing.Point( 8, 100 );
			this.Scale2DObjectsLabel.Name = "Scale2DObjectsLabel";
			this.Scale2DObjectsLabel.Size = new System.Drawing.Size( 0x5b, 0x10 );
			this.Scale2DObjectsLabel.TabIndex = 5;
			this.Scale2DObjectsLabel.Text = "Scale 2d objects:";
			this.PrintBackgroundFrameCheckBox.Location = new System.Drawing.Point( 8, 0x20 );
			this.PrintBackgroundFrameCheckBox.Name = "PrintBackgroundFrameCheckBox";
			this.PrintBackgroundFrameCheckBox.Size = new System.Drawing.Size( 0xa8, 0x10 );
			this.PrintBackgroundFrameCheckBox.TabIndex = 4;
			this.PrintBackgroundFrameCheckBox.Text = "Print background frame";
			this.PrintBackgroundFrameCheckBox.CheckedChanged += new System.EventHandler( this.PrintBackgroundFrameCheckBox_CheckedChanged );
			this.QualityScaleUpDown.DecimalPlaces = 2;
			int[] numArray11 = new int[4];
			numArray11[0] = 1;
			numArray11[3] = 0x10000;
			this.QualityScaleUpDown.Increment = new decimal( numArray11 );
			this.QualityScaleUpDown.Location = new System.Drawing.Point( 0x70, 0x48 );
			int[] numArray12 = new int[4];
			numArray12[0] = 0x3e8;
			this.QualityScaleUpDown.Maximum = new decimal( numArray12 );
			this.QualityScaleUpDown.Name = "QualityScaleUpDown";
			this.QualityScaleUpDown.Size = new System.Drawing.Size( 0x40, 20 );
			this.QualityScaleUpDown.TabIndex = 3;
			this.label1.Location = new System.Drawing.Point( 8, 0x4c );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 0x58, 0x10 );
			this.label1.TabIndex = 2;
			this.label1.Text = "Quality scale:";
			this.AutomaticQualityScaleCheckBox.Location = new System.Drawing.Point( 8, 0x30 );
			this.AutomaticQualityScaleCheckBox.Name = "AutomaticQualityScaleCheckBox";
			this.AutomaticQualityScaleCheckBox.Size = new System.Drawing.Size( 0xb8, 0x10 );
			this.AutomaticQualityScaleCheckBox.TabIndex = 1;
			this.AutomaticQualityScaleCheckBox.Text = "Automatic quality  scale";
			this.AutomaticQualityScaleCheckBox.CheckedChanged += new System.EventHandler( this.AutomaticQualityScaleCheckBox_CheckedChanged );
			this.PrintGrayScaleCheckBox.Location = new System.Drawing.Point( 8, 0x10 );
			this.PrintGrayScaleCheckBox.Name = "PrintGrayScaleCheckBox";
			this.PrintGrayScaleCheckBox.Size = new System.Drawing.Size( 160, 0x10 );
			this.PrintGrayScaleCheckBox.TabIndex = 0;
			this.PrintGrayScaleCheckBox.Text = "Print grayscale";
			this.PrintGrayScaleCheckBox.CheckedChanged += new System.EventHandler( this.PrintGrayScaleCheckBox_CheckedChanged );
			this.CloseButton.Location = new System.Drawing.Point( 0x1dd, 0x1c0 );
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.TabIndex = 9;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler( this.CloseButton_Click );
			this.PrintButton.Location = new System.Drawing.Point( 390, 0x1c0 );
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size( 80, 0x17 );
			this.PrintButton.TabIndex = 10;
			this.PrintButton.Text = "Print";
			this.PrintButton.Click += new System.EventHandler( this.PrintButton_Click );
			this.UpdatePreviewChartBitmapButton.Location = new System.Drawing.Point( 8, 0x1a0 );
			this.UpdatePreviewChartBitmapButton.Name = "UpdatePreviewChartBitmapButton";
			this.UpdatePreviewChartBitmapButton.Size = new System.Drawing.Size( 200, 0x17 );
			this.UpdatePreviewChartBitmapButton.TabIndex = 12;
			this.UpdatePreviewChartBitmapButton.Text = "Update preview chart";
			this.UpdatePreviewChartBitmapButton.Click += new System.EventHandler( this.UpdatePreviewChartBitmapButton_Click );
			this.CopiesLabel.Location = new System.Drawing.Point( 440, 13 );
			this.CopiesLabel.Name = "CopiesLabel";
			this.CopiesLabel.Size = new System.Drawing.Size( 0x30, 0x10 );
			this.CopiesLabel.TabIndex = 13;
			this.CopiesLabel.Text = "Copies:";
			this.CopiesUpDown.Location = new System.Drawing.Point( 0x1f0, 9 );
			int[] numArray13 = new int[4];
			numArray13[0] = 0xff;
			this.CopiesUpDown.Maximum = new decimal( numArray13 );
			int[] numArray14 = new int[4];
			numArray14[0] = 1;
			this.CopiesUpDown.Minimum = new decimal( numArray14 );
			this.CopiesUpDown.Name = "CopiesUpDown";
			this.CopiesUpDown.Size = new System.Drawing.Size( 0x38, 20 );
			this.CopiesUpDown.TabIndex = 14;
			int[] numArray15 = new int[4];
			numArray15[0] = 1;
			this.CopiesUpDown.Value = new decimal( numArray15 );
            this.PrintPreviewControl.Location = new System.Drawing.Point(0xd9, 0x29);
            this.PrintPreviewControl.Name = "PrintPreviewControl";
            this.PrintPreviewControl.Size = new System.Drawing.Size(330, 394);
            this.PrintPreviewControl.TabIndex = 15;
			base.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			base.ClientSize = new System.Drawing.Size( 560, 0x1dd );
            this.Controls.Add(this.PrintPreviewControl);
			base.Controls.Add( this.CopiesUpDown );
			base.Controls.Add( this.CopiesLabel );
			base.Controls.Add( this.UpdatePreviewChartBitmapButton );
			base.Controls.Add( this.PrintButton );
			base.Controls.Add( this.CloseButton );
			base.Controls.Add( this.SettingsGroupBox );
			base.Controls.Add( this.MarginsGroupBox );
			base.Controls.Add( this.PaperOrientationCombo );
			base.Controls.Add( this.OrientationCombo );
			base.Controls.Add( this.InstalledPrintersLabel );
			base.Controls.Add( this.InstalledPrintersCombo );
			base.Controls.Add( this.PaperGroupBox );
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "PrintManagerDialog";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Chart Print Manager";
			base.Load += new System.EventHandler( this.PrintManagerDialog_Load );
			this.PaperGroupBox.ResumeLayout( false );
			this.MarginsGroupBox.ResumeLayout( false );
			this.BottomMarginUpDown.EndInit();
			this.RightMarginUpDown.EndInit();
			this.TopMarginUpDown.EndInit();
			this.LeftMarginUpDown.EndInit();
			this.SettingsGroupBox.ResumeLayout( false );
			this.Scale2DObjectsUpDown.EndInit();
			this.QualityScaleUpDown.EndInit();
			this.CopiesUpDown.EndInit();
			base.ResumeLayout( false );
		}

		private void InstalledPrintersCombo_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Reloads the paper sizes, sources, orientation and margins for the newly selected
			// printer.
			this.UpdatePrinterDependentSettings();
		}

		private void LeftMarginUpDown_Leave( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void LeftMarginUpDown_ValueChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void PaperOrientationCombo_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void PaperSizesCombo_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void PrintBackgroundFrameCheckBox_CheckedChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void PrintButton_Click( object sender, System.EventArgs e )
		{
			// The current control values must be pushed into the manager before printing, or Print
			// would use stale settings.
			this.UpdatePrintManager();
			try
			{
				m_PrintManager.Print();
			}
			catch (System.Exception exception)
			{
				// The failure is shown to the user and not rethrown, so the dialog stays open.
				MessageBox.Show( this, "An error occured while printing the document. The error message returned by the printer is:" + "\n\n" + exception.Message, "Print error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		private void PrintGrayScaleCheckBox_CheckedChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void PrintManagerDialog_Load( object sender, System.EventArgs e )
		{
			ArrayList listPrinters = new ArrayList();

			// Index 0 means Portrait and index 1 Landscape; UpdatePrintManager and
			// UpdatePrinterDependentSettings rely on this order.
			this.PaperOrientationCombo.Items.Add( "Portrait" );
			this.PaperOrientationCombo.Items.Add( "Landscape" );
			// Each value must lie within the control's Minimum and Maximum, or the assignment
			// throws ArgumentOutOfRangeException.
			this.QualityScaleUpDown.Value = (decimal)m_PrintManager.QualityScale;
			this.Scale2DObjectsUpDown.Value = (decimal)m_PrintManager.Scale2DObjects;
			this.AutomaticQualityScaleCheckBox.Checked = m_PrintManager.AutomaticQualityScale;
			this.PrintGrayScaleCheckBox.Checked = m_PrintManager.PrintGrayScale;
			this.PrintBackgroundFrameCheckBox.Checked = m_PrintManager.PrintBackgroundFrame;

			// The list is filled with the printer names, and the returned index picks the entry to
			// select; -1 falls back to the first entry.
			int i = m_PrintManager.EnumerateInstalledPrinters( listPrinters );

			if( listPrinters.Count == 0 )
			{				
				this.InstalledPrintersCombo.Items.Add( "No printers installed." );
				this.InstalledPrintersCombo.SelectedIndex = 0;

				// Only the top-level controls are disabled; the controls inside a group box are
				// disabled with their box.
				foreach( Control control in this.Controls )
				{
					if( control != CloseButton )
						control.Enabled = false;
				}
			}
			else
			{
				foreach( string printer in listPrinters )
					this.InstalledPrintersCombo.Items.Add( printer );

				if( i != -1 )
					this.InstalledPrintersCombo.SelectedIndex = i;
				else
					this.InstalledPrintersCombo.SelectedIndex = 0;

				// Setting SelectedIndex above already raised SelectedIndexChanged while the flag
				// was false, which did nothing, so the reload must be run explicitly here.
				m_bUpdatePrintPreview = true;

				this.UpdatePrinterDependentSettings();
				// UpdatePrinterDependentSettings has already rendered once, so this renders the
				// chart a second time.
				this.UpdatePrintPreview(true);
			}

		}

		private void RightMarginUpDown_Leave( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void RightMarginUpDown_ValueChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void TopMarginUpDown_Leave( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void TopMarginUpDown_ValueChanged( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( false );
		}

		private void UpdatePreviewChartBitmapButton_Click( object sender, System.EventArgs e )
		{
			this.UpdatePrintPreview( true );
		}

		protected void UpdatePrinterDependentSettings()
		{
			if( m_bUpdatePrintPreview )
			{
				using (PrintDocument pdoc = new PrintDocument())
				{
					// Cleared so that the orientation, paper and margin assignments below don't
					// each trigger UpdatePrintPreview; one refresh follows at the end.
					m_bUpdatePrintPreview = false;
					// Naming the printer makes DefaultPageSettings, PaperSizes and PaperSources
					// below reflect that printer.
					pdoc.PrinterSettings.PrinterName = (string)this.InstalledPrintersCombo.Items[this.InstalledPrintersCombo.SelectedIndex];

					if( pdoc.DefaultPageSettings.Landscape )
						this.PaperOrientationCombo.SelectedIndex = 1;
					else
						this.PaperOrientationCombo.SelectedIndex = 0;

					this.PaperSizesCombo.Items.Clear();
					foreach( PaperSize paperSize in pdoc.PrinterSettings.PaperSizes )
						PaperSizesCombo.Items.Add( paperSize.PaperName );
					if( this.PaperSizesCombo.Items.Count != 0 )
						this.PaperSizesCombo.SelectedIndex = Math.Max( 0, this.PaperSizesCombo.Items.IndexOf( pdoc.DefaultPageSettings.PaperSize.PaperName ) );

					this.PaperSourcesCombo.Items.Clear();
					foreach( PaperSource source in pdoc.PrinterSettings.PaperSources )
						PaperSourcesCombo.Items.Add( source.SourceName );
					if( this.PaperSourcesCombo.Items.Count != 0 )
						this.PaperSourcesCombo.SelectedIndex = 0;

					// Margins are in hundredths of an inch; a left margin of 75 becomes 0.75 here.
					// The result must fit the up-down range, or the assignment throws.
					this.LeftMarginUpDown.Value = (decimal)( pdoc.PrinterSettings.DefaultPageSettings.Margins.Left / 100f );
					this.RightMarginUpDown.Value = (decimal)( pdoc.PrinterSettings.DefaultPageSettings.Margins.Right / 100f );
					this.TopMarginUpDown.Value = (decimal)( pdoc.PrinterSettings.DefaultPageSettings.Margins.Top / 100f );
					this.BottomMarginUpDown.Value = (decimal)( pdoc.PrinterSettings.DefaultPageSettings.Margins.Bottom / 100f );

					m_bUpdatePrintPreview = true;
					this.UpdatePrintPreview( true );
				}
			}
		}

		protected void UpdatePrintManager()
		{
			m_PrintManager.PrinterName = this.InstalledPrintersCombo.SelectedItem.ToString();
			m_PrintManager.Copies = (short)this.CopiesUpDown.Value;
            // The index follows the Portrait/Landscape order added in Load.
            if (this.PaperOrientationCombo.SelectedIndex == 0)
                m_PrintManager.Landscape = false;
            else
                m_PrintManager.Landscape = true;
            // Converts inches back to hundredths, for example 0.75 * 100 = 75; the int cast drops
            // any fractional remainder.
            m_PrintManager.Margins = new Margins((int)((float)this.LeftMarginUpDown.Value * 100), (int)((float)this.RightMarginUpDown.Value * 100), (int)((float)this.TopMarginUpDown.Value * 100), (int)((float)this.BottomMarginUpDown.Value * 100));
            m_PrintManager.PaperSize = this.PaperSizesCombo.SelectedItem.ToString();
            // A queue may list no paper sources (CUPS-PDF): the printer's default source is then kept.
            m_PrintManager.PaperSource = Convert.ToString(this.PaperSourcesCombo.SelectedItem);
			m_PrintManager.AutomaticQualityScale = this.AutomaticQualityScaleCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
            m_PrintManager.QualityScale = (float)this.QualityScaleUpDown.Value;
			m_PrintManager.Scale2DObjects = (float)this.Scale2DObjectsUpDown.Value;
			m_PrintManager.PrintGrayScale = this.PrintGrayScaleCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
			m_PrintManager.PrintBackgroundFrame = this.PrintBackgroundFrameCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
		}

		protected void UpdatePrintPreview( bool bUpdatePreviewChart )
		{
			// Skipped while controls are being filled programmatically, so none of the handlers
			// that call this do anything then.
			if( m_bUpdatePrintPreview == true )
			{
				// The preview is built from the manager, so it must first receive the current
				// control values.
				this.UpdatePrintManager();

				Bitmap ChartBitmap = null;
                PrintDocument pdoc = m_PrintManager.GetPrintDocument();

                // When the chosen printer's settings are not valid, the preview is left unchanged.
                if( pdoc.PrinterSettings.IsValid )
				{
					if( bUpdatePreviewChart )
					{
                        // Rendering the chart happens only when requested, because the layout-only
                        // callers pass false; in that case ChartBitmap stays null.
                        ChartBitmap = m_PrintManager.RenderToBitmap(pdoc);
					}

					this.PrintPreviewControl.SetPrintInfo( pdoc, ChartBitmap);
				}
				
			}
		}
	}
}
