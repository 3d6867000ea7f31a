using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IxmeFen.Config;

namespace IxmeFen.WpfOutput
{
  /// <summary>
  /// A text laid over an output page (the copy's watermark, the draft mark): its text, angle (degrees), position (px
  /// from the top left corner of the page; negative values count from the right or bottom edge), font size (px),
  /// brush and weight.
  /// </summary>
  public class WatermarkInfo
  {
    static readonly Brush s_watermarkBrush = MakeBrush();

    /// <summary>The watermark an output's print settings hold (active where switched on and given a text).</summary>
    public WatermarkInfo(CfgTaxPrintInfo printInfo)
      : this(printInfo.IsWatermark && printInfo.WatermarkText.IsUsed(), printInfo.WatermarkText, printInfo.WatermarkAngle,
             printInfo.WatermarkPosX, printInfo.WatermarkPosY, printInfo.WatermarkSize, s_watermarkBrush, true)
    {
    }

    public WatermarkInfo(bool isActive, string text, double angle, double posX, double posY, double fontSize, Brush brush, bool isBold)
    {
      (IsActive, Text, Angle, PosX, PosY, FontSize, Brush, IsBold) = (isActive, text, angle, posX, posY, fontSize, brush, isBold);
    }

    public bool IsActive { get; }
    public string Text { get; }
    public double Angle { get; }
    public double PosX { get; }
    public double PosY { get; }
    public double FontSize { get; }
    public Brush Brush { get; }
    public bool IsBold { get; }

    /// <summary>A page-sized layer holding the text, to add on top of a page.</summary>
    public UIElement CreateVisual(Size pageSize)
    {
      var text = new TextBlock
      {
        Text = Text,
        FontFamily = new FontFamily("Arial"),
        FontSize = FontSize,
        FontWeight = IsBold ? FontWeights.Bold : FontWeights.Normal,
        Foreground = Brush,
        RenderTransform = new RotateTransform(Angle),
      };
      Canvas.SetLeft(text, PosX < 0 ? pageSize.Width + PosX : PosX);
      Canvas.SetTop(text, PosY < 0 ? pageSize.Height + PosY : PosY);
      var layer = new Canvas { Width = pageSize.Width, Height = pageSize.Height, IsHitTestVisible = false };
      layer.Children.Add(text);
      return layer;
    }

    static Brush MakeBrush()
    {
      var brush = new SolidColorBrush(Color.FromArgb(0x60, 0x80, 0x80, 0x80));
      brush.Freeze();
      return brush;
    }
  }
}
