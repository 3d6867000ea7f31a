/*
 * A check control built on DxCtrlEditBase whose default style is looked up by its own type. Its
 * bound data goes through IsCheckedProperty. Its feature overrides report a caption only when
 * Caption is used, a check mark, and no border, background, menu, drop or watermark.
 */
namespace IxmeFen.XamlControls;

public class DxCheck :
  WpfControls.DxCtrlEditBase<System.Windows.Controls.Control>
{
  private static readonly System.Type ThisType;

  static DxCheck()
  {
    ThisType = typeof(DxCheck);

    System.Windows.FrameworkElement.DefaultStyleKeyProperty
      .OverrideMetadata(ThisType, new System.Windows
        .FrameworkPropertyMetadata(ThisType));
  } // DxCheck

  public DxCheck() : base()
  {
    // Drag-and-drop onto the check is turned off.
    this.AllowDrop = false; // not for inward checking
  } // DxCheck

  /// <summary>
  /// Bindings handled by the base class target the checked state, not a text value.
  /// </summary>
  public override System.Windows.DependencyProperty DPBoundDataProperty =>
    IsCheckedProperty;

  public override bool IsPrinting => false;
  public override bool IsContextValid => true;

  public override bool HasCaptionText => this.Caption.IsUsed();
  public override string CaptionText => this.Caption;
  public override System.Windows.TextAlignment
    CaptionAlignment => System.Windows.TextAlignment.Left;
  public override int CaptionEnumVal => 0;

  public override bool HasWatermarkText => false;
  public override string WaterMarkText => null;

  public override bool HasBorder => false;

  public override bool HasBackground => false;

  public override bool HasMenu => false;

  public override bool HasDrop => false;

  public override bool HasCheck => true;

  public override
  IxmeFen.WpfControls.ECtrlType CtrlType =>
    IxmeFen.WpfControls.ECtrlType.Check;
}
