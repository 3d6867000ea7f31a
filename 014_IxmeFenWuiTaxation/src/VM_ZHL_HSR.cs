/*
 * Registers the fields of the HS data set for a form of further details, links three of its column
 * 6 values to a field of the HSE data set, and reports whether HS holds data. Setup must run
 * before Init, because Init looks up the items that Setup created with InitItm. Init also reads
 * the HSE view, which this class never registers itself. The form is left out of the e-form output
 * and cannot be cleared, and one checkbox value is dropped before data is forwarded.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// 9.   Weitere Angaben.
    /// </summary>
    public class VM_ZHL_HSR : TaxFrmItem
    {
        // Constructors ***********************************************************
        #region Konstruktoren 

        // Konstruktoren  ---------------------------------------------------------
        public VM_ZHL_HSR()
            : base(ETaxFrmDisplay.OneOfMany, EFrmZHL.SteHSR)
        {
            IsFormOutput = false;  // Formular nicht im eFormular-Kodierkennung aufnehmen
        }

        #endregion

        // Setup ******************************************************************
        #region Initialsierung

        public override void Setup()
        {
            TaxData dat = TaxData;
            int yer = (int)dat.TaxFormYear;
            object frm = TaxForm;

            /// Definition der Datenfelder.
            FrmView vwin = dat.Frm.InitData(EDatZHL.HS, 1, typeof(EFrm_ZHL_HSR)).Default;
            {
                // typ2 is passed only to the three Spalte_6 fields, which are the items Init later
                // links to HSE.
                string typ2 = "Ste D: Weitere Angaben";

                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_2_Spalte_5, ECellFmts.Int, null, null);   // 12
                vwin.InitItm<string>(frm, EFrm_ZHL_HSR.RefNo_2_Spalte_5, ECellFmts.Str, null, null);

                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_4_Spalte_5, ECellFmts.Int, null, null);   // 13
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_4_Spalte_6, ECellFmts.Int, null, typ2);

                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_6_Spalte_5, ECellFmts.Int, null, null);   // 14
                vwin.InitItm<string>(frm, EFrm_ZHL_HSR.RefNo_6_Spalte_5, ECellFmts.Str, null, null);

                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_7_Spalte_5, ECellFmts.Int, null, null);   // 15
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_7_Spalte_6, ECellFmts.Int, null, typ2);

                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_9_Spalte_5, ECellFmts.Int, null, null);   // 16
                vwin.InitItm<string>(frm, EFrm_ZHL_HSR.RefNo_9_Spalte_5, ECellFmts.Str, null, null);

                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_10_Spalte_5, ECellFmts.Int, null, null);  // 17
                vwin.InitItm<ValInt32>(frm, EFrm_ZHL_HSR.Dat_i_10_Spalte_6, ECellFmts.Int, null, typ2);

                // The two booleans use the shorter InitItm overload without the two trailing
                // arguments; Dat_b_12_Spalte_1 is the one ApplyDataForwarded clears.
                vwin.InitItm<ValBool>(frm, EFrm_ZHL_HSR.Dat_b_12_Spalte_1, ECellFmts.Bln);               // 18
                vwin.InitItm<ValBool>(frm, EFrm_ZHL_HSR.Dat_b_14_Spalte_1, ECellFmts.Bln);               // 19

                vwin.InitItm<string>(frm, EFrm_ZHL_HSR.Bmk_21_Spalte_1, ECellFmts.Bmk, null, null);      // 21
                vwin.InitItm<string>(frm, EFrm_ZHL_HSR.Bmk_22_Spalte_1, ECellFmts.Bmk, null, null);      // 24
            }
        }

        public override void Init()
        {
            TaxData dat = TaxData; 
            int yer = (int)dat.TaxFormYear;
            object frm = TaxForm;

            // ---  ---------------------------------------------
            FrmView vwin = dat.Frm[EDatZHL.HS].Default;
            // HSE is only looked up here, not initialized, so its data set must already be
            // registered when Init runs.
            FrmView vabz = dat.Frm[EDatZHL.HSE].Default;

            FrmItm v_17 = vwin.Itm[EFrm_ZHL_HSR.Dat_i_4_Spalte_6];
            FrmItm v_18 = vwin.Itm[EFrm_ZHL_HSR.Dat_i_7_Spalte_6];
            FrmItm v_19 = vwin.Itm[EFrm_ZHL_HSR.Dat_i_10_Spalte_6];

            FrmItm t_5_r = vabz.Itm[EFrm_ZHL_HSE.Dat_i_2b_Spalte_7];

            // Each of the three items (fields 13, 15 and 17 in Setup) gets ref info pointing at
            // both the SCol and FCol of the HSE field Dat_i_2b_Spalte_7.
            v_17.CCol.SetRefInfo(t_5_r.SCol, t_5_r.FCol);
            v_18.CCol.SetRefInfo(t_5_r.SCol, t_5_r.FCol);
            v_19.CCol.SetRefInfo(t_5_r.SCol, t_5_r.FCol);
        }

        public override void ApplyDataForwarded()
        {
            // The checkbox value is cleared before the base forwarding runs, so the base step sees
            // it empty.
            FrmItm f_19 = TaxData.Frm[EDatZHL.HS].Default.Itm[EFrm_ZHL_HSR.Dat_b_12_Spalte_1];
            f_19.CCol.ClearValue();
            base.ApplyDataForwarded();
        }

        #endregion

        #region Formularverarbeitung

        public override void InitFocus()
        {
            SetInitCell(null);
        }

        public override void RunClear()
        {
            FrmClear(null);
        }

        /// <summary>
        /// Always false, so this form can never be cleared; RunClear also passes only null to
        /// FrmClear.
        /// </summary>
        public override bool CanClear
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// HasData simply mirrors the HasData flag of the HS data set; nothing is computed here.
        /// </summary>
        public override void EvalData()
        {
            bool hsd = TaxData.Frm[EDatZHL.HS].HasData;

            HasData = hsd;
        }

        #endregion
    }
}
