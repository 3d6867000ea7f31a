/*
 * Declares an empty UserControl subclass that has only a default constructor.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;
using System.Windows.Markup;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.TaxControls;

public class TxShell : UserControl
{
    public TxShell()
    {
    }
}
