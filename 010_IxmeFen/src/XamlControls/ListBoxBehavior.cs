/*
 * Attached properties that add optional behaviours to ListBox and ListBoxItem controls: drag
 * selection, commands on selection change or double-click, setting a named bool property of the
 * DataContext on double-click, scrolling to and focusing the selected item, clearing selection
 * when focus leaves, and selecting an item on mouse-down. Each feature is switched on by its own
 * property, whose change callback adds or removes static event handlers, and those handlers read
 * any state they need back from attached properties on the sender. Drag selection spans three
 * properties: AllowDragSelection on the ListBox watches selection and buttons, IsDragSelectMode on
 * the ListBox records whether the current drag selects or deselects, and IsMouseOver on each item
 * applies that mode as the pointer enters items.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
  public class ListBoxBehavior:DependencyObject
  {
    private static readonly Type ThisType = typeof( ListBoxBehavior );

#region DragSelection

    /// <summary>
    /// The target must be a ListBox, because the change callback subscribes to ListBox events on
    /// the cast result.
    /// </summary>
    public static readonly DependencyProperty AllowDragSelectionProperty =
     DependencyProperty.RegisterAttached("AllowDragSelection",
                                          typeof( bool ),
                                          ThisType,
                                          new UIPropertyMetadata( false, OnAllowDragSelectionChanged ) );
    public static bool GetAllowDragSelection( DependencyObject obj )
    {
      return (bool)obj.GetValue( AllowDragSelectionProperty );
    }

    public static void SetAllowDragSelection( DependencyObject obj, bool value )
    {
      obj.SetValue( AllowDragSelectionProperty, value );
    }

    public static void OnAllowDragSelectionChanged( DependencyObject obj, DependencyPropertyChangedEventArgs e )
    {
      var listBox = obj as ListBox;

      // Turning it on subscribes three handlers and turning it off removes the same three; setting
      // an unchanged value raises no callback, so the handlers are not added twice.
      if( (bool)e.NewValue ) {
        listBox.SelectionChanged += OnListBoxSelectionChanged;
        listBox.PreviewMouseRightButtonDown += OnListBoxPreviewMouseRightButtonDown;
        listBox.MouseLeftButtonUp += OnListBoxMouseLeftButtonUp;
      }
      else {
        listBox.SelectionChanged -= OnListBoxSelectionChanged;
        listBox.PreviewMouseRightButtonDown -= OnListBoxPreviewMouseRightButtonDown;
        listBox.MouseLeftButtonUp -= OnListBoxMouseLeftButtonUp;
      }
    }

    private static void OnListBoxSelectionChanged( object sender, SelectionChangedEventArgs e )
    {
      var listBox = sender as ListBox;

      //Mouse不是左键按下时ListBox的SelectionChanged事件由鼠标点击引发，则DragSelectMode应为空。
      //IsMouseOver判断是用于隔离第一次添加item时SelectionChanged被调用,这种情形下IsMouseOver为false
      if( listBox.IsMouseOver && Mouse.LeftButton == MouseButtonState.Pressed ) {
        //IsDragSelectMode只需被设置，ListBoxItem中被IsMouseOver Trigger，设置相对应的项的IsSelected，再引起ListBox中的ListBoxItem的
        //SelectionChanged事件以实现一系列项被拖选
        if( GetIsDragSelectMode( (ListBox)sender ) == null ) {
          // The first selection change of a drag fixes the mode: an added item means the drag
          // selects, a change with only removed items means it deselects. For example, pressing on
          // an unselected item adds it, so the mode becomes true and every item the pointer then
          // enters is selected.
          bool arg = e.AddedItems.Count > 0;
          // Because the mode is only written while it is null, the later SelectionChanged events
          // raised by the IsMouseOver handler leave it unchanged until the left button is
          // released.
          ListBoxBehavior.SetIsDragSelectMode( listBox, arg );
        }
      }
    }

    private static void OnListBoxMouseLeftButtonUp( object sender, MouseButtonEventArgs e )
    {
      //鼠标左键弹起后拖选模式需制空
      ListBoxBehavior.SetIsDragSelectMode( sender as ListBox, null );
    }

    /// <summary>
    /// Marking the preview event handled blocks every right-button press on the list while
    /// AllowDragSelection is on, not only during a drag.
    /// </summary>
    private static void OnListBoxPreviewMouseRightButtonDown( object sender, MouseButtonEventArgs e )
    {
      //目前不支持拖动框选时进行右键选中
      e.Handled = true;
    }

    /// <summary>
    /// Only a change to true is acted on. The property must sit on a ListBoxItem or on an element
    /// whose TemplatedParent is one; otherwise the callback throws NotSupportedException.
    /// </summary>
    public static readonly DependencyProperty IsMouseOverProperty =
     DependencyProperty.RegisterAttached("IsMouseOver",
                                          typeof( bool ),
                                          ThisType,
                                          new UIPropertyMetadata( false, OnIsMouseOverChanged ) );
    public static bool GetIsMouseOver( DependencyObject obj )
    {
      return (bool)obj.GetValue( IsMouseOverProperty );
    }

    public static void SetIsMouseOver( DependencyObject obj, bool value )
    {
      obj.SetValue( IsMouseOverProperty, value );
    }

    //这个方法是引起框选一系列项的关键
    public static void OnIsMouseOverChanged( DependencyObject depObj, DependencyPropertyChangedEventArgs eArgs )
    {
      if( (bool)eArgs.NewValue ) {
        //若发生IsMouseOver改变的不是ListBoxItem则在autoComplete或ComboBox中的ListBoxItem肯定非自己的事。
        //Getting the ListBoxItem whose IsMouseOver was changed. The IsMouseOver may be bound to an element
        //inside the listboxitem's template, in which case its templated parent is the item.
        ListBoxItem item = depObj as ListBoxItem;
        if( item == null ) {
          FrameworkElement elem = depObj as FrameworkElement;
          if( elem != null && elem.TemplatedParent != null ) {
            item = elem.TemplatedParent as ListBoxItem;
          }
        }
        if( item != null ) {
          //获取鼠标所在项的父级ListBox，为获取拖选标识做准备
          bool? arg = GetIsDragSelectMode( UIHelper.TryFindVisualParent<ListBox>( item ) );
          // A null mode means no drag is in progress, so hovering leaves the item alone. Otherwise
          // the item takes the mode: true selects every item entered during the drag and false
          // deselects them.
          if( arg != null ) {
            item.IsSelected = (bool)arg;
          }
        }
        else
          throw new NotSupportedException();
      }
    }
    #endregion

    #region Item Selection Changed Command
    /// <summary>
    /// 为ListBox设置在Item Selection变化后执行命令
    /// </summary> 
    public static readonly DependencyProperty SelChangeCommandProperty =
           DependencyProperty.RegisterAttached("SelChangeCommand", typeof(ICommand),
           typeof(ListBoxBehavior), new PropertyMetadata((ICommand)null, OnSelChangeCommandChanged));

    public static ICommand GetSelChangeCommand(DependencyObject obj)
    {
      return (ICommand)obj.GetValue(SelChangeCommandProperty);
    }
    public static void SetSelChangeCommand(DependencyObject obj, ICommand value)
    {
      obj.SetValue(SelChangeCommandProperty, value);
    }
    /// <summary>
    /// The handler is removed for the old command and added for the new one, so replacing one
    /// command with another keeps a single subscription. The target must be a ListBox.
    /// </summary>
    public static void OnSelChangeCommandChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ListBox lb = obj as ListBox;

      var oldValue = e.OldValue as ICommand;
      var newValue = e.NewValue as ICommand;

      if(null != oldValue)
        lb.SelectionChanged -= OnSelectionChanged;

      if(null != newValue)
        lb.SelectionChanged += OnSelectionChanged;
    }

    private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // When IsEmpty reports no added items, as on a pure deselection, the command is skipped.
      // With several added items, only AddedItems[0] is passed to CanExecute and Execute.
      if(e.AddedItems.IsEmpty())
        return;

      ListBox lb = sender as ListBox;
      if(null != lb) {
        // The command is read when the event fires, so rebinding it takes effect without
        // resubscribing.
        ICommand command = GetSelChangeCommand(lb);
        if(null != command && command.CanExecute(e.AddedItems[0]))
          command.Execute(e.AddedItems[0]);
      }
    }
    #endregion

    #region Double Click Command

    /// <summary>
    /// 为ListBox设置双击后执行命令
    /// </summary> 
    public static readonly DependencyProperty DblClickCommandProperty =
           DependencyProperty.RegisterAttached("DblClickCommand", typeof(ICommand),
           ThisType, new PropertyMetadata((ICommand)null, OnDblClickCommandChanged));

    public static ICommand GetDblClickCommand(DependencyObject obj)
    {
      return (ICommand)obj.GetValue(DblClickCommandProperty);
    }
    public static void SetDblClickCommand(DependencyObject obj, ICommand value)
    {
      obj.SetValue(DblClickCommandProperty, value);
    }

    /// <summary>
    /// Unlike the SelChangeCommand callback, this callback ignores a target that is not a ListBox.
    /// </summary>
    public static void OnDblClickCommandChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ListBox lb = obj as ListBox;

      if(null != lb) {
        var oldValue = e.OldValue as ICommand;
        var newValue = e.NewValue as ICommand;

        if(null != oldValue)
          lb.PreviewMouseDoubleClick -= OnPreviewDblClickCommand;
        if(null != newValue)
          lb.PreviewMouseDoubleClick += OnPreviewDblClickCommand;
      }
    }

    /// <summary>
    /// The preview (tunnelling) double-click runs before the items handle the click and is not
    /// filtered by source. A double-click anywhere inside the ListBox passes the current
    /// SelectedItem, which is null when nothing is selected.
    /// </summary>
    private static void OnPreviewDblClickCommand(object sender, MouseButtonEventArgs e)
    {
      ListBox lb = sender as ListBox;

      if(null != lb) {
        ICommand command = GetDblClickCommand(lb);
        object param = lb.SelectedItem;
        if(null != command && command.CanExecute(param))
          command.Execute(param);
      }
    }
    #endregion

    #region Double Click Set Target Property True

    /// <summary>
    /// 为ListBox设置双击完成后将目标属性置为True，通常用于选择后关闭视图
    /// </summary> 
    public static readonly DependencyProperty DblClickSetPropTrueProperty =
           DependencyProperty.RegisterAttached("DblClickSetPropTrue", typeof(string),
           ThisType, new PropertyMetadata((object)null, OnDblClickSetPropTrueChanged));

    public static string GetDblClickSetPropTrue( DependencyObject obj )
    {
      return (string)obj.GetValue( DblClickSetPropTrueProperty );
    }

    public static void SetDblClickSetPropTrue( DependencyObject obj, string value )
    {
      obj.SetValue( DblClickSetPropTrueProperty, value );
    }

    /// <summary>
    /// Any change of the property name clears the cached setter, so the next double-click looks the
    /// property up again. The handler is removed when the old name passes IsUsed and added when the
    /// new one does.
    /// </summary>
    public static void OnDblClickSetPropTrueChanged( DependencyObject obj, DependencyPropertyChangedEventArgs e )
    {
      if( obj is ListBox lb ) {
        string oldVal = e.OldValue?.ToString();
        string newVal = e.NewValue?.ToString();
        ListBoxBehavior.SetInvokeSetPropTrue( obj, null );

        if( oldVal.IsUsed() )
          lb.MouseDoubleClick -= OnMouseDblClickSetPropTrue;
        if( newVal.IsUsed() )
          lb.MouseDoubleClick += OnMouseDblClickSetPropTrue;
      }
    }

    /// <summary>
    /// Cache for the setter found for the DblClickSetPropTrue name; it has no change callback and
    /// is filled by the double-click handler.
    /// </summary>
    public static readonly DependencyProperty InvokeSetPropTrueProperty =
           DependencyProperty.RegisterAttached("InvokeSetPropTrue", typeof(MethodInfo), typeof(ListBoxBehavior), new PropertyMetadata());
    /// <summary>
    /// 被赋值属性主要依赖ListBoxBehavior.GetInvokeSetPropTrue(ListBoxBehavior)提供动态调用信息，由动态调用信息设置属性
    /// </summary>
    public static MethodInfo GetInvokeSetPropTrue( DependencyObject obj )
    {
      return (MethodInfo)obj.GetValue( InvokeSetPropTrueProperty );
    }

    public static void SetInvokeSetPropTrue( DependencyObject obj, MethodInfo value )
    {
      obj.SetValue( InvokeSetPropTrueProperty, value );
    }

    /// <summary>
    /// The lookup runs on the first double-click against the DataContext type at that moment, and
    /// again when the DataContext no longer matches the cached setter's type. If no
    /// settable bool property matches, nothing is cached and the lookup repeats next time.
    /// </summary>
    private static void OnMouseDblClickSetPropTrue(object sender, MouseButtonEventArgs e)
    {
      ListBox lb = sender as ListBox;
      if( lb != null ) {
        var method = GetInvokeSetPropTrue( lb );
        // A cached setter is dropped when the DataContext is now an object that the setter's
        // declaring type does not accept.
        if(null != method && lb.DataContext != null && !method.DeclaringType.IsInstanceOfType(lb.DataContext))
          method = null;
        if(null == method && lb.DataContext != null) {
          string name = GetDblClickSetPropTrue( lb );
          // GetProperty(name) searches public properties only, but the setter may be non-public
          // because GetSetMethod(true) also returns private setters. For example, the name
          // "IsClosing" on a DataContext with a bool IsClosing { get; private set; } ends with
          // IsClosing set to true.
          var prop = lb.DataContext.GetType().GetProperty( name );
          if(null != prop && prop.PropertyType == typeof(bool)) {
            method = prop.GetSetMethod(true);
            SetInvokeSetPropTrue(lb, method);
          }
        }

        // When no setter was found, method is null and the double-click has no effect.
        method?.Invoke(lb.DataContext, new object[] { true });
      }
    }

    #endregion

    #region IsDragSelectMode
    //被子级ListBoxItem监视用于拖框选中,是较正确的做法
    public static readonly DependencyProperty IsDragSelectModeProperty =
     DependencyProperty.RegisterAttached("IsDragSelectMode",
                                          typeof( bool? ),
                                          ThisType,
                                          new UIPropertyMetadata( (PropertyChangedCallback)null ) );
    /// <summary>
    /// A three-state flag on the ListBox: null when no left-button drag is under way, true while a
    /// drag selects and false while it deselects. The item handler reads it each time the pointer
    /// enters an item.
    /// </summary>
    public static bool? GetIsDragSelectMode( DependencyObject obj )
    {
      return (bool?)obj.GetValue( IsDragSelectModeProperty );
    }

    public static void SetIsDragSelectMode( DependencyObject obj, bool? value )
    {
      obj.SetValue( IsDragSelectModeProperty, value );
    }
    #endregion

    #region IsScrollIntoView
    public static readonly DependencyProperty IsScrollIntoViewProperty =
     DependencyProperty.RegisterAttached("IsScrollIntoView",
                                          typeof( bool ),
                                          ThisType,
                                          new UIPropertyMetadata( false, OnIsScrollIntoViewChanged ) );
    public static bool GetIsScrollIntoView( DependencyObject obj )
    {
      return (bool)obj.GetValue( IsScrollIntoViewProperty );
    }

    public static void SetIsScrollIntoView( DependencyObject obj, bool value )
    {
      obj.SetValue( IsScrollIntoViewProperty, value );
    }

    public static void OnIsScrollIntoViewChanged( DependencyObject obj, DependencyPropertyChangedEventArgs e )
    {
      var listBox = obj as ListBox;
      if( listBox != null ) {
        if( (bool)e.NewValue ) {
          listBox.SelectionChanged += OnIsScrollSelectionChanged;
        }
        else {
          listBox.SelectionChanged -= OnIsScrollSelectionChanged;
        }
      }
    }

    /// <summary>
    /// The view scrolls to SelectedItem rather than to the added items, so with several items
    /// selected it follows the first selected one.
    /// </summary>
    private static void OnIsScrollSelectionChanged( object sender, SelectionChangedEventArgs e )
    {
      var listBox = sender as ListBox;

      if( listBox != null )
        listBox.ScrollIntoView( listBox.SelectedItem );
    }
    #endregion

    #region IsSelectedKeyboardFocus
    /// <summary>
    ///   ListBox/List of filtered ComboBox的Item支持当前选项ScrollIntoView和键盘焦点直跳
    /// </summary>
    public static readonly DependencyProperty IsSelectedKeyboardFocusProperty =
                        DependencyProperty.RegisterAttached("IsSelectedKeyboardFocus",
                                                            typeof(bool),
                                                            ThisType,
                                                            new FrameworkPropertyMetadata(false,
                                                                                          FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                                          OnIsSelectedKeyboardFocusChanged));

    public static bool GetIsSelectedKeyboardFocus( DependencyObject obj )
    {
      return (bool)obj.GetValue( IsSelectedKeyboardFocusProperty );
    }

    public static void SetIsSelectedKeyboardFocus( DependencyObject obj, bool value )
    {
      obj.SetValue( IsSelectedKeyboardFocusProperty, value );
    }

    /// <summary>
    /// The target must be a ListBox, because the callback uses the as-cast result directly.
    /// </summary>
    public static void OnIsSelectedKeyboardFocusChanged( DependencyObject s, DependencyPropertyChangedEventArgs e )
    {
      bool val = (bool)e.NewValue;
      var lb = s as ListBox;
      if( val ) {
        lb.SelectionChanged += OnListBox_SelectionChanged;
      }
      else {
        lb.SelectionChanged -= OnListBox_SelectionChanged;
      }
    }
    #endregion

    /// <summary>
    /// 设置当SelectionChanged事件触发时执行指定的方法(维护中)
    /// </summary>
    private static void OnListBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
    {
      if( e.AddedItems.IsEmpty() )
        return;
      var listBox = sender as ListBox;
      // The last entry of AddedItems is used, so when one change adds several items, the one
      // listed last is scrolled to and focused.
      object dataItem = e.AddedItems[e.AddedItems.Count - 1];
      // The delegate captures this ListBox and item, so it acts on this change even if the
      // selection moves again before the delegate runs.
      listBox.Dispatcher.InvokeForgetOnInput( delegate() {
        ListBoxItem lbi = (ListBoxItem)listBox.ItemContainerGenerator.ContainerFromItem( dataItem );
        // A null container (no ListBoxItem generated for the item) makes the comparison false, and
        // so does focus already inside the item. In both cases nothing is scrolled or focused,
        // which keeps focus on a control inside the selected item.
        if( lbi?.IsKeyboardFocusWithin == false ) {
          // For the first item, the ScrollViewer returned by TryFindVisualParent is scrolled to
          // its top instead; ScrollIntoView is the fallback when there is none.
          if( listBox.SelectedIndex == 0 ) {
            var scroll = UIHelper.TryFindVisualParent<ScrollViewer>( listBox );
            if( scroll != null )
              scroll.ScrollToHome();
            else
              listBox.ScrollIntoView( dataItem );
          }
          else {
            listBox.ScrollIntoView( dataItem );
          }
          // Logical focus in the item's focus scope is set before keyboard focus, so the scope
          // records the item as its focused element.
          FocusManager.SetFocusedElement( FocusManager.GetFocusScope( lbi ), lbi );
          lbi.Focus();
          Keyboard.Focus( lbi );
          lbi.DxMoveFocus( FocusNavigationDirection.Next );
        }
      } );
    }

    #region Attach a Behaviour to the ListBox to achieve "NoSelectionWithoutFocus" feature.
    /// <summary>
    /// Use like this: 
    /// "bindings:ListBoxBehavior.NoSelectionWithoutFocus='True'"
    /// </summary>
    public static readonly DependencyProperty NoSelectionWithoutFocusProperty =
           DependencyProperty.RegisterAttached("NoSelectionWithoutFocus",
                                                typeof(bool),
                                                ThisType,
                                                new UIPropertyMetadata(false,
                                                                       OnNoSelectionWithoutFocusChanged));

    public static bool GetNoSelectionWithoutFocus( DependencyObject obj )
    {
      return (bool)obj.GetValue( NoSelectionWithoutFocusProperty );
    }

    public static void SetNoSelectionWithoutFocus( DependencyObject obj, bool value )
    {
      obj.SetValue( NoSelectionWithoutFocusProperty, value );
    }

    /// <summary>
    /// The target must be a ListBox, because the direct casts throw InvalidCastException otherwise.
    /// </summary>
    public static void OnNoSelectionWithoutFocusChanged( DependencyObject obj, DependencyPropertyChangedEventArgs eArgs )
    {
      if( (bool)eArgs.NewValue ) {
        ((ListBox)obj).IsKeyboardFocusWithinChanged += OnIsKeyboardFocusWithinChanged;
      }
      else {
        ((ListBox)obj).IsKeyboardFocusWithinChanged -= OnIsKeyboardFocusWithinChanged;
      }
    }

    private static void OnIsKeyboardFocusWithinChanged( object sender, DependencyPropertyChangedEventArgs eArgs )
    {
      // Only losing focus acts: when keyboard focus leaves the ListBox and all its descendants,
      // SelectedItem becomes null. Regaining focus does not restore the selection.
      if( (bool)eArgs.NewValue )
        return;
      ((ListBox)sender).SelectedItem = null;
    }
    #endregion

    #region Select ListBoxItem On Descendant Focus
    /// <summary>
    /// 当ListBoxItem的子级获取焦点时，使ListBoxItem Selected; Use this help Keep navigation scope in ListBox.
    /// </summary>
    public static readonly DependencyProperty SelectOnDescendantFocusProperty = 
        DependencyProperty.RegisterAttached("SelectOnDescendantFocus", typeof(bool), typeof(ListBoxBehavior),
            new UIPropertyMetadata(false, OnSelectOnDescendantFocus));

    public static bool GetSelectOnDescendantFocus(DependencyObject obj)
    {
      return (bool)obj.GetValue(SelectOnDescendantFocusProperty);
    }
    public static void SetSelectOnDescendantFocus(DependencyObject obj, bool value)
    {
      obj.SetValue(SelectOnDescendantFocusProperty, value);
    }

    /// <summary>
    /// The property acts only when attached to a ListBoxItem; on other elements the value is stored
    /// but does nothing.
    /// </summary>
    public static void OnSelectOnDescendantFocus(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
    {
      ListBoxItem listBoxItem = obj as ListBoxItem;
      if(null != listBoxItem) {
        if((bool)eArgs.NewValue) {
          listBoxItem.PreviewMouseDown += OnListBoxItemMouseDown;
        }
        else {
          listBoxItem.PreviewMouseDown -= OnListBoxItemMouseDown;
        }
      }
    }

    /// <summary>
    /// The handler runs on the tunnelling PreviewMouseDown for any mouse button and never marks it
    /// handled, so the press still reaches the clicked element.
    /// </summary>
    private static void OnListBoxItemMouseDown(object sender, MouseButtonEventArgs eArgs)
    {
      ListBoxItem item = sender as ListBoxItem;

      if(null != item) {
        // An unselected item is selected on the press, after clearing keyboard focus so the
        // element that held focus loses it before the selection moves.
        if(!item.IsSelected) {
          Keyboard.ClearFocus();
          item.IsSelected = true;
        }
        else if(eArgs.OriginalSource is UIElement oElem && oElem.Focusable) {
          //如果UserControl内部有UserControl实现，条件2、3结合起来，内部UserControl才能获得Mouse Focus
          if(Keyboard.FocusedElement is UIElement fElem && fElem != oElem) {
            // Clearing focus held by another element lets the clicked focusable element take focus
            // as the press continues. Clicks on the focused element itself, or on non-focusable
            // parts, leave focus as it is.
            Keyboard.ClearFocus();
          }
        }
      }
    }
    #endregion
  }
}
