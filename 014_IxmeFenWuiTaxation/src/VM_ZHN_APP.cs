/*
 * Builds the APP detail form on the RBP data and table keys: a yes/no item, a value item and a
 * table totalled on totMonthsQualifying. Init attaches CalcMaxPolitics as a calc check on both
 * SCol and FCol of the value item. It computes a capped amount from per-year TaxConstants: two
 * canton ZH values and one federal value. Setup, Init and EvalData must run in that order, since
 * each reads fields set by the step before.
 */
#pragma warning disable CA2211

using System;
using System.Collections.Generic;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// APP
    /// </summary>
    public class VM_ZHN_APP : TaxFrmItem
    {

        #region Attributes

        private FrmView m_frmView;
        private TblView m_tblView;

        // Felder
        private FrmItm m_hasTable;
        private FrmItm m_hfaVal284;

        #endregion

        public VM_ZHN_APP() : base(ETaxFrmDisplay.LabelData, EFrmZHN.DetAPP)
        {
        }

        public override void InitLabels()
        {
            int taxYear = TaxData.TaxYear;

            List<string> labels = new();
            List<object> jumps = new();
            labels.Add("Kosten");
            labels.Add("Übertrag Steuererklärung Ziffer 16.5 [EDV 284] ZH");
            labels.Add("Übertrag Steuererklärung Ziffer 16.5 [EDV 284] CH");
            jumps.Add(EFrmZHN.SteHFA);
            FormLabels = labels.ToArray();
            FormJumps = jumps.ToArray();
        }

        public override void Setup()
        {
            var taxData = TaxData;
            int tYear = taxData.TaxYear;
            var taxFrm = TaxForm;
            var displayName = DisplayName;


            var __ = displayName.Substring(2);
            m_frmView = taxData.Frm.InitData(EDatZHN.RBP, 1, typeof(EFrm_ZHN_APP)).Default;
            m_hasTable = m_frmView.InitItm<ValBool>(taxFrm, EFrm_ZHN_APP.HasTable, ECellFmts.Input);
            m_frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_APP.Value, ECellFmts.InputNum, __);

            // Table
            taxData.Tbl.InitData(ETblZHN.RBP, 1, typeof(ECol_ZHN_APP), ETblDepth.Unspecified);
            m_tblView = taxData.Tbl[ETblZHN.RBP].Default;
            m_tblView.InitView<TCalc_ZHN_APP>(
                taxFrm, 24, null, 1,
                ECol_ZHN_APP.totMonthsQualifying);
            m_tblView.Calc.AddChk(ECol_ZHN_APP.totMonthsQualifying);
        }

        public override void Init()
        {
            var taxData = TaxData;
            int tYear = taxData.TaxYear;
            var taxFrm = TaxForm;
            var prsD = taxData.Prs;
            var ownForm = m_frmView;
            var hfa = taxData.Frm[EDatZHN.HFA].Default;

            var frmItmRBP_284val = ownForm.Itm[EFrm_ZHN_APP.Value];
            var frmItmHFA_284val = hfa.Itm[EFrm_ZHN_HFA.ValAHV23];
            var defValTable = m_tblView.Tot[ECol_ZHN_APP.totMonthsQualifying];
            var taxpayerPrs = prsD[EPrsZHN.Taxpayer].P0Col;
            var ownerPrs = prsD[EPrsZHN.Owner].P0Col;
            var spousePrs = prsD[EPrsZHN.Spouse].P0Col;

            
            // The three caps enter calcParams in this order: [0] RbpMaxPolitics, [1]
            // RbpMaxPoliticsP, [2] RbpMaxPoliticsFD. CalcMaxPolitics picks a cap by index, so this
            // order must stay.
            var oldAGStoba = (int)TaxConstants.GetCanton(ETaxConst.RbpMaxPolitics, tYear, EAdm1CH.ZH);
            var oldAGSspou = (int)TaxConstants.GetCanton(ETaxConst.RbpMaxPoliticsP, tYear, EAdm1CH.ZH);
            var oldAGSfder = (int)TaxConstants.GetFederal(ETaxConst.RbpMaxPoliticsFD, tYear);

            // Prüfe Max
            frmItmRBP_284val.SCol.SetCalcCheck(CalcMaxPolitics, oldAGStoba, oldAGSspou, oldAGSfder)
                .UseCells(defValTable, taxpayerPrs, ownerPrs, spousePrs);
            frmItmRBP_284val.FCol.SetCalcCheck(CalcMaxPolitics, oldAGStoba, oldAGSspou, oldAGSfder)
                .UseCells(defValTable, taxpayerPrs, ownerPrs, spousePrs);

            // The reference points to HFA ValAHV23, which is kept in m_hfaVal284 for the
            // manual-entry test in EvalData.
            frmItmRBP_284val.SCol.SetRefInfo(frmItmHFA_284val.SCol);
            frmItmRBP_284val.FCol.SetRefInfo(frmItmHFA_284val.FCol);
            m_hfaVal284 = frmItmHFA_284val;
        }

        public override void InitFocus() =>
            SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_APP.authorityName]);

        public override void RunClear() =>
            FrmClear(m_frmView, m_tblView);

        public override bool CanClear =>
            m_tblView.Calc.HasDataRowCount > 0;

        public override void EvalData()
        {
            HasData = m_tblView.Calc.HasDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow;
            // The hasTable flag uses ChkDataRowCount of the check column. It is also set when
            // either column of ValAHV23 was entered by hand.
            bool hasTableDat = m_tblView.Calc.ChkDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow || m_hfaVal284.SCol.IsManualEntry || m_hfaVal284.FCol.IsManualEntry;
            m_hasTable.CCol.SetObjVal(hasTableDat);
        }

        public ValInt32 CalcMaxPolitics(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;
            // The column of calcCells[0] selects the cap: SCol uses a canton value, FCol the
            // federal one.
            bool isOwner = calcCells[0].FrmCol == EFrmCol.SCol;
            int curValue284 = calcCells[1].Int32Val;
            bool existsOwner = calcCells[2].BooleanVal;
            bool existsSpouse = calcCells[3].BooleanVal;
            int days = calcCells[4].Int32Val;

            // A value of zero or less returns zero without applying any cap.
            if (curValue284 > 0)
            {
                // In SCol, the existsSpouse cell switches from calcParams[0] to calcParams[1].
                int maxPolitics284 = isOwner
                        ? existsSpouse
                            ? (int)calcParams[1] // Oldvalue Spouse
                            : (int)calcParams[0] // Oldvalue
                        : (int)calcParams[2]; // Oldvalue Fdr.

                // The cap is pro-rated over a 360-day year, in integer arithmetic, only when
                // existsOwner is set and days lie between 1 and 359. A cap of 10000 with 90 days
                // gives 2500, so a value of 4000 returns 2500 and 1800 returns 1800.
                if (existsOwner && days > 0 && days < 360 && maxPolitics284 > 0)
                {
                    maxPolitics284 = (maxPolitics284 * days / 360);
                }

                result =  (ValInt32)Math.Min(
                    curValue284,
                    maxPolitics284);
            }

            return result;
        }

    }
}
