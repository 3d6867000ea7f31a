using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using IxmeFen.Client.Display;
using IxmeFen.Model;
using IxmeFen.WuiTaxation;

namespace IxmeFen.WpfOutput
{
  /// <summary>The pages of a user document (a SysDocData file in the document cache: a PDF or an image file) for output.</summary>
  public static class DocOutput
  {
    /// <summary>
    /// One fixed page per page of the document, its image at the scale (percent) and centred. For print each image
    /// is fitted onto an A4 sheet turned as the image is, else the page takes the image's own size. The outline
    /// gets each page's orientation (ImgPortrait). Null where the file is not in the cache or can't be read.
    /// </summary>
    public static FixedDocument GetPrintDocPages(SysDocData docData, int scale, bool doClipBounds, OutlineInfo outlineInfo, bool isPrint)
    {
      IReadOnlyList<BitmapSource> images;
      try
      {
        byte[] rawData = ImgBitmap.ImageHelper.BytesFromFile(docData?.CachePath);
        if (rawData == null || rawData.Length == 0)
          return null;
        if (Document.SysDocHelper.GetFilePrefix(rawData) == "%PDF")
          images = new PdfImageDisplay(rawData).Pages;
        else
          images = BitmapDecoder.Create(new MemoryStream(rawData), BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad).Frames;
      }
      catch (Exception)
      {
        return null;
      }
      var document = new FixedDocument();
      foreach (BitmapSource image in images)
      {
        bool isPortrait = image.Height >= image.Width;
        outlineInfo?.ImgPortrait.Add(isPortrait);
        var pageSize = !isPrint ? new Size(image.Width, image.Height) : isPortrait ? new Size(XamlControls.DxPaper.A4width, XamlControls.DxPaper.A4height) : new Size(XamlControls.DxPaper.A4height, XamlControls.DxPaper.A4width);
        double factor = scale / 100.0;
        var picture = new Image
        {
          Source = image,
          Stretch = Stretch.Uniform,
          Width = pageSize.Width * factor,
          Height = pageSize.Height * factor,
          Margin = new Thickness(pageSize.Width * (1 - factor) / 2, pageSize.Height * (1 - factor) / 2, 0, 0),
        };
        var page = new FixedPage { Width = pageSize.Width, Height = pageSize.Height, ClipToBounds = doClipBounds };
        page.Children.Add(picture);
        page.Measure(pageSize);
        page.Arrange(new Rect(pageSize));
        var content = new PageContent();
        content.BeginInit();
        content.Child = page;
        content.EndInit();
        document.Pages.Add(content);
      }
      return document.Pages.Count > 0 ? document : null;
    }
  }
}
