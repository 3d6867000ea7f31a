/*
 * A WPF Border that raises the bubbling Blink routed event each time its DoBlink property changes
 * to true. It also carries an RC value whose changes are handled by DxGrid's static callback. The
 * static constructor registers the event and both properties, and makes the border snap to device
 * pixels by default.
 */
namespace IxmeFen.XamlControls;

public class DxBorder : System.Windows.Controls.Border
{
  private static readonly System.Type ThisType;
  public static readonly System.Windows.RoutedEvent BlinkEvent;
  internal static readonly System.Windows.DependencyProperty DoBlinkProperty;
  public static readonly System.Windows.DependencyProperty RCProperty;

  #region Constructor

  static DxBorder()
  {
    ThisType = typeof(DxBorder);

    BlinkEvent =
      System.Windows.EventManager.RegisterRoutedEvent(
        "Blink",
        System.Windows.RoutingStrategy.Bubble,
        typeof(System.Windows.RoutedEventHandler),
        ThisType);

    // DoBlink starts false; the callback runs only when the value actually changes, so DoBlink
    // must return to false before setting it true again can raise another Blink.
    DoBlinkProperty =
      System.Windows.DependencyProperty.Register(
        "DoBlink",
        typeof(bool),
        ThisType,
        new(false, DoBlinkChanged));

    // The default is null, and changes are handed to DxGrid.OnRCPropertyChanged rather than to a
    // callback in this class.
    RCProperty =
      System.Windows.DependencyProperty.Register(
        "RC",
        typeof(WpfControls.RowCol),
        ThisType,
        new System.Windows.FrameworkPropertyMetadata(null,
          System.Windows.FrameworkPropertyMetadataOptions.None,
          DxGrid.OnRCPropertyChanged));

    System.Windows.UIElement.SnapsToDevicePixelsProperty
      .OverrideMetadata(ThisType, new System.Windows.FrameworkPropertyMetadata(true));
  }

  public DxBorder()
  {
  } // DxBorder

  #endregion


  #region DoBlink


  public bool DoBlink
  {
    get => (bool)this.GetValue(DoBlinkProperty);
    set => this.SetValue(DoBlinkProperty, value);
  } // DoBlink


  private static void DoBlinkChanged(
    System.Windows.DependencyObject d,
    System.Windows.DependencyPropertyChangedEventArgs e
  )
  {
    // Only a change to true raises Blink; switching back to false raises nothing.
    if((bool)e.NewValue)
    {
      if(d is DxBorder b)
      {
        var ri = new System.Windows.RoutedEventArgs(BlinkEvent);
        b.RaiseEvent(ri);
      }
    }
  } // DoBlinkChanged

  #endregion


  #region RCProperty


  public IxmeFen.WpfControls.RowCol RC
  {
    get => (WpfControls.RowCol)this.GetValue(RCProperty);
    set => this.SetValue(RCProperty, value);
  } // RC

  #endregion
} // DxBorder
