/*
 * Maps parsed sheet cells (row, column, value) and collected per-key data into form-field and
 * table-row entries for this partial class. GroupXTLeg_PB2 and GroupXTLeg_CDS walk a record list,
 * match each record by row and column to a target field, and pass the whole list to AddFrmList in
 * one call. ShapeXTLeg_VST reads DictVstData in ascending key order and writes up to ten table
 * rows through AddTblList. GroupXTNat sends a record list to a per-form grouping method chosen by
 * form name, and ShapeXTNat runs a fixed sequence of shaping steps.
 */
using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


namespace IxmeFen.WuiTaxation {
    public partial class SteXTImport {

        /// <summary>
        /// Produces exactly one XTFrmData per record, so frmList.Count always equals xtItems.Count.
        /// Rows 3, 5–8, 12, 14, 21 and 23 are read only from column 8; rows 16 and 17 are read from
        /// columns 3 and 8. For example, row 16 column 3 becomes L9 as a String, row 16 column 8
        /// becomes L10 as an Integer, and row 4 or row 5 column 2 becomes an empty entry.
        /// </summary>
        private void GroupXTLeg_PB2(List<XTRecord> xtItems) {
            // Every entry built here uses QPB1 with index 0 and column cbRev; only the field,
            // value and value type differ.
            IxmeFen.TaxDefines.EDatZHL datZhl = EDatZHL.QPB1;
            XTRecord record = null;
            List<XTFrmData> frmList = new List<XTFrmData>();
            for (int t=0; t<xtItems.Count; t++) {
                record = xtItems[t];
                XTFrmData frmData;
                switch (record.Row) {
                    case 3: {
                        if (record.Col == 8) {
                            // Row 3 is the only cell here that is read as a Date.
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L1, EFrmCol.cbRev, record.Value, XTValType.Date, XTFuncType.None);
                            break;
                        }
                        // An unmatched column still adds an empty entry rather than being skipped,
                        // which keeps one entry per record.
                        frmData = new XTFrmData();
                        break;
                    }
                    case 5: {
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L2, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 6: {
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L3, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 7: {
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L4, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 8: {
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L5, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    // Rows 9–11, 13, 15, 18–20 and 22 fall to the default branch, and L6 and L13
                    // are not assigned anywhere in this method.
                    case 12: {
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L7, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 14: {
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L8, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 16: {
                        // Rows 16 and 17 each carry two fields, text in column 3 and an integer in
                        // column 8; any other column on these rows gives an empty entry.
                        if (record.Col == 3) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L9, EFrmCol.cbRev, record.Value, XTValType.String, XTFuncType.None);
                            break;
                        }
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L10, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 17: {
                        if (record.Col == 3) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L11, EFrmCol.cbRev, record.Value, XTValType.String, XTFuncType.None);
                            break;
                        }
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L12, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 21: {
                        if (record.Col == 8) {
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L14, EFrmCol.cbRev, record.Value, XTValType.Integer, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    case 23: {
                        if (record.Col == 8) {
                            // Row 23 is the only cell read as a Double; the other column-8 cells
                            // are read as Integer.
                            frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_HPB.L15, EFrmCol.cbRev, record.Value, XTValType.Double, XTFuncType.None);
                            break;
                        }
                        frmData = new XTFrmData();
                        break;
                    }
                    default: {
                        frmData = new XTFrmData();
                        break;
                    }
                }
                // This runs for matched and unmatched records alike.
                frmList.Add(frmData);
            }
            // Called once after the loop, including with an empty list when xtItems is empty.
            AddFrmList(frmList);
        }

        /// <summary>
        /// Only one cell is mapped here: row 41, column 11 becomes the Betrag field of QRG1 in the
        /// Summe column, read as a Double. Every other record yields an empty entry, so the list
        /// again has one entry per record.
        /// </summary>
        private void GroupXTLeg_CDS(List<XTRecord> xtItems) {
            IxmeFen.TaxDefines.EDatZHL datZhl = EDatZHL.QRG1;
            XTRecord record = null;
            List<XTFrmData> frmList = new List<XTFrmData>();
            for (int t=0; t<xtItems.Count; t++) {
                record = xtItems[t];
                XTFrmData frmData;
                // Both coordinates must match; row 41 column 10, or row 40 column 11, gives an
                // empty entry.
                if (record.Row==41 && record.Col==11) {
                    frmData = new XTFrmData(datZhl, 0, EFrm_ZHL_RGD.Betrag, EFrmCol.Summe, record.Value, XTValType.Double, XTFuncType.None);
                }
                else {
                    frmData = new XTFrmData();
                }
                frmList.Add(frmData);
            }
            AddFrmList(frmList);
        }

        /// <summary>
        /// Turns the DictVstData entries into rows of table QRV1, one row per entry in ascending
        /// key order. A row holds only the fields that are set. If there are more than ten entries,
        /// the first ten are written and one loss message is added.
        /// </summary>
        private void ShapeXTLeg_VST() {
            DictIntOf<XTVstData> vstList = DictVstData;
            XTVstData vstData = null;
            IxmeFen.TaxDefines.ETblZHL tbl = ETblZHL.QRV1;
            // Starts at -1 and is incremented before use, so the first entry lands in row 0. The
            // row is the entry's position in the sorted order, not its key: keys 9, 2, 5 sort to
            // 2, 5, 9 and fill rows 0, 1, 2.
            int row = -1;
            List<XTTblData> tblList = new List<XTTblData>();
            if (vstList.Count>0) {
                // Sorting the keys makes the table rows follow ascending key order.
                List<int> keyList = vstList.KeyList; keyList.Sort();
                for (int i=0; i<keyList.Count; i++) {
                    vstData = vstList.GetValue(keyList[i]);
                    row++;
                    // Rows 0 to 9 are the only ones written. The eleventh entry, at row 10, goes
                    // to the else branch instead.
                    if (row<10) {
                        // Bankbezeichnung
                        if (vstData.Description.IsUsed()) {
                            // Each field is added only when it holds a value. An entry with none
                            // of the five fields set still uses up a row index, which leaves that
                            // row empty.
                            tblList.Add(new XTTblData(tbl, 0, row, ECol_CHL_R25.Bezeichnung, vstData.Description, XTValType.Direct, XTFuncType.None, false));
                        }
                        // Vertragszins
                        if (vstData.PrcInterest.NotNullVal()) {
                            // Interest rate, credit amount and paid amount use the NotNullVal
                            // check, while the description and the date use IsUsed.
                            tblList.Add(new XTTblData(tbl, 0, row, ECol_CHL_R25.Vertragszins, vstData.PrcInterest, XTValType.Direct, XTFuncType.None, false));
                        }
                        // Zinssutzhöhe
                        if (vstData.ValCredit.NotNullVal()) {
                            tblList.Add(new XTTblData(tbl, 0, row, ECol_CHL_R25.Zinssutzhöhe, vstData.ValCredit, XTValType.Direct, XTFuncType.None, false));
                        }
                        // Datum
                        if (vstData.DteInterest.IsUsed()) {
                            // The date is the only field typed Date; the other four are passed as
                            // Direct.
                            tblList.Add(new XTTblData(tbl, 0, row, ECol_CHL_R25.Datum, vstData.DteInterest, XTValType.Date, XTFuncType.None, false));
                        }
                        // Ausgezahlt
                        if (vstData.ValInterest.NotNullVal()) {
                            tblList.Add(new XTTblData(tbl, 0, row, ECol_CHL_R25.Ausgezahlt, vstData.ValInterest, XTValType.Direct, XTFuncType.None, false));
                        }
                    }
                    else {
                        // Fehler-Meldung
                        AddMsgValue("Formular R19", $"- #Datenverlust: {keyList.Count-10} Zeilen");
                        // Stops the loop so the message is added only once. With 13 entries, rows
                        // 0–9 are written and the message reports 13-10 = 3 lines.
                        break;
                    }
                }
            }
            // Called even when DictVstData is empty, in which case an empty list is passed.
            AddTblList(tblList);
        }

        /// <summary>
        /// An if/else chain on the exact form name, so only the first matching branch runs. The
        /// specific names LS1–LS3, LE1–LE3, LQ1 and LQ2 are tested before the generic
        /// StartsWith("L") branch; moving that branch higher would capture them. Any other name
        /// starting with L or U passes the integer parsed from the rest of the name, so "L7" calls
        /// GroupXTNat_LBR with 7. Names that match nothing do nothing.
        /// </summary>
        private void GroupXTNat(string formName, List<XTRecord> xtItems) {
            // "DAT" returns explicitly and adds nothing. Paired names further down, such as
            // TEM/TEF or AM1/AF1, call the same method and differ only in EPrsCol.M or EPrsCol.F.
            // LS1, LS2 and LS3 (and likewise LE1–LE3) pass 1, 11 and 21, which step by ten.
            if      (formName=="DAT") { return; }
            else if (formName=="HFP") { GroupXTNat_HFP(xtItems); }
            else if (formName=="HFE") { GroupXTNat_HFE(xtItems); }
            else if (formName=="HFA") { GroupXTNat_HFA(xtItems); }
            else if (formName=="HFV") { GroupXTNat_HFV(xtItems); }
            else if (formName=="HVV") { GroupXTNat_HVV(xtItems); }
            else if (formName=="TWM") { GroupXTNat_TWM(xtItems); }
            else if (formName=="HVP") { GroupXTNat_HVP(xtItems); }
            else if (formName=="HKV") { GroupXTNat_HKV(xtItems); }
            else if (formName=="HKR") { GroupXTNat_HKR(xtItems); }
            else if (formName=="SVZ") { GroupXTNat_SVZ(xtItems); }
            else if (formName=="LS1") { GroupXTNat_LSX(xtItems, 1); }
            else if (formName=="LS2") { GroupXTNat_LSX(xtItems, 11); }
            else if (formName=="LS3") { GroupXTNat_LSX(xtItems, 21); }
            else if (formName=="LE1") { GroupXTNat_LEX(xtItems, 1); }
            else if (formName=="LE2") { GroupXTNat_LEX(xtItems, 11); }
            else if (formName=="LE3") { GroupXTNat_LEX(xtItems, 21); }
            else if (formName=="LQ1") { GroupXTNat_LQ1(xtItems); }
            else if (formName=="LQ2") { GroupXTNat_LQ2(xtItems); }
            else if (formName.StartsWith("L")) { GroupXTNat_LBR(xtItems, formName.Substring(1).ToInteger()); }
            else if (formName.StartsWith("U")) { GroupXTNat_LUK(xtItems, formName.Substring(1).ToInteger()); }
            else if (formName=="HPV") { GroupXTNat_HPV(xtItems); }
            else if (formName=="HPR") { GroupXTNat_HPR(xtItems); }
            else if (formName=="TKI") { GroupXTNat_TKI(xtItems); }
            else if (formName=="TKA") { GroupXTNat_TKA(xtItems); }
            else if (formName=="TKP") { GroupXTNat_TKP(xtItems); }
            else if (formName=="TKF") { GroupXTNat_TKF(xtItems); }
            else if (formName=="TEM") { GroupXTNat_TEX(xtItems, EPrsCol.M); }
            else if (formName=="TEF") { GroupXTNat_TEX(xtItems, EPrsCol.F); }
            else if (formName=="TBM") { GroupXTNat_TBX(xtItems, EPrsCol.M); }
            else if (formName=="TBF") { GroupXTNat_TBX(xtItems, EPrsCol.F); }
            else if (formName=="TNM") { GroupXTNat_TNX(xtItems, EPrsCol.M); }
            else if (formName=="TNF") { GroupXTNat_TNX(xtItems, EPrsCol.F); }
            else if (formName=="WAM") { GroupXTNat_WAX(xtItems, EPrsCol.M); }
            else if (formName=="WAF") { GroupXTNat_WAX(xtItems, EPrsCol.F); }
            else if (formName=="TRH") { GroupXTNat_TRH(xtItems); }
            else if (formName=="TGZ") { GroupXTNat_TGZ(xtItems); }
            else if (formName=="TLV") { GroupXTNat_TLV(xtItems); }
            else if (formName=="TAL") { GroupXTNat_TAL(xtItems); }
            else if (formName=="HTB") { GroupXTNat_HTB(xtItems); }
            else if (formName=="HBA") { GroupXTNat_HBX(xtItems, EPrsCol.M); }
            else if (formName=="HBB") { GroupXTNat_HBX(xtItems, EPrsCol.F); }
            else if (formName=="VAL") { GroupXTNat_VAL(xtItems); }
            else if (formName=="VAP") { GroupXTNat_VAP(xtItems); }
            else if (formName=="VA1") { GroupXTNat_VA1(xtItems); }
            else if (formName=="DAP") { GroupXTNat_DAP(xtItems); }
            else if (formName=="AM1") { GroupXTNat_AF1(xtItems, EPrsCol.M); }
            else if (formName=="AF1") { GroupXTNat_AF1(xtItems, EPrsCol.F); }
            else if (formName=="AM2") { GroupXTNat_AF2(xtItems, EPrsCol.M); }
            else if (formName=="AF2") { GroupXTNat_AF2(xtItems, EPrsCol.F); }
            else if (formName=="AM3") { GroupXTNat_AV1(xtItems, EPrsCol.M); }
            else if (formName=="AF3") { GroupXTNat_AV1(xtItems, EPrsCol.F); }
            else if (formName=="AM4") { GroupXTNat_AV2(xtItems, EPrsCol.M); }
            else if (formName=="AF4") { GroupXTNat_AV2(xtItems, EPrsCol.F); }
            else if (formName=="AM5") { GroupXTNat_AV3(xtItems, EPrsCol.M); }
            else if (formName=="AF5") { GroupXTNat_AV3(xtItems, EPrsCol.F); }
            else if (formName=="AM6") { GroupXTNat_AV4(xtItems, EPrsCol.M); }
            else if (formName=="AF6") { GroupXTNat_AV4(xtItems, EPrsCol.F); }
            else if (formName=="AMA") { GroupXTNat_AXA(xtItems, EPrsCol.M); }
            else if (formName=="AFA") { GroupXTNat_AXA(xtItems, EPrsCol.F); }
            else if (formName=="AMR") { GroupXTNat_AXR(xtItems, EPrsCol.M); }
            else if (formName=="AFR") { GroupXTNat_AXR(xtItems, EPrsCol.F); }
            else if (formName=="AMK") { GroupXTNat_AXK(xtItems, EPrsCol.M); }
            else if (formName=="AFK") { GroupXTNat_AXK(xtItems, EPrsCol.F); }
            else if (formName=="BB1") { GroupXTNat_BB1(xtItems); }
            else if (formName=="BB2") { GroupXTNat_BB2(xtItems); }
            else if (formName=="BB3") { GroupXTNat_BB3(xtItems); }
            else if (formName=="BB4") { GroupXTNat_BB4(xtItems); }
            else if (formName=="BG1") { GroupXTNat_BG1(xtItems); }
            else if (formName=="BG2") { GroupXTNat_BG2(xtItems); }
            else if (formName=="BG3") { GroupXTNat_BG3(xtItems); }
            else if (formName=="BG4") { GroupXTNat_BG4(xtItems); }
            else if (formName=="HSA") { GroupXTNat_IKA(xtItems); }
            else if (formName=="CDS") { GroupXTNat_CDS(xtItems); }
        }

        /// <summary>
        /// Runs every shaping step in a fixed order with no branching. ShapeXTNat_Support is called
        /// once for DictSuppInh and once for DictSuppOut. The three income and account steps run
        /// for EPrsCol.M first and then repeat for EPrsCol.F, before the TLV, EST, VAL and STE
        /// steps.
        /// </summary>
        private void ShapeXTNat() {
            ShapeXTNat_KidInt();
            ShapeXTNat_KidExt();
            ShapeXTNat_Support(DictSuppInh);
            ShapeXTNat_Support(DictSuppOut);
            ShapeXTNat_IncHE(EPrsCol.M);
            ShapeXTNat_IncNE(EPrsCol.M);
            ShapeXTNat_AccNE(EPrsCol.M);
            ShapeXTNat_IncHE(EPrsCol.F);
            ShapeXTNat_IncNE(EPrsCol.F);
            ShapeXTNat_AccNE(EPrsCol.F);
            ShapeXTNat_TLV();
            ShapeXTNat_EST();
            ShapeXTNat_VAL();
            ShapeXTNat_STE();
        }
    }
}
