/*
 * Registers one radio-button item and a series of info-box text items from the ADM data set on a
 * single form view. It then uses that view to set the initial focus, to clear the form and to
 * decide whether the form counts as holding data or is printed anyway. Setup must run before the
 * other overrides, because they all dereference m_frmView, which only Setup assigns.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public class VM_ZHL_INF : TaxFrmItem
  {
    FrmView m_frmView;

    public VM_ZHL_INF() : base(ETaxFrmDisplay.Document, EFrmZHL.DetINF)
    {}

    public override void Setup()
    {
      TaxData TaxData = this.TaxData;
      int TaxFrmYear = TaxData.TaxYear;
      object objForm = this.TaxForm;

      // Each InitItm call registers one member of EFrm_CHL_INF on the view with its cell format,
      // and InitFocus later looks one of them up by key.
      m_frmView = TaxData.Frm.InitData(EDatZHL.ADM, 1, typeof(EFrm_CHL_INF)).Default;
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_FAKULTATIVES_REFERNZDOKUMENT, ECellFmts.RadioBtn);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_REFERENZDOKUMENT_IST_AENDERUNG_DER_STEUERVERANLAGUNG, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_HINWEIS_FUER_EINEN_ALLFAELLIGEN_STAATSWECHSEL, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_HINWEIS_BETR_VERMOEGENSAUSZAHLUNG_AUS_PEREL_VERS, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_HINWEIS_BETR_STEUERABZUG_ZAHLUNG_FRAUENKLINIK, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_HINWEIS_BETR_NACHTRAGLICHEN_ABZUEGEN_VON_WEITS_KOSTEN, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_HINWEIS_BETR_GROSSE_EINKFALL_STELLE_EINER_JURISTISCHEN_PERSON, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_RECHTSMITTELBELEHRUNG, ECellFmts.Pn9_InfBox);
      m_frmView.InitItm<string>(objForm, EFrm_CHL_INF.GOF_RECHTSMITTELBELEHRUNG_FORTSETZUNG_RGHTR_KTG, ECellFmts.Pn9_InfBox);
    }

    public override void Init()
    {}

    public override void InitFocus()
    {
      // Initial focus goes to the CCol cell of the radio-button item, so that key must stay
      // registered in Setup.
      this.SetInitCell(m_frmView.Itm[EFrm_CHL_INF.GOF_FAKULTATIVES_REFERNZDOKUMENT].CCol);
    }

    public override void RunClear()
    {
      FrmClear(new object[] { m_frmView, null });
    }

    public override bool CanClear
    {
      get { return HasData; }
    }

    public override void ApplyDataForwarded()
    {
      // For this one tax year, EvalData always reports no data, so a view that still holds entries
      // is flagged for printing through IsPrintAnyway instead.
      if (TaxData.TaxYear == 2021) {
        if (m_frmView.HasData) {
          IsPrintAnyway = true;
        }
      }
    }

    public override void EvalData()
    {
      // From the checked year onward HasData is forced to false whatever the view holds, which
      // also makes CanClear return false.
      bool HasData = TaxData.TaxYear < 2021 ? m_frmView.HasData : false;
      this.HasData = HasData;
    }
  }
}
