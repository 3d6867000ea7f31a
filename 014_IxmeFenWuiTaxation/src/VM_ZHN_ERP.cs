/*
 * Builds the per-person tax form for four income categories: AHV/IV pensions, other pensions,
 * unemployment compensation, and family allowances and daily allowances. Each category pairs a
 * form view, which holds a manual-entry flag and an amount, with a detail table whose total feeds
 * that amount. Setup must run before Init, because Init reads the views that Setup stores. Init
 * links each amount to its table total and to the matching field of the ZHN_ALL default form.
 * EvalData reads the table calculators to set HasData and write each category's flag.
 */
using IxmeFen;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
  {
  public class VM_ZHN_ERP : TaxFrmItem
    {
    /// <summary>
    /// These four constants index every per-category array here: m_frmView, m_tblView, m_hasTable,
    /// m_frmValue and the local arrays in EvalData. They follow the order of the first four labels.
    /// </summary>
    private const int cEAI = 0;       // AHV- / IV-Renten (100%)
    private const int cERP = 1;       // Renten / Pensionen
    private const int cEEO = 2;       // Erwerbsausfallentschädigungen
    private const int cEFK = 3;       // Kinder- und Familienzulagen, Mutterschaftsentschädigungen, Taggelder

    FrmView[]        m_frmView      = new FrmView[4];
    TblView[]        m_tblView      = new TblView[4];

    /// <summary>
    /// m_hasTable holds each category's ValBool ManualEntry item, which EvalData writes. m_frmValue
    /// holds the summary-form field chosen in Init, whose IsManualEntry EvalData reads.
    /// </summary>
    FrmItm[]         m_hasTable     = new FrmItm[4];
    FrmItm[]         m_frmValue     = new FrmItm[4];

    /// <summary>
    /// The form id is the negated sum of DetERP and personIndex, so personIndex 1 gives -(DetERP +
    /// 1). personIndex 1 marks the person and any other value the partner. TableIndex is
    /// personIndex - 1, so the person uses view 0 and the partner uses view 1.
    /// </summary>
    public VM_ZHN_ERP(int personIndex) : base(ETaxFrmDisplay.Table, (EFrmZHN)(((int)EFrmZHN.DetERP + personIndex) * -1), (EFrmZHN)EFrmZHN.DetERP)
      {
      TableIndex    = personIndex - 1;
      IsFormPerson  = personIndex == 1;
      IsFormPartner = !IsFormPerson;
      }

    public override void InitLabels()
      {
      int taxYear = TaxData.TaxYear;

      var labels = new System.Collections.Generic.List<string>()
        {
        $"{PersonDisplay}: AHV- / IV-Renten (100%)",
        $"{PersonDisplay}: Renten / Pensionen",
        $"{PersonDisplay}: Erwerbsausfallentschädigungen aus Arbeitslosenversicherung",
        $"{PersonDisplay}: Kinder- und Familienzulagen, Mutterschaftsentschädigungen, Taggelder"
        };

      if (IsFormPerson)
        {
        // The summary items and their EDV numbers differ between the person and the partner.
        labels.Add("Übertrag Steuererklärung Ziffer 3.1 [EDV 130]");
        labels.Add("Übertrag Steuererklärung Ziffer 3.2 [EDV 134]");
        labels.Add("Übertrag Steuererklärung Ziffer 3.3 [EDV 140]");
        labels.Add("Übertrag Steuererklärung Ziffer 3.4 [EDV 142]");
        }
      else
        {
        labels.Add("Übertrag Steuererklärung Ziffer 3.1 [EDV 131]");
        labels.Add("Übertrag Steuererklärung Ziffer 3.2 [EDV 136]");
        labels.Add("Übertrag Steuererklärung Ziffer 3.3 [EDV 141]");
        labels.Add("Übertrag Steuererklärung Ziffer 3.4 [EDV 143]");
        }

      // There is a single jump target, the SteHFE form.
      var jumps = new System.Collections.Generic.List<object>()
        {EFrmZHN.SteHFE,
        };

      FormLabels    = labels.ToArray();
      FormJumps     = jumps.ToArray();
      }

    public override void TreeLabel()
      {
      FormTitle     = "Einkünfte aus Sozial- und andere Versicherungen, Leibrenten " + PersonDisplay;
      }

    public override void Setup()
      {
      TaxData       tda = TaxData;
      object        frm = TaxForm;

      FrmView       frmView;

      // This drops the first two characters of DisplayName and throws if it is shorter than two.
      // The result labels each Amount item.
      string        name = DisplayName.Substring(2);

      #region Form

      // The shared form data, with two views each, is created only by the person form (TableIndex
      // 0). The partner form then takes view 1 of the same data.
      if (TableIndex == 0)
        {
        tda.Frm.InitData(EDatZHN.ZHN_ERP1, 2, typeof(EFrm_ZHN_EAI), typeof(EFrm_ZHN_EAI));
        tda.Frm.InitData(EDatZHN.ZHN_ERP2, 2, typeof(EFrm_ZHN_ERP), typeof(EFrm_ZHN_ERP));
        tda.Frm.InitData(EDatZHN.ZHN_ERP3, 2, typeof(EFrm_ZHN_EEO), typeof(EFrm_ZHN_EEO));
        tda.Frm.InitData(EDatZHN.ZHN_ERP4, 2, typeof(EFrm_ZHN_EFK), typeof(EFrm_ZHN_EFK));
        }

      // For each category, this fetches this person's view and stores it. It keeps the ManualEntry
      // item in m_hasTable and creates the Amount item labeled with name.
      m_frmView[cEAI] = frmView = tda.Frm[EDatZHN.ZHN_ERP1].View[TableIndex];

      m_hasTable[cEAI] = frmView.InitItm<ValBool >(frm, EFrm_ZHN_EAI.ManualEntry , ECellFmts.Undef);
                         frmView.InitItm<ValInt32>(frm, EFrm_ZHN_EAI.Amount      , ECellFmts.Undef   , null, name);
      
      m_frmView[cERP] = frmView = tda.Frm[EDatZHN.ZHN_ERP2].View[TableIndex];

      m_hasTable[cERP] = frmView.InitItm<ValBool >(frm, EFrm_ZHN_ERP.ManualEntry , ECellFmts.Undef);
                         frmView.InitItm<ValInt32>(frm, EFrm_ZHN_ERP.Amount      , ECellFmts.Undef   , null, name);

      m_frmView[cEEO] = frmView = tda.Frm[EDatZHN.ZHN_ERP3].View[TableIndex];

      m_hasTable[cEEO] = frmView.InitItm<ValBool >(frm, EFrm_ZHN_EEO.ManualEntry , ECellFmts.Undef);
                         frmView.InitItm<ValInt32>(frm, EFrm_ZHN_EEO.Amount      , ECellFmts.Undef   , null, name);

      m_frmView[cEFK] = frmView = tda.Frm[EDatZHN.ZHN_ERP4].View[TableIndex];

      m_hasTable[cEFK] = frmView.InitItm<ValBool >(frm, EFrm_ZHN_EFK.ManualEntry , ECellFmts.Undef);
                         frmView.InitItm<ValInt32>(frm, EFrm_ZHN_EFK.Amount      , ECellFmts.Undef   , null, name);

      #endregion

      #region Table

      // As with the form data, only the person form creates the four tables. Each table is given
      // two views.
      if (TableIndex == 0)
        {
        tda.Tbl.InitData(ETblZHN.ZHN_ERP1, 2, typeof(ECol_ZHN_EAI), default(ETblDepth));
        tda.Tbl.InitData(ETblZHN.ZHN_ERP2, 2, typeof(ECol_ZHN_ERP), default(ETblDepth));
        tda.Tbl.InitData(ETblZHN.ZHN_ERP3, 2, typeof(ECol_ZHN_EEO), default(ETblDepth));
        tda.Tbl.InitData(ETblZHN.ZHN_ERP4, 2, typeof(ECol_ZHN_EFK), default(ETblDepth));
        }

      m_tblView[cEAI] = tda.Tbl[ETblZHN.ZHN_ERP1].View[TableIndex];
      m_tblView[cERP] = tda.Tbl[ETblZHN.ZHN_ERP2].View[TableIndex];
      m_tblView[cEEO] = tda.Tbl[ETblZHN.ZHN_ERP3].View[TableIndex];
      m_tblView[cEFK] = tda.Tbl[ETblZHN.ZHN_ERP4].View[TableIndex];

      // The pensions table passes 2 where the others pass 1. This matches its threshold of more
      // than 2 rows in EvalData, against more than 1 for the others.
      m_tblView[cEAI].InitView<TCalc_ZHN_EAI>(frm,  3, null, 1, ECol_ZHN_EAI.ED130);
      m_tblView[cERP].InitView<TCalc_ZHN_ERP>(frm,  6, null, 2, ECol_ZHN_ERP.ED134);
      m_tblView[cEEO].InitView<TCalc_ZHN_EEO>(frm,  6, null, 1, ECol_ZHN_EEO.ED140);
      m_tblView[cEFK].InitView<TCalc_ZHN_EFK>(frm,  6, null, 1, ECol_ZHN_EFK.ED142);

      // This registers each table's ED column on its calculator, which EvalData later queries
      // through ChkDataRowCount.
      m_tblView[cEAI].Calc.AddChk(ECol_ZHN_EAI.ED130);
      m_tblView[cERP].Calc.AddChk(ECol_ZHN_ERP.ED134);
      m_tblView[cEEO].Calc.AddChk(ECol_ZHN_EEO.ED140);
      m_tblView[cEFK].Calc.AddChk(ECol_ZHN_EFK.ED142);

      #endregion
      }

    public override void Init()
      {
      TaxData       tda = TaxData;

      /* Define variable short names for better code legibility */

      FrmView       fvA = m_frmView[cEAI];
      FrmView       fvB = m_frmView[cERP];
      FrmView       fvC = m_frmView[cEEO];
      FrmView       fvD = m_frmView[cEFK];

      // fvF is the default view of the ZHN_ALL summary form. The four fields below come from it,
      // using the HP items for the person and the EP items for the partner.
      FrmView       fvF = tda.Frm[EDatZHN.ZHN_ALL].Default;

      FrmItm        fiA = fvA.Itm[EFrm_ZHN_EAI.Amount];
      FrmItm        fiB = fvB.Itm[EFrm_ZHN_ERP.Amount];
      FrmItm        fiC = fvC.Itm[EFrm_ZHN_EEO.Amount];
      FrmItm        fiD = fvD.Itm[EFrm_ZHN_EFK.Amount];

      FrmItm        f13 = IsFormPerson ? fvF.Itm[EFrm_ZHN_HFE.TAX_I__NAC_1_EIC_AHV_I_I_I_HP] : fvF.Itm[EFrm_ZHN_HFE.TAX_I__NAC_2_EIC_AHV_I_I_I_EP];
      FrmItm        f21 = IsFormPerson ? fvF.Itm[EFrm_ZHN_HFE.TAX_R__NEC_1_ESO_ERP_I_I_V_HP] : fvF.Itm[EFrm_ZHN_HFE.TAX_R__NEC_2_ESO_ERP_I_I_V_EP];
      FrmItm        f27 = IsFormPerson ? fvF.Itm[EFrm_ZHN_HFE.TAX_U__NEU_1_ENK_EEO_I_I_H_IV_HP] : fvF.Itm[EFrm_ZHN_HFE.TAX_U__NEU_2_ENK_EEO_I_I_H_IV_EP];
      FrmItm        f28 = IsFormPerson ? fvF.Itm[EFrm_ZHN_HFE.TAX_V__NEV_1_EFK_KKZ_I_I_V_HP] : fvF.Itm[EFrm_ZHN_HFE.TAX_V__NEV_2_EFK_KKZ_I_I_V_EP];

      ITaxCell      m11 = m_tblView[cEAI].Tot[ECol_ZHN_EAI.Total];
      ITaxCell      m21 = m_tblView[cERP].Tot[ECol_ZHN_ERP.Total];
      ITaxCell      m22 = m_tblView[cEEO].Tot[ECol_ZHN_EEO.Total];
      ITaxCell      m23 = m_tblView[cEFK].Tot[ECol_ZHN_EFK.Total];

      // Each category amount accumulates the total cell of its own table.
      fiA.CCol.AddTotSum(m11);
      fiB.CCol.AddTotSum(m21);
      fiC.CCol.AddTotSum(m22);
      fiD.CCol.AddTotSum(m23);

      // Each amount is tied to its summary-form field in fvF.
      fiA.CCol.SetRefInfo(f13.CCol);
      fiB.CCol.SetRefInfo(f21.CCol);
      fiC.CCol.SetRefInfo(f27.CCol);
      fiD.CCol.SetRefInfo(f28.CCol);

      // These summary fields are kept so that EvalData can test their manual-entry state.
      m_frmValue[cEAI] = f13;
      m_frmValue[cERP] = f21;
      m_frmValue[cEEO] = f27;
      m_frmValue[cEFK] = f28;
      }

    public override void InitFocus()
      {
      // Initial focus goes to the Description cell of the first row of the pensions table, not the
      // first category.
      SetInitCell(TaxData.Tbl[ETblZHN.ZHN_ERP2].View[TableIndex].Row[0].Col[ECol_ZHN_ERP.Description]);
      }

    public override void RunClear()
      {
      // This clears the form views and tables of all four categories together.
      FrmClear(m_frmView, m_tblView);
      }

    public override bool CanClear
      {
      get
        {
        return HasData;
        }
      }

    /// <summary>
    /// A category counts as filled when its row count exceeds the threshold or it has a leading
    /// empty row. For example, the pensions table with HasDataRowCount 2 and no leading empty row
    /// gives false, and with 3 it gives true.
    /// </summary>
    public override void EvalData()
      {
      bool[]  hasData     = new bool[]
        {
        m_tblView[cEAI].Calc.HasDataRowCount > 1 || m_tblView[cEAI].Calc.LeadingEmptyRow,
        m_tblView[cERP].Calc.HasDataRowCount > 2 || m_tblView[cERP].Calc.LeadingEmptyRow,
        m_tblView[cEEO].Calc.HasDataRowCount > 1 || m_tblView[cEEO].Calc.LeadingEmptyRow,
        m_tblView[cEFK].Calc.HasDataRowCount > 1 || m_tblView[cEFK].Calc.LeadingEmptyRow
        };

      // HasData, which CanClear returns, is true if any of the four categories is filled.
      HasData = hasData[cEAI] || hasData[cERP] || hasData[cEEO] || hasData[cEFK];

      // hasTable uses ChkDataRowCount against the same thresholds. It also turns true when the
      // linked summary field is a manual entry.
      bool[]  hasTable    = new bool[]
        {
        m_tblView[cEAI].Calc.ChkDataRowCount > 1 || m_tblView[cEAI].Calc.LeadingEmptyRow || m_frmValue[cEAI].CCol.IsManualEntry,
        m_tblView[cERP].Calc.ChkDataRowCount > 2 || m_tblView[cERP].Calc.LeadingEmptyRow || m_frmValue[cERP].CCol.IsManualEntry,
        m_tblView[cEEO].Calc.ChkDataRowCount > 1 || m_tblView[cEEO].Calc.LeadingEmptyRow || m_frmValue[cEEO].CCol.IsManualEntry,
        m_tblView[cEFK].Calc.ChkDataRowCount > 1 || m_tblView[cEFK].Calc.LeadingEmptyRow || m_frmValue[cEFK].CCol.IsManualEntry
        };

      // Each result is written into the category's ManualEntry item, which Setup stored in
      // m_hasTable.
      m_hasTable[cEAI].CCol.SetObjVal(hasTable[cEAI]);   // AHV- / IV-Renten (100%)
      m_hasTable[cERP].CCol.SetObjVal(hasTable[cERP]);   // Renten / Pensionen
      m_hasTable[cEEO].CCol.SetObjVal(hasTable[cEEO]);   // Erwerbsausfallentschädigungen
      m_hasTable[cEFK].CCol.SetObjVal(hasTable[cEFK]);   // Kinder- und Familienzulagen, Mutterschaftsentschädigungen, Taggelder
      }
    }
  }
