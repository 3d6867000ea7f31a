/*
 * Backs the forward options dialog. InjectVMData takes a TaxFrmForwards as EditObj, and the close
 * command closes the dialog with a positive result.
 */
using IxmeFen.Mvvm;

namespace IxmeFen.WpfTax;

public class DlgForwardOptionsVM : VMChildWnd
{
    public VMCommand BrowserCloseCmd { get; private set; }

    public TaxFrmForwards? EditObj { get; private set; }

    public DlgForwardOptionsVM()
    {
        BrowserCloseCmd = new VMCommand(p => CloseResult());
        HasShortClose = false;
    }

    public override Task InjectVMData(object?[] vmData)
    {
        // Any other first item leaves EditObj unchanged.
        if (vmData?[0] is TaxFrmForwards taxFrmFwd)
        {
            EditObj = taxFrmFwd;
            RaisePropChanged(nameof(EditObj));
        }

        return Task.CompletedTask;
    }

    public override bool CloseResult() { IsDialogResult = true; CloseAction(); return IsDialogResult; }
}
