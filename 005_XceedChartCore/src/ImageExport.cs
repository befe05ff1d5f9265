namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Design;

	using System.IO;

	using Xceed.Chart.GraphicsCore.SVG;
	using System.Runtime.InteropServices;
	using Xceed.Chart.Utilities.Compression;

	/// <summary>
	/// AutoDual exposes the public members to COM through a generated dual interface, so adding,
	/// removing or reordering public members changes that interface for COM callers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Editor( typeof(ImageExportTypeEditor), typeof(UITypeEditor) )]
	public class ImageExport
	{
		/// <summary>
		/// Internal rather than private so ImageExportTypeEditor can hand the same control to the
		/// dialog.
		/// </summary>
		internal ChartControlBase m_BaseControl;

		public ImageExport(ChartControlBase baseControl)
		{
			m_BaseControl = baseControl;
		}

		public void CopyToClipboard(PixelFormat pixelFormat, bool grayscale)
		{
			// Uses the current render surface size, so the copy matches what the control shows.
			Size size = m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
			CopyToClipboard(size, pixelFormat, grayscale);
		}

		public void CopyToClipboard(Size dimensions, PixelFormat pixelFormat, bool grayscale)
		{
			Bitmap bitmap = new Bitmap(dimensions.Width, dimensions.Height, pixelFormat);

			if(grayscale)
				RenderToBitmapGrayScale(bitmap);
			else
				RenderToBitmap(bitmap);

           // Passing true keeps the data on the clipboard after this process exits; the bitmap is
           // disposed right after the call.
           System.Windows.Forms.Clipboard.SetDataObject(bitmap, true);
				
			bitmap.Dispose();
		}

		/// <summary>
		/// Returns null when no installed encoder has the given MIME type.
		/// </summary>
		protected ImageCodecInfo GetImageCodecInfo(string sMimeType)
		{
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			foreach(ImageCodecInfo ici in encoders)
			{
				if(ici.MimeType == sMimeType)
					return ici;
			}
			return null;
		}

		/// <summary>
		/// Render the current scene into a SVGDocument
		/// </summary>
		/// <param name="dimensions">Maximum size of the document in output</param>
		/// <param name="svgRenderSettings">Settings used to render the document</param>
		/// <returns>Returns a string including the full SVG document as rendered in output</returns>
		public string RenderSVGDocument(Size dimensions, SVGRenderSettings svgRenderSettings)
		{
			return m_BaseControl.m_ChartControlScene.RenderSVGDocument(dimensions, svgRenderSettings);
		}

		/// <summary>
		/// Render the current scene into the bitmap
		/// </summary>
		/// <param name="bitmap"></param>
		public void RenderToBitmap(Bitmap bitmap)
		{
			// The control is repainted after every off-screen render.
			m_BaseControl.m_ChartControlScene.RenderToBitmap(bitmap);
			m_BaseControl.Refresh();
		}

		/// <summary>
		/// Render the current scene into the bitmap in grayscale
		/// </summary>
		/// <param name="bitmap"></param>
		public void RenderToBitmapGrayScale(Bitmap bitmap)
		{
			m_BaseControl.m_ChartControlScene.RenderToGrayBitmap(bitmap);
			m_BaseControl.Refresh();
		}

		/// <summary>
		/// Render the current scene into the bitmap
		/// </summary>
		/// <param name="nWidth"></param>
		/// <param name="nHeight"></param>
		/// <param name="nBitsPerPixel"></param>
		/// <param name="hBitmap"></param>
		public void RenderToHBitmap(int nWidth, int nHeight, int nBitsPerPixel, ref int hBitmap)
		{
			// The handle is set before validation, so an invalid depth still leaves this value in
			// the ref argument.
			hBitmap = 1;
			if((nBitsPerPixel != 8) && (nBitsPerPixel != 16) && (nBitsPerPixel != 24) && (nBitsPerPixel != 32) && (nBitsPerPixel != 48))
				throw new ArgumentException("Valid values are 8, 16, 24, 32 and 48", "nBitsPerPixel");
			
			// Only a default; every depth accepted by the check above overwrites it in the switch.
			PixelFormat pixelFormat = PixelFormat.Format24bppRgb;
			switch (nBitsPerPixel)
			{
				case 24:pixelFormat = PixelFormat.Format24bppRgb;
					break;
				case 32:pixelFormat = PixelFormat.Format32bppRgb;
					break;
				case 48:pixelFormat = PixelFormat.Format48bppRgb;
					break;
				case 8:pixelFormat = PixelFormat.Format8bppIndexed;
					break;
				case 16:pixelFormat = PixelFormat.Format16bppRgb565;
					break;
			}
			
			Bitmap bitmap = new Bitmap(nWidth, nHeight, pixelFormat);
			m_BaseControl.m_ChartControlScene.RenderToBitmapAndLeaveSurface(bitmap);
			// GetHbitmap creates a separate GDI bitmap that outlives the Bitmap disposed below;
			// the caller owns the handle and must release it.
			hBitmap = bitmap.GetHbitmap().ToInt32();
			bitmap.Dispose();
			m_BaseControl.Refresh();
			System.GC.Collect();
		}

		public void SaveToImageFile(string fileName, PixelFormat pixelFormat, ImageFormat imageFormat, int quality, bool grayscale)
		{
			Size size = m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;

			SaveToImageFile(fileName, size, pixelFormat, imageFormat, quality, grayscale);
		}

		public void SaveToImageFile(string fileName, Size dimensions, PixelFormat pixelFormat, ImageFormat imageFormat, int quality, bool grayscale)
		{
			// A zero or negative dimension makes the Bitmap constructor throw before anything is
			// rendered.
			Bitmap bitmap = new Bitmap(dimensions.Width, dimensions.Height, pixelFormat);
									  
			if(grayscale)
				RenderToBitmapGrayScale(bitmap);
			else
				RenderToBitmap(bitmap);

			// GDI+ under Mono encodes a 16 bpp bitmap right only as BMP, so the file is written from
			// a 32 bpp copy of its (16 bit) colours.
			if(Image.GetPixelFormatSize(pixelFormat) == 16)
			{
				Bitmap copy = new Bitmap(dimensions.Width, dimensions.Height, PixelFormat.Format32bppArgb);
				Xceed.Chart.Graphics2D.GraphicsDeviceGDI.CopyPixels(bitmap, copy);
				bitmap.Dispose();
				bitmap = copy;
			}

			// Only JPEG takes the quality setting (0 to 100); other formats use the default
			// encoder and ignore it.
			if(imageFormat.Equals(ImageFormat.Jpeg))
			{
				EncoderParameters encoderParameters = new EncoderParameters(1);
				EncoderParameter encoderParameter = new EncoderParameter(Encoder.Quality, (long)quality);
				encoderParameters.Param[0] = encoderParameter;
				bitmap.Save(fileName, GetImageCodecInfo("image/jpeg"), encoderParameters);
			}
			else
				bitmap.Save(fileName, imageFormat);

			bitmap.Dispose();
		}

		/// <summary>
		/// Save the current scene (Chart) into a SVG Document file
		/// </summary>
		/// <param name="fileName">Name of the file to write</param>
		/// <param name="dimensions">Size of the file saved</param>
		/// <param name="compress">Compress the file or not</param>
		/// <param name="svgRenderSettings">Settings used to render the document</param>
		public void SaveToSVGFile(string fileName, Size dimensions, bool compress, SVGRenderSettings svgRenderSettings)
		{
			// Render the current scene into the document on memory
			string sSVGDocument = m_BaseControl.m_ChartControlScene.RenderSVGDocument(dimensions, svgRenderSettings);

			if(compress == true)
			{// If should be compressed
				// FileMode.Create overwrites an existing file.
				FileStream fs = new FileStream(fileName, FileMode.Create);

				// Create Compressed Stream
				Stream stream = Deflate.GetGZipCompressStreamFromStream(fs);
				
				// Create Binary Writer
				BinaryWriter streamWriter = new BinaryWriter(stream);
				// BinaryWriter encodes these chars with its default UTF-8 encoding, without a
				// length prefix.
				char[] exportedChar = sSVGDocument.ToCharArray(0, sSVGDocument.Length);
				
				// Write information on the Binary Writer
				streamWriter.Write(exportedChar);

				stream.Close();
			}
			else
			{// If not compressed
				// CreateText writes UTF-8 and overwrites an existing file.
				StreamWriter streamWriter = File.CreateText(fileName);
				streamWriter.Write(sSVGDocument);
				streamWriter.Close();
			}
		}

		public void ShowDialog()
		{
			ImageExportDialog dialog = new ImageExportDialog(this, m_BaseControl);
			dialog.ShowDialog();
		}
	}
}
