/*
 * Presents a selector whose bound data goes through Selector.SelectedItemProperty and builds on
 * TxCtrlListBase. The static constructor registers the item layout properties (orientation,
 * margin, width, height, image flag) and sets the default style key to this type, so the style can
 * read these values to lay out entries. Changing ItemsOrientation pushes a matching one-unit
 * ItemMargin through a callback. The mouse wheel override returns true without using the delta.
 */
using System;
using IxmeFen.XamlControls;

namespace IxmeFen.TaxControls
{
  /// <summary>
  /// The <see cref="TxSelect"/> class presents a readonly selector control bound 
  /// to an integer column.
  /// </summary>
  public class TxSelect : TxCtrlListBase
  {
    private static readonly Type ThisType;

    /// <summary>
    /// Gets TypeInfo for the <see cref="TxSelect"/> class.
    /// </summary>
    static TxSelect()
    {
      ThisType = typeof(TxSelect);

      // This is the only property here with a change callback. The default Vertical never fires
      // it, so until the orientation is changed, the registered ItemMargin default (top 1) applies
      // rather than the callback's bottom 1.
      ItemsOrientationProperty = System.Windows.DependencyProperty.Register("ItemsOrientation", typeof(System.Windows.Controls.Orientation), ThisType, new System.Windows.FrameworkPropertyMetadata(System.Windows.Controls.Orientation.Vertical, new System.Windows.PropertyChangedCallback(OnItemsOrientationChanged)));
      ItemMarginProperty = System.Windows.DependencyProperty.Register("ItemMargin", typeof(System.Windows.Thickness), ThisType, new System.Windows.FrameworkPropertyMetadata(new System.Windows.Thickness(0, 1, 0, 0)));
      // 0.0/0.0 is NaN, which WPF layout reads as an unset width, so items size to their content
      // unless ItemWidth is given. ItemHeight below works the same way.
      ItemWidthProperty = System.Windows.DependencyProperty.Register("ItemWidth", typeof(Double?), ThisType, new System.Windows.PropertyMetadata((Double?)(0.0/ 0.0)));
      ItemHeightProperty = System.Windows.DependencyProperty.Register("ItemHeight", typeof(Double?), ThisType, new System.Windows.PropertyMetadata((Double?)(0.0/ 0.0)));
      ShowImageProperty = System.Windows.DependencyProperty.Register("ShowImage", typeof(Boolean), ThisType, new System.Windows.PropertyMetadata(false));

      // Makes WPF look up the style keyed by TxSelect instead of reusing the base class style.
      DefaultStyleKeyProperty.OverrideMetadata(ThisType, new System.Windows.FrameworkPropertyMetadata(ThisType));
    }

    /// <summary>
    /// The bound value is exchanged through the selected item, not through text or an index.
    /// </summary>
    public override System.Windows.DependencyProperty DPBoundDataProperty { get { return System.Windows.Controls.Primitives.Selector.SelectedItemProperty; } }
    public override IxmeFen.WpfControls.ECtrlType CtrlType { get { return IxmeFen.WpfControls.ECtrlType.TxSelect; } }

    /// <summary>
    /// Returns true for any delta and never touches the selection here.
    /// </summary>
    public override bool ApplyMouseWheel(int delta)
    {
      return true;
    }

    #region Dependency Properties ..............................................

    public static readonly System.Windows.DependencyProperty ItemsOrientationProperty;
    public System.Windows.Controls.Orientation ItemsOrientation
    {
      set { SetValue(ItemsOrientationProperty, value); }
      get { return (System.Windows.Controls.Orientation)GetValue(ItemsOrientationProperty); }
    }

    private static void OnItemsOrientationChanged(System.Windows.DependencyObject dpObj, System.Windows.DependencyPropertyChangedEventArgs eArgs)
    {
      TxSelect txSelect = dpObj as TxSelect;
      if (txSelect != null) {
        // Horizontal lists get a one-unit right margin after each item, and vertical lists get a
        // one-unit bottom margin. For example, switching to Horizontal replaces any ItemMargin set
        // earlier with (0,0,1,0).
        if ((System.Windows.Controls.Orientation)eArgs.NewValue == System.Windows.Controls.Orientation.Horizontal)
          txSelect.ItemMargin = new System.Windows.Thickness(0, 0, 1, 0);
        else
          txSelect.ItemMargin = new System.Windows.Thickness(0, 0, 0, 1);
      }
    }

    internal static readonly System.Windows.DependencyProperty ItemMarginProperty;
    public System.Windows.Thickness ItemMargin
    {
      set { SetValue(ItemMarginProperty, value); }
      get { return (System.Windows.Thickness)GetValue(ItemMarginProperty); }
    }

    public static readonly System.Windows.DependencyProperty ItemWidthProperty;
    public Double? ItemWidth
    {
      set { SetValue(ItemWidthProperty, value); }
      get { return (Double?)GetValue(ItemWidthProperty); }
    }

    public static readonly System.Windows.DependencyProperty ItemHeightProperty;
    public Double? ItemHeight
    {
      set { SetValue(ItemHeightProperty, value); }
      get { return (Double?)GetValue(ItemHeightProperty); }
    }

    public static readonly System.Windows.DependencyProperty ShowImageProperty;
    public Boolean ShowImage
    {
      set { SetValue(ShowImageProperty, value); }
      get { return (Boolean)GetValue(ShowImageProperty); }
    }

    #endregion // Dependency Properties ........................................

  } // TxSelect class
} // IxmeFen.TaxControls namespace
