/*
 * Builds Beteil1 table entries from sheet cell records. Only cells in rows 15 to 51 and columns 3,
 * 5, 7 or 9 are used. The area is two stacked blocks of four columns, giving indexes 0 to 3 above
 * and 4 to 7 below. Each cell's offset within its block picks the table column, and the whole list
 * goes to AddTblList once.
 */
using System;
using System.Collections.Generic;

using IxmeFen.List;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        private void GroupXTLeg_ABA(List<XTRecord> xtItems)
        {
            XTRecord xtItem = null;
            List<XTTblData> xtTblItems = new List<XTTblData>();
            XTTblData xtTblItem = default(XTTblData);
            int idx = -1;
            for (int i = 0; i < xtItems.Count; i++)

            {
                xtItem = xtItems[i];
                // Reset for each record so that a cell outside the range keeps -1.
                idx = -1;
                if (xtItem.Row.IsWithin(15, 51))
                {
                    bool up = xtItem.Row.IsWithin(15, 32);
                    // Worked case: row 39 is in the lower block, so the offset is 39 - 34 = 5, and
                    // the switch maps that to RefValue.
                    int row = xtItem.Row - (up ? 15 : 34);
                    // Column 5 gives index 1 in the upper block and 5 in the lower one; any other
                    // column gives -1 and the cell is skipped.
                    idx = xtItem.Col == 3 ? (up ? 0 : 4) :
                          xtItem.Col == 5 ? (up ? 1 : 5) :
                          xtItem.Col == 7 ? (up ? 2 : 6) :
                          xtItem.Col == 9 ? (up ? 3 : 7) : -1;

                    if (idx > -1)
                    {
                        switch (row)
                        {
                            case 0:
                                xtTblItem = new XTTblData(ETblZHL.Beteil1, 0, idx, ECol_CHL_AAB.RefId, xtItem.Value, XTValType.String, XTFuncType.None, false); break;
                            case 3:
                                xtTblItem = new XTTblData(ETblZHL.Beteil1, 0, idx, ECol_CHL_AAB.RefName, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            case 5:
                                xtTblItem = new XTTblData(ETblZHL.Beteil1, 0, idx, ECol_CHL_AAB.RefValue, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            case 9:
                                xtTblItem = new XTTblData(ETblZHL.Beteil1, 0, idx, ECol_CHL_AAB.CivilCode, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            case 13:
                                xtTblItem = new XTTblData(ETblZHL.Beteil1, 0, idx, ECol_CHL_AAB.VotingRight, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            // A mapped column with an offset other than 0, 3, 5, 9 or 13 still
                            // reaches the Add below, with a default(XTTblData) entry.
                            default: xtTblItem = default(XTTblData); break;
                        }
                        xtTblItems.Add(xtTblItem);
                    }

                }
            }
            this.AddTblList(xtTblItems);
        }
    }
}
