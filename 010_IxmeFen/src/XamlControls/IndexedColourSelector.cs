/*
 * Picks slice brushes by cycling through a fixed Brushes array by item position, ignoring the item
 * itself.
 */
using IxmeFen.WpfControls;
using System.Windows;
using System.Windows.Media;

namespace IxmeFen.XamlControls
{
    public class IndexedColourSelector: DependencyObject, IColorSelector
    {
        public static readonly DependencyProperty BrushesProperty =
            DependencyProperty.Register("Brushes", typeof(Brush[]), typeof(IndexedColourSelector),
                new UIPropertyMetadata((PropertyChangedCallback)null));

        public Brush[]? Brushes
        {
            get { return (Brush[]?)GetValue(BrushesProperty); }
            set { SetValue(BrushesProperty, value); }
        }

        /// <summary>
        /// The index wraps with modulo: with three brushes, index 4 gets Brushes[1]; a null or
        /// empty array gives black.
        /// </summary>
        public Brush SelectBrush(object item, int index)
        {
            return (Brushes is null || Brushes.Length == 0) ? System.Windows.Media.Brushes.Black : Brushes[index % Brushes.Length]; 
        }
    }
}
