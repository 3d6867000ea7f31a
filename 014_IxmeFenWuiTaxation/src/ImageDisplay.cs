using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace IxmeFen.ImgBitmap
{
    /// <summary>
    /// Pages of a document as bitmaps, first page first, for the PDF viewer (TaxPdfPresenter).
    /// </summary>
    public class ImageDisplay
    {
        public ImageDisplay(IReadOnlyList<BitmapSource> pages)
        {
            Pages = pages;
        }

        public IReadOnlyList<BitmapSource> Pages { get; }
    }
}
