/*
 * Dialog view model that fills in missing tax-reference data on every cached tax record. The
 * values to apply sit on the scratch TaxPerson object, and the create command is enabled once
 * either value is set. Running the command calls DoEnhance, which copies the flag and the key onto
 * each record still lacking them and batches those writes into one entity request. The result of
 * DoEnhance becomes the dialog result before the window closes.
 */
using System.Threading.Tasks;

using IxmeFen;
using IxmeFen.Mvvm;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Client;
using IxmeFen.XamlControls;
using IxmeFen.Defines;
using IxmeFen.Objects;

namespace IxmeFen.WuiTaxation
{
  public class TaxEnhanceRefDlgVM : VMChildWnd
  {
    public VMCommand BrowserCreateCmd
    {
      get; private set;
    }

    public VMCommand BrowserCancelCmd
    {
      get; private set;
    }

    //===== properties

    public TaxPrsData TaxPerson { get; set; }

    public TaxEnhanceRefDlgVM()
    {
      BrowserCreateCmd = new VMCommand(ExeBrowserCreateCmd, CanBrowserCreateCmd);
      BrowserCancelCmd = new VMCommand((p) =>
      {
        CloseCancel();
      });

      HasShortClose = true;

      // TaxPerson is created fresh with key 0 and finalized here, so the two fields DoEnhance
      // copies start from the object's initial values.
      TaxPerson = AppClient.Current.CreateObjItem<TaxPrsData>(0);
      TaxPerson.FinalizeObjInit();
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
      // Both cached lists must be present; otherwise an error is shown, nothing is written, and
      // false becomes the dialog result.
      if (objKrList == null || objTaxList == null)
      {
        DxDialog.ShowError("Steuererklärung (Kundenübersicht) nicht geladen", default(System.Windows.Size));
        return (false);
      }

      IEntityRequest eReq = EntityRequest.Compose();

      //===== apply changes to tax objs
      TaxPrsData[] taxObjs = objTaxList.GetObjDataItems<TaxPrsData>(true);

      var nWriteRef = TaxPerson.fldISTAXREF;
      var nWriteFormOrg = TaxPerson.keyFORMORG;
      var nModify = false;

      foreach (var taxObj in taxObjs)
      {
        // The flag is reset for each record, so only records that actually changed are queued for
        // writing.
        nModify = false;
        // Values only fill gaps: a set flag is never cleared and an existing nonzero key is never
        // replaced, so a record with keyFORMORG 3 keeps 3 when the dialog holds 5.
        if (nWriteRef && !taxObj.fldISTAXREF)
        {
          nModify = true;
          taxObj.fldISTAXREF = nWriteRef;
        }
        if (nWriteFormOrg > 0 && taxObj.keyFORMORG == 0)
        {
          nModify = true;
          taxObj.keyFORMORG = nWriteFormOrg;
        }

        //===== add to write job
        if (nModify)
          eReq.AddEntityWrite(taxObj);
      }

      //===== execute write job
      if (eReq.HasCmdInfos)
        eReq.InvokeResult();

      return (true);
    }

    private void ExeBrowserCreateCmd(object param)
    {
      IsDialogResult = DoEnhance();
      CloseAction();
    }

    public bool CanBrowserCreateCmd(object param)
    {
      // Enabled only when there is something to apply: a positive key, a set flag, or both.
      return (TaxPerson.keyFORMORG > 0 || TaxPerson.fldISTAXREF);
    }
  } // TaxEnhanceRefDlgVM
}
