/*
 * Maps one sheet's cell records into two tables in a single pass. Rows 15 to 22 feed ResEBAA at
 * indexes 0 to 3. Rows 24 to 36 feed LoanEBAA as two stacked blocks of four columns, giving
 * indexes 0 to 7. In both areas the offset from the area's first row selects RefId, RefName or
 * Amount, and the entries of both tables go to AddTblList in one list.
 */
using System;
using System.Collections.Generic;

using IxmeFen.List;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        private void GroupXTLeg_ABR(List<XTRecord> xtItems)
        {
            XTRecord xtItem = null;
            List<XTTblData> xtTblItems = new List<XTTblData>();
            XTTblData xtTblItem = default(XTTblData);
            int idx = -1;
            for (int i = 0; i < xtItems.Count; i++)

            {
                xtItem = xtItems[i];
                idx = -1;
                // The two row ranges do not overlap, so a record enters at most one of the two
                // blocks.
                if (xtItem.Row.IsWithin(15, 22))
                {
                    // Offsets 0, 3 and 5 correspond to sheet rows 15, 18 and 20.
                    int row = xtItem.Row - 15;
                    idx = xtItem.Col == 3 ? 0 :
                          xtItem.Col == 5 ? 1 :
                          xtItem.Col == 7 ? 2 :
                          xtItem.Col == 9 ? 3 : -1;
                    if (idx > -1)
                    {
                        switch (row)
                        {
                            case 0:
                                xtTblItem = new XTTblData(ETblZHL.ResEBAA, 0, idx, ECol_CHL_ARA.RefId, xtItem.Value, XTValType.String, XTFuncType.None, false); break;
                            case 3:
                                xtTblItem = new XTTblData(ETblZHL.ResEBAA, 0, idx, ECol_CHL_ARA.RefName, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            case 5:
                                xtTblItem = new XTTblData(ETblZHL.ResEBAA, 0, idx, ECol_CHL_ARA.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            default: xtTblItem = default(XTTblData); break;
                        }
                        // A mapped column at any other offset adds a default(XTTblData) entry.
                        xtTblItems.Add(xtTblItem);
                    }
                }

                if (xtItem.Row.IsWithin(24, 36))
                {
                    // The upper block starts at row 24 and the lower block at row 31, so the used
                    // rows are 24, 27, 29 and 31, 34, 36.
                    bool up = xtItem.Row.IsWithin(24, 29);
                    int row = xtItem.Row - (up ? 24 : 31);
                    // Worked case: row 34 in column 9 is in the lower block, which gives offset 3
                    // and index 7, so it becomes RefName at index 7 of LoanEBAA.
                    idx = xtItem.Col == 3 ? (up ? 0 : 4) :
                          xtItem.Col == 5 ? (up ? 1 : 5) :
                          xtItem.Col == 7 ? (up ? 2 : 6) :
                          xtItem.Col == 9 ? (up ? 3 : 7) : -1;
                    if (idx > -1)
                    {
                        switch (row)
                        {
                            case 0:
                                xtTblItem = new XTTblData(ETblZHL.LoanEBAA, 0, idx, ECol_CHL_ARP.RefId, xtItem.Value, XTValType.String, XTFuncType.None, false); break;
                            case 3:
                                xtTblItem = new XTTblData(ETblZHL.LoanEBAA, 0, idx, ECol_CHL_ARP.RefName, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            case 5:
                                xtTblItem = new XTTblData(ETblZHL.LoanEBAA, 0, idx, ECol_CHL_ARP.Amount, xtItem.Value, XTValType.Integer, XTFuncType.None, false); break;
                            default: xtTblItem = default(XTTblData); break;
                        }
                        xtTblItems.Add(xtTblItem);
                    }

                }
            }
            // ResEBAA and LoanEBAA entries are added together in the order their cells appear in
            // xtItems.
            this.AddTblList(xtTblItems);
        }

    }
}
