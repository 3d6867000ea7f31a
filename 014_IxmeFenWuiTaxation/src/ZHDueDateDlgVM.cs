/*
 * Dialog view model for the Fristverwaltung window, a thin shell around a ZHDueDateVM created in
 * the constructor. Initialisation asks that object to ensure its proxy. InjectVMData hands it a
 * TaxationViewVM and raises a change notice so bindings pick up the new state.
 */
using System.Linq;
using System.Threading.Tasks;

using IxmeFen;
using IxmeFen.Mvvm;
using IxmeFen.XamlMvvm;
using IxmeFen.XamlControls;
using IxmeFen.Model;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// MVVM dialog definition
  /// </summary>
  public class ZHDueDateDlgVM : VMChildWnd
  {
    public VMCommand BrowserCancelCmd
    {
      get; private set;
    }

    public ZHDueDateVM? ZHServices
    {
      get;
      init;
    }

    public VMCommand HlpLaunchCmd
    {
      get
      {
        // Help forwards to the shell root's command rather than owning one.
        return DxShellVM.Root.HlpLaunchCmd;
      }
    }

    public ZHDueDateDlgVM() : base()
    {
      WindowTitle = "Fristverwaltung";

      BrowserCancelCmd = new VMCommand((p) =>
      {
        CloseCancel();
      });

      HasShortClose = false;

      ZHServices = new ZHDueDateVM();
    }

    public override bool InitVMDataSync()
    {
      var ret = base.InitVMDataSync();
      // The session state is shown again only when the base initialisation succeeded (the
      // proxy itself is built with ZHServices).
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
      return base.ShutVMDataSync();
    }

    public override Task InjectVMData(object[]? vmData)
    {
      // Other argument types are ignored, so nothing is loaded until a TaxationViewVM arrives in
      // the first slot.
      if (vmData?.First() is TaxationViewVM taxView)
      {
        ZHServices.InitData(taxView);
        RaisePropChanged(nameof(ZHServices));
      }
      return Task.CompletedTask;
    }

  } // ZHDueDateDlgVM
}
