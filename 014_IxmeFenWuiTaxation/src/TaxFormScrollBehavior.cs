/*
 * Attached behavior that scrolls a ListBox's ScrollViewer so the selected TaxFrmPage sits at the
 * top. It runs each time the integer Toggle property changes, so a change of the value triggers
 * it, not the value itself.
 */
using IxmeFen.WpfFunc;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation
{
    public class TaxFormScrollBehavior : DependencyObject
    {
        static readonly System.Type ThisType = typeof(TaxFormScrollBehavior);
        public static readonly DependencyProperty ToggleProperty = DependencyProperty.RegisterAttached
               (
                    "Toggle", typeof(int), ThisType, new FrameworkPropertyMetadata(default(int), new PropertyChangedCallback(OnTogglePropertyChanged))
               );

        [AttachedPropertyBrowsableForType(typeof(ListBox))]
        public static int GetToggle(DependencyObject obj) => (int)obj.GetValue(ToggleProperty);
        public static void SetToggle(DependencyObject obj, int value) => obj.SetValue(ToggleProperty, value);

        static void OnTogglePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            int toggle = (int)e.NewValue;

            if (obj is ListBox listBox)
            {
                // Nothing happens unless the selection is a TaxFrmPage that has a generated
                // container.
                if (listBox.SelectedItem is TaxFrmPage frmPage)
                {
                    // Any exception during the lookup or the scroll is swallowed, and the scroll
                    // position stays as it was.
                    try
                    {
                        if (listBox.ItemContainerGenerator.ContainerFromItem(listBox.SelectedItem) is UIElement element)
                        {
                            ScrollViewer scrollViewer = UIHelper.FindLogicalParent<ScrollViewer>(element, "");

                            //1. take selectedIndex & TotalPages => find itemheight
                            //2. take ItemHeight * selectedIndex => get offset
                            //3. set offset
                            int index = listBox.SelectedIndex;
                            int totalPages = listBox.Items.Count;
                            // Assumes all pages have the same height: the extent is divided evenly
                            // and truncated, then multiplied by the index. An extent of 1000 with
                            // 3 pages gives 333, so index 2 scrolls to 666.
                            int itemHeight = (int)(scrollViewer.ExtentHeight / totalPages);
                            double offset = index * itemHeight;

                            scrollViewer.ScrollToVerticalOffset(offset);
                        }
                    }
                    catch { }
                }
            }
        }
    }
}
