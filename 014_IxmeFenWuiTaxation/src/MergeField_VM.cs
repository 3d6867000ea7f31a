/*
 * Supplies the text for merge fields in document designs and keeps a few editable letter values in
 * step with the underlying tax data. ProvideFldContent maps each EDocDesignFld to a value taken
 * from TaxEditVM, from this object's own properties or from the clock. The property setters write
 * their values back to TaxPrsData or PrsTaxAssign, and RaiseHasChanged then marks the object as
 * changed and refreshes the page contents of DocViewVM. SetPerson reloads the values from the
 * model and suppresses that refresh until it has finished.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Value;
using System;

namespace IxmeFen.WuiTaxation
{
  public class MergeField_VM : PropNotify, IDxMergeProvider
  {
    public MergeField_VM(TaxEditVM taxEditVM)
    {
      m_taxEditVM = taxEditVM;
    }
    public void SetPerson()
    {
      // Clearing m_doRaise stops each setter's update callback from refreshing the pages on its
      // own, so the three assignments below lead to a single refresh at the end.
      m_doRaise = false;
      DocSalut = m_taxEditVM.TaxPrsData.fldPRSSALUTATION;
      InvNumber = m_taxEditVM.PrsTaxAssign.fldINV_NUM;
      // Setting InvValue also recomputes the net, VAT and gross amounts that ProvideFldContent
      // formats.
      InvValue = m_taxEditVM.PrsTaxAssign.fldINV_VAL;
      m_doRaise = true;
      RaiseHasChanged();
    }
    public void SetDocument(TaxDocItem taxDocItem)
    {
      // A null document item sets the title to null.
      DocTitle = taxDocItem?.DocTitle;
    }
    // IDxMergeProvider
    public string ProvideFldContent(EDocDesignFld designFld, string textValue)
    {
      // Any field without a case here comes back with the textValue it was given, unchanged.
      switch(designFld)
      {
        // Datum
        case EDocDesignFld.VirtXXX01: return string.Empty;
        case EDocDesignFld.VirtXXX02: return string.Empty;

        // Titel
        case EDocDesignFld.Titel: return DocTitle;

        // Empfänger
        case EDocDesignFld.AdrFull: return m_taxEditVM.TaxData.Adr.GetAdrFull();
        case EDocDesignFld.AdrLine: return m_taxEditVM.TaxData.Adr.GetAdrLine();

        // Anrede
        case EDocDesignFld.Anrede: return DocSalut;

        // Praxis
        case EDocDesignFld.PraxName: return m_taxEditVM.TaxPrsData.vrtFORMORG_NAME;
        case EDocDesignFld.PraxRef: return m_taxEditVM.TaxPrsData.vrtFORMREF_KEY;
        case EDocDesignFld.PraxRefName: return m_taxEditVM.TaxPrsData.vrtFORMREF_NAME;
        case EDocDesignFld.PraxBear: return m_taxEditVM.TaxPrsData.vrtFORMJOB_KEY;
        case EDocDesignFld.PraxBearName: return m_taxEditVM.TaxPrsData.vrtFORMJOB_NAME;

        // Brief
        case EDocDesignFld.DateNum: return DateTime.Now.ToString("dd.MM.yyyy");
        case EDocDesignFld.DateText: return DateTime.Now.ToString("d. MMMM yyyy");

        // Steuerjahr
        case EDocDesignFld.SteYrPrev: return $"{m_taxEditVM.TaxData.TaxYear - 1}";
        case EDocDesignFld.SteYrCurr: return $"{m_taxEditVM.TaxData.TaxYear}";
        case EDocDesignFld.SteYrNext: return $"{m_taxEditVM.TaxData.TaxYear + 1}";

        // Honorar
        case EDocDesignFld.HonorNum: return InvNumber;
        // A "-" stands in when no invoice date is set.
        case EDocDesignFld.HonorDate: return m_invDate.HasValue ? m_invDate.Value.ToString("dd.MM.yyyy") : "-";
        case EDocDesignFld.HonorNet: return m_invValNet.ToString(ValStringFormat.FixC00StringFormat, ValStringFormat.Presentation);
        case EDocDesignFld.HonorVat: return m_invValVat.ToString(ValStringFormat.FixC00StringFormat, ValStringFormat.Presentation);
        case EDocDesignFld.HonorBrt: return m_invValBrt.ToString(ValStringFormat.FixC00StringFormat, ValStringFormat.Presentation);
        // HonorRnd formats the same gross amount as HonorBrt.
        case EDocDesignFld.HonorRnd: return m_invValBrt.ToString(ValStringFormat.FixC00StringFormat, ValStringFormat.Presentation);

        // Unterlagen
        case EDocDesignFld.UnterList: return m_taxEditVM.DocViewVM.GetMissingListText(true);
        
        default: return textValue;
      }
    }

    public string DocTitle
    {
      get => m_fldDocTitle;
      set => SetPropChanged(ref m_fldDocTitle, value, UpdateDocTitle);
    }
    void UpdateDocTitle()
    {
      // The title is copied to the document only when a current document exists, and only then are
      // the pages refreshed.
      if(DocViewVM.TaxDocCurrent != null)
      {
        DocViewVM.TaxDocCurrent.DocTitle = m_fldDocTitle;
        RaiseHasChanged();
      }
    }

    public string DocSalut
    {
      get => m_fldDocSalut;
      set => SetPropChanged(ref m_fldDocSalut, value, UpdateDocSalut);
    }
    void UpdateDocSalut()
    {
      m_taxEditVM.TaxPrsData.fldPRSSALUTATION = m_fldDocSalut;
      RaiseHasChanged();
    }

    public string InvNumber
    {
      get => m_invNumber;
      set => SetPropChanged(ref m_invNumber, value, UpdateInvNumber);
    }
    void UpdateInvNumber()
    {
      m_taxEditVM.PrsTaxAssign.fldINV_NUM = m_invNumber;
      RaiseHasChanged();
    }

    public DateOnly? InvDate
    {
      get => m_invDate;
      set => SetPropChanged(ref m_invDate, value, UpdateInvDate);
    }
    void UpdateInvDate()
    {
      m_taxEditVM.PrsTaxAssign.fldINV_DTE = m_invDate;
      RaiseHasChanged();
    }

    public decimal InvValue
    {
      get => m_invValue;
      set => SetPropChanged(ref m_invValue, value, UpdateInvValue);
    }
    void UpdateInvValue()
    {
      decimal value = m_invValue;
      // When the value counts as null according to IsNullVal, all three amounts are set to zero
      // and zero is written back to the model.
      if(value.IsNullVal())
      {
        m_invValNet = 0.0M;
        m_invValVat = 0.0M;
        m_invValBrt = 0.0M;
      }
      else
      {
        // The VAT is taken at 7.7 percent. For example, 1000 gives an unrounded 77.0, which is
        // then rounded by R005ap, and the gross is the net plus that rounded VAT.
        decimal vat = value * 7.7M / 100.0M;
        m_invValNet = value;
        m_invValVat = vat.RoundTo(ENumRound.R005ap);
        m_invValBrt = value + m_invValVat;
      }
      // Only the net amount goes back to PrsTaxAssign. VAT and gross are always derived again from
      // it.
      m_taxEditVM.PrsTaxAssign.fldINV_VAL = m_invValNet;
      RaiseHasChanged();
    }

    internal void RaiseHasChanged()
    {
      // While m_doRaise is false, changes update neither HasChanged nor the pages.
      if(m_doRaise)
      {
        HasChanged = true;
        DocViewVM.UpdatePageItemContents();
      }
    }
    public bool HasChanged
    {
      get => m_hasChanged;
      // The setter stores the value passed.
      set => SetPropChanged(ref m_hasChanged, value);
    }

    private bool m_doRaise = true;

    private TaxEditVM m_taxEditVM;
    /// <summary>
    /// This reads through m_taxEditVM on every access, so it always reflects whichever DocViewVM
    /// the edit model currently holds.
    /// </summary>
    private DocViewVM DocViewVM => m_taxEditVM.DocViewVM;

    private string m_fldDocTitle;
    private string m_fldDocSalut;
    private decimal m_invValNet;
    private decimal m_invValVat;
    private decimal m_invValBrt;

    private string m_invNumber;
    private DateOnly? m_invDate;
    private decimal m_invValue;
    private bool m_hasChanged;

    /// <summary>
    /// These return 0 when no TaxEditVM was supplied. Otherwise they are the previous, current and
    /// next tax year.
    /// </summary>
    public int SteYearPrevious => m_taxEditVM is null ? 0 : m_taxEditVM.TaxData.TaxYear - 1;
    public int SteYearCurrent => m_taxEditVM?.TaxData.TaxYear ?? 0;
    public int SteYearNext => m_taxEditVM is null ? 0 : m_taxEditVM.TaxData.TaxYear + 1;
  }
}
