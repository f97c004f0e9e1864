using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

namespace Ralmetra
{
    /// <summary>
    /// Prints each page into a bitmap of the page size (hundredths of an inch) times scale, on
    /// white, and saves it as an image file. The first page goes to fileName with the format's
    /// extension, which is added unless fileName already ends with one of them; page n of a longer
    /// document goes to "name - Page n" with the same extension. quality is the JPEG quality
    /// (0..100) and is ignored for other formats.
    /// </summary>
    public class PrintControllerFile : PrintController
    {
        private readonly ImageFormat format;
        private readonly float scale;
        private readonly long quality;
        private readonly string baseName;
        private readonly string extension;
        private readonly ImageCodecInfo codec;
        private Bitmap page;
        private Graphics graphics;
        private int pageNumber;

        public PrintControllerFile(ImageFormat format, float scale, long quality, string fileName)
        {
            this.format = format;
            this.scale = scale;
            this.quality = quality;
            foreach (ImageCodecInfo c in ImageCodecInfo.GetImageEncoders())
            {
                if (c.FormatID == format.Guid) codec = c;
            }
            // FilenameExtension reads like "*.JPG;*.JPEG;*.JPE;*.JFIF"; the first one is used
            // when the name has none of them.
            string[] extensions = codec.FilenameExtension.ToLowerInvariant().Replace("*", "").Split(';');
            extension = extensions[0];
            baseName = fileName;
            foreach (string e in extensions)
            {
                if (fileName.EndsWith(e, StringComparison.OrdinalIgnoreCase))
                {
                    extension = Path.GetExtension(fileName);
                    baseName = fileName.Substring(0, fileName.Length - e.Length);
                }
            }
        }

        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            base.OnStartPrint(document, e);
            pageNumber = 0;
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            // Mono leaves PageBounds upright for a landscape page, so the image takes the
            // orientation from the page settings.
            Size size = e.PageSettings.Landscape == (e.PageBounds.Width > e.PageBounds.Height) ? e.PageBounds.Size : new Size(e.PageBounds.Height, e.PageBounds.Width);
            page = new Bitmap((int)Math.Ceiling(size.Width * scale), (int)Math.Ceiling(size.Height * scale));
            // At 100 dpi one pixel is the printer's default unit of 1/100 inch, and the scale
            // transform then enlarges everything, text included, to the bitmap size. Pages that
            // switch to other units (such as GraphicsUnit.Document) convert through this dpi too.
            page.SetResolution(100, 100);
            graphics = Graphics.FromImage(page);
            graphics.Clear(Color.White);
            graphics.ScaleTransform(scale, scale);
            return graphics;
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            graphics.Dispose();
            graphics = null;
            pageNumber++;
            // The file states the real resolution, so the image keeps the paper size.
            page.SetResolution(100 * scale, 100 * scale);
            string name = baseName + (pageNumber > 1 ? " - Page " + pageNumber : "") + extension;
            if (format.Guid == ImageFormat.Jpeg.Guid)
            {
                using (EncoderParameters parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                    page.Save(name, codec, parameters);
                }
            }
            else
            {
                page.Save(name, format);
            }
            page.Dispose();
            page = null;
            base.OnEndPage(document, e);
        }
    }
}
