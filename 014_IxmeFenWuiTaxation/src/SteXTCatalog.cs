using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Messaging;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// The previous program's (XT) clients: one folder per client below the chosen folder, named by the client's
  /// search key, with the client's data in Dat\nat_&lt;code&gt;.dbf. Each is read, grouped and shaped (SteXTImport),
  /// gets a contact and a tax case on the server, as CsvImpCatalog makes them, and its data is applied to the return.
  /// </summary>
  public class SteXTCatalog
  {
    const ETaxFormYear cTaxCurYear = ETaxFormYear._2020;

    IObjList m_adrPrsList = AppClient.Current.GetCachedObjList(EObjEnum.AdrPrs);
    IObjList m_taxPrsList = AppClient.Current.GetCachedObjList(EObjEnum.TaxPrs);

    TaxValorAccess m_valorAccess;

    DictTxtOf<(string SteCode, SteXTImport XTImport)> DictXTKdn { get; } = new();

    public async Task<bool> ReadImport(TaxImportDisplayVM logVM)
    {
      var folderDlg = new Microsoft.Win32.OpenFolderDialog { Title = "XT-Kundenordner" };
      if (folderDlg.ShowDialog() != true)
      {
        logVM.ShowErrorInfo("#error ! kein XT-Kundenordner");
        return false;
      }
      // the Kursliste classifies the clients' securities while they are grouped (CreateCatalog)
      m_valorAccess = TaxValorStorage.Current.GetAccess((int)cTaxCurYear);
      foreach (string pathXTKdn in Directory.GetDirectories(folderDlg.FolderName).Order())
      {
        string pathDat = Path.Combine(pathXTKdn, "Dat");
        string fileXT = Directory.Exists(pathDat) ? Directory.GetFiles(pathDat, "nat_*.dbf").Order().FirstOrDefault() : null;
        if (fileXT == null)
          continue;
        string steSuche = Path.GetFileName(pathXTKdn);
        string steCode = Path.GetFileNameWithoutExtension(fileXT).Substring(4);
        var xtImport = new SteXTImport(pathXTKdn, ETaxFormType.Natural, m_valorAccess);
        if (xtImport.ReadFileXT(steCode))
        {
          DictXTKdn.MapValue(steSuche, (steCode, xtImport));
          logVM.ShowSuccessInfo($"read XT {steSuche,-16} - nat_{steCode}");
        }
        else
          logVM.ShowErrorInfo($"XT {steSuche,-16} - nat_{steCode} ohne Daten");
      }
      await Task.CompletedTask;
      if (DictXTKdn.Count == 0)
      {
        logVM.ShowErrorInfo("#error ! keine XT-Daten gefunden");
        m_valorAccess.CloseStore();
        return false;
      }
      return true;
    }

    public async Task<bool> CreateCatalog(TaxImportDisplayVM logVM)
    {
      foreach (var itmPair in DictXTKdn.ToArray())
      {
        try
        {
          itmPair.Value.XTImport.GroupXTData();
          logVM.ShowTraceInfo($"group XT {itmPair.Key}");
        }
        catch (Exception x)
        {
          // a client whose data can't be shaped is logged and left out; the others go on
          logVM.ShowErrorInfo($"XT {itmPair.Key,-16} - {x.Message}");
          DictXTKdn.Remove(itmPair.Key);
        }
      }
      m_valorAccess.CloseStore();
      await Task.CompletedTask;
      return DictXTKdn.Count > 0;
    }

    public async Task<bool> CreateContacts(TaxImportDisplayVM logVM)
    {
      IEntityRequest taxReqBuilder = EntityRequest.Compose();
      var listCases = new List<(string SteSuche, AdrPrsData AdrData, TaxPrsData TaxData)>();

      foreach (var itmPair in DictXTKdn)
      {
        SteXTImport xtImport = itmPair.Value.XTImport;
        AdrPrsData adrData = m_adrPrsList.FindObjData<AdrPrsData>(true, x => x.fldKEY == itmPair.Key);
        if (adrData == null)
        {
          adrData = AppClient.Current.CreateObjItem<AdrPrsData>();
          adrData.fldKEY = itmPair.Key;
          adrData.fldSCOPE = EAdrScope.Customer;
          adrData.fldLASTNAME = itmPair.Key;
          if (xtImport.BirthDateP1 != default) adrData.fldBIRTHDATE = xtImport.BirthDateP1;
          if (xtImport.BirthDateP2 != default) adrData.fldSPOUSE_BIRTHDATE = xtImport.BirthDateP2;
          logVM.ShowTraceInfo($"add AdrEntity #{adrData.fldKEY}");
          taxReqBuilder.AddEntityWrite(adrData);
        }

        TaxPrsData taxData = AppClient.Current.CreateObjItem<TaxPrsData>();
        taxData.keyADRPRS = adrData.RecKEY;
        taxData.fldFORMTYPE = ETaxFormType.Natural;
        taxData.fldTAXCANTON = EAdm1CH.ZH;
        taxData.fldTAXYEAR = cTaxCurYear;
        taxData.fldMINYEAR = cTaxCurYear;
        PrsTaxAssign prsItem = AppClient.Current.CreateObjItem<PrsTaxAssign>();
        prsItem.fldTAXYEAR = cTaxCurYear;
        taxData.fldTAXASSIGNS = [prsItem];

        logVM.ShowTraceInfo($"add TaxEntity #{adrData.fldKEY} {taxData.fldTAXCANTON}");
        taxReqBuilder.AddEntityWrite(taxData)
                  .AddQueryAction(EEntityCmdType.Insert, adrData, taxData, (int)TaxPrsData.EField.keyADRPRS);
        listCases.Add((itmPair.Key, adrData, taxData));
      }

      logVM.ShowTraceInfo("send Contacts-EntityRequest to server");
      if (await taxReqBuilder.InvokeResult() != 0)
        return false;

      // each new return is opened as the tax form opens it, from the records the server stored (they come back with
      // their keys through the cached lists), filled with the client's data and saved by its own persist path
      // (ApplyXTData marks it dirty)
      bool pbState = true;
      foreach (var (steSuche, adrData, taxData) in listCases)
      {
        TaxPrsData taxCase = null;
        for (int i = 0; i < 100 && (taxCase = m_taxPrsList.FindObjData<TaxPrsData>(true, x => x.RecGUID == taxData.RecGUID)) == null; i++)
          await Task.Delay(100);
        AdrPrsData adrCase = m_adrPrsList.FindObjData<AdrPrsData>(true, x => x.RecGUID == adrData.RecGUID);
        var taxEditVM = new TaxEditVM(() => { });
        if (taxCase != null && adrCase != null)
        {
          taxEditVM.InitVMData(true);
          await taxEditVM.InitTaxYear(adrCase, taxCase, taxCase.fldTAXASSIGNS[0], cTaxCurYear);
          await taxEditVM.FrmViewVM.AsyncLoad.AwaitState(false, 30000);
        }
        var (isDone, _, itmCount) = taxEditVM.TaxData?.IsLoaded == true
                                    ? await DictXTKdn[steSuche].XTImport.ApplyXTData(steSuche, DictXTKdn[steSuche].SteCode, taxEditVM)
                                    : (false, null, null);
        if (isDone)
          logVM.ShowSuccessInfo($"apply XT {steSuche,-16} - {itmCount[0]} Werte");
        else
          logVM.ShowErrorInfo($"XT {steSuche,-16} - Steuererklärung nicht geladen");
        pbState &= isDone;
        if (taxEditVM.TaxData != null)
        {
          taxEditVM.ShutTaxYear(true);
          taxEditVM.ShutVMData(false);
        }
      }
      return pbState;
    }
  }
}
