/*
 * An IsDetectFocus attached property that, when true on a Control, selects the enclosing
 * ListBoxItem whenever keyboard focus moves into the control or its descendants. The item is
 * located with TryFindVisualParent starting from the control, and losing focus changes nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
  public class ListBoxItemBehaviour : DependencyObject
  {
    private static readonly Type ThisType = typeof(ListBoxItemBehaviour);

    #region IsDetectFocus

    public static readonly DependencyProperty IsDetectFocusProperty =
        DependencyProperty.RegisterAttached("IsDetectFocus", typeof(bool),
        typeof(ListBoxItemBehaviour), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
          new PropertyChangedCallback(OnIsDetectFocusChanged))
        );

    public static bool GetIsDetectFocus(DependencyObject obj)
    {
      return (bool)obj.GetValue(IsDetectFocusProperty);
    }

    public static void SetIsDetectFocus(DependencyObject obj, bool value)
    {
      obj.SetValue(IsDetectFocusProperty, value);
    }

    /// <summary>
    /// The target must be a Control, because the as-cast result is used directly.
    /// </summary>
    public static void OnIsDetectFocusChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
    {
      bool val = (bool)e.NewValue;
      var lbi = s as Control;
      if(val) {
        lbi.IsKeyboardFocusWithinChanged += OnListBoxItem_IsKeyboardFocusWithinChanged;
      }
      else {
        lbi.IsKeyboardFocusWithinChanged -= OnListBoxItem_IsKeyboardFocusWithinChanged;
      }
    }

    private static void OnListBoxItem_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if((bool)e.NewValue) {
        ListBoxItem lbi = UIHelper.TryFindVisualParent<ListBoxItem>((DependencyObject)sender);
        // When no item is found, the lifted comparison is false and nothing happens; an item that
        // is already selected is left as is.
        if(false == lbi?.IsSelected) {
          lbi.IsSelected = true;
        }
      }
    }
    #endregion
  }
}
