/*
 * An IsOpen attached property that shows an element and closes it when the user clicks outside it.
 * Opening makes the element visible, subscribes PreviewMouseDown and captures the mouse for its
 * subtree, so clicks elsewhere are routed to it. The handler hit-tests the click inside the
 * element and, on a miss, sets IsOpen to false, which releases capture, unsubscribes and hides the
 * element.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace IxmeFen.XamlControls
{
  public class PopupBehavior : DependencyObject
  {
    private static readonly Type ThisType = typeof( PopupBehavior );

    public static readonly DependencyProperty IsOpenProperty =
          DependencyProperty.RegisterAttached("IsOpen", typeof(bool),
          ThisType, new UIPropertyMetadata( false, OnIsOpenChanged ) );
    public static bool GetIsOpen( DependencyObject obj )
    {
      return (bool)obj.GetValue( IsOpenProperty );
    }

    public static void SetIsOpen( DependencyObject obj, bool value )
    {
      obj.SetValue( IsOpenProperty, value );
    }

    public static void OnIsOpenChanged( DependencyObject s, DependencyPropertyChangedEventArgs e )
    {
      Window win = Window.GetWindow( s);
      //UserControl像resourceDictionary加载的DataTemplate成员，在未实现前载入是获取不到所属的Window
      if(win?.IsActive == true) {
        if( s is UIElement elem ) {
          if( (bool)e.NewValue ) {
            elem.Visibility = Visibility.Visible;
            elem.PreviewMouseDown += OnPreviewMouseDown;
            
            //不能反应用IsKeyboardFocusWithin,因为Popup是邻居Visual Node，不是父层
            Mouse.Capture( elem, CaptureMode.SubTree );
          }
          else {
            Mouse.Capture( null );
            elem.PreviewMouseDown -= OnPreviewMouseDown;
            //被DataTemplate时直接将Visibility属性置为Collapsed时，在TreeView中再次点击才能弹出，是因为原先Popup已经打开了
            //此时关闭的话，在事件级联过后IsOpen还是保持false状态，下一次点击会触发IsOpen改变
            //（！）Bubbling事件是在当前窗口失效后才触发，所以Visibility不能设为Collapsed
            elem.Visibility = Visibility.Hidden;
          }
        }
      }
    }

    private static void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      UIElement elem = sender as UIElement;

      if(elem != null && elem.InputHitTest(e.GetPosition(elem))==null) {
        elem.SetValue( PopupBehavior.IsOpenProperty, false );
      }
    }
  }
}
