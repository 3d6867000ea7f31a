/*
 * Imports address and tax records from a semicolon-separated file and writes them as address and
 * tax entities in one batched entity request. ReadImport must run first: it parses each line into
 * an AdrRecord, keeps records whose IsSte is set, registers their SteMan and SteRef keys and fills
 * ListXTAdr. CreateContacts then resolves those keys to record keys from the cached org and user
 * lists and groups the records by GroupId. For each group it picks a home record, creates an
 * address with locations when no address with the same key exists, and adds one tax entity per
 * usable record. GetTaxBfs supplies a municipality number from a postal code when a record has
 * none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Messaging;
using System.IO;
using IxmeFen.Logging;
using IxmeFen.GeoData;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiTaxation
{
  public class CsvImpCatalog
  {
    /// <summary>
    /// Every record's SteJahr returns this year, and CreateContacts attaches one PrsTaxAssign to
    /// each tax form whose year is at or above it.
    /// </summary>
    const int cTaxCnvYear = 2020;
    const ETaxFormYear cTaxCurYear = ETaxFormYear._2020;
    const string cDTEFmt = "dd.MM.yyyy";

    /// <summary>
    /// Holds one parsed input line. Every property either reads a fixed column of Fld or returns a
    /// constant, so a line with too few columns throws IndexOutOfRangeException only when a
    /// property reading a missing column is used, not at construction.
    /// </summary>
    struct AdrRecord
    {
      public string[] Fld;

      #region Properties

      public bool Aktiv => true;

      /// <summary>
      /// Column 0 is a type flag: any value other than "0" marks a company, while IsSte accepts
      /// only "0" or "1", so other values are dropped by ReadImport.
      /// </summary>
      public bool IsFirma => Fld[0] != "0";

      public bool IsKunde => true;
      public bool IsPrivat => false;
      public string PrivatRef => null;
      /// <summary>
      /// Serves as the address key and lookup key. For a company it is the trimmed, lower-cased
      /// company name; otherwise Name and Vorname are joined, for example "Muster" and "Anna" give
      /// "muster anna".
      /// </summary>
      public string Suche => IsFirma 
                               ? Firma.Trim().ToLower() 
                               : (Name + " " + Vorname).Trim().ToLower();
      public string Firma => Fld[3];
      public string Zusatz => null;
      /// <summary>
      /// Only "M" yields Male; any other value in column 6, blank included, yields Female.
      /// </summary>
      public EAdrSex GenderP1 => Fld[6] == "M" ? EAdrSex.Male : EAdrSex.Female;
      public string Vorname => Fld[7];
      public string Name => Fld[4];
      public string Strasse => Fld[10];
      public string Postfach => null;
      public string Plz => Fld[11];
      public string Ort => Fld[12];
      public string Kanton => Fld[13];
      public string Land => null;

      public string BriefAnr => null;

      /// <summary>
      /// A used partner's first name (column 9) counts as a couple.
      /// </summary>
      public bool Ehepaar => Fld[9].IsUsed();
      public bool MannLinks => false;
      public bool ZweiNamen => Fld[5].IsUsed();  

      /// <summary>
      /// Only "F" yields Female here; every other value in column 8 yields Male.
      /// </summary>
      public EAdrSex GenderP2 => Fld[8] == "F" ? EAdrSex.Female : EAdrSex.Male;
      public string CoVorname => Fld[9];
      public string CoName => Fld[5];

      public bool IsSte => Fld[0] == "0" || Fld[0] == "1";
      public int SteJahr => cTaxCnvYear;

      public string SteRef => Fld[17];
      public string SteMan => Fld[16];
      public ETaxFormType SteTyp => !IsFirma ? ETaxFormType.Private : ETaxFormType.Company;

      public bool SteDone => false;
      /// <summary>
      /// Any column 18 value other than "0", including an empty one, sets the tax-reference flag.
      /// </summary>
      public bool SteRep => Fld[18] != "0";

      public string BfsNr => Fld[14];
      public string StaPlz => null;
      public string StaOrt => Fld[15];
      public string StaKanton => Fld[13];
      public string StaAbt => null;
      public string StaRegGmde => null;
      /// <summary>
      /// Column 1 is read as the federal registration for companies and as AHVN13 for private
      /// persons.
      /// </summary>
      public string StaRegBund => IsFirma ? Fld[1] : null;

      public string RGNummer => null;
      public string RGBetrag => null;

      public string FristStaat => null;
      public string FristBund => null;
      public string FristGesuch => null;

      public string DteErhalten => null;
      public string DteVersandt => null;
      public string StePassword => null;

      public string AHVN13 => !IsFirma ? Fld[1] : null;

      public string Kategorie => null;
      public string PdfCode => null;

      public string FristInfo => null;

      public string Notiz => null;

      /// <summary>
      /// Records sharing this key are merged into one address. Private persons use the digits of
      /// column 1, falling back to Suche through StringOrDefault; companies use the trimmed company
      /// name.
      /// </summary>
      public string GroupId => !IsFirma 
                                  ? AHVN13.TrimToDigitString().StringOrDefault(Suche)
                                  : Firma.Trim();
      /// <summary>
      /// The comparison is exact and case-sensitive. The first inbound record of a group becomes
      /// its home record in CreateContacts.
      /// </summary>
      public bool IsInbound => StaKanton == "ZH";
      public bool IsOutbound => StaKanton != "ZH";

      #endregion

      /// <summary>
      /// The split has no quote handling, so a semicolon inside a value shifts every later column.
      /// </summary>
      public AdrRecord (string recLine)
      {
        Fld = recLine.Split(';');
      }
    }

    IObjList m_sysLngList, m_sysOrgList, m_sysUsrList;
    IObjList m_adrPrsList, m_taxPrsList;

    string PathCsvFile { get; set; }

    /// <summary>
    /// Records accepted by ReadImport, in file order; CreateContacts relies on that order for its
    /// home indexes.
    /// </summary>
    List<AdrRecord> ListXTAdr { get; set; }
    DictTxtOf<ETaxFormCat> DictAdrCat { get; set; }
    /// <summary>
    /// Both dictionaries map SteMan or SteRef text to a record key: ReadImport adds each distinct
    /// key with 0, and CreateContacts replaces the value when a match is found.
    /// </summary>
    DictTxtOf<int> DictManRef { get; set; }
    DictTxtOf<int> DictMitRef { get; set; }
    /// <summary>
    /// Maps the GUID of each created tax entity to the record it came from.
    /// </summary>
    DictGuidOf<AdrRecord> DictTaxMap { get; set; }

    /// <summary>
    /// Reads the cached lists through AppClient.Current, so the client must be set up before
    /// construction.
    /// </summary>
    public CsvImpCatalog(string filePath)
    {
      PathCsvFile = filePath;

      ListXTAdr = new List<AdrRecord>();
      DictAdrCat = new DictTxtOf<ETaxFormCat>();
      DictManRef = new DictTxtOf<int>();
      DictMitRef = new DictTxtOf<int>();
      DictTaxMap = new DictGuidOf<AdrRecord>();
      
      m_sysLngList = AppClient.Current.GetCachedObjList(EObjEnum.SysLng);
      m_sysOrgList = AppClient.Current.GetCachedObjList(EObjEnum.SysOrgData);
      m_sysUsrList = AppClient.Current.GetCachedObjList(EObjEnum.SysUsrData);

      m_adrPrsList = AppClient.Current.GetCachedObjList(EObjEnum.AdrPrs);
      m_taxPrsList = AppClient.Current.GetCachedObjList(EObjEnum.TaxPrs);
    }

    /// <summary>
    /// Returns false when the file is missing, when any accepted-canton record lacks all office
    /// data, or when no record was kept.
    /// </summary>
    public async Task<bool> ReadImport(TaxImportDisplayVM logVM)
    {
      string filePath = PathCsvFile;
      if (filePath.IsBlank() || !File.Exists(filePath))
      {
        logVM.ShowErrorInfo("#error ! CSV nicht erreichbar");
        return false;
      }

      AdrRecord activItem = new AdrRecord();
      if (File.Exists(filePath))
      {
        bool pNoCantonISK = false;

        string[] lines = File.ReadAllLines(filePath);
        logVM.ShowTraceInfo("read AdrRecords");
        for (int iLine = 0; iLine < lines.Length; iLine++)
        {
          // Lines of six characters or fewer count as empty and are only logged.
          if (lines[iLine].Length > 6)
          {
            activItem = new AdrRecord(lines[iLine]);
            if (activItem.IsSte)
            {
              // A known canton with none of BfsNr, StaPlz or Plz means no tax office can be found.
              // The record is skipped, and the import is marked as failed.
              if (activItem.StaKanton.ToEnum<EAdm1CH>() != EAdm1CH.Unknown 
                              && activItem.BfsNr.IsBlank()
                              && activItem.StaPlz.IsBlank()
                              && activItem.Plz.IsBlank())
              {
                pNoCantonISK = true;
                logVM.ShowErrorInfo($"AdrRecord #{iLine} {activItem.Suche,-16} - kein Steueramt vorhanden!");
              }
              else
              {
                if (activItem.Kategorie.IsUsed())
                  DictAdrCat.GetValue(activItem.Kategorie, () => default(ETaxFormCat));

                // Each key is registered once, so CreateContacts resolves each distinct key only
                // once.
                if (activItem.SteMan.IsUsed())
                  DictManRef.GetValue(activItem.SteMan, () => 0);

                if (activItem.SteRef.IsUsed())
                  DictMitRef.GetValue(activItem.SteRef, () => 0);


                logVM.ShowSuccessInfo($"read AdrRecord #{iLine} {activItem.Suche,-16} - {activItem.GroupId}");

                ListXTAdr.Add(activItem);
              }
            }
          }
          else
            logVM.ShowTraceInfo($"empty AdrRecord #{iLine}");
        }

        // The failure is returned only after the loop, so every record without an office is logged
        // in one pass.
        if(pNoCantonISK)
          return false;
      }

      await Task.CompletedTask;
      if(ListXTAdr.Count == 0)
      { 
        logVM.ShowErrorInfo("#error ! keine Adressdaten gefunden");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Expects ListXTAdr to be filled by a successful ReadImport. Returns true when there is
    /// nothing to send or when the request result is 0.
    /// </summary>
    public async Task<bool> CreateContacts(TaxImportDisplayVM logVM)
    {
      bool pbState = true;
      DictTxtOf<int> pstHome = new DictTxtOf<int>();

      AdrPrsData adrData = null;
      TaxPrsData taxData = null;
      IEntityRequest taxReqBuilder = EntityRequest.Compose();

      // A SteMan key is resolved to the RecKEY of the org whose vrtADRPRS_KEY equals it. An
      // unmatched key stays 0, so the form gets keyFORMORG 0.
      foreach (var keyVal in DictManRef)
      {
        foreach (var objData in m_sysOrgList.GetObjDataItems<SysOrgData>(true))
          if (objData.vrtADRPRS_KEY == keyVal.Key)
          {
            DictManRef.MapValue(keyVal.Key, objData.RecKEY);
            break;
          }
      }

      // A SteRef key is resolved the same way through the user list, matching on fldKEY.
      foreach (var keyVal in DictMitRef)
      {
        foreach (var objData in m_sysUsrList.GetObjDataItems<SysUsrData>(true))
          if (objData.fldKEY == keyVal.Key)
          {
            DictMitRef.MapValue(keyVal.Key, objData.RecKEY);
            break;
          }
      }

      var xGroup = ListXTAdr.GroupBy(itm => itm.GroupId);
      List<AdrRecord> grpItms = null;
      AdrRecord curAdr, subAdr;
      int curHome;
      string adrKey = null;
      bool isFirma = false;
      EAdm1CH canKt;
      int subCnt = 0;

      // pass #1
      foreach(var keyGrp in xGroup)
      {
        // The default of 0 makes the first record the home record of a group that has no inbound
        // record.
        pstHome.MapValue(keyGrp.Key, 0);
        grpItms = keyGrp.ToList();
        for(int i=0;i< grpItms.Count;i++)
        {
          if (grpItms[i].IsInbound)
          {
            pstHome.MapValue(keyGrp.Key, i);
            break;
          }
        }
      }

      // pass #2
      foreach (var keyGrp in xGroup)
      {
        // GroupBy keeps source order, and ListXTAdr is unchanged, so the indexes stored in pass #1
        // still point at the same records.
        grpItms = keyGrp.ToList();
        curHome = pstHome.GetValue(keyGrp.Key);
        curAdr = grpItms[curHome];

        adrKey = curAdr.Suche;
        isFirma = curAdr.SteTyp == ETaxFormType.Company;

        // When an address with this key already exists, it is reused as is, and no new locations
        // are added to it.
        adrData = m_adrPrsList.FindObjData<AdrPrsData>(true, x => x.fldKEY == adrKey);

        // AdrPrsData ----------------------------------------------------------------------------------------
        if (adrData == null && curAdr.Suche.IsUsed())
        {
          // A new address is built only when none matches and Suche is non-empty. Otherwise
          // adrData stays null, and the whole group produces no tax forms.
          adrData = AppClient.Current.CreateObjItem<AdrPrsData>();
          adrData.fldKEY = curAdr.Suche;
          adrData.fldSCOPE = EAdrScope.Customer;
          adrData.fldLEGALNAME = curAdr.Firma;
          adrData.fldINFOLINE = curAdr.Zusatz;

          if (isFirma)
            adrData.fldENTITY = EAdrSex.Neutral;
          else
          {
            // The social security number is stored as digits only.
            adrData.fldCHSSN = curAdr.AHVN13.TrimToDigitString();
            if (curAdr.Ehepaar)
            {
              adrData.fldENTITY = curAdr.GenderP1;
              adrData.fldNAMEPREFIX = curAdr.GenderP1 == EAdrSex.Male ? "Herr" : "Frau";
              adrData.fldFIRSTNAME = curAdr.Vorname;
              adrData.fldLASTNAME = curAdr.Name;
              adrData.fldSPOUSE_NAMEPREFIX = curAdr.GenderP2 == EAdrSex.Male ? "Herr" : "Frau";
              adrData.fldSPOUSE_FIRSTNAME = curAdr.CoVorname;
              adrData.fldSPOUSE_LASTNAME = curAdr.CoName;
            }
            else
            {
              adrData.fldENTITY = curAdr.GenderP1;
              adrData.fldNAMEPREFIX = curAdr.GenderP1 == EAdrSex.Male ? "Herr" : "Frau";
              adrData.fldFIRSTNAME = curAdr.Vorname;
              adrData.fldLASTNAME = curAdr.Name;
            }
          }

          // The home location is added first and only when Plz is present, which makes it index 0
          // for the home tax form.
          if (curAdr.Plz.IsUsed())
          {
            AdrLocAssign loc = AppClient.Current.CreateObjItem<AdrLocAssign>();
            loc.fldLOCCAT = isFirma ? ELocCat.GobSt : ELocCat.Domicile;
            loc.fldCOUNTRY = ECountry.CH;
            loc.fldREGION = curAdr.Kanton;
            loc.fldZIP = curAdr.Plz;
            loc.fldCITY = curAdr.Ort;
            loc.fldSTREET = curAdr.Strasse;
            loc.fldPOSTBOX = curAdr.Postfach;
            adrData.AddLocItem(loc);
          }

          // outbound inserts addr-lines (optional)
          for (int j = 0; j < grpItms.Count; j++)
          {
            // Each non-home record with a known canton and StaPlz adds a secondary location after
            // the home one, in group order, with a fixed marker text as street.
            if (j != curHome)
            {
              subAdr = grpItms[j];
              canKt = subAdr.StaKanton.ToEnum<EAdm1CH>();
              if (canKt != EAdm1CH.Unknown && subAdr.StaPlz.IsUsed())
              {
                AdrLocAssign loc = AppClient.Current.CreateObjItem<AdrLocAssign>();
                loc.fldCOUNTRY = ECountry.CH;
                loc.fldREGION = subAdr.StaKanton;
                loc.fldZIP = subAdr.StaPlz;
                loc.fldCITY = subAdr.StaOrt;
                loc.fldSTREET = "Neben-Steuerdomizil";

                adrData.AddLocItem(loc);
              }
            }
          }

          logVM.ShowTraceInfo($"add AdrEntity #" + adrData.fldKEY);
          taxReqBuilder.AddEntityWrite(adrData);
        }

        // TaxPrsData ----------------------------------------------------------------------------------------

        subCnt = 0;
        // Every record of the group, the home record included, can become one tax form.
        for (int i = 0; i < grpItms.Count; i++)
        {
          subAdr = grpItms[i];
          canKt = subAdr.StaKanton.ToEnum<EAdm1CH>();
          if (canKt != EAdm1CH.Unknown && adrData != null)
          {
            // a tax form needs a way to locate the tax office - BfsNr, StaPlz or Plz
            if(subAdr.BfsNr.IsUsed() || subAdr.StaPlz.IsUsed() || subAdr.Plz.IsUsed())
            {
              taxData = AppClient.Current.CreateObjItem<TaxPrsData>();
              taxData.keyADRPRS = adrData.RecKEY;

              taxData.fldFORMTYPE = isFirma ? ETaxFormType.Company : ETaxFormType.Private;

              taxData.fldTAXCANTON = canKt;
              // SteJahr always returns cTaxCnvYear, so every form gets that year.
              taxData.fldTAXYEAR = subAdr.SteJahr.ToEnum<ETaxFormYear>();

              taxData.fldISPRIVATE = subAdr.IsPrivat;
              taxData.fldISTAXREF = subAdr.SteRep;

              taxData.keyFORMORG = subAdr.SteMan.IsUsed() ? DictManRef.GetValue(subAdr.SteMan) : 0;
              taxData.keyFORMREF = subAdr.SteRef.IsUsed() ? DictMitRef.GetValue(subAdr.SteRef) : 0;

              // The home form takes the first location and the first message assignment, or 0 when
              // the list is empty.
              if (i == curHome)
              {
                taxData.keyLOCASSIGN = adrData.fldLOCASSIGNS.FirstOrDefault()?.RecKEY ?? 0;
                taxData.keyMSGASSIGN = adrData.fldMSGASSIGNS.FirstOrDefault()?.RecKEY ?? 0;
              }
              else
              {
                // only 1 un-mailed loc-assign for minor office is taken for FormAssigns
                subCnt ++;
                // subCnt counts the secondary forms made so far. With the home record at index 0
                // and two secondaries, they take locations 1 and 2; an index past the end gives 0.
                taxData.keyLOCASSIGN = adrData.fldLOCASSIGNS.Length > subCnt
                                     ? adrData.fldLOCASSIGNS[subCnt].RecKEY
                                     : 0;
                
                taxData.keyMSGASSIGN = adrData.fldMSGASSIGNS.FirstOrDefault()?.RecKEY ?? 0;
                taxData.fldISSECONDARY = true;
              }

              // map tax-bfs
              if (subAdr.BfsNr.IsUsed()) 
              {
                // An explicit BfsNr wins, and GetTaxBfs is asked only when the result is still 0
                // and Plz is set.
                taxData.fldTAXBFS = subAdr.BfsNr.ToInteger();
              }

              if (taxData.fldTAXBFS == 0 && subAdr.Plz.IsUsed())
              {
                // compute tax bfs..
                taxData.fldTAXBFS = GetTaxBfs(cTaxCnvYear, subAdr.Plz.ToInteger(),
                                                            subAdr.Ort, subAdr.StaKanton);
              }

              int fldYear = (int)taxData.fldTAXYEAR;
              List<PrsTaxAssign> fldPrsAssigns = new List<PrsTaxAssign>();

              taxData.fldMINYEAR = fldYear.ToEnum<ETaxFormYear>();

              // Because fldTAXYEAR comes from cTaxCnvYear, this branch applies: one PrsTaxAssign
              // for that year and a default fldMAXYEAR. The else branch would limit the form to
              // its own year with no assignments.
              if (fldYear >= cTaxCnvYear)
              {
                PrsTaxAssign prsItem = AppClient.Current.CreateObjItem<PrsTaxAssign>();
                prsItem.fldTAXYEAR = (ETaxFormYear)cTaxCnvYear;
                prsItem.fldTAXBFS = (int)taxData.fldTAXBFS;
                // An invoice number is kept only when it converts to a positive integer.
                prsItem.fldINV_NUM = subAdr.RGNummer.ToInteger() > 0 ? subAdr.RGNummer : null;
                prsItem.fldINV_VAL = subAdr.RGBetrag.ToDecimal();
                prsItem.fldTAXADM_NO = subAdr.StaRegGmde;
                prsItem.fldTAXFED_NO = subAdr.StaRegBund;
                prsItem.fldTAXADM_PIN = subAdr.FristInfo;

                if (subAdr.SteDone)
                {
                  prsItem.fldTAXSTATE = ETaxFormState.IstMapped;
                }

                fldPrsAssigns.Add(prsItem);

                taxData.fldMAXYEAR = default(ETaxFormYear);
              }
              else
              {
                taxData.fldMAXYEAR = taxData.fldTAXYEAR;
              }

              taxData.fldTAXASSIGNS = fldPrsAssigns.ToArray();

              logVM.ShowTraceInfo($"add TaxEntity #{adrData.fldKEY} {taxData.fldTAXCANTON}");

              // Besides the write, an Insert action ties taxData to adrData through the keyADRPRS
              // field index.
              taxReqBuilder.AddEntityWrite(taxData)
                        .AddQueryAction(EEntityCmdType.Insert, adrData, taxData, (int)TaxPrsData.EField.keyADRPRS);

              DictTaxMap.MapValue(taxData.RecGUID, subAdr);
              // continue skips the missing-canton log below.
              continue;
            }
          }

          // Reached when the canton is unknown or no BfsNr, StaPlz or Plz exists; with no address,
          // nothing is logged.
          if (adrData != null)
          {
            logVM.ShowTraceInfo("#missing Canton/Sta " + adrData.fldKEY);
          }
        }
      }

      // Invoke EntityRequest
      if (taxReqBuilder.HasCmdInfos)
      {
        logVM.ShowTraceInfo("send Contacts-EntityRequest to server");
        // The whole batch is sent once, and success means InvokeResult returned 0.
        pbState = await taxReqBuilder.InvokeResult() == 0;
      }

      return pbState;
    }

    /// <summary>
    /// Postal codes above 1000 go through fixed special cases and then a table lookup. Values from
    /// 1 to 1000 are returned unchanged as the number itself, and 0 or less gives 0.
    /// </summary>
    internal static int GetTaxBfs(int taxYear, int taxZip, string taxPlace, string taxCanton)
    {
      TaxTownLine taxPair = null;
      TaxTownLine element = null;

      if (taxZip > 1000)
      {

        if (taxZip.IsWithin(8000, 8050))
          return 261;

        if (taxZip.IsWithin(8400, 8409))
          return 230;

        // 8622 is looked up as 8620.
        if (taxZip == 8622)
          taxZip = 8620;

        // For 8165 and 8427 a non-blank place name decides by case-insensitive substring. A blank
        // place falls through to the table lookup.
        if (taxZip == 8165 && taxPlace.IsUsed())
        {
          if (taxPlace.Contains("schleini", StringComparison.InvariantCultureIgnoreCase))
            return 98;

          if (taxPlace.Contains("fflisdorf", StringComparison.InvariantCultureIgnoreCase))
            return 99;

          return 93;
        }

        if (taxZip == 8427 && taxPlace.IsUsed())
        {
          if (taxPlace.Contains("rorbas", StringComparison.InvariantCultureIgnoreCase))
            return 68;

          return 57;
        }

        // Among entries whose Canton equals taxCanton exactly, the one with the highest PrcTown
        // wins, and ties keep the earlier entry. For example, shares of 60 and 40 pick the 60
        // entry. No match returns 0.
        IEnumItem[] taxItems = TaxTownStorage.Current.GetBFSTowns(cTaxCnvYear, taxZip);

        if (taxItems != null)
        {

          for (int i = 0; i < taxItems.Length; i++)
          {
            element = taxItems[i] as TaxTownLine;
            if (element.Canton == taxCanton)
            {
              if (taxPair == null || element.PrcTown > taxPair.PrcTown)
                taxPair = element;
            }
          }
        }
      }
      else if (taxZip > 0)
      {
        // take this really as bfs
        return taxZip;
      }

      return taxPair?.ItemKey ?? 0;
    }
  }
}
