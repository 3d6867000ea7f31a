/*
 * Turns a ListBox into a list that can dismiss itself. IsOpen drives its visibility. While the
 * list is open as a popup in an active window, it watches mouse presses on its logical parent and
 * closes itself when a press lands outside its own area. Closing removes that watcher again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxmeFen.WpfControls;

namespace IxmeFen.XamlControls
{
    public class DxPopupList : ListBox
    {
        private static readonly Type ThisType = typeof(DxPopupList);

        #region Dependency properties

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), ThisType,
                                        new PropertyMetadata(false, new PropertyChangedCallback(onIsOpenChanged)));
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Opening shows the list and hooks the parent's PreviewMouseDown only when IsPopup is set
        /// and the hosting window is active. Closing collapses the list and unhooks from the parent
        /// it has at that moment.
        /// </summary>
        private static void onIsOpenChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (obj is DxPopupList popupList)
            {
                bool value = (bool)eArgs.NewValue;
                popupList.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                if (value)
                {
                    // Open
                    if (popupList.IsPopup && (Window.GetWindow(obj)?.IsActive ?? false))
                    {
                        popupList.ParentControl.PreviewMouseDown += popupList.onPopupList_PreviewMouseDown;
                    }
                }
                else
                {
                    // Close
                    if (popupList.ParentControl is FrameworkElement parent)
                    {
                        parent.PreviewMouseDown -= popupList.onPopupList_PreviewMouseDown;
                    }
                }
            }
        }

        /// <summary>
        /// The logical parent the watcher attaches to; presses outside that parent are never seen.
        /// </summary>
        private FrameworkElement ParentControl
        {
            get { return Parent as FrameworkElement; }
        }

        /// <summary>
        /// PreviewMouseDown tunnels, so this runs before the parent's children handle the press.
        /// InputHitTest, given the position relative to this list, returns null when no part of the
        /// list is under the pointer, and that closes the list.
        /// </summary>
        private void onPopupList_PreviewMouseDown(object? sender, MouseButtonEventArgs e)
        {
            if (sender is FrameworkElement fe)
            {
                if (InputHitTest(e.GetPosition(this)) is null)
                {
                    // Close popup because we clicked somewhere outside the popup list
                    SetValue(IsOpenProperty, false);
                }
            }
        }

        /// <summary>
        /// Read only when IsOpen turns true; changing it while open neither hooks nor unhooks the
        /// watcher.
        /// </summary>
        public static readonly DependencyProperty IsPopupProperty =
            DependencyProperty.Register("IsPopup", typeof(bool), ThisType,
                                        new PropertyMetadata(false));

        public bool IsPopup
        {
            get { return (bool)GetValue(IsPopupProperty); }
            set { SetValue(IsPopupProperty, value); }
        }

        #endregion

        #region Row/Col

        public static readonly DependencyProperty RCProperty =
            DependencyProperty.Register("RC", typeof(WpfControls.RowCol), ThisType,
                                        new FrameworkPropertyMetadata(default, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(DxGrid.OnRCPropertyChanged)));
        public RowCol RC
        {
            get { return (RowCol)GetValue(RCProperty); }
            set { SetValue(RCProperty, value); }
        }

        #endregion
    }
}
