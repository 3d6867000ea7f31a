/*
 * Builds the AGZ detail form: a yes/no item, a numeric value item and a table totalled on
 * totDaysEarned. CalcAGZ fills the value item in both SCol and FCol from that total, the HFA net
 * income and two person cells. The result is zero below a minimum and capped at a share of net
 * income; both limits are read per tax year from TaxConstants in Init. Setup must run before Init,
 * and Init before EvalData, because each reads fields the earlier step fills.
 */
#pragma warning disable CA2211

using System;
using System.Collections.Generic;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using System.Linq;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// AGZ
    /// </summary>
    public class VM_ZHN_AGZ : TaxFrmItem
    {

        #region Attributes

        private FrmView m_frmView;
        private TblView m_tblView;

        // Felder
        private FrmItm m_hasTable;
        private FrmItm m_hfaVal324;

        private int m_minVal;
        private double m_maxPrc;

        #endregion

        public VM_ZHN_AGZ() : base(ETaxFrmDisplay.LabelData, EFrmZHN.DetAGZ)
        {
            IsAskDataForward = true;
        }

        public override void InitLabels()
        {
            int taxYear = TaxData.TaxYear;

            List<string> labels = new ();
            List<object> jumps = new ();
            labels.Add("Kosten");
            // m_minVal and m_maxPrc are only filled in Init, so labels built before Init show 0
            // for both. The percentage is truncated to an int, e.g. 0.25 gives 25.
            labels.Add($"Übertrag in Ste Ziffer 22.2 [EDV 324] ZH (falls über CHF {m_minVal}, max. {(int)(m_maxPrc * 100)}% Nettoeinkommen)");
            labels.Add($"Übertrag in Ste Ziffer 22.2 [EDV 324] CH (falls über CHF {m_minVal}, max. {(int)(m_maxPrc * 100)}% Nettoeinkommen)");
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

            // Substring(2) throws if DisplayName has fewer than two characters. The remainder is
            // passed as the last argument of the value item.
            var __ = displayName.Substring(2);
            m_frmView = taxData.Frm.InitData(EDatZHN.AGZ, 1, typeof(EFrm_ZHN_AGZ)).Default;
            m_hasTable = m_frmView.InitItm<ValBool>(taxFrm, EFrm_ZHN_AGZ.HasTable, ECellFmts.Input);
            m_frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_AGZ.Value, ECellFmts.InputNum, __);

            // Table
            taxData.Tbl.InitData(ETblZHN.AGZ, 1, typeof(ECol_ZHN_AGZ), ETblDepth.Unspecified);
            m_tblView = taxData.Tbl[ETblZHN.AGZ].Default;
            m_tblView.InitView<TCalc_ZHN_AGZ>(
                taxFrm, 24, null, 1,
                ECol_ZHN_AGZ.totDaysEarned);
            m_tblView.Calc.AddChk(ECol_ZHN_AGZ.totDaysEarned);
        }

        public override void Init()
        {
            var taxData = TaxData;
            int tYear = taxData.TaxYear;
            var taxFrm = TaxForm;
            var prsD = taxData.Prs;
            var ownForm = m_frmView;
            var hfa = taxData.Frm[EDatZHN.HFA].Default;

            var frmItmAGZ = ownForm.Itm[EFrm_ZHN_AGZ.Value];
            var frmItmHFA_netInc = hfa.Itm[EFrm_ZHN_HFA.NetIncome];
            var frmItmHFA_324val = hfa.Itm[EFrm_ZHN_HFA.Value324];
            var defValResult = m_tblView.Tot[ECol_ZHN_AGZ.totDaysEarned];
            var ownerPrs = prsD[EPrsZHN.Owner].P0Col;
            var spousePrs = prsD[EPrsZHN.Spouse].P0Col;

            // Both constants go into calcParams below in this order, as int then double. CalcAGZ
            // unboxes them with exact casts, so changing either field's type causes an
            // InvalidCastException.
            m_minVal = (int)TaxConstants.GetCommon(ETaxConst.AgzMinWage, tYear);
            m_maxPrc = (double)TaxConstants.GetCommon(ETaxConst.AgzMaxPrc, tYear);

            frmItmAGZ.SCol.SetCalcFunc(false, CalcAGZ, m_minVal, m_maxPrc)
                .UseCells(defValResult, frmItmHFA_netInc.SCol, ownerPrs, spousePrs);
            frmItmAGZ.FCol.SetCalcFunc(false, CalcAGZ, m_minVal, m_maxPrc)
                .UseCells(defValResult, frmItmHFA_netInc.FCol, ownerPrs, spousePrs);

            // Both columns refer to HFA Value324. That item is kept in m_hfaVal324 so EvalData can
            // test it for manual entry.
            frmItmAGZ.SCol.SetRefInfo(frmItmHFA_324val.SCol);
            frmItmAGZ.FCol.SetRefInfo(frmItmHFA_324val.FCol);

            m_hfaVal324 = frmItmHFA_324val;
        }

        public override void InitFocus() =>
            SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_AGZ.employmentPeriods]);

        public override void RunClear() =>
            FrmClear(m_frmView, m_tblView);

        public override bool CanClear =>
            m_tblView.Calc.HasDataRowCount > 0;

        public override void EvalData()
        {
            // HasData needs a HasDataRowCount above 1 or LeadingEmptyRow. The hasTable flag uses
            // ChkDataRowCount instead, and is also set when either column of HFA Value324 was
            // entered by hand.
            HasData = m_tblView.Calc.HasDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow;
            bool hasTableDat = m_tblView.Calc.ChkDataRowCount > 1 || m_tblView.Calc.LeadingEmptyRow || m_hfaVal324.SCol.IsManualEntry || m_hfaVal324.FCol.IsManualEntry;
            m_hasTable.CCol.SetObjVal(hasTableDat);
        }
        public ValInt32 CalcAGZ(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;
            int minIncP = (int)calcParams[0];
            double maxPrc = (double)calcParams[1];

            int val324 = calcCells[1].Int32Val;
            int totalNet = calcCells[2].Int32Val;
            bool isYear = calcCells[3].BooleanVal;
            int days = calcCells[4].Int32Val;
            
            // Pro Jahr: Faktor ermitteln
            if (isYear && days > 0 && days < 360 && minIncP > 0)
            {
                // The minimum is pro-rated over a 360-day year in integer arithmetic, e.g. 3000
                // with 180 days gives 3000 * 180 / 360 = 1500. With 0 days, or 360 or more, the
                // minimum is unchanged.
                minIncP = (minIncP * days / 360);
            }

            // A value below the minimum, or a net income of zero or less, leaves zero; a value
            // equal to the minimum qualifies. Otherwise the value is capped: net 80000 at 0.25
            // allows 20000, so 25000 becomes 20000 and 5000 stays 5000.
            if (totalNet > 0 && val324 >= minIncP)
            {
                int maxAllowed = (int)(totalNet * maxPrc);
                result = (ValInt32)Math.Min(val324, maxAllowed);
            }

            return result;
        }

    }
}
