#pragma warning disable CA1416

namespace IxmeFen.WuiTaxation
{
    using System;
    using System.Collections.Generic;
    using IxmeFen.TaxDefines;

    /// <summary>
    /// Sammelobjekt zur Bereitstellung Methoden für den Import von XT-Daten aus ausgewählten kantonaler Formulare
    /// </summary>
    public partial class SteXTImport
    {
        /// <summary>
        /// Führt Import von XT-Daten gemäss Anforderung für Block-B-1 bei national gültigen neuen Steuererklärung; Daten werden als Liste von XTFrmData nachgeführt
        /// </summary>
        /// <param name="xtItems">Liste relevanter XT-Werte für Hilfsblatt B Seite 1</param>
        private void GroupXTNat_BB1(List<XTRecord> xtItems)
        {
            // Every entry built here carries the CH2025 data set and is written with index 0 and
            // EFrmCol.Col1; only the field, the value and its type differ per case.
            EDatZHN endat = EDatZHN.CH2025;
            XTRecord item = null;
            // Collects one entry per input record plus the two trailing flags, and is passed to
            // AddFrmList only once, after the loop.
            List<XTFrmData> xTFrmDats = new List<XTFrmData>();
            XTFrmData valueToCheck = new XTFrmData();
            // Fixed label passed as the first argument on every AddMsgValue call made by this
            // method.
            string msgClosing = "Hilfsblatt B Seite 1";
            // The second switch reassigns this on every record, so a note from one record is never
            // carried over to the next.
            string msgValue = null;

            // A null list throws on Count before anything is added. An empty list skips the loop,
            // adds no flags and leads to AddFrmList being called with an empty list.
            for (int i = 0; i < xtItems.Count; i++)
            {
                item = xtItems[i];

                // Cases match on Row and the when clause picks the column, so one row can feed
                // several fields; for example, row 32 gives a String field from column 5 and an
                // Integer field from column 12.
                switch (item.Row)
                {
                    case 9 when item.Col == 12:
                        // Row 9 is the only cell read as a Date; most other column 12 cells are
                        // read as Integer.
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_PE1future, EFrmCol.Col1, item.Value, XTValType.Date, XTFuncType.None);
                        break;
                    case 11 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_PE1question1, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 13 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_1gruendung, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 14 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_2fusion, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 15 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_3liquidation, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 16 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_4verschmelzung, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 17 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_5spaltung, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 18 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_6umwandlung, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 19 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_7transferSitz, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 20 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_8anderes, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 21 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_9nation, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 22 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_10ZHsitz, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 23 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R1P1_11kapital, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 28 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R2reingewinn, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 29 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P1R3reinverlust, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 31 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P2Abschreibungen, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 32 when item.Col == 5:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P2FirmenWohnungText, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);
                        break;
                    case 32 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P2FirmenWohnung, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    // Rows 38, 40 and 41 each read columns 8, 10 and 12 into consecutive bt
                    // fields; row 38 is typed String, rows 40 and 41 Integer.
                    case 38 when item.Col == 8:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt1_schuldenName, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);
                        break;
                    case 38 when item.Col == 10:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt2_schuldenSchulden, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);
                        break;
                    case 38 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt3_schuldenZins, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);
                        break;
                    case 40 when item.Col == 8:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt4_schuldenName, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 40 when item.Col == 10:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt5_schuldenSchulden, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 40 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt6_schuldenZins, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 41 when item.Col == 8:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt7_schuldenName, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 41 when item.Col == 10:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt8_schuldenSchulden, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 41 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_bt9_schuldenZins, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;
                    case 45 when item.Col == 12:
                        valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_P4stillegung, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);
                        break;

                    // Any other row and column pair, including cells that only feed the note
                    // switch below, yields a default-constructed XTFrmData.
                    default:
                        valueToCheck = new XTFrmData();
                        break;
                }

                // Added unconditionally, so the list grows by exactly one entry per record whether
                // or not a case matched; for example, 40 records give 40 entries before the flags.
                xTFrmDats.Add(valueToCheck);

                // No row and column pair appears in both switches, so a record matches a case in
                // at most one of them.
                switch (item.Row)
                {
                    // Each case joins a fixed position label with the cell value; for example, Row
                    // 13, Col 10 with value X gives "- (gelöscht) Pos 1.2.1. Gehalt, Privatbezüge,
                    // Text > X".
                    case 11 when item.Col == 11:
                        msgValue = "- (gelöscht) Pos 1.1. Reingewinn, Text > " + item.Value;
                        break;
                    case 13 when item.Col == 10:
                        msgValue = "- (gelöscht) Pos 1.2.1. Gehalt, Privatbezüge, Text > " + item.Value;
                        break;
                    case 18 when item.Col == 10:
                        msgValue = "- (gelöscht) Pos 1.2.6. Privatanteile Auto, Text > " + item.Value;
                        break;
                    case 19 when item.Col == 9:
                        msgValue = "- (gelöscht) Pos 1.2.7. Buchgewinn Aktiven, Text > " + item.Value;
                        break;
                    case 20 when item.Col == 5:
                        msgValue = "- (gelöscht) Pos 1.2.8. Naturalbezüge, Text > " + item.Value;
                        break;
                    case 21 when item.Col == 7:
                        msgValue = "- (gelöscht) Pos 1.2.9. Mietwert Whg Leiter, Text > " + item.Value;
                        break;
                    case 22 when item.Col == 10:
                        msgValue = "- (gelöscht) Pos 1.2.10 Andere Erträge, Text > " + item.Value;
                        break;
                    case 23 when item.Col == 9:
                        msgValue = "- (gelöscht) Pos 1.2.11 Andere Belastungen, Text > " + item.Value;
                        break;
                    case 25 when item.Col == 7:
                        msgValue = "- (gelöscht) Pos 1.3 Total der Aktiven, Text > " + item.Value;
                        break;
                    case 28 when item.Col == 6:
                        msgValue = "- (gelöscht) Pos 1.4.1. Beiträge AHV, Text > " + item.Value;
                        break;
                    case 29 when item.Col == 10:
                        msgValue = "- (gelöscht) Pos 1.4.2. Anteile AG BVG, Text > " + item.Value;
                        break;
                    case 31 when item.Col == 10:
                        msgValue = "- (gelöscht) Pos 1.4.2. Anteile AG BVG, Text > " + item.Value;
                        break;
                    case 42 when item.Col == 5:
                        msgValue = "- (gelöscht) Pos 1.4.2. Anteile AG BVG, Text > " + item.Value;
                        break;
                    case 34 when item.Col == 6:
                        msgValue = "- (gelöscht) Pos 1.5 Total der Abzüge, Text > " + item.Value;
                        break;
                    default:
                        msgValue = null;
                        break;
                }

                // Called once per record, including every record that matched no note case, in
                // which case msgValue is null.
                AddMsgValue(msgClosing, msgValue);
            }

            // Because every record adds one entry, this holds exactly when xtItems is not empty;
            // for example, three records give three entries, and the two flags then make five.
            if (xTFrmDats.Count > 0)
            {
                // Both page check flags are written with the literal true as a Direct value rather
                // than taken from a cell.
                valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_page2chk, EFrmCol.Col1, true, XTValType.Direct, XTFuncType.None);
                xTFrmDats.Add(valueToCheck);

                valueToCheck = new XTFrmData(endat, 0, EFrm_ZHN_HBB.BB1_page5chk, EFrmCol.Col1, true, XTValType.Direct, XTFuncType.None);
                xTFrmDats.Add(valueToCheck);
            }

            // Hands the whole list over in one call, after the notes for all records have already
            // been passed to AddMsgValue.
            AddFrmList(xTFrmDats);
        }
    }
}
