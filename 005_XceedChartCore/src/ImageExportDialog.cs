/*
 * A modal form that collects size, pixel depth, image format, JPEG quality and grayscale choices
 * and hands them to the ImageExport it was given, which renders the chart to the clipboard or to
 * an image file. On load it fills the size boxes from the chart's render surface, ticks "use
 * control dimensions", and selects 32 bpp and BMP. The Get helpers turn combo box indexes into
 * GDI+ values, so their case order must match the item lists built in InitializeComponent.
 * Exceptions from either export are caught and shown in a message box.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Windows.Forms;

	[
	EditorBrowsable(EditorBrowsableState.Never)
	]
	internal class ImageExportDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox BitsPerPixelComboBox;
		private System.Windows.Forms.Button CloseButton;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button CopyToClipboardButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.NumericUpDown HeightUpDown;
		private System.Windows.Forms.ComboBox ImageFormatComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private ChartControlBase m_BaseControl;
		private ImageExport m_ImageExport;
		private System.Windows.Forms.NumericUpDown QualityNumericUpDown;
		private System.Windows.Forms.CheckBox RenderGrayScaleCheckBox;
		private System.Windows.Forms.Button SaveToFileButton;
		private System.Windows.Forms.CheckBox UseControlDimensionsCheckBox;
		private System.Windows.Forms.NumericUpDown WidthUpDown;

		public ImageExportDialog(ImageExport imageExport, ChartControlBase baseControl)
		{
			InitializeComponent();

			m_BaseControl = baseControl;
			m_ImageExport = imageExport;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void CopyToClipboardButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_ImageExport.CopyToClipboard(GetImageDimensions(), GetPixelFormat(), RenderGrayScaleCheckBox.Checked);
			}
			catch(Exception exception)
			{
				MessageBox.Show(exception.Message);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The chosen format's pair comes first and always ends with a pipe so the "All Files" pair
		/// can follow; for example, index 5 gives "JPEG Files (*.jpg)|*.jpg|All Files (*.*)|*.*",
		/// and no selection gives only the "All Files" pair.
		/// </summary>
		private string GetFilterFormat()
		{
			string format = "";

			switch (this.ImageFormatComboBox.SelectedIndex)
			{
				case 0:format = "Bitmap Files (*.bmp)|*.bmp|";
					break;
				case 1:format = "EMF Files (*.emf)|*.emf|";
					break;
				case 2:format = "Exif Files (*.exif)|*.exif|";
					break;
				case 3:format = "Gif Files (.gif)|*.gif|";
					break;
				case 4:format = "Icon Files (*.ico)|*.ico|";
					break;
				case 5:format = "JPEG Files (*.jpg)|*.jpg|";
					break;
				case 6:format = "PNG Files (.png)|*.png|";
					break;
				case 7:format = "Tiff Files (*.tif)|*.tif|";
					break;
				case 8:format = "Windows Metafiles (*.wmf)|*.wmf|";
					break;
			}

			return(format+"All Files (*.*)|*.*");
		}

		/// <summary>
		/// When the box is checked, the up-down values are ignored and the export matches the
		/// chart's current surface; otherwise width and height are capped at 10000 by the controls'
		/// Maximum.
		/// </summary>
		private Size GetImageDimensions()
		{
			if(this.UseControlDimensionsCheckBox.Checked)
				return m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
			else
				return new Size((int)this.WidthUpDown.Value, (int)this.HeightUpDown.Value);
		}

		/// <summary>
		/// The case order follows the ImageFormatComboBox items; an index of -1 (no selection)
		/// falls back to Bmp.
		/// </summary>
		private System.Drawing.Imaging.ImageFormat GetImageFormat()
		{
			ImageFormat format = ImageFormat.Bmp;

			switch (this.ImageFormatComboBox.SelectedIndex)
			{
				case 0:return ImageFormat.Bmp;
				case 1:return ImageFormat.Emf;
				case 2: return ImageFormat.Exif;
				case 3:return ImageFormat.Gif;
				case 4:return ImageFormat.Icon;
				case 5:return ImageFormat.Jpeg;
				case 6:return ImageFormat.Png;
				case 7:return ImageFormat.Tiff;
				case 8:return ImageFormat.Wmf;
			}

			return format;
		}

		/// <summary>
		/// Indexes 0 to 2 match the "16 bpp", "24 bpp" and "32 bpp" items; 32 bpp maps to a format
		/// with alpha. No selection gives 24 bpp.
		/// </summary>
		private System.Drawing.Imaging.PixelFormat GetPixelFormat()
		{
			PixelFormat format = PixelFormat.Format24bppRgb;

			switch (this.BitsPerPixelComboBox.SelectedIndex)
			{
				case 0:return PixelFormat.Format16bppRgb565;
				case 1:return PixelFormat.Format24bppRgb;
				case 2:return PixelFormat.Format32bppArgb;
			}

			return format;
		}

		/// <summary>
		/// The size boxes are filled before the checkbox state is applied, and calling the handler
		/// directly makes their Enabled state match the checkbox. Selecting format index 0 raises
		/// SelectedIndexChanged, which disables the quality box because BMP is not JPEG.
		/// </summary>
		private void ImageExportDialog_Load(object sender, System.EventArgs e)
		{
			Size imageDimensions = m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;

			this.WidthUpDown.Value = imageDimensions.Width;
			this.HeightUpDown.Value = imageDimensions.Height;
			this.UseControlDimensionsCheckBox.Checked = true;
			this.UseControlDimensionsCheckBox_CheckedChanged(null, null);
			this.QualityNumericUpDown.Value = 100;
			this.BitsPerPixelComboBox.SelectedIndex = 2;
			this.ImageFormatComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Only JPEG uses the quality value, because SaveToImageFile passes it to the encoder only
		/// for that format.
		/// </summary>
		private void ImageFormatComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool enableQuality = GetImageFormat().Equals(ImageFormat.Jpeg);
			this.QualityNumericUpDown.Enabled = enableQuality;
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageExportDialog));
			this.CloseButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.BitsPerPixelComboBox = new System.Windows.Forms.ComboBox();
			this.UseControlDimensionsCheckBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.WidthUpDown = new System.Windows.Forms.NumericUpDown();
			this.HeightUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.QualityNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.RenderGrayScaleCheckBox = new System.Windows.Forms.CheckBox();
			this.ImageFormatComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.CopyToClipboardButton = new System.Windows.Forms.Button();
			this.SaveToFileButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.WidthUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeightUpDown)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QualityNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(221, 262);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.TabIndex = 0;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 17);
			this.label1.TabIndex = 1;
			this.label1.Text = "Bits per pixel:";
			// 
			// BitsPerPixelComboBox
			// 
			this.BitsPerPixelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BitsPerPixelComboBox.Items.AddRange(new object[] {
																	  "16 bpp",
																	  "24 bpp",
																	  "32 bpp"});
			this.BitsPerPixelComboBox.Location = new System.Drawing.Point(87, 17);
			this.BitsPerPixelComboBox.Name = "BitsPerPixelComboBox";
			this.BitsPerPixelComboBox.Size = new System.Drawing.Size(96, 21);
			this.BitsPerPixelComboBox.TabIndex = 2;
			// 
			// UseControlDimensionsCheckBox
			// 
			this.UseControlDimensionsCheckBox.Location = new System.Drawing.Point(7, 17);
			this.UseControlDimensionsCheckBox.Name = "UseControlDimensionsCheckBox";
			this.UseControlDimensionsCheckBox.Size = new System.Drawing.Size(141, 19);
			this.UseControlDimensionsCheckBox.TabIndex = 3;
			this.UseControlDimensionsCheckBox.Text = "Use control dimensions";
			this.UseControlDimensionsCheckBox.CheckedChanged += new System.EventHandler(this.UseControlDimensionsCheckBox_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(164, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 17);
			this.label2.TabIndex = 4;
			this.label2.Text = "Width:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(164, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 17);
			this.label3.TabIndex = 5;
			this.label3.Text = "Height:";
			// 
			// WidthUpDown
			// 
			this.WidthUpDown.Location = new System.Drawing.Point(226, 16);
			this.WidthUpDown.Maximum = new System.Decimal(new int[] {
																		10000,
																		0,
																		0,
																		0});
			this.WidthUpDown.Name = "WidthUpDown";
			this.WidthUpDown.Size = new System.Drawing.Size(59, 20);
			this.WidthUpDown.TabIndex = 6;
			// 
			// HeightUpDown
			// 
			this.HeightUpDown.Location = new System.Drawing.Point(226, 43);
			this.HeightUpDown.Maximum = new System.Decimal(new int[] {
																		 10000,
																		 0,
																		 0,
																		 0});
			this.HeightUpDown.Name = "HeightUpDown";
			this.HeightUpDown.Size = new System.Drawing.Size(59, 20);
			this.HeightUpDown.TabIndex = 7;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.UseControlDimensionsCheckBox);
			this.groupBox1.Controls.Add(this.WidthUpDown);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.HeightUpDown);
			this.groupBox1.Location = new System.Drawing.Point(4, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(292, 71);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Size";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.QualityNumericUpDown);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.RenderGrayScaleCheckBox);
			this.groupBox2.Controls.Add(this.ImageFormatComboBox);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.BitsPerPixelComboBox);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(4, 75);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(292, 121);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Options";
			// 
			// QualityNumericUpDown
			// 
			this.QualityNumericUpDown.Location = new System.Drawing.Point(87, 69);
			this.QualityNumericUpDown.Name = "QualityNumericUpDown";
			this.QualityNumericUpDown.Size = new System.Drawing.Size(61, 20);
			this.QualityNumericUpDown.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 17);
			this.label5.TabIndex = 6;
			this.label5.Text = "Quality (JPEG):";
			// 
			// RenderGrayScaleCheckBox
			// 
			this.RenderGrayScaleCheckBox.Location = new System.Drawing.Point(87, 95);
			this.RenderGrayScaleCheckBox.Name = "RenderGrayScaleCheckBox";
			this.RenderGrayScaleCheckBox.Size = new System.Drawing.Size(120, 19);
			this.RenderGrayScaleCheckBox.TabIndex = 5;
			this.RenderGrayScaleCheckBox.Text = "Render grayscale";
			// 
			// ImageFormatComboBox
			// 
			this.ImageFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ImageFormatComboBox.Items.AddRange(new object[] {
																	 "BMP - Windows Bitmap",
																	 "EMF - Enhanced Windows metafile",
																	 "Exif - Exchangeable Image File",
																	 "GIF - Graphics Interchange Forma",
																	 "ICO - Windows icon image format",
																	 "JPEG - Joint Photographic Experts Group",
																	 "PNG - Portable Network Graphics",
																	 "TIFF - Tag Image File Format",
																	 "WMF - Windows metafile"});
			this.ImageFormatComboBox.Location = new System.Drawing.Point(87, 42);
			this.ImageFormatComboBox.Name = "ImageFormatComboBox";
			this.ImageFormatComboBox.Size = new System.Drawing.Size(197, 21);
			this.ImageFormatComboBox.TabIndex = 4;
			this.ImageFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.ImageFormatComboBox_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 46);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 17);
			this.label4.TabIndex = 3;
			this.label4.Text = "Image format:";
			// 
			// CopyToClipboardButton
			// 
			this.CopyToClipboardButton.Location = new System.Drawing.Point(4, 204);
			this.CopyToClipboardButton.Name = "CopyToClipboardButton";
			this.CopyToClipboardButton.Size = new System.Drawing.Size(292, 23);
			this.CopyToClipboardButton.TabIndex = 10;
			this.CopyToClipboardButton.Text = "Copy to clipboard";
			this.CopyToClipboardButton.Click += new System.EventHandler(this.CopyToClipboardButton_Click);
			// 
			// SaveToFileButton
			// 
			this.SaveToFileButton.Location = new System.Drawing.Point(4, 233);
			this.SaveToFileButton.Name = "SaveToFileButton";
			this.SaveToFileButton.Size = new System.Drawing.Size(292, 23);
			this.SaveToFileButton.TabIndex = 11;
			this.SaveToFileButton.Text = "Save to File...";
			this.SaveToFileButton.Click += new System.EventHandler(this.SaveToFileButton_Click);
			// 
			// ImageExportDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(303, 288);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.CopyToClipboardButton);
			this.Controls.Add(this.SaveToFileButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageExportDialog";
			this.Text = "Chart Image Export";
			this.Load += new System.EventHandler(this.ImageExportDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.WidthUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeightUpDown)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.QualityNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The filter follows the current format choice, but the encoding comes from the combo box,
		/// not from the extension the user types. Cancelling the dialog writes nothing.
		/// </summary>
		private void SaveToFileButton_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = GetFilterFormat();

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{					
					m_ImageExport.SaveToImageFile(saveFileDialog.FileName, GetImageDimensions(), GetPixelFormat(), GetImageFormat(), (int)QualityNumericUpDown.Value, RenderGrayScaleCheckBox.Checked);
				}
				catch(Exception exception)
				{
					MessageBox.Show(exception.Message);
				}
			}
		}

		/// <summary>
		/// Width and height are editable only while the control's own dimensions are not in use.
		/// </summary>
		private void UseControlDimensionsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			bool	enabled = !UseControlDimensionsCheckBox.Checked;

			WidthUpDown.Enabled = enabled;
			HeightUpDown.Enabled = enabled;
		}
	}
}
