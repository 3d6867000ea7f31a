/*
 * Reads one sheet of cell records into HWA form fields and logs the text of certain label cells.
 * Each record passes through two independent switches. The first turns a known row and column into
 * a form entry, or a default entry when the cell is unknown. The second builds a message from the
 * value of a known label cell. Every form entry is added to one list, AddMsgValue is called under
 * a fixed title for every record, and the list goes to AddFrmList after the loop.
 */
using System;
using System.Collections.Generic;

using IxmeFen.List;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        private void GroupXTLeg_HWA(List<XTRecord> xtItems)
        {
            EDatZHL eDatZHL = EDatZHL.HWA;
            XTRecord xtItem = null;
            List<XTFrmData> xtFrmItems = new List<XTFrmData>();
            XTFrmData xtFrmItem = default(XTFrmData);

            // Fixed title under which every message of this sheet is logged.
            string title = "Auszug ER/Vorräte";
            string msg = null;
            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                // Reset for each record, so a cell outside the map adds default(XTFrmData) instead
                // of repeating the previous entry.
                xtFrmItem = default(XTFrmData);
                // Values sit in column 9, except that rows 36 and 38 also map a second field from
                // column 11. Rows 16, 22, 26, 30 and 34 have no case here and yield only default
                // form entries.
                switch (xtItem.Row)
                {
                    case 12:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Bruttoumsatz, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 14:
                        switch (xtItem.Col)
                        {
                            // This is the only field read with XTValType.Func and
                            // XTFuncType.AbsVal; every other field is read as a plain Integer.
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Erloesminderungen, EFrmCol.Amount, xtItem.Value, XTValType.Func, XTFuncType.AbsVal); break;
                            default: break;
                        }
                        break;
                    case 18:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Nettoumsatz, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 20:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Bestandesaenderung, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 24:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Eigenleistung, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 28:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Produktionsleistung, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 32:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_BetrieblErtraege, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 36:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Gesamtleistung, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            case 11: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Warenaufwand, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 38:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Bruttogewinn1, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            case 11: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_ZHL_HWA.ZHL_HWA_Personalaufwand, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    default: break;
                }
                // One entry per record, whether mapped or default.
                xtFrmItems.Add(xtFrmItem);

                // Cleared before the second switch so that no text from the previous record is
                // logged again.
                msg = null;
                // Label cells are matched by their own row and column pairs, separate from the
                // value cells. For example, in row 12 the label is column 4 while the value is
                // column 9. The matched cell's text is appended after a fixed caption ending in '>
                // '.
                switch (xtItem.Row)
                {
                    case 12:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) Bruttoumsatz, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 14:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) Erlösminderungen, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 16:
                        switch (xtItem.Col)
                        {
                            case 7: msg = ("- (gelöscht) Nettoumsatz, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 18:
                        switch (xtItem.Col)
                        {
                            case 7: msg = ("- (gelöscht) Bestandesänderungen, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 20:
                        switch (xtItem.Col)
                        {
                            case 5: msg = ("- (gelöscht) aktivierte Eigenleistungen, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 22:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) Produktionsleistung, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 24:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) betriebliche Erträge, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 26:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) Gesamtleistung, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 28:
                        switch (xtItem.Col)
                        {
                            case 6: msg = ("- (gelöscht) Material-/Warenaufwand, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 30:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) Bruttogewinn 1, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 32:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) Löhne und Gehälter, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    case 34:
                        switch (xtItem.Col)
                        {
                            case 4: msg = ("- (gelöscht) Bruttogewinn 2, Text > " + xtItem.Value); break;
                            default: break;
                        }
                        break;
                    // Any row not listed leaves msg null; for a listed row, a column other than
                    // the one given also leaves it null because of the reset above.
                    default: msg = null; break;
                }
                // Called for every record, with msg null for any cell that is not one of the
                // listed label cells.
                AddMsgValue(title, msg);

            }
            // Only form entries are produced for this sheet; no table list is built.
            this.AddFrmList(xtFrmItems);
        }
    }
}
