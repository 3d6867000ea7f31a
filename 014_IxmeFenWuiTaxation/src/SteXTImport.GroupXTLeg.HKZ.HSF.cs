/*
 * Sends the cell records of one imported XT form to a grouping routine picked by the form's name,
 * and turns those records into form-field entries (XTFrmData) and, for HSF, person entries
 * (XTPrsData). These entries are passed on through AddFrmList and AddPrsList. Each routine walks
 * the record list once and selects cells by their (Row, Col) position, so a cell at an unmapped
 * position adds only a default entry. HKZ also stores a few row values in small arrays and, after
 * the loop, appends entries derived from their differences. HKZ posts a note through AddMsgValue
 * when a column-4 value in the row range 10 to 16 is negative, while DAT produces nothing and FV1
 * to FV3 produce only a message.
 */
using System;
using System.Collections.Generic;
using IxmeFen;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    //##########################################################
    #region SteXTImport for: «FormName»
    //##########################################################

    public partial class SteXTImport
    {
        //======================================================
        #region: XT - Group_«FormName»
        //======================================================

        private void GroupXTLeg(string formName, List<XTRecord> xtItems)
        {
            // DAT returns before any other check, so it adds no entries and no message. The checks
            // below are separate ifs rather than else-ifs, but each compares against a different
            // nameof string, so at most one matches. A name that matches none leaves the import
            // unchanged.
            if (formName == nameof(EXtFm.DAT)) return;
            if (formName == nameof(EXtFm.HKZ)) GroupXTLeg_HKZ(xtItems);
            if (formName == nameof(EXtFm.HSF)) GroupXTLeg_HSF(xtItems);
            if (formName == nameof(EXtFm.HSE)) GroupXTLeg_HSE(xtItems);
            if (formName == nameof(EXtFm.HSK)) GroupXTLeg_HSK(xtItems);
            if (formName == nameof(EXtFm.HSR)) GroupXTLeg_HSR(xtItems);
            if (formName == nameof(EXtFm.HZR)) GroupXTLeg_HZR(xtItems);
            if (formName == nameof(EXtFm.ABA)) GroupXTLeg_ABA(xtItems);
            if (formName == nameof(EXtFm.ABR)) GroupXTLeg_ABR(xtItems);
            if (formName == nameof(EXtFm.HWA)) GroupXTLeg_HWA(xtItems);
            if (formName == nameof(EXtFm.H03)) GroupXTLeg_H03(xtItems);
            if (formName == nameof(EXtFm.H11)) GroupXTLeg_H11(xtItems);
            if (formName == nameof(EXtFm.H25)) GroupXTLeg_H25(xtItems);
            if (formName == nameof(EXtFm.H19)) GroupXTLeg_H19(xtItems);
            if (formName == nameof(EXtFm.FHI)) GroupXTLeg_FHI(xtItems);
            if (formName == nameof(EXtFm.HVL)) GroupXTLeg_HVL(xtItems);
            if (formName == nameof(EXtFm.DZ3)) GroupXTLeg_DZ3(xtItems);
            if (formName == nameof(EXtFm.DZ4)) GroupXTLeg_DZ4(xtItems);
            if (formName == nameof(EXtFm.FA1)) GroupXTLeg_FA1(xtItems);
            if (formName == nameof(EXtFm.FA2)) GroupXTLeg_FA2(xtItems);
            if (formName == nameof(EXtFm.FA3)) GroupXTLeg_FA3(xtItems);
            if (formName == nameof(EXtFm.FA4)) GroupXTLeg_FA4(xtItems);
            if (formName == nameof(EXtFm.FBT)) GroupXTLeg_FBT(xtItems);
            // FV1 to FV3 never read xtItems; they only add a message asking for a manual check, so
            // none of their cell values are imported.
            if (formName == nameof(EXtFm.FV1)) AddMsgValue("Nachweis Gestehungskosten 1", "- Kontrolle notwendig");
            if (formName == nameof(EXtFm.FV2)) AddMsgValue("Nachweis Gestehungskosten 2", "- Kontrolle notwendig");
            if (formName == nameof(EXtFm.FV3)) AddMsgValue("Nachweis Gestehungskosten 3", "- Kontrolle notwendig");
            // FB1 and FB2 go to the PB1 and PB2 routines, the only cases where the routine suffix
            // differs from the form name.
            if (formName == nameof(EXtFm.FB1)) GroupXTLeg_PB1(xtItems);
            if (formName == nameof(EXtFm.FB2)) GroupXTLeg_PB2(xtItems);
            if (formName == nameof(EXtFm.CDS)) GroupXTLeg_CDS(xtItems);
        }

        /// <summary>
        /// Unlike GroupXTLeg, this takes no form name or records and always runs the VST shaping
        /// step.
        /// </summary>
        private void ShapeXTLeg()
        {
            ShapeXTLeg_VST();
        }

        //------------------------------------------------------
        #region: private definitions for «FormName»
        //------------------------------------------------------

        private void GroupXTLeg_HKZ(List<XTRecord> xtItems)
        {
            // Every entry built here goes under Kerzeil with index 0 and column Value01; only the
            // field and the value change from cell to cell.
            var e = EDatZHL.Kerzeil;
            XTRecord x = null;
            var frms = new List<XTFrmData>();
            XTFrmData frmd = default;
            //---------------------
            bool hasWgKz = false;
            // Each array is laid out as [earlier row, row 23, difference]. wkw1 and wkgw take
            // columns 8 and 9 of rows 21 and 23, and glvu takes column 4 of rows 22 and 23. A cell
            // that never appears leaves its slot at 0, so a missing row 21 makes the difference
            // equal to the row 23 value.
            int[] wkw1 = { 0, 0, 0 };
            int[] glvu = { 0, 0, 0 };
            int[] wkgw = { 0, 0, 0 };
            //---------------------

            for (int i = 0; i < xtItems.Count; i++)
            {
                x = xtItems[i];
                // The !hasWgKz guard latches the flag: once any column-4 cell in rows 10 to 16
                // gives a negative ToRndInt value, later cells with non-negative values cannot
                // clear it.
                if (!hasWgKz && x.Col == 4 && x.Row.IsWithin(10, 16))
                    hasWgKz = x.Value.ToRndInt() < 0;

                // If the same cell appears twice, the later record overwrites the array slot,
                // while the switch below still adds an entry for each occurrence.
                if (x.Row == 21)
                {
                    if (x.Col == 8) wkw1[0] = x.Value.ToRndInt();
                    if (x.Col == 9) wkgw[0] = x.Value.ToRndInt();
                }
                // Row 22 appears only in column 4, so glvu[0] is the only value taken from that
                // row.
                if (x.Row == 22 && x.Col == 4) glvu[0] = x.Value.ToRndInt();
                if (x.Row == 23)
                {
                    if (x.Col == 4) glvu[1] = x.Value.ToRndInt();
                    if (x.Col == 8) wkw1[1] = x.Value.ToRndInt();
                    if (x.Col == 9) wkgw[1] = x.Value.ToRndInt();
                }

                //-------------------------------------------------------
                frmd = (x.Row, x.Col) switch
                {
                    /*--------------------*/
                    (6, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.VerAGY02, EFrmCol.Value01, x.Value),
                    (6, 7) => new XTFrmData(e, 0, EFrm_CHL_INC.EinBGD, EFrmCol.Value01, x.Value, XTValType.Date),
                    (6, 9) => new XTFrmData(e, 0, EFrm_CHL_INC.MeldBGD, EFrmCol.Value01, x.Value, XTValType.Date),
                    /*--------------------*/
                    (10, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.WertpapVW, EFrmCol.Value01, x.Value),
                    (11, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.KurgewVW, EFrmCol.Value01, x.Value),
                    (12, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.OeffVU, EFrmCol.Value01, x.Value),
                    (13, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.BilBGD, EFrmCol.Value01, x.Value),
                    (14, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.KoezuwBE, EFrmCol.Value01, x.Value),
                    (15, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.BetGLV, EFrmCol.Value01, x.Value),
                    (16, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.BetWvWF, EFrmCol.Value01, x.Value),
                    (17, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.BetEVuV, EFrmCol.Value01, x.Value),

                    /*--------------------*/
                    (22, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.Ermsal, EFrmCol.Value01, x.Value),
                    (23, 4) => new XTFrmData(e, 0, EFrm_CHL_INC.GLV, EFrmCol.Value01, x.Value),

                    /*--------------------*/
                    (23, 8) => new XTFrmData(e, 0, EFrm_CHL_INC.WKW1_1, EFrmCol.Value01, x.Value),
                    (23, 9) => new XTFrmData(e, 0, EFrm_CHL_INC.WKGW_1, EFrmCol.Value01, x.Value),
                    (21, 8) => new XTFrmData(e, 0, EFrm_CHL_INC.WKW1_2, EFrmCol.Value01, x.Value),
                    (21, 9) => new XTFrmData(e, 0, EFrm_CHL_INC.WKGW_2, EFrmCol.Value01, x.Value),
                    _ => default,
                };
                //-------------------------------------------------------

                frms.Add(frmd);
            }

            // The differences use the integers from ToRndInt, not the raw x.Value. For example,
            // row 23 column 4 = 1500 and row 22 column 4 = 400 give glvu[2] = 1100. A smaller row
            // 23 value gives a negative result, which is kept as it is.
            glvu[2] = glvu[1] - glvu[0];
            wkw1[2] = wkw1[1] - wkw1[0];
            wkgw[2] = wkgw[1] - wkgw[0];
            // The three derived values are appended after all per-cell entries, with
            // XTValType.Direct and the int differences. The row 21 and 23 cells are also added on
            // their own from x.Value, where row 23 maps to the _1 fields and row 21 to the _2
            // fields, so each difference is the _1 value minus the _2 value.
            frms.Add(new XTFrmData(e, 0, EFrm_CHL_INC.Berekende, EFrmCol.Value01, glvu[2], XTValType.Direct));
            frms.Add(new XTFrmData(e, 0, EFrm_CHL_INC.ZuVerZi__, EFrmCol.Value01, wkw1[2], XTValType.Direct));
            frms.Add(new XTFrmData(e, 0, EFrm_CHL_INC.WND_KzGewi, EFrmCol.Value01, wkgw[2], XTValType.Direct));

            // The message is added after the list is handed on, and only once per call, however
            // many cells set the flag.
            AddFrmList(frms);
            if (hasWgKz) AddMsgValue("Kurzmaske", "- Vorjahresverluste Verrechnung nachtragen");
        }

        private void GroupXTLeg_HSF(List<XTRecord> xtItems)
        {
            // e is used only for the fields in rows 20 to 27 of column 5. Rows 35 and 36 of column
            // 8 go under Kerzeil instead, filling the same EinBGD and MeldBGD fields that HKZ
            // fills from row 6, columns 7 and 9.
            var e = EDatZHL.HauptStatInfo;
            XTRecord x = null;
            var prss = new List<XTPrsData>();
            XTPrsData prsd = default;
            var frms = new List<XTFrmData>();
            XTFrmData frmd = default;

            for (int i = 0; i < xtItems.Count; i++)
            {
                // Each record passes through both switches, so prss and frms each gain one entry
                // per record. That entry is default when the cell belongs to the other list or to
                // neither.
                x = xtItems[i];
                //-------------------------------------------------------
                prsd = (x.Row, x.Col) switch
                {
                    /*---------------*/
                    (18, 5) => new XTPrsData(EPrsZHL.UIDNummer__ , EPrsCol.Value01, x.Value),
                    (29, 5) => new XTPrsData(EPrsZHL.ATUNummer__ , EPrsCol.Value01, x.Value),
                    (31, 5) => new XTPrsData(EPrsZHL.DatumOrtg   , EPrsCol.Value01, x.Value, XTValType.Date),
                    (33, 5) => new XTPrsData(EPrsZHL.DatumSteuer_, EPrsCol.Value01, x.Value, XTValType.Date),
                    /*---------------*/
                    (38, 8) => new XTPrsData(EPrsZHL.FA_Bezirk_1 , EPrsCol.Value01, x.Value),
                    (39, 8) => new XTPrsData(EPrsZHL.FA_Bezirk_2 , EPrsCol.Value01, x.Value),
                    (40, 8) => new XTPrsData(EPrsZHL.FA_Bezirk_3 , EPrsCol.Value01, x.Value),
                    (41, 8) => new XTPrsData(EPrsZHL.FA_Bezirk_4 , EPrsCol.Value01, x.Value),
                    (42, 8) => new XTPrsData(EPrsZHL.FA_Bezirk_5 , EPrsCol.Value01, x.Value),
                    (43, 8) => new XTPrsData(EPrsZHL.FA_Bezirk_6 , EPrsCol.Value01, x.Value),
                    /*---------------*/
                    (45, 5) => new XTPrsData(EPrsZHL.WJ_Beginn_1 , EPrsCol.Value01, x.Value),
                    (46, 5) => new XTPrsData(EPrsZHL.WJ_Beginn_2 , EPrsCol.Value01, x.Value),
                    (47, 5) => new XTPrsData(EPrsZHL.WJ_Beginn_3 , EPrsCol.Value01, x.Value),
                    (49, 5) => new XTPrsData(EPrsZHL.WJ_Ende__1  , EPrsCol.Value01, x.Value),
                    (50, 5) => new XTPrsData(EPrsZHL.WJ_Ende__2  , EPrsCol.Value01, x.Value),
                    (51, 5) => new XTPrsData(EPrsZHL.WJ_Ende__3  , EPrsCol.Value01, x.Value),

                    _ => default,
                };
                // Dates are marked XTValType.Date, and the other person fields are left without a
                // value type.
                prss.Add(prsd);
                //-------------------------------------------------------
                frmd = (x.Row, x.Col) switch
                {
                    /*---------------*/
                    (20, 5) => new XTFrmData(e, 0, EFrm_ZHL_HSF.Firmenwort_   , EFrmCol.Value01, x.Value, XTValType.String),
                    (21, 5) => new XTFrmData(e, 0, EFrm_ZHL_HSF.Firma_StrHNr  , EFrmCol.Value01, x.Value, XTValType.String),
                    (22, 5) => new XTFrmData(e, 0, EFrm_ZHL_HSF.Firma_PLZOrt  , EFrmCol.Value01, x.Value, XTValType.String),
                    (24, 5) => new XTFrmData(e, 0, EFrm_ZHL_HSF.GefOrtg_Name  , EFrmCol.Value01, x.Value, XTValType.String),
                    (25, 5) => new XTFrmData(e, 0, EFrm_ZHL_HSF.GefOrtg_StrHNr, EFrmCol.Value01, x.Value, XTValType.String),
                    (26, 5) => new XTFrmData(e, 0, EFrm_ZHL_HSF.GefOrtg_PLZOrt, EFrmCol.Value01, x.Value, XTValType.String),
                    (27, 5) => new XTFrmData(e, 0, EFrm_ZHL_HSF.Tel__Fax____  , EFrmCol.Value01, x.Value, XTValType.String),
                    /*---------------*/
                    (35, 8) => new XTFrmData(EDatZHL.Kerzeil, 0, EFrm_CHL_INC.EinBGD, EFrmCol.Value01, x.Value, XTValType.Date),
                    (36, 8) => new XTFrmData(EDatZHL.Kerzeil, 0, EFrm_CHL_INC.MeldBGD, EFrmCol.Value01, x.Value, XTValType.Date),
                    /*---------------*/
                    _ => default,
                };
                // Unlike the person switch, every form field here carries an explicit value type,
                // String or Date.
                frms.Add(frmd);
            }

            // Person entries are handed on before form entries, and both lists are passed as
            // built, default entries included.
            AddPrsList(prss);
            AddFrmList(frms);
        }

        //------------------------------------------------------
        #endregion
        //------------------------------------------------------

        //======================================================
        #endregion
        //======================================================
    }

    //##########################################################
    #endregion
    //##########################################################
}
