/*
 * Dialog view model for electronically submitting a tax return, wrapping a ZHSendStaVM that does
 * the work. The dialog's lifecycle drives that object: initialisation ensures its proxy, and a
 * successful shutdown calls its SendError. InjectVMData unpacks the caller's array and passes the
 * pieces to InitData.
 */
using System.Threading.Tasks;

using IxmeFen;
using IxmeFen.Mvvm;
using IxmeFen.XamlMvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// MVVM dialog definition
  /// </summary>
  public class ZHSendStaDlgVM : VMChildWnd
  {
    public VMCommand BrowserCancelCmd
    {
      get; private set;
    }

    public ZHSendStaVM? ZHServices { get; private set; }

    public VMCommand HlpLaunchCmd
    {
      get
      {
        return DxShellVM.Root.HlpLaunchCmd;
      }
    }

    public ZHSendStaDlgVM() : base()
    {
      WindowTitle = "eTAX - STE elektronisch einreichen";

      BrowserCancelCmd = new VMCommand((p) => {
        CloseCancel();
      });

      // Unlike the enhance dialogs, HasShortClose is false here.
      HasShortClose = false;

      ZHServices = new ZHSendStaVM();        
    }

    public override bool InitVMDataSync()
    {
      var ret = base.InitVMDataSync();
      if (ret == true)
      {
        if (ZHServices != null)
        {
          ZHServices.EnsureProxy();
        }
      }
      return ret;
    }

    public override bool ShutVMDataSync()
    {
      var ret = base.ShutVMDataSync();
      if (ret == true)
      {
        if (ZHServices != null)
          ZHServices.SendError();
      }
      return ret;

    } // ShutVMDataSync

    public override Task InjectVMData(object[]? vmData)
    {
      string? taskKey = null;
      byte[]? zipData = null;
      int[]? zipSeqs = null;
      string[]? zipFiles = null;

      // The array layout is positional: TaxEditVM, task key, zip bytes, sequence numbers, file
      // names. Trailing entries may be omitted and then stay null, but an entry of the wrong type
      // makes its cast throw.
      if (vmData?.First() is TaxEditVM taxEdit)
      {
        if (vmData.Length > 1)
          taskKey = (string)vmData[1];
        if (vmData.Length > 2)
          zipData = (byte[])vmData[2];
        if (vmData.Length > 3)
          zipSeqs = (int[])vmData[3];
        if (vmData.Length > 4)
          zipFiles = (string[])vmData[4];

        ZHServices?.InitData(taxEdit, taskKey, zipData, zipSeqs, zipFiles);
        RaisePropChanged(nameof(ZHServices));
      }

      return Task.CompletedTask;
    } // InjectVMData

  } // ZHSendStaDlgVM
}
