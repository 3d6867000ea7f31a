/*
 * Gives the AMC notes form twenty labels, jumps to SteHFA and DetAPP, and an empty data view, with
 * no input items, table or calculations of its own. Its only logic is in EvalData, which marks the
 * form as having data once at least two items of the HFA form are in use. Init does nothing and
 * CanClear always returns false, so state is touched only in Setup and EvalData.
 */
#pragma warning disable CA2211

using System.Collections.Generic;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Hinweise für die AMC im HFA
    /// </summary>
    public class VM_ZHN_AMC : TaxFrmItem
    {

        #region Attributes

        private FrmView m_frmView;

        #endregion

        public VM_ZHN_AMC() : base(ETaxFrmDisplay.LabelData, EFrmZHN.DetAMC)
        {
        }

        public override void InitLabels()
        {
            int taxYear = TaxData.TaxYear;

            List<string> labels = new();
            List<object> jumps = new();
            labels.Add("Beiträge AHV/IV/BVG inkl. Einkauf");
            labels.Add("Weitere Abzüge");
            labels.Add("AHV-Beiträge G");
            labels.Add("BVG-Einkauf G");
            labels.Add("AHV-Beiträge");
            labels.Add("BVG-Beiträge");
            labels.Add("BVG-Einkauf");
            labels.Add("Ste Pos 16.1 [EDV 280]");
            labels.Add("Parteibeiträge");
            labels.Add("Qual. Beteiligungen (P)");
            labels.Add("Gratisaktien");
            labels.Add("Lotterie-Einsatz");
            labels.Add("Weitere Abzüge");
            labels.Add("Liq.gewinn (Res)");
            labels.Add("Qual. Beteiligungen (G)");
            labels.Add("Abzug STAF");
            labels.Add("Teil Grundstückgewinn");
            labels.Add("Feuerwehrsold (frei)");
            labels.Add("NBU-Prämien");
            labels.Add("Ste Pos 16.5 [EDV 284]");
            jumps.Add(EFrmZHN.SteHFA);
            jumps.Add(EFrmZHN.DetAPP);
            FormLabels = labels.ToArray();
            FormJumps = jumps.ToArray();
        }

        public override void Setup()
        {
            var taxData = TaxData;
            var taxFrm = TaxForm;
            var displayName = DisplayName;

            var __ = displayName.Substring(2);
            // The data view is created without any items; RunClear later clears it with no table.
            m_frmView = TaxData.Frm.InitData(EDatZHN.AMC, 1, typeof(EFrm_ZHN_AMC)).Default;
        }

        public override void Init()
        { }

        /// <summary>
        /// No cell gets initial focus, since this form sets up no input cells.
        /// </summary>
        public override void InitFocus() =>
            SetInitCell(null);

        public override void RunClear() =>
            FrmClear(m_frmView, null);

        public override bool CanClear =>
            false;

        public override void EvalData()
        {
            // Everything EvalData reads belongs to the HFA form, which must already exist under
            // EDatZHN.HFA.
            var hfa = TaxData.Frm[EDatZHN.HFA].Default;
            var frmItmHFA_inSum = hfa.Itm[EFrm_ZHN_HFA.Value13];
            var frmItmHFA_outSum = hfa.Itm[EFrm_ZHN_HFA.Value23];

            // calcCount stops at 2. Each step runs only while fewer than two used items have been
            // found, so later lookups are skipped once the answer is known. Example: ValAHV13 and
            // ValPart13 used gives 2 after ValPart13; the rest of section 13 and all of section 23
            // are then skipped, and HasData is true.
            int calcCount = 0;
            // Section 13 is only inspected when Value13 is used and not entered by hand in at
            // least one column. Because && binds tighter than ||, each column is tested as a pair.
            // If every used column of Value13 was entered by hand, none of this section's items
            // are counted.
            if (calcCount < 2 && (frmItmHFA_inSum.SCol.IsUsed && !frmItmHFA_inSum.SCol.IsManualEntry || frmItmHFA_inSum.FCol.IsUsed && !frmItmHFA_inSum.FCol.IsManualEntry))
            {
                // 13. AHV Beiträge
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValAHV13]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValAHV13b]);
                // 13. BVG Beiträge
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVG13]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVG13b]);
                // 13. BVG Einkauf
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVGE13]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVGE13b]);
                // 13.6 Parteibeiträge
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValPart13]);
                // 13.5 Gratisaktien
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBeteil13]);
                // 13.7 Lotterie-Einsatz
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValLotter13]);
                // 13.3 Weiteres
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValOther13]);
            }
            // Section 23 applies the same test to Value23 and runs only if section 13 left the
            // count below 2. Its list ends with the ValSum23 result line, which counts like any
            // other item.
            if (calcCount < 2 && (frmItmHFA_outSum.SCol.IsUsed && !frmItmHFA_outSum.SCol.IsManualEntry || frmItmHFA_outSum.FCol.IsUsed && !frmItmHFA_outSum.FCol.IsManualEntry))
            {
                // 23. AHV Beiträge
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValAHV23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValAHV23b]);
                // 23. BVG Beiträge
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVG23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVG23b]);
                // 23. BVG Einkauf
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVGE23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBVGE23b]);
                // 23. B1+2 Gleichw. aus Beteiligungen
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValBeteil23]);
                // 23. B3 Lotterie Einsatz
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValLotter23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValOther23]);
                // 23.8 RBP
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.Institution23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.Liquidation23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.Qualified23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.Liquidation23b]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.BGE23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.Feuerwehr23]);
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.NBU23]);
                // Ergebniszeile
                if (calcCount < 2)
                    calcCount += EvalCellsUsed(hfa.Itm[EFrm_ZHN_HFA.ValSum23]);
            }
            // A single used item is not enough. HasData needs two, whether both come from one
            // section or one comes from each.
            bool hasDat = calcCount > 1;
            HasData = hasDat;
        }

        /// <summary>
        /// An item counts as 1 when its SCol or FCol is used. A null column counts as unused
        /// instead of throwing.
        /// </summary>
        private static int EvalCellsUsed(FrmItm frmItm) =>
            (frmItm.SCol?.IsUsed ?? false) || (frmItm.FCol?.IsUsed ?? false) ? 1 : 0;

    }

}
