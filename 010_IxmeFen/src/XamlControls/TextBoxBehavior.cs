/*
 * Attached properties for text input: focus an element once when it loads, select all text on
 * focus, push pending binding updates when focus leaves, run a command on Enter or Space with the
 * DataContext as parameter, and block typed or pasted text that fails a regex. Each change
 * callback adds or removes one shared static handler on the target. The handlers read the
 * element's attached values when the event fires. The regex limit stores its compiled Regex in the
 * TextBox's Tag, so Tag is occupied while a pattern is set.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Threading;
using System;
using System.Text.RegularExpressions;

namespace IxmeFen.XamlControls
{
    public class TextBoxBehavior : DependencyObject
    {
        private static Type ThisType => typeof(TextBoxBehavior);

        // IsFocusedOnLoad -------------------------------------------------

        public static readonly DependencyProperty IsFocusedOnLoadProperty = 
            DependencyProperty.RegisterAttached(
                "IsFocusedOnLoad", typeof(bool), ThisType,
                new PropertyMetadata(false, new PropertyChangedCallback(OnIsFocusedOnLoadChanged)));

        public static bool GetIsFocusedOnLoad(DependencyObject obj) => (bool)obj.GetValue(IsFocusedOnLoadProperty);
        public static void SetIsFocusedOnLoad(DependencyObject obj, bool value) => obj.SetValue(IsFocusedOnLoadProperty, value);

        /// <summary>
        /// Works for any FrameworkElement, not only TextBox; the old value decides the removal and
        /// the new value the addition.
        /// </summary>
        public static void OnIsFocusedOnLoadChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = (bool)e.OldValue;
            var newValue = (bool)e.NewValue;
            var element = (obj as FrameworkElement);
            if (element != null)
            {
                if (oldValue)
                    element.Loaded -= OnFocusTextBoxLoaded;
                if (newValue)
                    element.Loaded += OnFocusTextBoxLoaded;
            }
        }

        /// <summary>
        /// Unsubscribes itself first, so focus is requested only on the first Loaded. If the
        /// element is unloaded and loaded again, for example when its tab is revisited, it does not
        /// refocus even though IsFocusedOnLoad is still true. Focus is requested at ContextIdle
        /// priority.
        /// </summary>
        private static void OnFocusTextBoxLoaded(object sender, RoutedEventArgs e)
        {
            var element = (sender as FrameworkElement);
            if (element != null)
            {
                element.Loaded -= OnFocusTextBoxLoaded;
                element.DxSetFocus(DispatcherPriority.ContextIdle);
            }
        }


        // SelectAllOnFocus ------------------------------------------------
        
        public static readonly DependencyProperty SelectAllOnFocusProperty = 
            DependencyProperty.RegisterAttached("SelectAllOnFocus",
                typeof(bool), ThisType,
                new UIPropertyMetadata(false, new PropertyChangedCallback(OnSelectAllOnFocusChanged)));

        public static bool GetSelectAllOnFocus(DependencyObject obj) => (bool)obj.GetValue(SelectAllOnFocusProperty);
        public static void SetSelectAllOnFocus(DependencyObject obj, bool value) => obj.SetValue(SelectAllOnFocusProperty, value);

        /// <summary>
        /// Only TextBox targets; watching IsKeyboardFocusWithin means focus landing on an inner
        /// part of the box's template still counts as the box gaining focus.
        /// </summary>
        public static void OnSelectAllOnFocusChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            var tb = (s as TextBox);
            var newValue = (bool)e.NewValue;
            if (tb != null)
            {
                if (newValue)
                    tb.IsKeyboardFocusWithinChanged += OnTrackFocusForSelection;
                else
                    tb.IsKeyboardFocusWithinChanged -= OnTrackFocusForSelection;
            }
        }

        /// <summary>
        /// On gaining focus, SelectAll runs later through the dispatcher helper InvokeForgetOnInput
        /// instead of inside the focus change. On losing focus the selection collapses to a caret
        /// at position 0, so no highlighted text is left behind.
        /// </summary>
        private static void OnTrackFocusForSelection(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox _textBox = sender as TextBox;
            if ((bool)e.NewValue)
            {
                _textBox?.Dispatcher.InvokeForgetOnInput(() =>
                {
                    _textBox.SelectAll();
                });
            }
            else
            {
                _textBox?.Select(0, 0);
            }
        }


        // EnsureSourceTrigger ---------------------------------------------
        
        public static readonly DependencyProperty EnsureSourceTriggerProperty = 
            DependencyProperty.RegisterAttached(
                "EnsureSourceTrigger", typeof(bool), ThisType,
                new UIPropertyMetadata(false, new PropertyChangedCallback(OnEnsureSourceTriggerChanged)));

        public static bool GetEnsureSourceTrigger(DependencyObject obj) => (bool)obj.GetValue(EnsureSourceTriggerProperty);
        public static void SetEnsureSourceTrigger(DependencyObject obj, bool value) => obj.SetValue(EnsureSourceTriggerProperty, value);

        public static void OnEnsureSourceTriggerChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            var tb = (s as TextBox);
            var newValue = (bool)e.NewValue;
            if (tb != null)
            {
                if (newValue)
                    tb.IsKeyboardFocusWithinChanged += OnTrackFocusForTrigger;
                else
                    tb.IsKeyboardFocusWithinChanged -= OnTrackFocusForTrigger;
            }
        }

        /// <summary>
        /// Only subscribed on TextBox instances. When keyboard focus leaves, a Text binding that is
        /// still dirty and uses the PropertyChanged trigger or a Delay is written to its source at
        /// once. For example, with Delay=500, tabbing away 200 ms after typing pushes the text
        /// immediately instead of leaving it to the timer. LostFocus-trigger bindings are not
        /// touched here because they update on leaving focus by themselves.
        /// </summary>
        private static void OnTrackFocusForTrigger(object sender, DependencyPropertyChangedEventArgs e)
        {
            var _textBox = sender as TextBox;
            bool isKeyboareFocused = (bool)e.NewValue;
            if ((!isKeyboareFocused))
            {
                BindingExpression exp = _textBox.GetBindingExpression(TextBox.TextProperty);
                if ((exp != null) && exp.IsDirty)
                {
                    if ((exp.ParentBinding.UpdateSourceTrigger == UpdateSourceTrigger.PropertyChanged) || (exp.ParentBinding.Delay > 0))
                    {
                        exp.UpdateSource();
                    }
                }
            }
        }


        // CommandOnKeyEnter -----------------------------------------------
        
        public static readonly DependencyProperty CommandOnKeyEnterProperty = 
            DependencyProperty.RegisterAttached("CommandOnKeyEnter",
            typeof(ICommand), ThisType, new UIPropertyMetadata(null,
            new PropertyChangedCallback(OnCommandOnKeyEnterChanged)));

        public static ICommand GetCommandOnKeyEnter(DependencyObject obj) => (ICommand)obj.GetValue(CommandOnKeyEnterProperty);
        public static void SetCommandOnKeyEnter(DependencyObject obj, ICommand value) => obj.SetValue(CommandOnKeyEnterProperty, value);

        /// <summary>
        /// A non-null command subscribes and null unsubscribes; targets that are not
        /// FrameworkElements are ignored.
        /// </summary>
        public static void OnCommandOnKeyEnterChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            var element = (dpObj as FrameworkElement);
            if (element != null)
            {
                if (eArgs.NewValue != null)
                    element.PreviewKeyDown += OnTrackOnKeyEnter;
                else
                    element.PreviewKeyDown -= OnTrackOnKeyEnter;
            }
        }

        /// <summary>
        /// Runs the command with the element's DataContext as parameter and does not consult
        /// CanExecute. The key event is not marked handled, so the element still receives Enter
        /// after the command.
        /// </summary>
        private static void OnTrackOnKeyEnter(object sender, KeyEventArgs eArgs)
        {
            if(eArgs.Key.IsAnyOf(Key.Enter, Key.Enter))
            {
                var element = (sender as FrameworkElement);
                if (element != null)
                {
                    var command = GetCommandOnKeyEnter(element);
                    if(command!= null)
                    {
                        command.Execute(element.DataContext);
                    }
                }
            }
        }


        // CommandOnKeySpace -----------------------------------------------
        
        public static readonly DependencyProperty CommandOnKeySpaceProperty = 
            DependencyProperty.RegisterAttached("CommandOnKeySpace",
                typeof(ICommand), ThisType, new UIPropertyMetadata(null,
                    new PropertyChangedCallback(OnCommandOnKeySpaceChanged)));

        public static ICommand GetCommandOnKeySpace(DependencyObject obj) => (ICommand)obj.GetValue(CommandOnKeySpaceProperty);
        public static void SetCommandOnKeySpace(DependencyObject obj, ICommand value) => obj.SetValue(CommandOnKeySpaceProperty, value);

        public static void OnCommandOnKeySpaceChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            var element = (dpObj as FrameworkElement);
            if (element != null)
            {
                if (eArgs.NewValue != null)
                    element.PreviewKeyDown += OnTrackOnKeySpace;
                else
                    element.PreviewKeyDown -= OnTrackOnKeySpace;
            }
        }

        /// <summary>
        /// Mirrors the Enter handler: the DataContext is the parameter, CanExecute is not checked,
        /// and the event is left unhandled, so a TextBox still inserts the space.
        /// </summary>
        private static void OnTrackOnKeySpace(object sender, KeyEventArgs eArgs)
        {
            if (eArgs.Key == Key.Space)
            {
                var element = (sender as FrameworkElement);
                if (element != null)
                {
                    var command = GetCommandOnKeySpace(element);
                    if (command != null)
                    {
                        command.Execute(element.DataContext);
                    }
                }
            }
        }


        // LimitToRegex ----------------------------------------------------
        
        public static readonly DependencyProperty LimitToRegexProperty = 
            DependencyProperty.RegisterAttached("LimitToRegex",
                typeof(string), ThisType, new UIPropertyMetadata(null,
                    new PropertyChangedCallback(OnLimitToRegexChanged)));
        /// <summary>
        /// The property holds a pattern string, and these accessors read and write it as such.
        /// </summary>
        public static string GetLimitToRegex(DependencyObject obj) => (string)obj.GetValue(LimitToRegexProperty);
        public static void SetLimitToRegex(DependencyObject obj, string value) => obj.SetValue(LimitToRegexProperty, value);

        /// <summary>
        /// A pattern that IsUsed accepts is compiled into a Regex, stored in Tag, and hooked to
        /// typed input and paste; any other value unhooks both. The Regex constructor throws
        /// ArgumentException on an invalid pattern, so a bad pattern fails when the property is
        /// set.
        /// </summary>
        public static void OnLimitToRegexChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
        {
            var textBox = (obj as TextBox);
            if (textBox != null)
            {
                string strRegex = (string)eArgs.NewValue;
                if (strRegex.IsUsed())
                {
                    textBox.Tag = new Regex(strRegex);

                    textBox.PreviewTextInput += OnPreviewTextInputRegEx;
                    textBox.AddHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(OnPastingEventRegEx));
                }
                else
                {
                    textBox.PreviewTextInput -= OnPreviewTextInputRegEx;
                    textBox.RemoveHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(OnPastingEventRegEx));
                }
            }
        }

        /// <summary>
        /// Tests each typed chunk on its own, not the box's resulting text. With ^[0-9]+$, typing 7
        /// passes, while typing a is blocked because the event is marked handled. If Tag holds no
        /// Regex, input is allowed.
        /// </summary>
        private static void OnPreviewTextInputRegEx(object sender, TextCompositionEventArgs e)
        {
            var textBox = (sender as TextBox);
            if (textBox != null)
            {
                var regex = (textBox.Tag as Regex);
                if (regex != null)
                {
                    e.Handled = !regex.IsMatch(e.Text);
                }
            }
        }

        /// <summary>
        /// Checks the whole pasted string at once; with ^[0-9]+$, pasting 12a cancels the paste. A
        /// sender that is not a TextBox also cancels, while a TextBox without a Regex in Tag lets
        /// the paste through.
        /// </summary>
        public static void OnPastingEventRegEx(object sender, DataObjectPastingEventArgs e)
        {
            var textBox = (sender as TextBox);
            if (textBox != null)
            {
                var regex = (textBox.Tag as Regex);
                if (regex != null)
                {
                    var strPaste = (string)e.DataObject.GetData(typeof(string));
                    if (!regex.IsMatch(strPaste))
                    {
                        e.CancelCommand();
                    }
                }
            }
            else
            {
                e.CancelCommand();
            }
        }
    }
}
