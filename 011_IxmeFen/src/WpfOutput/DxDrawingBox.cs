using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using IxmeFen.Designer;

namespace IxmeFen.XamlControls
{
  /// <summary>
  /// Draws a paperwork page design (DesignItem_VM: positions and sizes in mm, font sizes and line widths in pt) at
  /// its place on a page; in output mode the designer's guides (NoOutput) are left out.
  /// </summary>
  public class DxDrawingBox : Canvas
  {
    const double cMM = 96.0 / 25.4, cPT = 96.0 / 72.0;
    IEnumerable<DesignItem_VM> m_itemsSource;
    bool m_isOutputMode;

    public IEnumerable<DesignItem_VM> ItemsSource { get => m_itemsSource; set { m_itemsSource = value; Rebuild(); } }
    public bool IsOutputMode { get => m_isOutputMode; set { m_isOutputMode = value; Rebuild(); } }

    void Rebuild()
    {
      Children.Clear();
      foreach (DesignItem_VM item in m_itemsSource ?? [])
      {
        if (m_isOutputMode && item.NoOutput)
          continue;
        double width = item.Width * cMM, height = item.Height * cMM;
        FrameworkElement visual = item switch
        {
          DesignText_VM text => new TextBlock { Text = text.DisplayText, FontFamily = new FontFamily(text.FontName), FontSize = text.FontSize * cPT, Width = width, Height = height },
          DesignRect_VM rect => new Rectangle { Stroke = rect.RectStroke, Fill = rect.RectFill, StrokeThickness = rect.RectThickness * cPT, Width = width, Height = height },
          DesignLine_VM line => new Line { X2 = width, Y2 = height, Stroke = line.LineStroke, StrokeThickness = line.LineThickness * cPT },
          _ => new Image { Source = LoadImage(item.ImgSource?.CachePath), Stretch = Stretch.Uniform, Width = width, Height = height },
        };
        SetLeft(visual, item.PosX * cMM);
        SetTop(visual, item.PosY * cMM);
        Children.Add(visual);
      }
    }

    /// <summary>The image from the image cache; null while it is not there.</summary>
    static ImageSource LoadImage(string path)
    {
      if (path == null || !System.IO.File.Exists(path))
        return null;
      var image = new BitmapImage();
      image.BeginInit();
      image.CacheOption = BitmapCacheOption.OnLoad;
      image.UriSource = new Uri(path);
      image.EndInit();
      image.Freeze();
      return image;
    }
  }
}
