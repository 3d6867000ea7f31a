/*
 * Dialog view model that fills blank name prefixes and blank salutations for cached tax persons.
 * Six editable templates hold the titles and the letter salutations, with German defaults.
 * DoEnhance reads the templates once, then for each tax record looks up its address person in the
 * D list. Only for male or female entries does it set a prefix on the address person and a
 * salutation on the tax record, and only where these are blank. Both kinds of change go into one
 * entity request that runs at the end, and the method's boolean result becomes the dialog result.
 */
using System;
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
  public class TaxEnhanceTitDlgVM : VMChildWnd
  {

    public VMCommand BrowserCreateCmd
    {
      get; private set;
    }

    public VMCommand BrowserCancelCmd
    {
      get; private set;
    }

    public TaxEnhanceTitDlgVM()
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

    //===== properties

    string m_titMale = "Herr";
    public string TitMale
    {
      get
      {
        return m_titMale;
      }
      set
      {
        SetPropChanged(ref m_titMale, value);
      }

    } // TitMale

    string m_titFemale = "Frau";
    public string TitFemale
    {
      get
      {
        return m_titFemale;
      }
      set
      {
        SetPropChanged(ref m_titFemale, value);
      }

    } // TitFemale

    string m_titCouple = "Herr und Frau";
    public string TitCouple
    {
      get
      {
        return m_titCouple;
      }
      set
      {
        SetPropChanged(ref m_titCouple, value);
      }

    } // TitCouple

    /// <summary>
    /// DoEnhance replaces the {Main} placeholder with the part of the last name before the first
    /// hyphen, and {Full} with the whole last name.
    /// </summary>
    string m_docMale = "Sehr geehrter Herr {Main}";
    public string DocMale
    {
      get
      {
        return m_docMale;
      }
      set
      {
        SetPropChanged(ref m_docMale, value);
      }

    } // DocMale

    string m_docFemale = "Sehr geehrte Frau {Full}";
    public string DocFemale
    {
      get
      {
        return m_docFemale;
      }
      set
      {
        SetPropChanged(ref m_docFemale, value);
      }

    } // DocFemale

    string m_docCouple = "Sehr geehrter Herr {Main}" + Environment.NewLine + "Sehr geehrte Frau {Full}";
    public string DocCouple
    {
      get
      {
        return m_docCouple;
      }
      set
      {
        SetPropChanged(ref m_docCouple, value);
      }

    } // DocCouple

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

      //===== apply titles and salutations to prs objs
      var prsObjs = objTaxList.GetObjDataItems<TaxPrsData>(true);
      AdrPrsData? prsObj = null;

      var titMale = TitMale;
      var titFemale = TitFemale;
      // titCouple is only a flag telling whether a combined couple title was given; the text
      // itself is read again from TitCouple when it is used.
      var titCouple = TitCouple.IsUsed();

      var docMale = DocMale;
      var docFemale = DocFemale;
      var docCouple = DocCouple;

      EAdrSex prsSex = EAdrSex.None;
      bool nIsCouple = false;
      bool nIsMale = false;
      string docLast = null;
      string docMain = null;

      foreach (var taxPrsObj in prsObjs)
      {
        prsObj = objKrList.GetObjDataByKey<AdrPrsData>(taxPrsObj.keyADRPRS);
        if (prsObj != null)
        {
          prsSex = prsObj.fldENTITY;
          // Entries with any other EAdrSex value are skipped entirely, so neither their prefix nor
          // their salutation is touched.
          if (prsSex.IsAnyOf(EAdrSex.Male, EAdrSex.Female))
          {
            // A person counts as a couple when a spouse first name is present.
            nIsCouple = prsObj.fldSPOUSE_FIRSTNAME.IsUsed();
            nIsMale = prsSex == EAdrSex.Male;
            if (prsObj.fldNAMEPREFIX.IsBlank())
            {
              // With a couple title, one combined prefix is set. Without one, each partner gets
              // the single title for their own sex: a male main person becomes Herr and the spouse
              // becomes Frau.
              if (nIsCouple)
              {
                if (titCouple)
                  prsObj.fldNAMEPREFIX = TitCouple;
                else
                {
                  prsObj.fldNAMEPREFIX = nIsMale ? titMale : titFemale;
                  prsObj.fldSPOUSE_NAMEPREFIX = nIsMale ? titFemale : titMale;
                }
              }
              else
              {
                prsObj.fldNAMEPREFIX = nIsMale ? titMale : titFemale;
              }
              // The address person is queued only when a nonblank prefix resulted, so blank title
              // templates lead to no write.
              if (prsObj.fldNAMEPREFIX.IsUsed())
                eReq.AddEntityWrite(prsObj);
            }

            if (taxPrsObj.fldPRSSALUTATION.IsBlank())
            {
              docLast = prsObj.fldLASTNAME;
              // Example: the last name Muster-Beispiel gives docMain Muster, so the default
              // DocMale yields Sehr geehrter Herr Muster, while DocFemale yields Sehr geehrte Frau
              // Muster-Beispiel. Without a hyphen, both values are the whole name.
              docMain = docLast.Split('-', StringSplitOptions.TrimEntries)[0];
              // The couple template takes precedence. Otherwise the sex decides, and a blank
              // template for that case leaves the salutation unset.
              if (nIsCouple && docCouple.IsUsed())
              {
                taxPrsObj.fldPRSSALUTATION = docCouple.Replace("{Main}", docMain).Replace("{Full}", docLast);
              }
              else if (nIsMale && docMale.IsUsed())
              {
                taxPrsObj.fldPRSSALUTATION = docMale.Replace("{Main}", docMain).Replace("{Full}", docLast);
              }
              else if (!nIsMale && docFemale.IsUsed())
              {
                taxPrsObj.fldPRSSALUTATION = docFemale.Replace("{Main}", docMain).Replace("{Full}", docLast);
              }
              // The tax record is queued whenever its salutation was blank, whether or not a
              // template was applied.
              eReq.AddEntityWrite(taxPrsObj);
            }

          }
        }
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
      return (true);
    }
  } // TaxEnhanceTitDlgVM
}
