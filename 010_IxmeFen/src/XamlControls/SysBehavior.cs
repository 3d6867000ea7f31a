/*
 * Attached properties that add small input behaviors to WPF elements from XAML: a command on
 * double-click, arrow and numpad plus/minus keys that open or close the nearest Expander, a
 * predicate filter for a CollectionViewSource, a command on Ctrl+PageUp/PageDown, two-way binding
 * of a PasswordBox password, and focus when an element becomes visible. Each property's change
 * callback adds or removes one static handler on the target element. That handler reads the
 * element's attached values when the event fires, so one handler serves every element. The
 * password part uses a flag property so that text it has just pushed to the binding is not written
 * back into the box.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Threading;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
    public class SysBehavior : DependencyObject
    {
        /// <summary>
        /// Owner type passed to every RegisterAttached call below.
        /// </summary>
        private static Type ThisType => typeof(SysBehavior);

        // DblClickCmd ------------------------------------------------------

        public static readonly DependencyProperty DblClickCmdProperty = DependencyProperty.RegisterAttached(
            "DblClickCmd", typeof(ICommand), ThisType,
            new PropertyMetadata(null, new PropertyChangedCallback(OnDblClickCmdChanged)));
        public static ICommand GetDblClickCmd(DependencyObject obj) => (ICommand)obj.GetValue(DblClickCmdProperty);
        public static void SetDblClickCmd(DependencyObject obj, ICommand value) => obj.SetValue(DblClickCmdProperty, value);

        public static readonly DependencyProperty DblClickParamProperty = DependencyProperty.RegisterAttached(
            "DblClickParam", typeof(object), ThisType,
            new PropertyMetadata(null));
        public static object GetDblClickParam(DependencyObject obj) => obj.GetValue(DblClickParamProperty);
        public static void SetDblClickParam(DependencyObject obj, object value) => obj.SetValue(DblClickParamProperty, value);

        /// <summary>
        /// Unhooks for the old command and hooks for the new one, so replacing one command with
        /// another leaves exactly one subscription. Precondition: the target is a UIElement,
        /// because the cast result is used directly whenever a command is set or cleared.
        /// </summary>
        public static void OnDblClickCmdChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = (e.OldValue as ICommand);
            var newValue = (e.NewValue as ICommand);
            var element = (obj as UIElement);
            if (oldValue != null)
                element.PreviewMouseDown -= OnDblClickPreviewMouseDown;
            if (newValue != null)
                element.PreviewMouseDown += OnDblClickPreviewMouseDown;
        }
        /// <summary>
        /// Acts only when ClickCount is 2, for any mouse button; a triple click reports 3 and does
        /// nothing. Command and parameter are read from the element at click time. The event is not
        /// marked handled, so the element still processes the press itself.
        /// </summary>
        private static void OnDblClickPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var element = (sender as DependencyObject);
            if ((element != null) && (e.ClickCount == 2))
            {
                var cmd = GetDblClickCmd(element);
                var param = GetDblClickParam(element);

                if ((cmd != null) && cmd.CanExecute(param))
                    cmd.Execute(param);
            }
        }


        // ExpanderKeyPress -------------------------------------------------

        public static readonly DependencyProperty ExpanderKeypressProperty = 
            DependencyProperty.RegisterAttached(
                "ExpanderKeypress", typeof(bool), ThisType,
                new PropertyMetadata(false, new PropertyChangedCallback(OnExpanderKeypressChanged)));
        public static bool GetExpanderKeypress(DependencyObject element) => (bool)element.GetValue(ExpanderKeypressProperty);
        public static void SetExpanderKeypress(DependencyObject element, bool value) => element.SetValue(ExpanderKeypressProperty, value);

        /// <summary>
        /// Only Selector targets get the handler; on other elements the value is stored with no
        /// effect. Setting false removes the handler, and because the callback runs only on a real
        /// change, true set twice subscribes once.
        /// </summary>
        private static void OnExpanderKeypressChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            bool value = (bool)e.NewValue;

            var selector = (obj as Selector);
            if (selector != null)
            {
                if (!value)
                    selector.PreviewKeyDown -= OnExpanderKeypressPreviewKeyDown;
                else
                    selector.PreviewKeyDown += OnExpanderKeypressPreviewKeyDown;
            }
        }
        private static void OnExpanderKeypressPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Right or numpad plus means expand, Left or numpad minus means collapse; any other
            // key returns early and leaves the event untouched.
            bool isExpanded = false;
            if (e.Key.IsAnyOf(Key.Right, Key.Add))
            {
                isExpanded = true;
            }
            else if (e.Key.IsAnyOf(Key.Left, Key.Subtract))
            {
                isExpanded = false;
            }
            else
            {
                return;
            }

            // The key's original source must be a UIElement, since it is cast directly to start
            // the walk up the visual tree.
            UIElement elementCurr = (UIElement)e.OriginalSource;
            Expander expander = null;
            // Climbs Expander by Expander and stops at the first one that is visible, has a
            // header, and is not already in the requested state. For example, pressing Left inside
            // a collapsed inner Expander skips it and collapses the expanded outer one.
            while(elementCurr != null)
            {
                elementCurr = expander = UIHelper.TryFindVisualParent<Expander>(elementCurr);
                if (elementCurr == null)
                    break;
                if ((elementCurr.Visibility == Visibility.Visible) &&
                    (expander.IsExpanded != isExpanded) && (expander.Header != null))
                    break;
            }
            // Nothing happens when no Expander above the source qualifies; the loop then ends with
            // expander set to null.
            if ((expander == null) || (expander.IsExpanded == isExpanded))
                return;

            // The header toggle is looked up by its template part name before the state changes.
            // After the change, focus is requested for it at ContextIdle, a priority below layout
            // and rendering, so focus lands on the header the user just acted on.
            var toggleBtn = UIHelper.FindVisualChild<ToggleButton>(expander, false, "PART_HeaderToggle");
            // Marked handled so the Selector's own key handling does not also treat this arrow or
            // plus/minus key, for example by moving the selection.
            e.Handled = true;
            expander.IsExpanded = isExpanded;

            if (toggleBtn == null)
                return;
            toggleBtn.DxSetFocus(DispatcherPriority.ContextIdle);
        }


        // CollectionFilter -------------------------------------------------
        
        public static readonly DependencyProperty CollectionFilterProperty = 
            DependencyProperty.RegisterAttached(
            "CollectionFilter", typeof(Predicate<object>), ThisType,
            new PropertyMetadata(null, new PropertyChangedCallback(OnCollectionFilterChanged)));
        /// <summary>
        /// The property is registered as a Predicate, and these accessors take and give one.
        /// </summary>
        public static Predicate<object> GetCollectionFilter(DependencyObject element) => (Predicate<object>)element.GetValue(CollectionFilterProperty);
        public static void SetCollectionFilter(DependencyObject element, Predicate<object> value) => element.SetValue(CollectionFilterProperty, value);

        /// <summary>
        /// Each new predicate replaces the previous one. The old FilterEventHandler is kept in
        /// CollectionFilterHandler and removed first, because a lambda can only be unsubscribed
        /// through the same delegate instance. The new handler captures this predicate, and a null
        /// predicate still installs a handler that sets Accepted to false for every item. Targets
        /// other than CollectionViewSource are ignored.
        /// </summary>
        private static void OnCollectionFilterChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            Predicate<object> newValue = (Predicate<object>)args.NewValue;
            var collectionViewSource = (obj as CollectionViewSource);
            if (collectionViewSource != null)
            {
                var oldFilterHandler = GetCollectionFilterHandler(collectionViewSource);
                if (oldFilterHandler != null)
                    collectionViewSource.Filter -= oldFilterHandler;

                var newFilterHandler = new FilterEventHandler( (s, e) => 
                    { e.Accepted = (newValue != null) && newValue(e.Item); } );
                if (newFilterHandler != null)
                    collectionViewSource.Filter += newFilterHandler;
                
                // Stored on the source itself so the next change can find and remove this exact
                // delegate.
                SetCollectionFilterHandler(collectionViewSource, newFilterHandler);
            }
        }


        // CollectionFilterHandler ------------------------------------------
        
        public static readonly DependencyProperty CollectionFilterHandlerProperty = 
            DependencyProperty.RegisterAttached(
            "CollectionFilterHandler", typeof(FilterEventHandler), ThisType,
            new PropertyMetadata(null));
        /// <summary>
        /// Bookkeeping only, with no change callback; it is written solely by
        /// OnCollectionFilterChanged.
        /// </summary>
        public static FilterEventHandler GetCollectionFilterHandler(DependencyObject element) => (FilterEventHandler)element.GetValue(CollectionFilterHandlerProperty);
        public static void SetCollectionFilterHandler(DependencyObject element, FilterEventHandler value) => element.SetValue(CollectionFilterHandlerProperty, value);


        // PageKey ----------------------------------------------------------
        
        public static readonly DependencyProperty PageKeyCmdProperty = 
            DependencyProperty.RegisterAttached(
            "PageKeyCmd", typeof(ICommand), ThisType,
            new PropertyMetadata(null, new PropertyChangedCallback(OnPageKeyCmdChanged)));
        public static ICommand GetPageKeyCmd(DependencyObject obj) => (ICommand)obj.GetValue(PageKeyCmdProperty);
        public static void SetPageKeyCmd(DependencyObject obj, ICommand value) => obj.SetValue(PageKeyCmdProperty, value);

        /// <summary>
        /// Same hook and unhook pattern as DblClickCmd, on PreviewKeyDown; the target must be a
        /// UIElement.
        /// </summary>
        public static void OnPageKeyCmdChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = (e.OldValue as ICommand);
            var newValue = (e.NewValue as ICommand);
            var element = (obj as UIElement);
            if (oldValue != null)
                element.PreviewKeyDown -= OnPageKeyCmdPreviewKeyDown;
            if (newValue != null)
                element.PreviewKeyDown += OnPageKeyCmdPreviewKeyDown;
        }
        /// <summary>
        /// Only Ctrl together with PageUp or PageDown (Key.Prior / Key.Next) acts, with either Ctrl
        /// key read from the current keyboard state. The Key itself is the command parameter, so
        /// one command can tell the direction. The event is marked handled even when no command is
        /// set or CanExecute is false, so the element's own paging never sees the keystroke.
        /// </summary>
        private static void OnPageKeyCmdPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var obj = sender as DependencyObject;
            if (e.Key.IsAnyOf(Key.Prior, Key.Next))
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    var cmd = SysBehavior.GetPageKeyCmd(obj);
                    if ((cmd != null) && cmd.CanExecute(e.Key))
                        cmd.Execute(e.Key);
                    e.Handled = true;
                }
            }
        }


        // PasswordBox with MVVM

        public static readonly DependencyProperty BindPasswordProperty =
            DependencyProperty.RegisterAttached(
                "BindPassword", typeof(bool), ThisType,
                new PropertyMetadata(false, new PropertyChangedCallback(OnBindPasswordChanged)));
        public static bool GetBindPassword(DependencyObject obj) => (bool)obj.GetValue(BindPasswordProperty);
        public static void SetBindPassword(DependencyObject obj, bool value) => obj.SetValue(BindPasswordProperty, value);

        /// <summary>
        /// PasswordBox.Password is not a dependency property, so BoundPassword carries the text for
        /// bindings. This switch adds or removes the PasswordChanged handler that feeds it. Targets
        /// other than PasswordBox are ignored.
        /// </summary>
        public static void OnBindPasswordChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = (obj as PasswordBox);
            if (passwordBox == null)  return;

            bool oldValue = (bool)e.OldValue;
            bool newValue = (bool)e.NewValue;
            if (oldValue)
                 passwordBox.PasswordChanged -= HandlePasswordChanged;
            if (newValue)
                 passwordBox.PasswordChanged += HandlePasswordChanged;
        }

        /// <summary>
        /// Only subscribed on PasswordBox instances, so the cast holds. The flag is raised around
        /// the write because SetValue calls OnBoundPasswordChanged synchronously, and the flag
        /// stops that callback from assigning the same text back into the box.
        /// </summary>
        private static void HandlePasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = (sender as PasswordBox);
            
            SetUpdatingPassword(passwordBox, true);
            SetBoundPassword(passwordBox, passwordBox.Password);
            SetUpdatingPassword(passwordBox, false);
        }

        /// <summary>
        /// True only while HandlePasswordChanged is pushing the box's text out to BoundPassword.
        /// </summary>
        public static readonly DependencyProperty UpdatingPasswordProperty =
            DependencyProperty.RegisterAttached(
                "UpdatingPassword", typeof(bool), ThisType, new FrameworkPropertyMetadata(false));
        public static bool GetUpdatingPassword(DependencyObject obj) => (bool)obj.GetValue(UpdatingPasswordProperty);
        public static void SetUpdatingPassword(DependencyObject obj, bool value) => obj.SetValue(UpdatingPasswordProperty, value);

        public static readonly DependencyProperty BoundPasswordProperty =
            DependencyProperty.RegisterAttached(
                "BoundPassword", typeof(string), ThisType,
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnBoundPasswordChanged)));
        public static string GetBoundPassword(DependencyObject obj) => (string)obj.GetValue(BoundPasswordProperty);
        public static void SetBoundPassword(DependencyObject obj, string value) => obj.SetValue(BoundPasswordProperty, value);

        /// <summary>
        /// Applies a value coming from the binding into the box only when BindPassword is on and
        /// the change did not start in the box itself. PasswordChanged is detached during the
        /// assignment so setting Password does not echo back into BoundPassword. It is then
        /// re-attached, which leaves one subscription while BindPassword is on.
        /// </summary>
        public static void OnBoundPasswordChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = (obj as PasswordBox);
            if ((passwordBox == null) || !GetBindPassword(obj))
                return;

            passwordBox.PasswordChanged -= HandlePasswordChanged;
            
            string newValue = (string)e.NewValue;
            if (!GetUpdatingPassword(passwordBox))
                passwordBox.Password = newValue;
            
            passwordBox.PasswordChanged += HandlePasswordChanged;
        }


        // IsFocusedOnVisible

        public static readonly DependencyProperty IsFocusedOnVisibleProperty =
            DependencyProperty.RegisterAttached(
                "IsFocusedOnVisible", typeof(bool), ThisType,
                new PropertyMetadata(false, new PropertyChangedCallback(OnIsFocusedOnVisibleChanged)));
        public static bool GetIsFocusedOnVisible(DependencyObject element) => (bool)element.GetValue(IsFocusedOnVisibleProperty);
        public static void SetIsFocusedOnVisible(DependencyObject element, bool value) => element.SetValue(IsFocusedOnVisibleProperty, value);

        /// <summary>
        /// True subscribes and false unsubscribes; targets that are not UIElements are ignored.
        /// </summary>
        private static void OnIsFocusedOnVisibleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var uiElement = (obj as UIElement);
            if (uiElement != null)
            {
                if ((bool)args.NewValue)
                    uiElement.IsVisibleChanged += OnFocusOnVisibleChanged;
                else
                    uiElement.IsVisibleChanged -= OnFocusOnVisibleChanged;
            }
        }

        /// <summary>
        /// Acts only on the change to visible; becoming hidden does nothing. IsVisible also follows
        /// ancestors, so the element takes focus again each time a hidden container around it is
        /// shown.
        /// </summary>
        private static void OnFocusOnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                var element = (sender as UIElement);
                if (element != null)
                    element.DxSetFocus();
            }
        }
    }
}
