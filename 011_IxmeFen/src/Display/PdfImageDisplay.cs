/*
 * Turns a PDF's bytes into one frozen WPF bitmap per page, in page order, for the base
 * ImageDisplay. Each page is drawn onto a BGRA byte surface, and its pixels are copied into a
 * BitmapSource.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using IxmeFen.ImgBitmap;
using Mivoza.Pdf;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace IxmeFen.Client.Display
{
    /// <summary>
    /// The pages of a PDF (an imported or archived tax return) rendered at 96 dpi.
    /// </summary>
    public class PdfImageDisplay : ImageDisplay
    {
        /// <summary>
        /// At 96 dpi one pixel is one WPF unit, so pages show at their natural size.
        /// </summary>
        private const double Dpi = 96;

        public PdfImageDisplay(byte[] pdfImage)
            : base(RenderPages(pdfImage))
        {
        }

        private static IReadOnlyList<BitmapSource> RenderPages(byte[] pdfImage)
        {
            PdfFixedDocument document = new PdfFixedDocument(new MemoryStream(pdfImage));
            List<BitmapSource> pages = new List<BitmapSource>();
            foreach (PdfPage page in document.Pages)
            {
                PdfPageRenderer renderer = new PdfPageRenderer(page);
                PdfBgraByteRenderingSurface surface = renderer.CreateRenderingSurface<PdfBgraByteRenderingSurface>(Dpi, Dpi);
                renderer.ConvertPageToImage(new PdfRendererSettings(Dpi, Dpi, surface));
                // Bgra32 takes four bytes per pixel, so a 600-pixel row is 2400 bytes.
                BitmapSource bitmap = BitmapSource.Create(surface.Width, surface.Height, Dpi, Dpi, PixelFormats.Bgra32, null, surface.Bitmap, surface.Width * 4);
                // A frozen bitmap cannot change and can be used from threads other than the one
                // that created it.
                bitmap.Freeze();
                pages.Add(bitmap);
            }
            return pages;
        }
    }
}
