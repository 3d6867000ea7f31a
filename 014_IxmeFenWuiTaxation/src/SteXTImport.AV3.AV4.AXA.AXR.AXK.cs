/*
 * Turns imported sheet cells, each a record with a row, a column and a value, into form field
 * entries and table row entries for one person. Each method handles one cell layout: it walks its
 * records once, picks a target by the cell's row and column, and passes the collected lists to
 * AddFrmList and AddTblList. The person index becomes variant 0 for the spouse and 1 otherwise.
 * GroupXTNat_AV3 and GroupXTNat_AV4 also each add one cell into the shared totals Tot_HFA280S and
 * Tot_HFA280F. AXA and AXR first gather column blocks into numbered slots and only then build
 * table rows from them.
 */
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiTaxation {
    public partial class SteXTImport {

        /// <summary>
        /// Maps fixed cells to form fields of EDatZHN.SSO_STE, adds cell (26,14) into the shared
        /// totals and reports cell (56,7) as a message.
        /// </summary>
        void GroupXTNat_AV3(List<XTRecord> xtItems, EPrsCol prsIdx) {
            const EDatZHN curFrmIdx = EDatZHN.SSO_STE;
            // Spouse maps to variant 0 and every other EPrsCol value to 1; the same rule is
            // repeated in every method here.
            int prsVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

            List<XTFrmData> itemsFrm = [];
            XTFrmData colFrm = new();
            XTRecord? xtRec = null;

            string act = "Hilfsblatt A ohne Seite 3 " + prsIdx.ToString();
            string msg = null!;

            for(int i = 0; i < xtItems.Count; i++) {
                xtRec = xtItems[i];

                // Test als Summe für HFA 280
                if(xtRec.Row == 26 && xtRec.Col == 14 && xtRec.Value.ToRndInt() != 0) {
                    // Both totals get the same rounded value and are only ever increased here, so
                    // each call adds to them again.
                    Tot_HFA280S += xtRec.Value.ToRndInt();
                    Tot_HFA280F += xtRec.Value.ToRndInt();
                }

                // A cell not listed falls to the default arm and yields an empty XTFrmData, which
                // is still added below, so itemsFrm ends up with exactly one entry per record.
                colFrm = (xtRec.Row, xtRec.Col) switch {
                    (04, 11) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.LaufendeKapitalerträge, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (06, 11) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.KorrekturAnlageKSpar, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (07, 11) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.KorrekturAnlageKSpar2, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (09, 11) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.Anlage_KapInv, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (10, 09) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.Anlage_Veraeussergn, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (11, 09) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.Anlage_PrVeraeussergn, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (13, 06) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.antragsArt1, EFrmCol.Zahl, xtRec.Value, XTValType.String, XTFuncType.None),
                    (14, 06) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.antragsArt2, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (18, 09) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.antragsArt3, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (26, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.Summe, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (30, 07) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld3, EFrmCol.Zahl, xtRec.Value, XTValType.String, XTFuncType.None),
                    (30, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld4, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (34, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld5, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (36, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld6, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (38, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld7, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (40, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld8, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (42, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld9, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (44, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld10, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (46, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld11, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (48, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld12, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (50, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld13, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (52, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld14, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (54, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld15, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (56, 14) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.HFAfeld16, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (_, _) => new XTFrmData()
                };
                itemsFrm.Add(colFrm);

                // Only cell (56,7) produces message text; every other record passes null to
                // AddMsgValue.
                msg = (xtRec.Row, xtRec.Col) switch {
                    (56, 7) => $"- (gelöscht) Pos 13.12., Text > {xtRec.Value}",
                    (_, _) => null!
                };
                AddMsgValue(act, msg);
            }
            AddFrmList(itemsFrm);
        }

        /// <summary>
        /// Maps three cells to form fields of EDatZHN.SSO_STE; cell (22,9) is also added into the
        /// same shared totals that GroupXTNat_AV3 feeds.
        /// </summary>
        void GroupXTNat_AV4(List<XTRecord> xtItems, EPrsCol prsIdx) {
            const EDatZHN curFrmIdx = EDatZHN.SSO_STE;
            int prsVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

            List<XTFrmData> itemsFrm = [];
            XTFrmData colFrm = new();
            XTRecord? xtRec = null;

            for(int i = 0; i < xtItems.Count; i++) {
                xtRec = xtItems[i];

                // A zero or empty value is skipped, so only cells that round to a nonzero amount
                // change the totals.
                if(xtRec.Row == 22 && xtRec.Col == 09 && xtRec.Value.ToRndInt() != 0) {
                    Tot_HFA280S += xtRec.Value.ToRndInt();
                    Tot_HFA280F += xtRec.Value.ToRndInt();
                }

                colFrm = (xtRec.Row, xtRec.Col) switch {
                    (05, 09) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.zugewSonstigKinder, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (16, 09) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.Sonstige2, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (22, 09) => new XTFrmData(curFrmIdx, prsVar, EFrm_ZHN_HAV.Suddat, EFrmCol.Zahl, xtRec.Value, XTValType.Integer, XTFuncType.None),
                    (_, _) => new XTFrmData()
                };
                itemsFrm.Add(colFrm);
            }
            AddFrmList(itemsFrm);
        }

        /// <summary>
        /// Reads up to eight column slots from rows 15 to 49 into XTHaaData entries, emits them as
        /// numbered rows of table SSO_HAA, and maps two date cells to form fields.
        /// </summary>
        void GroupXTNat_AXA(List<XTRecord> xtItems, EPrsCol prsIdx) {
            const EDatZHN curFrmIdx = EDatZHN.L_B_AAB;
            int prsVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

            List<XTFrmData> itemsFrm = [];
            XTFrmData colFrm = new();
            XTRecord? xtRec = null;

            // Keyed by slot number 0 to 7; one XTHaaData collects all the fields that belong to
            // one column of one block.
            DictIntOf<XTHaaData> ent1_dat = [];
            XTHaaData? row_dat = null;
            int idx = -1;
            string dat = null!;

            for(int i = 0; i < xtItems.Count; i++) {
                xtRec = xtItems[i];
                idx = -1;

                // HaaData erfassen
                if(xtRec.Row.IsWithin(15, 49)) {
                    bool rowTop = xtRec.Row.IsWithin(15, 30);
                    // Example: row 39, column 9 is in the bottom block, so the offset is 39 - 34 =
                    // 5 and the slot is 6, which sets ValInc. Rows 31 to 33 give a negative offset
                    // and match no field.
                    int row = xtRec.Row - (rowTop ? 15 : 34);
                    // Columns 3, 6, 9 and 12 become slots 0 to 3 in the top block and 4 to 7 in
                    // the bottom block; any other column gives -1 and the cell is not stored in a
                    // slot.
                    idx = xtRec.Col switch {
                        03 => rowTop ? 00 : 04,
                        06 => rowTop ? 01 : 05,
                        09 => rowTop ? 02 : 06,
                        12 => rowTop ? 03 : 07,
                        _ => -1
                    };
                    if(idx > -1) {
                        row_dat = ent1_dat.GetValue(idx, () => { return new XTHaaData(); });
                        // The text is passed through CleanText before any conversion, so the names
                        // and the numbers all come from the cleaned value.
                        dat = CleanText(xtRec.Value);
                        switch(row) {
                            case 00: row_dat.PropName1 = dat; break;
                            case 01: row_dat.PropName2 = dat; break;
                            // ValStart is converted with ToInteger, while the other amounts use
                            // ToRndInt.
                            case 03: row_dat.ValStart = dat.ToInteger(); break;
                            case 05: row_dat.ValInc = dat.ToRndInt(); break;
                            case 07: row_dat.ValDec = dat.ToRndInt(); break;
                            case 11: row_dat.ValOff = dat.ToRndInt(); break;
                            default: break;
                        }
                    }
                }

                // Rows 9 and 13 lie outside the slot range, so these form cells never also feed a
                // slot.
                colFrm = (xtRec.Row, xtRec.Col) switch {
                    (09, 6) => new XTFrmData(curFrmIdx, prsVar, EFrm_CHN_AAB.HAIIIansprAbDatum, EFrmCol.Zahl, xtRec.Value, XTValType.Date, XTFuncType.None),
                    (13, 6) => new XTFrmData(curFrmIdx, prsVar, EFrm_CHN_AAB.HAIVansprAbDatum, EFrmCol.Zahl, xtRec.Value, XTValType.Date, XTFuncType.None),
                    (_, _) => new XTFrmData()
                };
                itemsFrm.Add(colFrm);
            }
            if(ent1_dat.Count > 0) {
                const ETblZHN curTblIdx = ETblZHN.SSO_HAA;
                int tblVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

                List<XTTblData> itemsTbl = [];
                idx = -1;
                // The keys are sorted and renumbered from 0, so table rows are dense and in slot
                // order. Example: if only slots 1 and 6 hold data, they become rows 0 and 1.
                List<int> keyList = ent1_dat.KeyList;
                keyList.Sort();
                for(int i = 0; i < keyList.Count; i++) {
                    row_dat = ent1_dat.GetValue(keyList[i]);
                    idx++;
                    // A field is emitted only when it holds a name or a nonzero amount, so a slot
                    // with nothing set produces no table entry, although it still uses up a row
                    // number.
                    if(row_dat.PropName.IsUsed()) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_AAB.bezKind, row_dat.PropName, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_dat.ValStart != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_AAB.verArt, row_dat.ValStart, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_dat.ValInc != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_AAB.ansprAb, row_dat.ValInc, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_dat.ValDec != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_AAB.kaseGeld, row_dat.ValDec, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_dat.ValOff != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_AAB.nextKind, row_dat.ValOff, XTValType.Direct, XTFuncType.None, false));
                    }
                }
                // The table list is handed over before the form list, and only when at least one
                // slot was seen.
                AddTblList(itemsTbl);
            }
            AddFrmList(itemsFrm);
        }

        /// <summary>
        /// Reads two slot groups, rows 15 to 22 into XTAraData and rows 24 to 36 into XTArpData,
        /// emits them as tables SSO_HAR and SSO_KAR, and maps two date cells to form fields.
        /// </summary>
        void GroupXTNat_AXR(List<XTRecord> xtItems, EPrsCol prsIdx) {
            const EDatZHN curFrmIdx = EDatZHN.L_B_ARB;
            int prsVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

            List<XTFrmData> itemsFrm = [];
            XTFrmData colFrm = new();
            XTRecord? xtRec = null;

            // Slots 0 to 3 from the single block of rows 15 to 22.
            DictIntOf<XTAraData> ent1_dat = [];
            XTAraData? row_dat = null;
            // Slots 0 to 7 from the two blocks of rows 24 to 36, filled independently of ent1_dat.
            DictIntOf<XTArpData> ent2_dat = [];
            XTArpData? row_vers = null;
            int idx = -1;
            string dat = null!;

            for(int i = 0; i < xtItems.Count; i++) {
                xtRec = xtItems[i];
                idx = -1;

                // AraData erfassen
                if(xtRec.Row.IsWithin(15, 22)) {
                    // Offsets 0 and 1 are name parts, 3 is ValOrg and 5 is ValTax; for example,
                    // row 18, column 9 gives offset 3 in slot 2.
                    int row = xtRec.Row - 15;
                    idx = xtRec.Col switch {
                        03 => 00,
                        06 => 01,
                        09 => 02,
                        12 => 03,
                        _ => -1
                    };
                    if(idx > -1) {
                        row_dat = ent1_dat.GetValue(idx, () => { return new XTAraData(); });
                        dat = CleanText(xtRec.Value);
                        switch(row) {
                            case 00: row_dat.PropName1 = dat; break;
                            case 01: row_dat.PropName2 = dat; break;
                            case 03: row_dat.ValOrg = dat.ToRndInt(); break;
                            case 05: row_dat.ValTax = dat.ToRndInt(); break;
                            default: break;
                        }
                    }
                }

                // ArpData erfassen
                if(xtRec.Row.IsWithin(24, 36)) {
                    bool rowTop = xtRec.Row.IsWithin(24, 29);
                    // Top rows count from 24 and the rest from 31. Example: row 34, column 12
                    // gives offset 3 in slot 7, which sets ValTax; row 30 gives -1 and is ignored.
                    int row = xtRec.Row - (rowTop ? 24 : 31);
                    idx = xtRec.Col switch {
                        03 => rowTop ? 00 : 04,
                        06 => rowTop ? 01 : 05,
                        09 => rowTop ? 02 : 06,
                        12 => rowTop ? 03 : 07,
                        _ => -1
                    };
                    if(idx > -1) {
                        row_vers = ent2_dat.GetValue(idx, () => { return new XTArpData(); });
                        dat = CleanText(xtRec.Value);
                        switch(row) {
                            case 00: row_vers.PropName1 = dat; break;
                            case 01: row_vers.PropName2 = dat; break;
                            case 03: row_vers.ValTax = dat.ToRndInt(); break;
                            case 05: row_vers.ValHold = dat.ToRndInt(); break;
                            default: break;
                        }
                    }
                }

                // Same date cells as GroupXTNat_AXA, but targeted at the EFrm_CHN_ARB fields of
                // EDatZHN.L_B_ARB.
                colFrm = (xtRec.Row, xtRec.Col) switch {
                    (9, 6) => new XTFrmData(curFrmIdx, prsVar, EFrm_CHN_ARB.HAIIIansprAbDatum, EFrmCol.Zahl, xtRec.Value, XTValType.Date, XTFuncType.None),
                    (13, 6) => new XTFrmData(curFrmIdx, prsVar, EFrm_CHN_ARB.HAIVansprAbDatum, EFrmCol.Zahl, xtRec.Value, XTValType.Date, XTFuncType.None),
                    (_, _) => new XTFrmData()
                };
                itemsFrm.Add(colFrm);
            }
            if(ent1_dat.Count > 0) {
                const ETblZHN curTblIdx = ETblZHN.SSO_HAR;
                int tblVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

                List<XTTblData> itemsTbl = [];
                idx = -1;
                // As in GroupXTNat_AXA, the sorted keys are renumbered from 0, so row numbers in
                // SSO_HAR do not keep gaps between slots.
                List<int> keyList = ent1_dat.KeyList;
                keyList.Sort();
                for(int i = 0; i < keyList.Count; i++) {
                    row_dat = ent1_dat.GetValue(keyList[i]);
                    idx++;
                    if(row_dat.PropName.IsUsed()) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_ARA.bezKind, row_dat.PropName, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_dat.ValOrg != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_ARA.orgPflVers, row_dat.ValOrg, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_dat.ValTax != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_ARA.vorPflVers, row_dat.ValTax, XTValType.Direct, XTFuncType.None, false));
                    }
                }
                AddTblList(itemsTbl);
            }
            if(ent2_dat.Count > 0) {
                const ETblZHN curTblIdx = ETblZHN.SSO_KAR;
                int tblVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

                List<XTTblData> itemsTbl = [];
                // Row numbering starts again at 0 for SSO_KAR, independent of the rows already
                // emitted for SSO_HAR.
                idx = -1;
                List<int> keyList = ent2_dat.KeyList;
                keyList.Sort();
                for(int i = 0; i < keyList.Count; i++) {
                    row_vers = ent2_dat.GetValue(keyList[i]);
                    idx++;
                    if(row_vers.PropName.IsUsed()) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_ARP.rentAnspr, row_vers.PropName, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_vers.ValTax != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_ARP.zugRentVers, row_vers.ValTax, XTValType.Direct, XTFuncType.None, false));
                    }
                    if(row_vers.ValHold != 0) {
                        itemsTbl.Add(new XTTblData(curTblIdx, tblVar, idx, ECol_CHN_ARP.zugEigAnlage, row_vers.ValHold, XTValType.Direct, XTFuncType.None, false));
                    }
                }
                // Each table is handed over separately, and only if its dictionary has at least
                // one slot; the form list follows last.
                AddTblList(itemsTbl);
            }
            AddFrmList(itemsFrm);
        }

        /// <summary>
        /// Maps rows 11 to 40 directly to rows 0 to 29 of table SSO_HAU, one table row per sheet
        /// row.
        /// </summary>
        void GroupXTNat_AXK(List<XTRecord> xtItems, EPrsCol prsIdx) {
            const ETblZHN curTblIdx = ETblZHN.SSO_HAU;
            int tblVar = prsIdx == EPrsCol.Spouse ? 0 : 1;

            XTRecord? xtRec = null;

            List<XTTblData> itemsTbl = [];
            XTTblData rowTbl = new();
            int idx = -1;
            for(int i = 0; i < xtItems.Count; i++) {
                xtRec = xtItems[i];
                idx = -1;

                // Records outside this row range add nothing, unlike the form methods, which add
                // an empty entry for every record.
                if(xtRec.Row.IsWithin(11, 40)) {
                    // The row number comes straight from the sheet row without any compaction.
                    // Example: row 14 becomes table row 3 even if rows 11 to 13 are empty.
                    idx = xtRec.Row - 11;
                    // Column 2 is read as text, column 3 as a date and column 4 as an integer; any
                    // other column in the range yields an empty XTTblData.
                    rowTbl = xtRec.Col switch {
                        2 => new XTTblData(curTblIdx, tblVar, idx, ECol_ZHN_HAU.bezKind, xtRec.Value, XTValType.String, XTFuncType.None, false),
                        3 => new XTTblData(curTblIdx, tblVar, idx, ECol_ZHN_HAU.Geburtsdatum, xtRec.Value, XTValType.Date, XTFuncType.None, false),
                        4 => new XTTblData(curTblIdx, tblVar, idx, ECol_ZHN_HAU.Behinderung, xtRec.Value, XTValType.Integer, XTFuncType.None, false),
                        _ => new XTTblData()
                    };
                    // Even the empty entries for unmatched columns are added to the list.
                    itemsTbl.Add(rowTbl);
                }
            }
            // Called once with every collected entry, including an empty list when no record was
            // in range.
            AddTblList(itemsTbl);
        }
    }
}
