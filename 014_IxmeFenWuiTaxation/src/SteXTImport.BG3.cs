/*
 * Converts the XT records of helper sheet G page 3 into ZHN form entries and info messages. Each
 * record is checked by row and column. Known value cells become XTFrmData entries for the Nat data
 * set, which are gathered in one list and handed to AddFrmList after the loop. Each record also
 * passes through a second switch: some text cells (columns 4, 5 or 6) yield a "(gelöscht)" message
 * carrying the cell value, and that message, or null, is passed to AddMsgValue under the sheet
 * title.
 */
using IxmeFen.TaxDefines;
using System.Collections.Generic;

namespace IxmeFen.WuiTaxation;

public partial class SteXTImport {
    /// <summary>
    /// Übergabe/Umwandlung der XT-Daten nach ZHN: Hilfsblatt G Seite 3
    /// </summary>
    /// <param name="xtItems">XT-Daten-Liste mit Werteinträgen für ZHN-Hilfsblätter</param>
    void GroupXTNat_BG3(List<XTRecord> xtItems) {
        // Every entry built below shares this data set, index 0 and column EFrmCol.Value1; only
        // the target field and the value type differ between cases.
        EDatZHN edt = EDatZHN.Nat;
        // Declared outside the loop and overwritten on each pass, so after the loop it still holds
        // the last record read.
        XTRecord dataRec = null;
        // Collects one entry per input record, including default entries for unmatched cells. It
        // is passed on only once, after the loop, so AddFrmList receives a single batch for the
        // whole sheet.
        List<XTFrmData> fldList = new();
        XTFrmData fldData;
        // The title is the same for all messages of this sheet. infoText is set anew by the second
        // switch on each pass.
        string infoTitl = "Hilfsblatt G Seite 3", infoText = null;

        // Walks the records by index in list order. An empty list adds no messages and passes an
        // empty list to AddFrmList; a null list throws on Count.
        for (int i = 0; i < xtItems.Count; i++) {
            dataRec = xtItems[i];
            // Each case matches a row number, and its when guard also checks the column. The first
            // case whose guard holds wins. Some rows have several cases: row 28 column 3 maps to
            // Verpfleg_Anz, while row 28 column 8 maps to Verpfleg.
            switch (dataRec.Row) {
            case 3 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Pflanzenbau_Saatgut, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 4 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Pflanzenbau_Hagelvers, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 5 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Pflanzenbau_uebrK, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 6 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Pflanzenbau_Tbschm, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 7 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Pflanzenbau_Rep, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 8 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Pflanzenbau_ArbDritter, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 11 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Kosten_Rind, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 12 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Kosten_Schwein, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 13 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Kosten_Huhn, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 14 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Tierhaltung_Tierarzt, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 15 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Tierhaltung_uebrK, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            // Rows 17 and 34 read their amount from column 9. Every other amount on this sheet
            // comes from column 8.
            case 17 when dataRec.Col == 9:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Betriebsunterhalt_Kost, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 19 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Abschr_Maschinen, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 20 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Abschr_Obst, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 21 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Abschr_Gebaeude, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 22 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Abschr_Pflanzen, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 26 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_ArbVerbr_Barl, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 27 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_ArbVerbr_Sozial, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            // Rows 28 and 29 carry a count in column 3 next to their amount in column 8, and each
            // of the two goes to its own field.
            case 28 when dataRec.Col == 3:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_ArbVerbr_Verpfleg_Anz, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 28 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_ArbVerbr_Verpfleg, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 29 when dataRec.Col == 3:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_ArbVerbr_Eigenmiet_Anz, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 29 when dataRec.Col == 8:
                // This is the only amount mapped as XTValType.Double; every other numeric cell on
                // the sheet is mapped as Integer.
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_ArbVerbr_Eigenmiet, EFrmCol.Value1, dataRec.Value, XTValType.Double, XTFuncType.None); break;
            case 31 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_FinAusw_Zins, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 32 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_FinAusw_Pacht, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 34 when dataRec.Col == 9:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_Soziales_AHV, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            // Rows 37 to 39 pair a free String label from column 2 with its Integer total from
            // column 8, filling Text1/Total1 through Text3/Total3.
            case 37 when dataRec.Col == 2:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_g9_Text1, EFrmCol.Value1, dataRec.Value, XTValType.String, XTFuncType.None); break;
            case 37 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_g9_Total1, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 38 when dataRec.Col == 2:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_g9_Text2, EFrmCol.Value1, dataRec.Value, XTValType.String, XTFuncType.None); break;
            case 38 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_g9_Total2, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            case 39 when dataRec.Col == 2:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_g9_Text3, EFrmCol.Value1, dataRec.Value, XTValType.String, XTFuncType.None); break;
            case 39 when dataRec.Col == 8:
                fldData = new(edt, 0, EFrm_ZHN_HBG.BG3_g9_Total3, EFrmCol.Value1, dataRec.Value, XTValType.Integer, XTFuncType.None); break;
            // A cell that matches no case still produces an entry, default(XTFrmData), so the list
            // keeps one slot per record.
            default: fldData = default; break;
            }

            // The add has no condition, so fldList.Count ends equal to xtItems.Count, default
            // entries included.
            fldList.Add(fldData);

            // This second switch looks at a different column of the same rows, mostly column 5,
            // but column 4 for rows 19, 26 and 31 and column 6 for row 34. It turns that cell into
            // a "(gelöscht)" message tagged with its position number and the cell value.
            switch (dataRec.Row) {
            case 3 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.b) Dünger Saatgut, Text > {dataRec.Value}"; break;
            case 4 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.b) Hagelvers.prämie, Text > {dataRec.Value}"; break;
            case 5 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.b) übr. Kosten Pfl.bau, Text > {dataRec.Value}"; break;
            case 6 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.b) Treib/Schmierstoffe, Text > {dataRec.Value}"; break;
            case 7 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.b) Rep. Unterhalt, Text > {dataRec.Value}"; break;
            case 8 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.b) Arbeiten Dritter, Text > {dataRec.Value}"; break;
            case 11 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.c) Rind Futterzukauf, Text > {dataRec.Value}"; break;
            case 12 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.c) Schw Futterzukauf, Text > {dataRec.Value}"; break;
            case 13 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.c) Huhn Futterzukauf, Text > {dataRec.Value}"; break;
            case 14 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.c) Tierarzt/Medikamente, Text > {dataRec.Value}"; break;
            case 15 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.c) übr. Kosten Tierhalt, Text > {dataRec.Value}"; break;
            case 17 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.d) Lsch Unterhaltkosten, Text > {dataRec.Value}"; break;
            case 19 when dataRec.Col == 4:
                infoText = $"- (gelöscht) Pos 2.2.e) Maschinen, Text > {dataRec.Value}"; break;
            case 20 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.e) Obst, Beeren Reeben, Text > {dataRec.Value}"; break;
            case 21 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.e) Gebäude, Text > {dataRec.Value}"; break;
            case 22 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.e) Planzen Melioration, Text > {dataRec.Value}"; break;
            case 26 when dataRec.Col == 4:
                infoText = $"- (gelöscht) Pos 2.2.f) Barlöhne, Text > {dataRec.Value}"; break;
            case 27 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.f) Soz.leistungen AN, Text > {dataRec.Value}"; break;
            case 28 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.f) Verpflegung, Text > {dataRec.Value}"; break;
            case 29 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.f) Eigenmietwert, Text > {dataRec.Value}"; break;
            case 31 when dataRec.Col == 4:
                infoText = $"- (gelöscht) Pos 2.2.g) Schuldzinsen, Text > {dataRec.Value}"; break;
            case 32 when dataRec.Col == 5:
                infoText = $"- (gelöscht) Pos 2.2.g) Pachtzinsen, Text > {dataRec.Value}"; break;
            case 34 when dataRec.Col == 6:
                infoText = $"- (gelöscht) Pos 2.2.h) AHV Beiträge Leiter, Text > {dataRec.Value}"; break;
            // Resetting to null on every unmatched cell keeps a message from an earlier record
            // from being sent again for this one.
            default: infoText = null; break;
            }
            // Called once per record, so it also receives null infoText for cells with no message.
            // Rows 37 to 39, and the column 3 counts of rows 28 and 29, never produce a message.
            AddMsgValue(infoTitl, infoText);
        }
        // Runs only after all records are read, so the form receives the whole sheet at once,
        // including entries from cells that matched nothing.
        AddFrmList(fldList);
    }
}
