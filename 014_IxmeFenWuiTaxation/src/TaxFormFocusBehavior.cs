/*
 * Attached behavior that makes selection and keyboard focus follow the user in a ListBox of form
 * pages. Setting Active to true subscribes two static handlers, and setting it to false removes
 * them. A click inside an item selects that item, and a selection change that adds a TaxFrmPage
 * moves focus into that page's container and scrolls to it. Both handlers pass their UI work to
 * the list's dispatcher through InvokeForgetOnInput.
 */
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeFen.WuiTaxation
{
    public class TaxFormFocusBehavior : DependencyObject
    {
        static readonly System.Type ThisType = typeof(TaxFormFocusBehavior);
        public static readonly DependencyProperty ActiveProperty = DependencyProperty.RegisterAttached
               (
                    "Active", typeof(bool), ThisType, new FrameworkPropertyMetadata(default(bool), new PropertyChangedCallback(OnActivePropertyChanged))
               );

        [AttachedPropertyBrowsableForType(typeof(ListBox))]
        public static bool GetActive(DependencyObject obj) => (bool)obj.GetValue(ActiveProperty);
        public static void SetActive(DependencyObject obj, bool value) => obj.SetValue(ActiveProperty, value);

        static void OnActivePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // A non-bool new value counts as inactive. The callback runs only when the value
            // actually changes, so setting true twice does not subscribe twice, and targets that
            // are not ListBoxes are ignored.
            bool isActive = (e.NewValue as bool?) ?? false;

            if (obj is ListBox listBox)
            {
                if (isActive)
                {
                    listBox.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
                    listBox.SelectionChanged += OnSelectionChanged;
                }
                else
                {
                    listBox.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
                    listBox.SelectionChanged -= OnSelectionChanged;
                }
            }
        }

        /// <summary>
        /// Uses the tunneling preview event, so it sees a click before a control inside the item
        /// can handle it. Clicks outside any ListBoxItem, or on an item that is already selected,
        /// change nothing.
        /// </summary>
        static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement element)
            {
                ListBoxItem lbItem = UIHelper.FindLogicalParent<ListBoxItem>(element, "");
                if (lbItem != null && !lbItem.IsSelected)
                {
                    if (sender is ListBox listBox)
                    {
                        listBox.Dispatcher.InvokeForgetOnInput(() =>
                        {
                            lbItem.IsSelected = true;
                            lbItem.BringIntoView();
                        });
                    }
                }
            }
        }

        static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.IsEmpty())
                return;

            // When several items are added at once, only the last one is focused.
            var newPage = e.AddedItems[e.AddedItems.Count - 1];
            if (newPage is TaxFrmPage _frmPage)
            {
                if (sender is ListBox listBox)
                {
                    listBox.Dispatcher.InvokeForgetOnInput(() =>
                    {
                        // Get the ListBoxItem for the page added and focus it.
                        if (listBox.ItemContainerGenerator.ContainerFromItem(_frmPage) is ListBoxItem lbItem)
                        {
                            // Focus is moved only when it is not already inside the list, so a
                            // field the user is working in keeps it. Logical focus in the item's
                            // scope is set first, then keyboard focus, then DxMoveFocus with
                            // First.
                            if (listBox?.IsKeyboardFocusWithin == false)
                            {
                                DependencyObject focusScope = FocusManager.GetFocusScope(lbItem);
                                FocusManager.SetFocusedElement(focusScope, lbItem);

                                lbItem.Focus();
                                Keyboard.Focus(lbItem);
                                lbItem.DxMoveFocus(FocusNavigationDirection.First);
                            }

                            // A list with a single page is not scrolled.
                            if (listBox?.Items.Count > 1)
                                listBox.ScrollIntoView(lbItem);
                        }
                    });
                }
            }
        }
    }
}
