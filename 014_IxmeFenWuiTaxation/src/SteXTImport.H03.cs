/*
 * Reads one sheet of cell records into form fields and a share table. Every record goes through a
 * row and column switch that yields one form entry, which is the default when the cell is
 * unmapped. Cells in rows 19 to 25 are also cleaned, parsed and gathered per line into XT1xxData
 * objects keyed by line index. After the loop, those objects become SharePaper table entries in
 * ascending key order. The table list is passed to AddTblList before the form list goes to
 * AddFrmList.
 */
using System;
using System.Collections.Generic;

using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {

        private void GroupXTLeg_H03(List<XTRecord> xtItems)
        {
            EDatZHL eDatZHL = EDatZHL.H03;
            List<XTFrmData> xtFrmItems = new List<XTFrmData>();
            XTFrmData xtFrmItem = default(XTFrmData);

            XTRecord xtItem = null;

            ETblZHL tblZHL = ETblZHL.SharePaper;
            List<XTTblData> xtTblItems = new List<XTTblData>();

            int idx = -1;
            // Per-line share data keyed by line index; it is filled during the scan and read only
            // after the loop.
            IxmeFen.List.DictIntOf<XT1xxData> xt1xxDatas = new IxmeFen.List.DictIntOf<XT1xxData>();
            XT1xxData xt1xxData = null;
            int xt1xxIdx = -1;
            string str = null;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                idx = -1;
                if (xtItem.Row.IsWithin(19, 25))
                {
                    // Integer division gives two sheet rows per table line: rows 19 and 20 give 0,
                    // rows 23 and 24 give 2, and row 25 gives 3.
                    xt1xxIdx = (xtItem.Row - 19) / 2;
                    str = this.CleanText(xtItem.Value);
                    // Only text that passes IsUsed after CleanText is parsed, so empty cells
                    // create no XT1xxData and leave no table line.
                    if (str.IsUsed())
                    {
                        // The factory supplies a new XT1xxData for an index not yet in the
                        // dictionary, so the several columns of one line fill the same object.
                        xt1xxData = xt1xxDatas.GetValue(xt1xxIdx, () => { return new XT1xxData(); });
                        // Column 21 is parsed as an integer and columns 8 and 13 as doubles;
                        // columns 12 and 15 go through ToRndInt, and column 14 and all other
                        // columns are ignored.
                        switch (xtItem.Col)
                        {
                            case 21: xt1xxData.CodeESTV = str.ToInteger(); break;
                            case 8: xt1xxData.Nominal = str.ToDouble(); break;
                            case 14: break;
                            case 13: xt1xxData.PrcDividend = str.ToDouble(); break;
                            case 12: xt1xxData.CapitalPaid = str.ToRndInt(); break;
                            case 15: xt1xxData.BrtDividend = str.ToRndInt(); break;
                            default: break;
                        }
                    }
                }


                // Reset for every record, so an unmapped cell adds default(XTFrmData) rather than
                // the previous record's entry.
                xtFrmItem = default(XTFrmData);
                switch (xtItem.Row)
                {
                    case 3:
                        switch (xtItem.Col)
                        {
                            case 17: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.Identnum, EFrmCol.Amount, xtItem.Value, XTValType.String, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 11:
                        switch (xtItem.Col)
                        {
                            case 3: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.NameShort, EFrmCol.Amount, xtItem.Value, XTValType.String, XTFuncType.None); break;
                            case 7: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.NameLegal, EFrmCol.Amount, xtItem.Value, XTValType.String, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 15:
                        switch (xtItem.Col)
                        {
                            // Row 15 carries two dates, column 8 and column 17, and both are read
                            // with XTValType.Date.
                            case 8: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.DateCreate, EFrmCol.Amount, xtItem.Value, XTValType.Date, XTFuncType.None); break;
                            case 17: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.DateChange, EFrmCol.Amount, xtItem.Value, XTValType.Date, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 17:
                        switch (xtItem.Col)
                        {
                            // Both cells feed NoTradable: column 18 is read with BoolFalse and
                            // column 22 with BoolTrue.
                            case 18: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.NoTradable, EFrmCol.Amount, xtItem.Value, XTValType.BoolFalse, XTFuncType.None); break;
                            case 22: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.NoTradable, EFrmCol.Amount, xtItem.Value, XTValType.BoolTrue, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 31:
                        switch (xtItem.Col)
                        {
                            case 16: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.NominalDouble, EFrmCol.Amount, xtItem.Value, XTValType.Double, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 33:
                        switch (xtItem.Col)
                        {
                            case 16: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.NominalCapitalPayed, EFrmCol.Amount, xtItem.Value, XTValType.Double, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 37:
                        switch (xtItem.Col)
                        {
                            case 6: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.DividendP, EFrmCol.Amount, xtItem.Value, XTValType.BoolTrue, XTFuncType.None); break;
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.DividendT, EFrmCol.Amount, xtItem.Value, XTValType.BoolTrue, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 39:
                        switch (xtItem.Col)
                        {
                            case 11: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.DateT, EFrmCol.Amount, xtItem.Value, XTValType.Date, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 41:
                        switch (xtItem.Col)
                        {
                            // Row 41 holds two fields, read as Integer from column 9 and as Double
                            // from column 15.
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.TaxCapPayVal, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            case 15: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.TaxCapPayPrc, EFrmCol.Amount, xtItem.Value, XTValType.Double, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 43:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.TaxBrtDivVal, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 45:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.TaxCapVal, EFrmCol.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 47:
                        switch (xtItem.Col)
                        {
                            case 15: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.TaxRcvDivVal, EFrmCol.Amount, xtItem.Value, XTValType.Double, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    case 49:
                        switch (xtItem.Col)
                        {
                            // Row 49 maps two different fields, OwnNetDebitValueOnly at column 18
                            // and OwnNetDebit at column 22, both read as BoolTrue.
                            case 18: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.OwnNetDebitValueOnly, EFrmCol.Amount, xtItem.Value, XTValType.BoolTrue, XTFuncType.None); break;
                            case 22: xtFrmItem = new XTFrmData(eDatZHL, 0, EFrm_CHL_H03.OwnNetDebit, EFrmCol.Amount, xtItem.Value, XTValType.BoolTrue, XTFuncType.None); break;
                            default: break;
                        }
                        break;
                    default: break;
                }
                // Added for every record, including the default entries for unmapped cells and for
                // the rows 19 to 25 handled above.
                xtFrmItems.Add(xtFrmItem);
            }

            if (xt1xxDatas.Count > 0)
            {
                List<int> xt1xxKeys = xt1xxDatas.KeyList;
                // Sorting makes the table lines go out in ascending line index, whatever order
                // KeyList returns.
                xt1xxKeys.Sort();
                for (int i = 0; i < xt1xxKeys.Count; i++)
                {
                    xt1xxIdx = xt1xxKeys[i];
                    xt1xxData = xt1xxDatas.GetValue(xt1xxIdx);
                    // When SetShareType with 1110 returns true, a message is logged under the form
                    // title; the share type entry is added either way.
                    if (xt1xxData.SetShareType(1110))
                    {
                        AddMsgValue("Formular 103", "- Art Titel auf 'default' gesetzt");
                    }
                    // ShareType is written for every collected line, converted with ToEnum to
                    // EVatH03Type.
                    xtTblItems.Add(new XTTblData(tblZHL, 0, xt1xxIdx, ECol_CHL_H03.ShareType, xt1xxData.ShareType.ToEnum<EVatH03Type>(), XTValType.Direct, XTFuncType.None, false));
                    // The remaining columns are written only when present. Nominal and PrcDividend
                    // must pass NotNullVal, and CapitalPaid and BrtDividend must be above zero, so
                    // a zero amount produces no entry.
                    if (xt1xxData.Nominal.NotNullVal())
                    {
                        xtTblItems.Add(new XTTblData(tblZHL, 0, xt1xxIdx, ECol_CHL_H03.Nominal, xt1xxData.Nominal, XTValType.Direct, XTFuncType.None, false));
                    }
                    if (xt1xxData.CapitalPaid > 0)
                    {
                        xtTblItems.Add(new XTTblData(tblZHL, 0, xt1xxIdx, ECol_CHL_H03.CapitalPayVal, xt1xxData.CapitalPaid, XTValType.Direct, XTFuncType.None, false));
                    }
                    if (xt1xxData.PrcDividend.NotNullVal())
                    {
                        xtTblItems.Add(new XTTblData(tblZHL, 0, xt1xxIdx, ECol_CHL_H03.DivendVal, xt1xxData.PrcDividend, XTValType.Direct, XTFuncType.None, false));
                    }
                    if (xt1xxData.BrtDividend > 0)
                    {
                        xtTblItems.Add(new XTTblData(tblZHL, 0, xt1xxIdx, ECol_CHL_H03.BrtDivendVal, xt1xxData.BrtDividend, XTValType.Direct, XTFuncType.None, false));
                    }
                }
            }

            // The table entries are handed over before the form entries.
            this.AddTblList(xtTblItems);
            this.AddFrmList(xtFrmItems);
        }
    }
}
