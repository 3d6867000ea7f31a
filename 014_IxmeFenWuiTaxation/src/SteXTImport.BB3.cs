/*
 * Translates the cells of one imported worksheet ("Hilfsblatt B Seite 3") into form entries and
 * log messages. The method walks the records in list order and matches each record's row and
 * column against two fixed tables. The first table chooses a form field and value type, or an
 * empty XTFrmData when nothing matches. The second table turns certain text cells into a "deleted
 * position" message, or null. Each record passes the worksheet name and its message to AddMsgValue
 * straight away. The collected form entries are handed to AddFrmList only once, after the loop has
 * finished.
 */
using System;
using System.Collections.Generic;

using IxmeFen;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {
    public partial class SteXTImport {
        #region XT-Programs
        /// <summary>
        /// Requires xtItems to be non-null, because the loop reads xtItems.Count. An empty list
        /// gives no AddMsgValue calls, and AddFrmList still receives an empty list.
        /// </summary>
        private void GroupXTNat_BB3(List<XTRecord> xtItems)
        {
            // Every mapped entry in the first switch carries this group, with 0 as its second
            // constructor argument and EFrmCol.Col1 as its column.
            EDatZHN group = EDatZHN.NatPfl;
            XTRecord xtItem = null;
            List<XTFrmData> frmItemLst = new List<XTFrmData>();
            // This starting instance is never used, because every pass through either switch
            // branch replaces frmItem before it is added.
            XTFrmData frmItem = new();
            // This label is sent with every message, so all messages from this method are tagged
            // with the same worksheet.
            string worksheet = "Hilfsblatt B Seite 3";
            // Declared outside the loop, so each record must reset it, which the second switch's
            // default branch does.
            string? message = null;

            // The loop keeps input order, so frmItemLst has exactly one entry per record in the
            // same sequence as xtItems.
            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                // The match needs both row and column to agree. For example, a record at (7, 10)
                // maps to B3_UwBerAuswintB9B10B12, while a record at (7, 6) falls to default here
                // and is caught by the second switch instead.
                switch (xtItem.Row, xtItem.Col)
                {
                    // Most fields are read from column 10. Rows 5, 48, 49 and 58 are read from
                    // column 11 instead.
                    case (5, 11):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_UwBerAuswintB6, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (7, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_UwBerAuswintB9B10B12, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (8, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_ZeichKompli1B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (9, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_ZeichKompli2B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (10, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_ZeichKompli3B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (11, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_ZeichKompli4B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (15, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_PachtRohbeda1B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (16, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_PachtRohbeda2B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (20, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_PachtAkonto1B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (21, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_PachtAkonto2B, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (26, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AnimalZugB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (27, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AnimalTragB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (29, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AnimalLegebB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (30, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AnimalLegaB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (31, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AnimalMastB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (32, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AnimalZuchtB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (33, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AnimalMaterB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (34, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_WoodMatB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (35, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_WoodSaleB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (36, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_WoodSaleMatB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    // Rows 40 and 41 each hold two separate fields, one in column 3 and one in
                    // column 10. Both cells must be listed as distinct cases.
                    case (40, 3):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_FeinstB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (40, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_FeinstMwPromDB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (41, 3):
                        // This is the only mapping in the table that converts with
                        // XTValType.Double; every other cell is taken as Integer.
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_FeinstPromB, EFrmCol.Col1, xtItem.Value, XTValType.Double, XTFuncType.None);
                        break;
                    case (41, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_FeinstMwPGefB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (43, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_FeinstMwGPromB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (44, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_SelbstversHofArbB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (45, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_SelbstversHofKostB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (46, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_HofladArbB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (47, 10):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_HofladKostB, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (48, 11):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_AufenthaltsoekonomBetrag, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (49, 11):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_UnterrichtsoekonomBetrag, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case (58, 11):
                        frmItem = new(group, 0, EFrm_ZHN_HBB.B3_VerlustPrivatePachtl, EFrmCol.Col1, xtItem.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    // An unmatched cell still produces an empty XTFrmData rather than being
                    // skipped, which keeps the list length equal to the record count.
                    default:
                        frmItem = new XTFrmData();
                        break;
                }
                // The entry is added whether or not a case matched, so default entries also reach
                // AddFrmList.
                frmItemLst.Add(frmItem);
                // This switch uses columns 6 and 7, and the first switch uses columns 3, 10 and
                // 11. A cell therefore feeds a form field, a message, or neither, but never both.
                switch (xtItem.Row, xtItem.Col)
                {
                    case (7, 6):
                        // The cell's value is appended to a fixed position label. Because this is
                        // string concatenation, a null Value adds nothing after "Text > ".
                        message = "- (gelöscht) Pos 3.5.16 Auto, Text > " + xtItem.Value;
                        break;
                    case (8, 6):
                        message = "- (gelöscht) Pos 3.5.17 Versicherungen, Text > " + xtItem.Value;
                        break;
                    case (9, 6):
                        message = "- (gelöscht) Pos 3.5.18 Heizung, Strom, TV, Text > " + xtItem.Value;
                        break;
                    case (10, 6):
                        message = "- (gelöscht) Pos 3.5.19 Andere, Text > " + xtItem.Value;
                        break;
                    case (15, 6):
                        message = "- (gelöscht) Pos 3.5.22 Tiere, Text > " + xtItem.Value;
                        break;
                    case (16, 6):
                        message = "- (gelöscht) Pos 3.5.23 Vorräte, Text > " + xtItem.Value;
                        break;
                    case (20, 6):
                        message = "- (gelöscht) Pos 3.5.25 Tiere, Text > " + xtItem.Value;
                        break;
                    case (21, 6):
                        message = "- (gelöscht) Pos 3.5.26 Vorräte, Text > " + xtItem.Value;
                        break;
                    case (26, 6):
                        message = "- (gelöscht) Pos 3.6.1. Kasse, Text > " + xtItem.Value;
                        break;
                    case (27, 6):
                        message = "- (gelöscht) Pos 3.6.2. Post, Bank, Text > " + xtItem.Value;
                        break;
                    case (29, 6):
                        message = "- (gelöscht) Pos 3.6.3. Privatentnahmen, Text > " + xtItem.Value;
                        break;
                    case (30, 6):
                        message = "- (gelöscht) Pos 3.6.4. Schuldenrückzahlung, Text > " + xtItem.Value;
                        break;
                    case (31, 6):
                        message = "- (gelöscht) Pos 3.6.5. Inv. in Maschinen, Text > " + xtItem.Value;
                        break;
                    case (32, 6):
                        message = "- (gelöscht) Pos 3.6.6. Inv. in Obst/Beeren, Text > " + xtItem.Value;
                        break;
                    // Row 33, like rows 40 and 41 further down, takes its text from column 7
                    // rather than column 6.
                    case (33, 7):
                        message = "- (gelöscht) Pos 3.6.7. Inv. in Gebäude, Text > " + xtItem.Value;
                        break;
                    case (34, 6):
                        message = "- (gelöscht) Pos 3.6.8. Inv. in Plfanzen, Text > " + xtItem.Value;
                        break;
                    case (35, 6):
                        message = "- (gelöscht) Pos 3.6.9. Inv. in Böden, Text > " + xtItem.Value;
                        break;
                    case (36, 6):
                        message = "- (gelöscht) Pos 3.6.10 Einlagen Geldkonti, Text > " + xtItem.Value;
                        break;
                    case (40, 7):
                        message = "- (gelöscht) Pos 3.6.12 Verpflegung, Text > " + xtItem.Value;
                        break;
                    case (41, 7):
                        message = "- (gelöscht) Pos 3.6.13 Unterkunft, Text > " + xtItem.Value;
                        break;
                    case (43, 6):
                        message = "- (gelöscht) Pos 3.6.14 Maschinen, Text > " + xtItem.Value;
                        break;
                    case (44, 6):
                        message = "- (gelöscht) Pos 3.6.15 Obst/Beeren, Text > " + xtItem.Value;
                        break;
                    case (46, 6):
                        message = "- (gelöscht) Pos 3.6.17 Pflanzen/Meloration, Text > " + xtItem.Value;
                        break;
                    // Resetting to null is what stops the previous record's message from being
                    // sent again for an unmatched cell.
                    default:
                        message = null;
                        break;
                }
                // This is called for every record, including those whose message is null, so
                // AddMsgValue sees one call per input record.
                AddMsgValue(worksheet, message);
            }
            // This runs once after all records have been mapped, with the full list including
            // empty default entries.
            AddFrmList(frmItemLst);
        }
        #endregion
    }
}
