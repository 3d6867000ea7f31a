/*
 * Builds and wires one table page of a tax form over data block ZHN_6338, view 0. Setup registers
 * that block and creates its cells: fourteen integer entry cells, one further integer cell, six
 * text cells and eleven ValBool cells. Init then links the S and F columns of most integer cells
 * to source cells in view 0 of block ZHN_6225, one through CalcBicycleTotal, and makes F0212014 a
 * total of ten of them. InitFocus reads m_frmView, which only Setup assigns, so Setup has to run
 * first. EvalData and GetXml0119 report on the same block for display state and export.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.eZH;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    using System.Collections.Generic;

    /// <summary>
    /// The base constructor arguments fix this page as a table display of form SteHBA1.
    /// </summary>
    public class VM_ZHN_HBA1 : TaxFrmItem
    {
        /// <summary>
        /// View 0 of block ZHN_6338, cached by Setup; it stays null until Setup runs, and InitFocus
        /// depends on it.
        /// </summary>
        FrmView m_frmView;

        public VM_ZHN_HBA1()
          : base(ETaxFrmDisplay.Table, EFrmZHN.SteHBA1)
        {
            // Neither value is changed anywhere else in this class.
            TableIndex = 0;
            IsFormPartner = false;
        }

        public override void Setup()
        {
            var dat = this.TaxData;
            var yid = dat.TaxYear;
            var frm = this.TaxForm;

            // Drops the first two characters of DisplayName, so "AB Page" gives " Page"; a name
            // shorter than two characters makes Substring throw ArgumentOutOfRangeException.
            string pageText = this.DisplayName.Substring(2);
            var dts = dat.Frm;
            // The block has to be initialised here, because the next line indexes view 0 of that
            // same block; EFrm_ZHN_HBA is passed for both type arguments.
            dts.InitData(EDatZHN.ZHN_6338, 2, typeof(EFrm_ZHN_HBA), typeof(EFrm_ZHN_HBA));
            var tab = m_frmView = dts[EDatZHN.ZHN_6338].View[0];

            // F0212001 to F0212014 share format Int32A and carry pageText; none of the later cells
            // get it.
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212001, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212002, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212003, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212004, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212005, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212006, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212007, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212008, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212009, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212010, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212011, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212012, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212013, ECellFmts.Int32A, null, pageText);
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212014, ECellFmts.Int32A, null, pageText);
            // F0212015 uses Int32R0 and gets no source in Init, only a manual-value permission on
            // its C column.
            tab.InitItm<ValInt32>(frm, EFrm_ZHN_HBA.F0212015, ECellFmts.Int32R0, null);
            tab.InitItm<string>(frm, EFrm_ZHN_HBA.F0212016, ECellFmts.TextL3, null);
            tab.InitItm<string>(frm, EFrm_ZHN_HBA.F0212017, ECellFmts.TextL3, null);
            tab.InitItm<string>(frm, EFrm_ZHN_HBA.F0212018, ECellFmts.TextL3, null);
            tab.InitItm<string>(frm, EFrm_ZHN_HBA.F0212019, ECellFmts.TextL3, null);
            tab.InitItm<string>(frm, EFrm_ZHN_HBA.F0212020, ECellFmts.TextL3, null);
            tab.InitItm<string>(frm, EFrm_ZHN_HBA.F0212021, ECellFmts.TextL3, null);
            // These eleven ValBool cells use the integer format Int32R0 rather than a
            // bool-specific one.
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212022, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212023, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212024, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212025, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212026, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212027, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212028, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212029, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212030, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212031, ECellFmts.Int32R0, null);
            tab.InitItm<ValBool>(frm, EFrm_ZHN_HBA.F0212032, ECellFmts.Int32R0, null);
        }

        /// <summary>
        /// Looks both views up again through TaxData instead of using m_frmView, but it still
        /// expects the ZHN_6338 items created in Setup to exist.
        /// </summary>
        public override void Init()
        {
            TaxData tsk = this.TaxData;

            // Herkunft der Quelldaten der Ergebniswerte

            FrmView tp1 = tsk.Frm[EDatZHN.ZHN_6225].View[0], // Betriebsausgaben               > tp1
                    tab = tsk.Frm[EDatZHN.ZHN_6338].View[0]; // Sonderausgaben - Vorsorgepauschale

            // uCPM comes from the default view of block ZHN_6223 and is used here only as
            // reference info for the total cell fVGO.
            FrmItm uCPM = tsk.Frm[EDatZHN.ZHN_6223].Default.Itm[EFrm_ZHN_HFA.F0121001],

            fPRI = tab.Itm[EFrm_ZHN_HBA.F0212001],
                    fGST = tab.Itm[EFrm_ZHN_HBA.F0212002],
                    fGBV = tab.Itm[EFrm_ZHN_HBA.F0212003],
                    fBVF = tab.Itm[EFrm_ZHN_HBA.F0212004],
                    fBVA = tab.Itm[EFrm_ZHN_HBA.F0212005],
                    fVFO = tab.Itm[EFrm_ZHN_HBA.F0212006],
                    fABS = tab.Itm[EFrm_ZHN_HBA.F0212015],
                    fUMG = tab.Itm[EFrm_ZHN_HBA.F0212007],
                    fPZA = tab.Itm[EFrm_ZHN_HBA.F0212008],
                    fPZB = tab.Itm[EFrm_ZHN_HBA.F0212009],
                    fULA = tab.Itm[EFrm_ZHN_HBA.F0212010],
                    fSBG = tab.Itm[EFrm_ZHN_HBA.F0212011],
                    fKWG = tab.Itm[EFrm_ZHN_HBA.F0212012],
                    fJGA = tab.Itm[EFrm_ZHN_HBA.F0212013],
                    fVGO = tab.Itm[EFrm_ZHN_HBA.F0212014];

            // fPRI    Rentenversicherung - Private Vorsorge

            fPRI.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022003].SCol); // Rentenversich-/Beitr.

            // Each linked cell is wired twice in the same way, once for its S column and once for
            // its F column, each time from the matching column of the source cell.
            fPRI.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022003].FCol); // Rentenversich-/Beitr.

            // Instead of a plain reference sum, fGST is computed by CalcBicycleTotal from
            // F1022004. The same cell is then set as its reference info, and SetCalcSign(false) is
            // applied to both columns.
            fGST.SCol.SetCalcFunc<ValInt32>(true, VM_ZHN_HBA.CalcBicycleTotal).UseCells(tp1.Itm[EFrm_CHN_INC.F1022004].SCol); // _KFZ-Kosten bei Nutzung Dient-/FRad

            fGST.SCol.SetRefInfo(tp1.Itm[EFrm_CHN_INC.F1022004].SCol); // _Dient-/Firmenrad
            fGST.SCol.SetCalcSign(false);
            fGST.FCol.SetCalcFunc<ValInt32>(true, VM_ZHN_HBA.CalcBicycleTotal).UseCells(tp1.Itm[EFrm_CHN_INC.F1022004].FCol); // _KFZ-Kosten bei Nutzung Dient-/FRad

            fGST.FCol.SetRefInfo(tp1.Itm[EFrm_CHN_INC.F1022004].FCol); // _Dient-/Firmenrad
            fGST.FCol.SetCalcSign(false);

            fGBV.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022005].SCol); // Beitr.-Erst.Beam.,Erzieh.

            fGBV.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022005].FCol); // Beitr.-Erst.Beam.,Erzieh.

            // fBVF is the only reference sum here that passes false as the first argument; all the
            // others pass true.
            fBVF.SCol.AddRefSum(false, tp1.Itm[EFrm_CHN_INC.F1022006].SCol);

            fBVF.FCol.AddRefSum(false, tp1.Itm[EFrm_CHN_INC.F1022006].FCol);

            fBVA.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022007].SCol);

            fBVA.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022007].FCol);

            fVFO.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022008].SCol);

            fVFO.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022008].FCol);

            // fABS (F0212015) gets no source and is the only cell in Init given SetAllowManVal.
            fABS.CCol.SetAllowManVal();

            fUMG.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022009].SCol); // Aufwend. Stb.-Verfahren

            fUMG.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022009].FCol); // Aufwend. Stb.-Verfahren

            fPZA.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022013].SCol); // Pflegeversich./Beitrag

            fPZA.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022013].FCol); // Pflegeversich./Beitrag

            fPZB.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022014].SCol); // Pflegerentenversich./Beitr.

            fPZB.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022014].FCol); // Pflegerentenversich./Beitr.

            fULA.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022015].SCol); // Kosten Berufsausbildung

            fULA.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022015].FCol); // Kosten Berufsausbildung

            fSBG.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022016].SCol); // Ausbildungsbeihilfe

            fSBG.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022016].FCol); // Ausbildungsbeihilfe

            fKWG.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022020].SCol); // Kinderbetreuung

            fKWG.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022020].FCol); // Kinderbetreuung

            fJGA.SCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022021].SCol); // Spenden/Mitgliedsbeiträge

            fJGA.FCol.AddRefSum(true, tp1.Itm[EFrm_CHN_INC.F1022021].FCol); // Spenden/Mitgliedsbeiträge

            // The total takes ten cells and leaves out fPRI, fGST, fGBV and fABS. A new cell that
            // should count toward it must be added to both lists, S and F.
            fVGO.SCol.AddTotSum(fBVF.SCol, fBVA.SCol, fVFO.SCol, fUMG.SCol, fPZA.SCol, fPZB.SCol, fULA.SCol, fSBG.SCol, fKWG.SCol, fJGA.SCol);
            fVGO.FCol.AddTotSum(fBVF.FCol, fBVA.FCol, fVFO.FCol, fUMG.FCol, fPZA.FCol, fPZB.FCol, fULA.FCol, fSBG.FCol, fKWG.FCol, fJGA.FCol);

            // For each column, the total's reference info points at uCPM and its get info at
            // F1022022 in the ZHN_6225 view.
            fVGO.SCol.SetRefInfo(uCPM.SCol);
            fVGO.SCol.SetGetInfo(tp1.Itm[EFrm_CHN_INC.F1022022].SCol);

            fVGO.FCol.SetRefInfo(uCPM.FCol);
            fVGO.FCol.SetGetInfo(tp1.Itm[EFrm_CHN_INC.F1022022].FCol);
        }

        public override void InitFocus()
        {		// selektiere und positioniere auf dem ersten Element der Berechnung
            var tab = m_frmView;

            // Calling this before Setup gives a NullReferenceException, because m_frmView is still
            // null.
            SetInitCell(tab.Itm[EFrm_ZHN_HBA.F0212001].SCol);
        }

        public override void RunClear()
        {
            // FrmClear is called with null even though CanClear is always false.
            FrmClear(null);
        }

        public override bool CanClear
        {
            get { return false; }
        }

        public override void EvalData()
        {
            // HasData simply mirrors the HasData of view 0 of block ZHN_6338, looked up fresh
            // rather than through m_frmView.
            bool result = this.TaxData.Frm[EDatZHN.ZHN_6338].View[0].HasData;

            this.HasData = result;
        }

        /// <summary>
        /// When IsFrmData is not true it returns null without touching errResult. Otherwise it
        /// delegates to the shared VM_ZHN_HBA.GetXml0119 with index 0 and tables ZHN_6338 and
        /// ZHN_Summ. errResult is passed by ref, so the callee may add to or replace the list.
        /// </summary>
        public jobExpensesType GetXml0119(ref List<string> errResult)
        {
            if (this.IsFrmData == true)
            {
                return VM_ZHN_HBA.GetXml0119(ref errResult, this.TaxData, 0, ETblZHN.ZHN_6338, ETblZHN.ZHN_Summ);
            }

            return null;
        }
    }
}
