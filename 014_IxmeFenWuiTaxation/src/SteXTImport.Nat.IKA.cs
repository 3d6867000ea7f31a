/*
 * Turns imported sheet cells, each a row, column and text, into form and table entries for the tax
 * data. The IKA routine reads the records twice. The first pass reads the two-letter codes in row
 * 57, columns 10–14, and gives each coded column a location number. The second pass fills the
 * shared DictEstData with dates, then emits location codes, names and amounts to AddFrmList, with
 * notes sent through AddMsgValue. The CDS routine takes one value from row 34, column 9. The child
 * routine prunes DictChildInh, then writes one table row per remaining child, advancing the shared
 * PgyCurRow.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using System.Collections.Generic;
using System.Linq;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        //***************************************************************************
        //  ____ ____   ___  _   _ ____       _____  _    _  ____
        // / ___|  _ \ / _ \| | | |  _ \     |_   _|_  _| || ___|
        //| |  _| |_) | | | | | | | |_) |_____| |    |_| |__  \___ \
        //| |_| |  _ <| |_| | |_| |  __/|_____| |_  |_   __)  ___) |
        // \____|_| \_\\___/ \___/|_|           |_|   |_|(_)____/
        //
        //***************************************************************************

        private void GroupXTNat_IKA(List<XTRecord> xtItems)
        {
            // This is a reference to the class-level dictionary, so the Zugang/Abgang dates
            // written below stay in DictEstData after the method returns.
            DictIntOf<XTLschData> dicEst = DictEstData;

            XTRecord xmData = null;
            XTLschData dmData = null;
            int index = -1;

            EDatZHN eEstData = EDatZHN.Est;
            int nCol = 0;
            int nLoc = 0;
            List<XTFrmData> lstResult = new();
            XTFrmData newData = new();
            string txtValue = null;
            int num01 = 0;
            int num11 = 0;
            // Message key under which every note from this method is grouped in AddMsgValue.
            string result = "Steuerausscheidung (IKA)";

            // needCheck marks values that were seen but not imported. anyOutput marks that at
            // least one valid amount entry was produced. Both decide the closing messages and the
            // ToCheck flag.
            bool needCheck = false;
            string moreInfo = null;
            bool anyOutput = false;

            // Both arrays are indexed by sheet column minus 7, so columns 10–14 map to slots 3–7
            // and slots 0–2 stay unused. arrCli holds the code value read for each column, and
            // arrEst holds the location number given to that column, where 0 means none.
            int[] arrCli = new int[8];
            int[] arrEst = new int[8];

            // First pass: only the row-57 code cells are read here, because the location numbers
            // must be known before any amount can be placed.
            for (int k = 0; k < xtItems.Count; k++)
            {
                xmData = xtItems[k];
                txtValue = xmData.Value;
                txtValue = CleanText(txtValue);
                // A cell counts as a code only if, after cleaning, it is exactly two characters
                // long. Longer or shorter text in these cells is ignored and leaves the slot at
                // its default.
                if (!txtValue.IsBlank() && xmData.Row == 57 &&
                    xmData.Col.IsWithin(10, 14) &&
                    txtValue.Length == 2
                )
                {
                    // Example: column 12 gives 12 - 7 = 5, so slot 5 of arrCli and arrEst.
                    nCol = xmData.Col - 7;

                    // A code found in cIKAAUSLAND is not recorded in arrCli. The column keeps its
                    // default slot value and, by that, is treated as unassigned in the numbering
                    // below. The code is reported in the message instead.
                    if (cIKAAUSLAND.Contains(txtValue))
                    {
                        needCheck = true;
                        moreInfo = "- Zuteilung Ausland wurde nicht vorgenommen > " + txtValue;
                        AddMsgValue(result, moreInfo);
                    }
                    else
                    {
                        // The code is converted to EAdm1CH and stored as its byte value, which the
                        // numbering loop then compares against NIL.
                        arrCli[nCol] = (byte)txtValue.ToEnum<EAdm1CH>();
                    }
                }
            }

            // Location numbers start at 3 and are handed out in column order, skipping slots equal
            // to NIL.
            num01 = 3;
            // Example: codes in columns 10 and 12 only, giving slots 3 and 5. arrEst[3] = 3 and
            // arrEst[5] = 4, and num01 ends at 5. Columns 11, 13 and 14 keep 0 in arrEst.
            for (int k = 3; k < 8; k++)
            {
                if (arrCli[k] != (byte)EAdm1CH.NIL)
                {
                    arrEst[k] = num01;

                    num01 += 1;
                }
            }

            // If num01 is still 3, no column got a location, and the whole second pass is skipped.
            // In that case only the messages, the ToCheck flag and AddFrmList still run.
            if (num01 > 3)
            {
                for (int k = 0; k < xtItems.Count; k++)
                {
                    xmData = xtItems[k];
                    txtValue = xmData.Value;
                    txtValue = CleanText(txtValue);
                    // Blank cells are dropped before any branch, so empty names, dates and amounts
                    // never produce entries.
                    if (txtValue.IsBlank()) continue;

                    // Rows 13–33 of columns 5 and 6 hold dates.
                    if (xmData.Row.IsWithin(13, 33) &&
                        xmData.Col.IsWithin(5, 6))
                    {
                        // Each row maps to its own dictionary key starting at 0; for example, row
                        // 20 gives key 7.
                        index = xmData.Row - 13;

                        // The entry is fetched, or created with the default owner type when the
                        // key is new. Columns 5 and 6 of the same row therefore update one shared
                        // record.
                        dmData = dicEst.GetValue(index, () => new XTLschData(default(EOwnType_ZHN_EST)));
                        switch (xmData.Col)
                        {
                            case 5:
                                // Both columns are parsed with the class date format cDTEFmt.
                                dmData.Zugang = txtValue.ToDateTime(cDTEFmt);
                                break;
                            case 6:
                                dmData.Abgang = txtValue.ToDateTime(cDTEFmt);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (xmData.Row == 57 &&
                        xmData.Col.IsWithin(10, 14) &&
                        txtValue.Length == 2
                    )
                    {
                        // Same column-to-slot mapping as the first pass. arrEst decides which
                        // location receives the CType entry, and a slot of 0 emits nothing.
                        nCol = xmData.Col - 7;
                        nLoc = arrEst[nCol];
                        if (nLoc > 0)
                        {
                            // Foreign codes are skipped again here, because their columns never
                            // received a location.
                            if (!cIKAAUSLAND.Contains(txtValue))
                            {
                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.CType, EFrmCol.Amount,
                                    txtValue.ToEnum<EAdm1CH>(), XTValType.Direct, XTFuncType.None
                                );
                                lstResult.Add(newData);
                            }
                        }
                    }
                    else if (xmData.Row.IsWithin(61, 235))
                    {
                        // Column 4 of rows 61–235 holds the names, which are stored at location 0
                        // and not per column. The raw Value is used here, not the cleaned text.
                        if (xmData.Col == 4)
                        {
                            nLoc = 0;
                            switch (xmData.Row)
                            {
                                case 63:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name01_1, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 64:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name01_2, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 76:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name02_1, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 77:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name02_2, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 114:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name03_1, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 115:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name03_2, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 124:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name04_1, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 166:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name05_1, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 167:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name05_2, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 174:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name06_1, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 175:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name06_2, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 220:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name09_1, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 221:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name09_2, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                case 235:
                                    newData = new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.Name10_2, EFrmCol.Amount, xmData.Value, XTValType.String, XTFuncType.None);
                                    break;
                                // Any other column-4 row still adds an empty XTFrmData to the
                                // list.
                                default:
                                    newData = new XTFrmData();
                                    break;
                            }
                            // The entry is added whatever its validity, so placeholders also make
                            // lstResult non-empty and trigger the ToCheck flag at the end.
                            lstResult.Add(newData);
                        }
                        if (xmData.Col.IsWithin(10, 14))
                        {
                            nCol = xmData.Col - 7;
                            // Amounts only land in columns that got a location. Cells in
                            // unassigned columns are dropped without setting needCheck.
                            nLoc = arrEst[nCol];
                            if (nLoc > 0)
                            {
                                // num11 is the sheet value as an integer, and num01 is its
                                // negation. Each row case below uses one or the other. Example:
                                // 500 is stored as 500 under num11 and as -500 under num01. The
                                // location counter in num01 is no longer needed at this point.
                                num11 = txtValue.ToRndInt();
                                num01 = num11 * -1;

                                // Zero amounts emit nothing and do not count as unimported values.
                                if (num11 != 0)
                                {
                                    // A nonzero value in these rows is not imported, but it raises
                                    // needCheck so the "not all values imported" message appears.
                                    if (xmData.Row.IsAnyOf(new object[] { 62, 65, 92, 139, 168, 172, 180 }))
                                    {
                                        // ignore these

                                        needCheck = true;
                                    }
                                    else
                                    {
                                        // The row alone picks the target form column, and the
                                        // location comes from the sheet column. The same row in
                                        // columns 10 and 12 thus fills the same field for
                                        // locations 3 and 4.
                                        switch (xmData.Row)
                                        {
                                            case 61:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Value14, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 63:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Value17, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 64:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.AssPos2, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 67:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Value15, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 76:
                                                // These rows, and the other cases using num01, store
                                                // the sign-flipped amount.
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val24, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 77:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val25, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 112:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val35, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 113:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val36, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 114:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val40, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 115:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val41, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 124:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val47, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 139:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val69, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 161:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val53, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 162:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val54, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 163:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val55, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 164:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val56, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 165:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val59, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 166:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val57, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 167:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val58, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 168:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val60, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 170:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val61, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 171:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val62, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 173:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val63, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 174:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val65, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 175:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val66, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 220:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val80, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 221:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val81, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 227:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val84, EFrmCol.Amount, num11, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 232:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val87, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 233:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val88, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 234:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val89, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            case 235:
                                                newData = new XTFrmData(eEstData, nLoc, ECol_ZHN_IKA.Val90, EFrmCol.Amount, num01, XTValType.Direct, XTFuncType.None);
                                                break;
                                            // Rows without a case add an empty entry. IsValid on
                                            // that entry decides whether it counts toward
                                            // anyOutput.
                                            default:
                                                newData = new XTFrmData();
                                                break;
                                        }
                                        lstResult.Add(newData);
                                        // anyOutput is only ever set, never cleared, so one valid
                                        // amount anywhere triggers the review message.
                                        anyOutput = anyOutput || newData.IsValid;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The two messages are independent, so both can be added under the same key.
            if (needCheck)
            {
                moreInfo = "- Einige Werte konnten nicht übernommen werden";
                AddMsgValue(result, moreInfo);
            }
            if (anyOutput)
            {
                moreInfo = "- Steuerausscheidung überprüfen";
                AddMsgValue(result, moreInfo);
            }

            // ToCheck is set at location 0 when something was skipped or anything at all was
            // collected, placeholders included.
            if (needCheck || lstResult.Count > 0)
            {
                nLoc = 0;
                lstResult.Add(new XTFrmData(eEstData, nLoc, EFrm_ZHN_IKA.ToCheck, EFrmCol.Amount, true, XTValType.Direct, XTFuncType.None));
            }

            // The list is handed on in one call after all passes, so nothing is emitted while the
            // records are being scanned.
            AddFrmList(lstResult);
        }

        //***************************************************************************
        // __  ____  __  __ _____ ____  _____
        //|  \/  \ \/ / |  \/  | ____|  _ \|_   _|
        //| |\/| |\  /  | |\/| |  _| | | | | | |
        //| |  | |/  \  | |  | | |___| |_| | | |
        //|_|  |_/_/\_\ |_|  |_|_____|____/  |_|
        //
        //***************************************************************************

        private void GroupXTNat_CDS(List<XTRecord> xtItems)
        {
            // Unlike the IKA routine, this one writes to the Rgd data set.
            EDatZHN eDatZan = EDatZHN.Rgd;
            XTRecord xtRcd = null;
            List<XTFrmData> lstResult = new();
            XTFrmData newData = new();

            // Each input record yields exactly one list entry, so the output list is as long as
            // xtItems.
            for (int k = 0; k < xtItems.Count; k++)
            {
                xtRcd = xtItems[k];

                int row = xtRcd.Row;
                int col = xtRcd.Col;

                // Only the cell at row 34, column 9 carries data. It is written to ChildMove at
                // location 0 as a Double in the Value column.
                if (row == 34 && col == 9)
                {
                    newData = new XTFrmData(eDatZan, 0, EFrm_ZHN_RGD.ChildMove, EFrmCol.Value,
                        xtRcd.Value, XTValType.Double, XTFuncType.None
                    );
                }
                else
                {
                    // Every other record becomes an empty XTFrmData.
                    newData = new XTFrmData();
                }

                lstResult.Add(newData);
            }

            // AddFrmList is called even when no record matched, receiving only placeholders or an
            // empty list.
            AddFrmList(lstResult);

            return;
        }

        //***************************************************************************
        // ____  _   _    _    ____  _____
        /// ___|| | | |  / \  |  _ \| ____|
        //\___ \| |_| | / _ \ | |_) |  _|
        // ___) |  _  |/ ___ \|  __/| |___
        //|____/|_| |_/_/   \_\_|   |_____|
        //
        //***************************************************************************

        private void ShapeXTNat_KidInt()
        {
            // This is a reference to the class-level dictionary, so the removals below change
            // DictChildInh itself.
            DictIntOf<XTPgyData> dicChild = DictChildInh;

            XTPgyData dmData = null;
            List<XTTblData> lstResult = new();
            string txt1st = null;
            string txt2nd = null;

            // clean up NotPresent
            List<int> lstDel = new();
            // Keys are collected first and deleted in a second loop, so the dictionary is not
            // changed while it is being enumerated.
            foreach (var item in dicChild)
            {
                if (!item.Value.IsUsedChild())
                {
                    lstDel.Add(item.Key);
                }
            }
            for (int k = 0; k < lstDel.Count; k++)
            {
                dicChild.DelKey(lstDel[k]);
            }

            // If every child was removed, nothing is emitted and AddTblList is not called.
            if (dicChild.Count > 0)
            {
                // sort the child by key (offset)
                List<int> lstIndex = dicChild.KeyList;
                // Ascending key order fixes the order of the table rows, so lower keys get the
                // lower PgyCurRow numbers.
                lstIndex.Sort();

                int groupIndex = 0;
                for (int k = 0; k < lstIndex.Count; k++)
                {
                    groupIndex = lstIndex[k];
                    dmData = dicChild.GetValue(groupIndex, null);

                    // PgyCurRow is shared state. It is raised once per child before that child's
                    // entries, so every entry of one child shares the same row number, and rows
                    // continue after any rows already in use.
                    PgyCurRow += 1;

                    // The full name is split into two parts, and each part is written only if it
                    // is used.
                    txt1st = GetText1st(dmData.FullName);
                    txt2nd = GetText2nd(dmData.FullName);
                    // Type and location are written for every child, whatever the other fields
                    // hold.
                    lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Type, dmData.PgyType, XTValType.Direct, XTFuncType.None, false));
                    lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Location, dmData.PgyLocation, XTValType.Direct, XTFuncType.None, false));

                    if (txt1st.IsUsed())
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Name_1st, txt1st, XTValType.Direct, XTFuncType.None, false));
                    }
                    if (txt2nd.IsUsed())
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Name_2nd, txt2nd, XTValType.Direct, XTFuncType.None, false));
                    }
                    // A full birth date goes to the date column. If only a year is flagged, the
                    // same Birthdate text is converted to an integer for the year column. If
                    // neither flag is set, no birth entry is written.
                    if (dmData.IsBirthDate)
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.DateOfBirthDate, dmData.Birthdate.ToDateTime(cDTEFmt), XTValType.Direct, XTFuncType.None, false));
                    }
                    else if (dmData.IsBirthYear)
                    {
                        // integer saved as text
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.YearOfBirthDate, dmData.Birthdate.ToInteger(), XTValType.Direct, XTFuncType.None, false));
                    }

                    if (dmData.EduPlace.IsUsed())
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.EduLocation, dmData.EduPlace, XTValType.Direct, XTFuncType.None, false));
                    }
                    // A used EduUntil produces two entries: the year through EduUntilYear and
                    // EduIsCurrent set to true.
                    if (dmData.EduUntil.IsUsed())
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.EduUntilYear, dmData.EduUntilYear(), XTValType.Direct, XTFuncType.None, false));
                    }
                    if (dmData.EduUntil.IsUsed())
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.EduIsCurrent, true, XTValType.Direct, XTFuncType.None, false));
                    }

                    // Support gives the fixed Ali_HFEChild.PgyValue as the amount, not a per-child
                    // value.
                    if (dmData.RcvSupport)
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.RcvAmount_ECH, Ali_HFEChild.PgyValue, XTValType.Direct, XTFuncType.None, false));
                    }
                    // RcvIsHalf sets the custody column to ETaxPgyCustody.FullSelf.
                    if (dmData.RcvIsHalf)
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.RcvCustody, ETaxPgyCustody.FullSelf, XTValType.Direct, XTFuncType.None, false));
                    }
                    // PosAsAdult is set only for an adult child with neither the half flag nor
                    // support, so these three paths exclude each other only for this flag.
                    if (dmData.IsChildAdult && !dmData.RcvIsHalf && !dmData.RcvSupport)
                    {
                        lstResult.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.PosAsAdult, true, XTValType.Direct, XTFuncType.None, false));
                    }

                    // Care costs above zero add two PflKid entries. These pass PgyCurRow in the
                    // argument where the Child entries pass 0, and 0 where they pass the row.
                    if (dmData.CareCost > 0)
                    {
                        lstResult.Add(new XTTblData(ETblZHN.PflKid, PgyCurRow, 0, ECol_CHN_PGYcare.Location, dmData.CareCenter, XTValType.Direct, XTFuncType.None, false));
                        lstResult.Add(new XTTblData(ETblZHN.PflKid, PgyCurRow, 0, ECol_CHN_PGYcare.Total, dmData.CareCost, XTValType.Direct, XTFuncType.None, false));
                    }
                }

                // All entries for all remaining children are handed over in one call after the
                // loop.
                AddTblList(lstResult);
            }

            return;
        }
    }
}
