using System.Windows;
using System.Windows.Controls;

namespace Dia.WinConfig
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // Must run first so the elements declared in XAML exist.
            InitializeComponent();
        }
    }
}
