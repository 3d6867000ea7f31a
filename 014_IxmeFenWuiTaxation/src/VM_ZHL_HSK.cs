/*
 * Builds the HSK form page and wires its cells into the shared tax data formulas. Setup runs
 * first: it creates the EDatZHL.HSK view and registers 45 cells, each with a value type, a cell
 * format and an optional group label. Init then looks up those cells together with cells from the
 * INC, FEK, IKA and HSE data sets, and from STF for tax years after 2019. It ties them together
 * through reference, total, conditional, multiply and maximum relations that lead down to HSK45.
 * GetYearCode switches the form code at the same 2020 boundary, and EvalData mirrors the stored
 * data's HasData flag.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHL_HSK : TaxFrmItem
    {
        private FrmView m_frmView;


        public VM_ZHL_HSK() : base(ETaxFrmDisplay.Form, EFrmZHL.SteHSK)
        {
            this.IsFormOutput = false;
        }

        public override void Setup()
        {
            int i_Year = this.TaxData.TaxYear;
            object o_Form = this.TaxForm;
            // These two group labels are passed as the last InitItm argument. HSK1, HSK2 and HSK5
            // to HSK10 get the first label, and HSK26, HSK37 and HSK38 get the second; every other
            // cell gets no label.
            string s_Grp1 = "Ste B: Gewinnverwendung";
            string s_Grp2 = "Ste C: Eigenkapital";

            this.m_frmView = this.TaxData.Frm.InitData(EDatZHL.HSK, 1,
                                                       typeof(EFrm_ZHL_HSK)).Default;
            var v_frmView = this.m_frmView;

            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK1, ECellFmts.LBOXN, null, s_Grp1);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK2, ECellFmts.LBOXN, null, s_Grp1);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK3, ECellFmts.LBOXN);
            // HSK4 is the only ValDblC01 cell with the LBOXDBL format, and Init gives it no
            // formula.
            v_frmView.InitItm<ValDblC01>(o_Form, EFrm_ZHL_HSK.HSK4, ECellFmts.LBOXDBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK5, ECellFmts.LBOXN, null, s_Grp1);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK6, ECellFmts.LBOXN, null, s_Grp1);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK7, ECellFmts.LBOXN, null, s_Grp1);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK8, ECellFmts.LBOXN, null, s_Grp1);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK9, ECellFmts.LBOXN, null, s_Grp1);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK10, ECellFmts.LBOXN, null, s_Grp1);
            // The string cells with the LBL format (HSK11, 13, 24, 27, 29, 31, 33, 35) are never
            // read in Init. HSK17 and HSK18 also use LBL but are ValInt32 and receive computed
            // values.
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK11, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK12, ECellFmts.LBOXN);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK13, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK14, ECellFmts.LBOXN);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK15, ECellFmts.LBOXN);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK16, ECellFmts.LBOXN);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK17, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK18, ECellFmts.LBL);
            // From HSK19 on, the BOX5, BOX6 and BOX7 cells are wired through their SCol and FCol
            // columns in Init, whereas the cells above use CCol.
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK19, ECellFmts.BOX5);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK20, ECellFmts.BOX5);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK21, ECellFmts.BOX5);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK22, ECellFmts.BOX5);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK23, ECellFmts.BOX5);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK24, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK25, ECellFmts.BOX5);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK26, ECellFmts.BOX5, null, s_Grp2);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK27, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK28, ECellFmts.BOX5);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK29, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK30, ECellFmts.BOX5);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK31, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK32, ECellFmts.BOX5);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK33, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK34, ECellFmts.BOX5);
            v_frmView.InitItm<string>(o_Form, EFrm_ZHL_HSK.HSK35, ECellFmts.LBL);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK36, ECellFmts.BOX5);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK37, ECellFmts.BOX5, null, s_Grp2);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK38, ECellFmts.BOX5, null, s_Grp2);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK39, ECellFmts.BOX6);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK40, ECellFmts.BOX5);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK41, ECellFmts.BOX6);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK42, ECellFmts.BOX6R);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK43, ECellFmts.BOX7);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK44, ECellFmts.BOX7);
            v_frmView.InitItm<ValInt32>(o_Form, EFrm_ZHL_HSK.HSK45, ECellFmts.BOX7);
        }

        public override void Init()
        {
            var v_Tax = this.TaxData;
            int i_Year = this.TaxData.TaxYear;
            object o_Form = this.TaxForm;
            // The boundary is exclusive: TaxYear 2019 gives false and 2020 gives true, which
            // selects the STF source and the IKA47 branch below.
            bool b_AfterChartAcc = i_Year > 2019;

            var v_HSK = v_Tax.Frm[EDatZHL.HSK].Default;
            var v_CstInc = v_Tax.Frm[EDatZHL.INC].Default;
            var v_CstFek = v_Tax.Frm[EDatZHL.FEK].Default;
            var v_CstIka = v_Tax.Frm[EDatZHL.IKA].Default;
            var v_HSE = v_Tax.Frm[EDatZHL.HSE].Default;
            // STF is only fetched when the flag is set; otherwise v_STF, and with it f_Stf7, is
            // null. Those values may therefore only be used inside the guarded blocks further
            // down.
            var v_STF = b_AfterChartAcc ? v_Tax.Frm[EDatZHL.STF].View[0] : null;

            var f_HSK1 = v_HSK.Itm[EFrm_ZHL_HSK.HSK1];
            var f_HSK2 = v_HSK.Itm[EFrm_ZHL_HSK.HSK2];
            var f_HSK3 = v_HSK.Itm[EFrm_ZHL_HSK.HSK3];
            var f_HSK5 = v_HSK.Itm[EFrm_ZHL_HSK.HSK5];
            var f_HSK6 = v_HSK.Itm[EFrm_ZHL_HSK.HSK6];
            var f_HSK7 = v_HSK.Itm[EFrm_ZHL_HSK.HSK7];
            var f_HSK8 = v_HSK.Itm[EFrm_ZHL_HSK.HSK8];
            var f_HSK9 = v_HSK.Itm[EFrm_ZHL_HSK.HSK9];
            var f_HSK10 = v_HSK.Itm[EFrm_ZHL_HSK.HSK10];
            var f_HSK12 = v_HSK.Itm[EFrm_ZHL_HSK.HSK12];
            var f_HSK14 = v_HSK.Itm[EFrm_ZHL_HSK.HSK14];
            var f_HSK15 = v_HSK.Itm[EFrm_ZHL_HSK.HSK15];
            var f_HSK16 = v_HSK.Itm[EFrm_ZHL_HSK.HSK16];
            var f_HSK17 = v_HSK.Itm[EFrm_ZHL_HSK.HSK17];
            var f_HSK18 = v_HSK.Itm[EFrm_ZHL_HSK.HSK18];
            var f_HSK19 = v_HSK.Itm[EFrm_ZHL_HSK.HSK19];
            var f_HSK20 = v_HSK.Itm[EFrm_ZHL_HSK.HSK20];
            var f_HSK21 = v_HSK.Itm[EFrm_ZHL_HSK.HSK21];
            var f_HSK22 = v_HSK.Itm[EFrm_ZHL_HSK.HSK22];
            var f_HSK23 = v_HSK.Itm[EFrm_ZHL_HSK.HSK23];
            var f_HSK25 = v_HSK.Itm[EFrm_ZHL_HSK.HSK25];
            var f_HSK26 = v_HSK.Itm[EFrm_ZHL_HSK.HSK26];
            var f_HSK28 = v_HSK.Itm[EFrm_ZHL_HSK.HSK28];
            var f_HSK30 = v_HSK.Itm[EFrm_ZHL_HSK.HSK30];
            var f_HSK32 = v_HSK.Itm[EFrm_ZHL_HSK.HSK32];
            var f_HSK34 = v_HSK.Itm[EFrm_ZHL_HSK.HSK34];
            var f_HSK36 = v_HSK.Itm[EFrm_ZHL_HSK.HSK36];
            var f_HSK37 = v_HSK.Itm[EFrm_ZHL_HSK.HSK37];
            var f_HSK38 = v_HSK.Itm[EFrm_ZHL_HSK.HSK38];
            var f_HSK39 = v_HSK.Itm[EFrm_ZHL_HSK.HSK39];
            var f_HSK40 = v_HSK.Itm[EFrm_ZHL_HSK.HSK40];
            var f_HSK41 = v_HSK.Itm[EFrm_ZHL_HSK.HSK41];
            var f_HSK42 = v_HSK.Itm[EFrm_ZHL_HSK.HSK42];
            var f_HSK43 = v_HSK.Itm[EFrm_ZHL_HSK.HSK43];
            var f_HSK44 = v_HSK.Itm[EFrm_ZHL_HSK.HSK44];
            var f_HSK45 = v_HSK.Itm[EFrm_ZHL_HSK.HSK45];

            // INC, FEK and IKA cells are indexed with EFrm_CHL_* enums, while HSE and STF cells
            // use EFrm_ZHL_* enums.
            var f_Inc22 = v_CstInc.Itm[EFrm_CHL_INC.INC22];
            var f_Inc9 = v_CstInc.Itm[EFrm_CHL_INC.INC9];
            var f_Inc7 = v_CstInc.Itm[EFrm_CHL_INC.INC7];
            var f_Inc8 = v_CstInc.Itm[EFrm_CHL_INC.INC8];
            var f_Inc14 = v_CstInc.Itm[EFrm_CHL_INC.INC14];
            var f_Inc15 = v_CstInc.Itm[EFrm_CHL_INC.INC15];
            var f_Hse1 = v_HSE.Itm[EFrm_ZHL_HSE.HSE1];
            var f_Hse24 = v_HSE.Itm[EFrm_ZHL_HSE.HSE24];
            var f_Hse25 = v_HSE.Itm[EFrm_ZHL_HSE.HSE25];
            var f_Inc1 = v_CstInc.Itm[EFrm_CHL_INC.INC1];
            var f_Inc17 = v_CstInc.Itm[EFrm_CHL_INC.INC17];
            var f_Inc18 = v_CstInc.Itm[EFrm_CHL_INC.INC18];
            var f_Inc19 = v_CstInc.Itm[EFrm_CHL_INC.INC19];
            var f_Fek14 = v_CstFek.Itm[EFrm_CHL_FEK.FEK14];
            var f_Ika8 = v_CstIka.Itm[EFrm_CHL_IKA.IKA8];
            var f_Ika47 = v_CstIka.Itm[EFrm_CHL_IKA.IKA47];
            var f_Stf7 = !b_AfterChartAcc ? null : v_STF.Itm[EFrm_ZHL_STFE.STFE7];

            #region Program formula relations

            // HSK1, HSK2 and HSK5 to HSK10 are fed by reference sums from other data sets. INC
            // sources are read from their CCol and HSE sources from their SCol.
            f_HSK1.CCol.AddRefSum(true, f_Inc9.CCol);
            f_HSK2.CCol.AddRefSum(true, f_Hse1.SCol);
            // HSK3 totals HSK1 and HSK2, so 500 and 200 give 700.
            f_HSK3.CCol.AddTotSum(f_HSK1.CCol, f_HSK2.CCol);
            f_HSK5.CCol.AddRefSum(true, f_Inc7.CCol);
            f_HSK6.CCol.AddRefSum(true, f_Inc8.CCol);
            f_HSK7.CCol.AddRefSum(true, f_Inc14.CCol);
            f_HSK8.CCol.AddRefSum(true, f_Inc15.CCol);
            f_HSK9.CCol.AddRefSum(true, f_Hse24.SCol);
            f_HSK10.CCol.AddRefSum(true, f_Hse25.SCol);
            // HSK12 and HSK14 get no formula in this method, yet they count toward the total of
            // these eight cells.
            f_HSK15.CCol.AddTotSum(f_HSK5.CCol, f_HSK6.CCol, f_HSK7.CCol,
                                    f_HSK8.CCol, f_HSK9.CCol, f_HSK10.CCol,
                                    f_HSK12.CCol, f_HSK14.CCol);
            // HSK16 is HSK3 minus HSK15; with HSK3 = 700 and HSK15 = 900 it becomes −200.
            f_HSK16.CCol.AddTotSum(f_HSK3.CCol);
            f_HSK16.CCol.SubTotSum(f_HSK15.CCol);
            // HSK17 and HSK18 both test HSK16, one with GreaterZero and the other with LessZero,
            // and both use 0 as the alternative value.
            f_HSK17.CCol.SetCndVal(false, f_HSK16.CCol,
                                    ETaxValCheck.GreaterZero, 0, f_HSK16.CCol);
            f_HSK18.CCol.SetCndVal(false, f_HSK16.CCol,
                                    ETaxValCheck.LessZero, 0, f_HSK16.CCol);
            // HSK19 to HSK22 take the same INC cell into both SCol and FCol, so the two columns
            // start from identical inputs.
            f_HSK19.SCol.AddRefSum(true, f_Inc1.CCol);
            f_HSK19.FCol.AddRefSum(true, f_Inc1.CCol);
            f_HSK20.SCol.AddRefSum(true, f_Inc17.CCol);
            f_HSK20.FCol.AddRefSum(true, f_Inc17.CCol);
            f_HSK21.SCol.AddRefSum(true, f_Inc18.CCol);
            f_HSK21.FCol.AddRefSum(true, f_Inc18.CCol);
            f_HSK22.SCol.AddRefSum(true, f_Inc19.CCol);
            f_HSK22.FCol.AddRefSum(true, f_Inc19.CCol);
            // HSK26 takes HSK17 into both columns, and HSK37 mirrors HSK23 column by column.
            f_HSK26.SCol.SetRefVal(false, f_HSK17.CCol);
            f_HSK26.FCol.SetRefVal(false, f_HSK17.CCol);
            f_HSK37.SCol.SetRefVal(false, f_HSK23.SCol);
            f_HSK37.FCol.SetRefVal(false, f_HSK23.FCol);
            f_HSK38.SCol.AddRefSum(true, f_Fek14.CCol);
            f_HSK38.FCol.AddRefSum(true, f_Fek14.CCol);
            // The SCol and FCol totals list the same 13 cells. A cell added to one list must also
            // be added to the other, or the columns drift apart. The label cells between them are
            // not summed.
            f_HSK39.SCol.AddTotSum(f_HSK19.SCol, f_HSK20.SCol, f_HSK21.SCol,
                                    f_HSK22.SCol, f_HSK25.SCol, f_HSK26.SCol,
                                    f_HSK28.SCol, f_HSK30.SCol, f_HSK32.SCol,
                                    f_HSK34.SCol, f_HSK36.SCol, f_HSK37.SCol, f_HSK38.SCol);
            f_HSK39.FCol.AddTotSum(f_HSK19.FCol, f_HSK20.FCol, f_HSK21.FCol,
                                    f_HSK22.FCol, f_HSK25.FCol, f_HSK26.FCol,
                                    f_HSK28.FCol, f_HSK30.FCol, f_HSK32.FCol,
                                    f_HSK34.FCol, f_HSK36.FCol, f_HSK37.FCol, f_HSK38.FCol);
            // HSK40 is HSK18 times −1, so an HSK18 of −200 becomes 200. HSK41 then subtracts that
            // 200 from HSK39 in each column.
            f_HSK40.SCol.SetMltVal(false, f_HSK18.CCol, -1.0M);
            f_HSK40.FCol.SetMltVal(false, f_HSK18.CCol, -1.0M);
            f_HSK41.SCol.AddTotSum(f_HSK39.SCol)
                    .SubTotSum(f_HSK40.SCol);
            f_HSK41.FCol.AddTotSum(f_HSK39.FCol)
                    .SubTotSum(f_HSK40.FCol);
            // Only the SCol of HSK42 is computed, as the maximum of HSK41 and HSK19. Everything
            // below works on SCol alone.
            f_HSK42.SCol.SetCmpMax(false, f_HSK41.SCol, f_HSK19.SCol);

            // Before 2020, HSK43 has no source here, so HSK44 subtracts whatever value HSK43 holds
            // on its own.
            if (b_AfterChartAcc)
            {
                f_HSK43.SCol.AddRefSum(true, f_Stf7.CCol);
            }

            // HSK44 is HSK42 minus HSK43; with HSK42 = 800 and HSK43 = 50 it is 750.
            f_HSK44.SCol.AddTotSum(f_HSK42.SCol)
                    .SubTotSum(f_HSK43.SCol);

            // From 2020, HSK45 is conditioned on IKA47 and takes HSK44 as its value. For earlier
            // years it is conditioned on IKA8 and takes HSK42, which skips the HSK43 deduction.
            if (b_AfterChartAcc)
            {
                f_HSK45.SCol.SetCndVal(true, f_Ika47.CCol,
                                        ETaxValCheck.None, 0,
                                        f_HSK44.SCol, f_Ika47.CCol);
            }
            else
            {
                f_HSK45.SCol.SetCndVal(true, f_Ika8.CCol,
                                        ETaxValCheck.None, 0,
                                        f_HSK42.SCol, f_Ika8.CCol);
            }

            // These info links are set regardless of the year flag, and HSK45 is always linked to
            // HSK42 and IKA8.
            f_HSK2.CCol.SetGetInfo(f_Inc22.CCol);
            f_HSK45.SCol.SetGetInfo(f_HSK42.SCol, f_Ika8.CCol);

            #endregion
        }

        public override void InitFocus()
        {
            // Focus starts on HSK1's CCol. This reads m_frmView, which only Setup assigns, so
            // Setup must have run first.
            this.SetInitCell(this.m_frmView.Itm[EFrm_ZHL_HSK.HSK1].CCol);
        }

        public override void RunClear()
        {
            this.FrmClear(null);
        }

        /// <summary>
        /// Returns false even though RunClear still clears the form when it is called.
        /// </summary>
        public override bool CanClear
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// FormYear 2019 gives AA and 2020 gives AK. This matches the Init boundary, but it is
        /// checked against the base FormYear rather than TaxYear.
        /// </summary>
        public override ETaxFormCode GetYearCode(string formName)
        {
            if (base.FormYear < 2020)
                return ETaxFormCode.AA;
            else
                return ETaxFormCode.AK;
        }

        public override void EvalData()
        {
            // HasData is taken from the stored HSK data set, not from the cells of this view.
            this.HasData = this.TaxData.Frm[EDatZHL.HSK].HasData;
        }
    
    }
}
