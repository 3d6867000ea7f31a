/*
 * Holds the tax tree items that the forward options dialog shows.
 */
using IxmeFen.Mvvm;

namespace IxmeFen.WpfTax;

public class TaxFrmForwards : PropNotify
{
    public ITaxTreeItem[]? FrmForwards { get; private set; }

    public TaxFrmForwards(ITaxTreeItem[] frmForwards) => FrmForwards = frmForwards;
}
