/*
 * Dialog view model for viewing or editing one tax task item passed in by the caller. InjectVMData
 * stores the item in EditObj, and the create command becomes available once that item reports
 * IsValid. Running the command only sets a true dialog result and closes; nothing is written here.
 */
using System.Linq;
using System.Threading.Tasks;

using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.WpfTax;
using IxmeFen.XamlMvvm;
using System.Windows;
using IxmeFen.Client;

namespace IxmeFen.WuiTaxation
{
  public class TaxTaskItemBrowserVM : VMChildWnd
  {
    #region Properties

    public VMCommand BrowserCreateCmd
    {
      get; private set;
    }

    public VMCommand BrowserCancelCmd
    {
      get; private set;
    }

    public TaxTaskItemBrowserVM()
    {
      BrowserCreateCmd = new VMCommand(ExeBrowserCreateCmd, CanBrowserCreateCmd);
      BrowserCancelCmd = new VMCommand((p) =>
      {
        CloseCancel();
      });

      HasShortClose = true;
    }

    public override Task InjectVMData(object[] vmData)
    {
      // Only a TaxTaskItem in the first slot is taken; a null array or any other value there
      // leaves EditObj unchanged.
      if (vmData?.First() is TaxTaskItem taskItem)
      {
        EditObj = taskItem;
      }
      return Task.CompletedTask;
    }

    TaxTaskItem editObj;
    public TaxTaskItem EditObj
    {
      get
      {
        return (editObj);
      }
      set
      {
        SetPropChanged(ref editObj, value);
      }
    }

    #endregion

    private void ExeBrowserCreateCmd(object param)
    {
      IsDialogResult = true;
      CloseAction();
    }

    /// <summary>
    /// Returns false until EditObj is set by InjectVMData.
    /// </summary>
    public bool CanBrowserCreateCmd(object param)
    {
      return EditObj != null && EditObj.IsValid;
    }
  }
}
