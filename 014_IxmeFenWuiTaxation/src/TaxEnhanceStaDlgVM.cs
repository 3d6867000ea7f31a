/*
 * Dialog view model that fills missing BFS numbers on cached tax person records from their address
 * data. DoEnhance walks each tax record whose fldTAXBFS is 0 and finds the matching address person
 * in the D list. From that person it takes the location assignment and asks CsvImpCatalog for a
 * number from ZIP, city and canton. A number that is found is also copied into the record's tax
 * assigns, and all changed records are written in one batch. The create command is always enabled.
 */
using System.Threading.Tasks;

using IxmeFen;
using IxmeFen.Mvvm;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Client;
using IxmeFen.XamlControls;
using IxmeFen.GeoData;
using IxmeFen.Defines;
using IxmeFen.Objects;

namespace IxmeFen.WuiTaxation
{
  public class TaxEnhanceStaDlgVM : VMChildWnd
  {

    public VMCommand BrowserCreateCmd
    {
      get; private set;
    }

    public VMCommand BrowserCancelCmd
    {
      get; private set;
    }

    public TaxEnhanceStaDlgVM()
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
      return Task.CompletedTask;
    }

    //===== private methods

    private bool DoEnhance()
    {
      IObjList? objKrList = AppClient.Current.GetCachedObjList(EObjEnum.D, 0);
      IObjList? objTaxList = AppClient.Current.GetCachedObjList(EObjEnum.L, 0);
      if (objKrList == null || objTaxList == null)
      {
        DxDialog.ShowError("Steuererklärung (Kundenübersicht) nicht geladen", default(System.Windows.Size));
        return (false);
      }

      IEntityRequest eReq = EntityRequest.Compose();

      //===== apply tax bfs numbers to prs objs
      var prsObjs = objTaxList.GetObjDataItems<TaxPrsData>(true);
      AdrPrsData? prsObj = null;
      AdrLocAssign? locObj = null;

      foreach (var taxPrsObj in prsObjs)
      {
        // Records that already carry a number are left untouched, so running the dialog again only
        // revisits records still at 0.
        if (taxPrsObj.fldTAXBFS == 0)
        {
          // A missing address person or a missing location assignment silently skips the record.
          prsObj = objKrList.GetObjDataByKey<AdrPrsData>(taxPrsObj.keyADRPRS);
          if (prsObj != null)
          {
            locObj = prsObj.GetAdrLocAssign(taxPrsObj.keyLOCASSIGN);
            if (locObj != null)
            {
              taxPrsObj.fldTAXBFS = CsvImpCatalog.GetTaxBfs(2020, locObj.fldZIP.ToInteger(), locObj.fldCITY, taxPrsObj.fldTAXCANTON.ToString());
              // A lookup result of 0 means no number was found; such a record is neither
              // propagated to its assigns nor written.
              if (taxPrsObj.fldTAXBFS !=0)
              {
                //===== also write taxBFS to persons bags
                foreach (var prsAssign in taxPrsObj.fldTAXASSIGNS)
                {
                  // Only assigns still at 0 receive the record's number, so assigns that already
                  // have their own number keep it.
                  if (prsAssign.fldTAXBFS == 0)
                  {
                    prsAssign.fldTAXBFS = taxPrsObj.fldTAXBFS;
                    prsAssign.InvalidateBags();
                  }
                }
                eReq.AddEntityWrite(taxPrsObj);
              }
            }
          }
        }
      }

      //===== execute write job
      if (eReq.HasCmdInfos)
        eReq.InvokeResult();

      // True is returned even when no record needed or received a number.
      return (true);
    }

    private void ExeBrowserCreateCmd(object param)
    {
      IsDialogResult = DoEnhance();
      CloseAction();
    }

    public bool CanBrowserCreateCmd(object param)
    {
      return (true);
    }
  } // TaxEnhanceStaDlgVM
}
