/*
 * Builds a form of prior-year and current-year amounts. Setup registers the HVS data fields and an
 * HS table view and keeps both views in fields. Init wires the computed totals between those
 * fields, and RunClear clears both views together. The prior-year block (column 5) feeds a chain
 * of totals in both SCol and FCol that ends in fields 34 and 35, while the current-year block
 * (column 9) sums only SCol into fields 50 to 52. Setup must run before Init and RunClear, because
 * both read views that stay null until Setup assigns them.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// 15.   Verlustverrechnung .
    /// </summary>
    public class VM_ZHL_HVS : TaxFrmItem
    {
        /// <summary>
        /// Set in Setup and reused by Init and RunClear; null until Setup has run.
        /// </summary>
        private FrmView m_frmView = null;
        /// <summary>
        /// Table view of the HS table created in Setup; RunClear clears it together with m_frmView.
        /// </summary>
        private TblView m_tblView = null;

        // Constructors ***********************************************************
        #region Konstruktoren 

        // Konstruktoren  ---------------------------------------------------------
        public VM_ZHL_HVS()
            : base(ETaxFrmDisplay.OneOfMany, EFrmZHL.SteHVS, EFrmZHL.SteHVS1, 4, 1)
        {
            PrintA3   = true; 
            PrintDuplex = true;
        }
        #endregion

        /// <summary>
        /// Produces one label that spans the seven years before the tax year: iniYear is TaxYear -
        /// 7 and endYear is TaxYear - 1, so a tax year of 10 gives "3-9". outLst never gets
        /// entries, so FormJumps is always an empty array.
        /// </summary>
        public override void InitLabels()
        { 
            int taxYear = TaxData.TaxYear;
            int iniYear = taxYear - 7;
            int endYear = taxYear - 1;

            string form_l = $"{iniYear}-{endYear}";

            System.Collections.Generic.List<string> forLst = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<object> outLst = new System.Collections.Generic.List<object>();

            forLst.Add(form_l);
            
            FormLabels = forLst.ToArray();
            FormJumps = outLst.ToArray();
        }

        // Setup ******************************************************************
        #region Initialisierung

        public override void Setup()
        {
            TaxData dat = TaxData; int yer = dat.TaxYear; object frm = TaxForm;


            /// Definition der Datenfelder.
            FrmView vwin =
            m_frmView = dat.Frm.InitData(EDatZHL.HVS, 1, typeof(EFrm_ZHL_HVS)).Default;
            {
                // Eleven year-number text fields, one per row, all using the Std format instead of
                // the Str format used by the other string fields.
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr01, ECellFmts.Std); //  1
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr02, ECellFmts.Std); //  2
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr03, ECellFmts.Std); //  3
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr04, ECellFmts.Std); //  4
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr05, ECellFmts.Std); //  5
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr06, ECellFmts.Std); //  6
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr07, ECellFmts.Std); //  7
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr08, ECellFmts.Std); //  8
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr09, ECellFmts.Std); //  9
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr10, ECellFmts.Std); // 10
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_Jahr11, ECellFmts.Std); // 11

                // Prior-year column 5. Most Std fields here are read by Init only as summands, but
                // fields 25 and 38 are exceptions that Init also assigns. Fields 21, 22, 31 and 32
                // receive totals, while field 15 carries the same flags but is used only as a
                // source.
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_03_Spalte_5_VJ, ECellFmts.Num | ECellFmts.Sum | ECellFmts.Calc, null, null); //  15
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_04_Spalte_5_VJ, ECellFmts.Std, null, null); //  16
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_05_Spalte_5_VJ, ECellFmts.Std, null, null); //  17
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_06_Spalte_5_VJ, ECellFmts.Std, null, null); //  18
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_A1A4_1__VJ, ECellFmts.Str, null, null); //  19
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_07_Spalte_5_VJ, ECellFmts.Std, null, null);  // 20
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_08_Spalte_5_VJ, ECellFmts.Num | ECellFmts.Sum | ECellFmts.Calc, null, null);  // 21
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_09_Spalte_5_VJ, ECellFmts.Num | ECellFmts.Sum | ECellFmts.Calc, null, null);  // 22
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_10_Spalte_5_VJ, ECellFmts.Std, null, null);  // 23
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_11_Spalte_5_VJ, ECellFmts.Std, null, null);  // 24
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_12_Spalte_5_VJ, ECellFmts.Std, null, "4.3. Mitgliederbeiträge");  // 25
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_13_Spalte_5_VJ, ECellFmts.Std, null, null);  // 26
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_A2A3A4__VJ, ECellFmts.Str, null, null);  // 27
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_14_Spalte_5_VJ, ECellFmts.Std, null, null);  // 28
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_A4__VJ, ECellFmts.Str, null, null);  // 29
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_15_Spalte_5_VJ, ECellFmts.Std, null, null);  // 30
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_16_Spalte_5_VJ, ECellFmts.Num | ECellFmts.Sum | ECellFmts.Calc, null, null);  // 31
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_17_Spalte_5_VJ, ECellFmts.Num | ECellFmts.Sum | ECellFmts.Calc, null, null);  // 32
                // Field 33 adds the Ref flag; Init subtracts it from 32 to get 34.
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_18_Spalte_5_VJ, ECellFmts.Ref | ECellFmts.Num | ECellFmts.Sum | ECellFmts.Calc, null, null);  // 33
                // Fields 34 and 35 are labelled totals. In Init, 35 takes its value from 34
                // through AddRefSum.
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Sum_18_Spalte_9_RG_VJ, ECellFmts.Num | ECellFmts.Tot | ECellFmts.Sum | ECellFmts.Calc, null, "7. RG nach VJ-Verluste");  //  34
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Sum_19_Spalte_9_RG_VJ, ECellFmts.Num | ECellFmts.Tot | ECellFmts.Sum | ECellFmts.Calc, null, "8. RG steuerbar");  //  35
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_20_Spalte_5_VJ, ECellFmts.Std, null, null);  // 36
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_21_Spalte_5_VJ, ECellFmts.Std, null, null);  // 37
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_22_Spalte_5_VJ, ECellFmts.Std, null, "9.3. Mitgliederbeiträge");  // 38

                // Current-year column 9: Init wires only the SCol of these fields, unlike the
                // prior-year block, where SCol and FCol are wired in pairs.
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_03_Spalte_9_EJ, ECellFmts.Calc, null, null);  // 41
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_05_Spalte_9_EJ, ECellFmts.Calc, null, null);  // 42
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_06_Spalte_9_EJ, ECellFmts.Calc, null, null);  // 43
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_08_Spalte_9_EJ, ECellFmts.Num | ECellFmts.Calc, null, null);  // 44
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_12_Spalte_9_EJ, ECellFmts.Calc, null, null);  // 45
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_14_Spalte_9_EJ, ECellFmts.Calc, null, null);  // 46
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.VJR_Nr_A1A4_1__EJ, ECellFmts.Str, null, null);  // 47
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_17_Spalte_9_EJ, ECellFmts.Calc, null, null);  // 48
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Dat_i_20_Spalte_9_EJ, ECellFmts.Num | ECellFmts.Calc, null, null);  // 49
                // Totals 50, 51 and 52 form a chain in Init, and each takes its value from the one
                // before it through AddRefSum.
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Sum_20_Spalte_9_EK_VJ, ECellFmts.Num | ECellFmts.Tot | ECellFmts.Calc, null, "13. EK Total");  // 50
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Sum_21_Spalte_9_EK_VJ, ECellFmts.Num | ECellFmts.Tot | ECellFmts.Calc, null, "14. EK steuerbar");  // 51
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HVS.Sum_22_Spalte_9_EK_VJ, ECellFmts.Num | ECellFmts.Tot | ECellFmts.Calc, null, "15. EK steuerbar ZH");  // 52

                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.Bmk_1__A4, ECellFmts.Bmk, null, null); //  61
                vwin.InitItm<string>(frm, EFrm_ZHL_HVS.Bmk_2__A4, ECellFmts.Str, null, null); //  62
            }
            /// Definition der Infofelder.
            TblView twin =
            m_tblView = TaxData.Tbl.InitData(ETblZHL.HS, 1, typeof(ECol_ZHL_HVS), ETblDepth.Deep).Default;
            {
                twin.InitView<TCalc_ZHL_HVS>(frm, 5, null, 0, ECol_ZHL_HVS.HlpRef, ECol_ZHL_HVS.HlpCnt);
            }
        }

        public override void Init()
        {
            TaxData dat = TaxData; int yer = dat.TaxYear; object frm = TaxForm;

            // ---  ---------------------------------------------
            FrmView vwin = m_frmView; 

            // The v_ items are the current-year totals 50 to 52. The i_ items are prior-year items
            // numbered after Setup's comments, and the j_ items are current-year items.
            FrmItm v_27 = vwin.Itm[EFrm_ZHL_HVS.Sum_20_Spalte_9_EK_VJ]; // 50
            FrmItm v_28 = vwin.Itm[EFrm_ZHL_HVS.Sum_21_Spalte_9_EK_VJ]; // 51
            FrmItm v_29 = vwin.Itm[EFrm_ZHL_HVS.Sum_22_Spalte_9_EK_VJ]; // 52


            FrmItm i_15 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_03_Spalte_5_VJ];
            FrmItm i_16 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_04_Spalte_5_VJ];
            FrmItm i_17 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_05_Spalte_5_VJ];
            FrmItm i_18 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_06_Spalte_5_VJ];
            FrmItm i_20 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_07_Spalte_5_VJ];
            FrmItm i_21 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_08_Spalte_5_VJ];
            FrmItm i_22 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_09_Spalte_5_VJ];
            FrmItm i_23 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_10_Spalte_5_VJ];
            FrmItm i_24 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_11_Spalte_5_VJ];
            FrmItm i_25 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_12_Spalte_5_VJ];
            FrmItm i_26 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_13_Spalte_5_VJ];
            FrmItm i_28 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_14_Spalte_5_VJ];
            FrmItm i_30 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_15_Spalte_5_VJ];
            FrmItm i_31 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_16_Spalte_5_VJ];
            FrmItm i_32 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_17_Spalte_5_VJ];
            FrmItm i_33 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_18_Spalte_5_VJ];
            FrmItm i_34 = vwin.Itm[EFrm_ZHL_HVS.Sum_18_Spalte_9_RG_VJ];
            FrmItm i_35 = vwin.Itm[EFrm_ZHL_HVS.Sum_19_Spalte_9_RG_VJ];
            FrmItm i_36 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_20_Spalte_5_VJ];
            FrmItm i_37 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_21_Spalte_5_VJ];
            FrmItm i_38 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_22_Spalte_5_VJ];

            FrmItm j_3 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_03_Spalte_9_EJ];
            FrmItm j_5 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_05_Spalte_9_EJ];
            FrmItm j_6 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_06_Spalte_9_EJ];
            FrmItm j_8 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_08_Spalte_9_EJ];
            FrmItm j_12 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_12_Spalte_9_EJ];
            FrmItm j_14 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_14_Spalte_9_EJ];
            FrmItm j_17 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_17_Spalte_9_EJ];
            FrmItm j_20 = vwin.Itm[EFrm_ZHL_HVS.Dat_i_20_Spalte_9_EJ];

            /// Summenberechnung für summarische Felder.
            i_21.SCol.AddTotSum(i_16.CCol, i_17.CCol, i_18.CCol, i_20.CCol);
            i_21.FCol.AddTotSum(i_16.CCol, i_17.CCol, i_18.CCol, i_20.CCol);

            i_22.SCol.AddTotSum(i_15.SCol, i_21.SCol);
            i_22.FCol.AddTotSum(i_15.FCol, i_21.FCol);

            // Field 31 sums 23, 24, 25, 26, 28 and 30 the same way. Then 32 = 22 - 31 and 34 = 32
            // - 33, each wired separately for SCol and FCol. Example: 22 = 500 and 31 = 200 give
            // 32 = 300, and with 33 = 50, 34 = 250.
            i_31.SCol.AddTotSum(i_23.CCol, i_24.CCol, i_25.CCol, i_26.CCol, i_28.CCol, i_30.CCol);
            i_31.FCol.AddTotSum(i_23.CCol, i_24.CCol, i_25.CCol, i_26.CCol, i_28.CCol, i_30.CCol);
            i_32.SCol.AddTotSum(i_22.SCol).SubTotSum(i_31.SCol);
            i_32.FCol.AddTotSum(i_22.FCol).SubTotSum(i_31.FCol);
            i_34.SCol.AddTotSum(i_32.SCol).SubTotSum(i_33.SCol);
            i_34.FCol.AddTotSum(i_32.FCol).SubTotSum(i_33.FCol);
            // Field 35 takes 34 through AddRefSum rather than AddTotSum; SetRefInfo below links 34
            // to 35.
            i_35.SCol.AddRefSum(true, i_34.SCol);
            i_35.FCol.AddRefSum(true, i_34.FCol);

            // Field 38 = 36 - 37 on CCol. Field 25 then gets a conditional value from 38, checked
            // with Greater against 0. So 25 depends on 36 and 37, and it in turn feeds the sum in
            // 31.
            i_38.CCol.AddTotSum(i_36.CCol).SubTotSum(i_37.CCol);
            i_25.CCol.SetCndVal(true, i_38.CCol, ETaxValCheck.Greater, 0, i_38.CCol, null);

            // Current year, SCol only: 44 = 42 - 43, 49 = 45 + 46 + 48 and 50 = 41 + 44 + 49.
            // Example: 41 = 100, 42 = 80, 43 = 30, 45 = 10, 46 = 20 and 48 = 5 give 44 = 50, 49 =
            // 35 and 50 = 185.
            j_8.SCol.AddTotSum(j_5.SCol).SubTotSum(j_6.SCol);
            j_20.SCol.AddTotSum(j_12.SCol, j_14.SCol, j_17.SCol);
            v_27.SCol.AddTotSum(j_3.SCol, j_8.SCol, j_20.SCol);
            v_28.SCol.AddRefSum(true, v_27.SCol);
            v_29.SCol.AddRefSum(true, v_28.SCol);

            // Pairs each source item with the item derived from it by the calls above: 38 with 25,
            // 34 with 35, 50 with 51 and 51 with 52.
            i_38.CCol.SetRefInfo(i_25.CCol);
            i_34.SCol.SetRefInfo(i_35.SCol);
            i_34.FCol.SetRefInfo(i_35.FCol);
            v_27.SCol.SetRefInfo(v_28.SCol);
            v_28.SCol.SetRefInfo(v_29.SCol);
        }


        #endregion

        #region Formularverarbeitung

        public override void InitFocus()
        {
            SetInitCell(null);
        }

        public override void RunClear()
        {
            // Clears the form view and the table view together; both are still null if Setup has
            // not run.
            FrmClear(m_frmView, m_tblView);
        }

        /// <summary>
        /// Clearing is offered only while EvalData last reported data.
        /// </summary>
        public override bool CanClear
        {
            get
            {
                return HasData;
            }
        }

        /// <summary>
        /// HasData follows the HVS data set's own flag, which in turn drives CanClear.
        /// </summary>
        public override void EvalData()
        {
            bool hsb = TaxData.Frm[EDatZHL.HVS].HasData;

            HasData = hsb;
        }

        #endregion
    }
}
