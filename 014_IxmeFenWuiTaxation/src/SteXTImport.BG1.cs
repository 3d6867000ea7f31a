/*
 * Turns a flat list of spreadsheet cells, each carrying a row, column and value, into integer
 * field assignments on the SteHBG data set, choosing the target field from the cell's row and
 * column. The upper block of rows 9, 10, 11 and 14 reads two columns, 7 and 8, and the lower block
 * of rows 18, 19, 20, 25 and 27 reads four columns, 5 to 8. Every input cell yields exactly one
 * entry, with a default-constructed one for cells outside those positions. When any entry was
 * produced, two check flags set to true are appended, and the whole list is handed to AddFrmList
 * in a single call.
 */
using IxmeFen;
using IxmeFen.TaxDefines;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// 自然人及其他导入成数据系统
    /// <para/>凡涉及“子女数”之类，没有根据背景灰底是否分户来直接赋值
    /// <para/>双职工才会出现底色灰底，但双职工总有一个必有子女，那时对个方记录会分别记录，就不会有子女数及个方事项的记录，所以不存在同时分立的问题
    /// </summary>
    public partial class SteXTImport
    {
        #region BG1,2.0导入

        /// <summary>
        /// Walks the cells in input order and maps each (Row, Col) pair to a field constant whose
        /// trailing letter follows the column: in the upper rows column 7 gives a and column 8
        /// gives b, in the lower rows columns 5 to 8 give a to d. For example, Row 19 with Col 6
        /// gives Pos010202b, and Row 14 with Col 7 gives Pos010105a. A null list throws at
        /// xtItems.Count, and a null element throws at xt.Row.
        /// </summary>
        private void GroupXTNat_BG1(List<XTRecord> xtItems)
        {
            // Every entry built here, including the two flags, targets this one data set, so
            // changing it moves the whole sheet's import together.
            EDatZHN datZhn = EDatZHN.SteHBG;
            XTRecord xt = null;
            // Collects one entry per input cell plus the trailing flags, so its order matches the
            // input order.
            List<XTFrmData> ltData = new List<XTFrmData>();
            XTFrmData frmData = new XTFrmData();
            // The loop index is used only to read the current cell; no cell is skipped or merged.
            for (int num = 0; num < xtItems.Count; num++)
            {
                xt = xtItems[num];
                // The outer switch picks the row and each inner switch picks the column, so a cell
                // must match both to reach a real field.
                switch (xt.Row)
                {
                    // Rows 9, 10 and 11 map to Pos010101, Pos010102 and Pos010103; only columns 7
                    // and 8 are read here.
                    case 9:
                        switch (xt.Col)
                        {
                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010101a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010101b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            // Any other column in a mapped row still adds an entry, a
                            // default-constructed one, so the list length stays equal to the
                            // number of cells.
                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    case 10:
                        switch (xt.Col)
                        {
                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010102a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010102b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    case 11:
                        switch (xt.Col)
                        {
                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010103a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010103b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    // Row 14 maps to Pos010105, so the numbering jumps past Pos010104; rows 12 and
                    // 13 fall to the outer default.
                    case 14:
                        switch (xt.Col)
                        {
                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010105a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010105b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    // The lower block starts here: rows 18, 19 and 20 map to Pos010201, Pos010202
                    // and Pos010203, each with four columns from 5 to 8.
                    case 18:
                        switch (xt.Col)
                        {
                            case 5:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010201a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 6:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010201b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010201c,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010201d,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    case 19:
                        switch (xt.Col)
                        {
                            case 5:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010202a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 6:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010202b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010202c,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010202d,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    case 20:
                        switch (xt.Col)
                        {
                            case 5:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010203a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 6:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010203b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010203c,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010203d,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    // Row 25 maps to Pos010205, skipping Pos010204, and rows 21 to 24 fall to the
                    // outer default.
                    case 25:
                        switch (xt.Col)
                        {
                            case 5:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010205a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 6:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010205b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010205c,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010205d,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    // Row 27 maps to Pos010206 and is the last row read; row 26 and anything after
                    // 27 fall to the outer default.
                    case 27:
                        switch (xt.Col)
                        {
                            case 5:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010206a,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 6:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010206b,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 7:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010206c,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            case 8:
                                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.Pos010206d,
                                    EFrmCol.Common, xt.Value, XTValType.Integer);
                                break;

                            default:
                                frmData = new XTFrmData();
                                break;
                        }
                        break;

                    // Rows not listed above also produce a default-constructed entry rather than
                    // being dropped.
                    default:
                        frmData = new XTFrmData();
                        break;
                }
                // The add happens outside the switches, so it runs once per cell whichever branch
                // was taken.
                ltData.Add(frmData);
            }
            // Because each cell added one entry, this test is true whenever the input held at
            // least one cell, even if none of them matched a mapped position. It is false only for
            // an empty input.
            if (ltData.Count > 0)
            {
                // Unlike the cell entries, the flag value is the literal true passed with
                // XTValType.Direct rather than Integer.
                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.ChkMain,
                    EFrmCol.Common, true, XTValType.Direct);
                ltData.Add(frmData);
                // ChkP1 is added second, after ChkMain, so both flags always follow all the cell
                // entries in the list.
                frmData = new XTFrmData(datZhn, 0, EFrm_ZHN_HBG.ChkP1,
                    EFrmCol.Common, true, XTValType.Direct);
                ltData.Add(frmData);
            }
            // The full list, including default entries and flags, goes to AddFrmList in one call.
            // For an empty input an empty list is still passed.
            AddFrmList(ltData);
        }

        #endregion BG1,2.0导入
    }
}
