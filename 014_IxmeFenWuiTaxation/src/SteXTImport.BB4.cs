/*
 * Reads imported worksheet cells (row, column, value) for one form page and turns them into form
 * entries plus notes about positions that are no longer carried over. Each cell goes through up to
 * three lookups in turn. Paired numeric cells are first collected per target into a two-slot
 * buffer. Any other mapped cell becomes its own typed entry. Cells of dropped positions are
 * reported through AddMsgValue. Only after every record has been seen are the paired values merged
 * into one number each, appended, and the whole list handed to AddFrmList in a single call.
 */
using System.Collections.Generic;

using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        /// <summary>
        /// A record is tried in three tiers, and the first tier that knows its cell wins. Tier one
        /// collects the left part of a paired value, tier two the right part, and tier three maps
        /// the cell to a standalone field. Only records that reach tier three add a list entry and
        /// can produce a message. Paired cells add nothing until the loop ends, so the two halves
        /// of a pair may arrive in any order.
        /// </summary>
        private void GroupXTNat_BB4(List<XTRecord> xtItems)
        {
            // Every entry built here carries this same value, including the merged pair entries
            // added after the loop.
            EDatZHN datazhn = EDatZHN.SteV_211;

            XTRecord item = null;
            // Collects all entries so that AddFrmList runs once at the end rather than once per
            // record.
            List<XTFrmData> listdata = new List<XTFrmData>();
            XTFrmData data;

            // Every message from this page is sent under this one title, so the deleted-position
            // notes are grouped together.
            string msgtitle = "Hilfsblatt B Seite 4";
            string msg = null;

            // Keyed by the target field id. Slot 0 takes the rounded value from the left cell of a
            // pair and slot 1 the rounded value from the right cell. Both slots start at 0, so a
            // pair with only one cell present is merged with 0 for the missing half.
            DictIntOf<int[]> flachediv = new DictIntOf<int[]>();

            // Holds the target id found for the current record. The value 0 means no match, so a
            // target whose enum value was 0 could never be collected through these two lookups.
            int tmpklasse = 0;
            int tmpkanton = 0;

            int i = 0;

            // Records are handled in list order. If the same paired cell appears twice, the later
            // value overwrites the earlier slot, whereas a repeated standalone cell adds a second
            // entry.
            for (i = 0; i < xtItems.Count; i++)
            {
                item = xtItems[i];

                // Tier one covers columns 11 and 13 of rows 18, 19, 20, 23, 24 and 27, and column
                // 15 of rows 34 to 40, 42 and 43. For example, row 18 column 11 selects HBB_036
                // and row 18 column 13 selects HBB_037, so each of these rows feeds two separate
                // targets.
                switch (item.Row)
                {
                    case 18:
                        switch (item.Col)
                        {
                            case 11: tmpklasse = (int)EFrm_ZHN_HBB.HBB_036; break;
                            case 13: tmpklasse = (int)EFrm_ZHN_HBB.HBB_037; break;
                            // Each unmatched branch resets tmpklasse to 0, so a target id found
                            // for the previous record cannot carry over to this one.
                            default: tmpklasse = 0; break;
                        }
                        break;

                    case 19:
                        switch (item.Col)
                        {
                            case 11: tmpklasse = (int)EFrm_ZHN_HBB.HBB_038; break;
                            case 13: tmpklasse = (int)EFrm_ZHN_HBB.HBB_039; break;
                            default: tmpklasse = 0; break;
                        }
                        break;

                    case 20:
                        switch (item.Col)
                        {
                            case 11: tmpklasse =(int)EFrm_ZHN_HBB.HBB_040; break;
                            case 13: tmpklasse = (int)EFrm_ZHN_HBB.HBB_041; break;
                            default: tmpklasse = 0; break;
                        }
                        break;

                    case 23:
                        switch (item.Col)
                        {
                            case 11: tmpklasse = (int)EFrm_ZHN_HBB.HBB_042; break;
                            case 13: tmpklasse = (int)EFrm_ZHN_HBB.HBB_043; break;
                            default: tmpklasse = 0; break;
                        }
                        break;

                    case 24:
                        switch (item.Col)
                        {
                            case 11: tmpklasse = (int)EFrm_ZHN_HBB.HBB_044; break;
                            case 13: tmpklasse = (int)EFrm_ZHN_HBB.HBB_045; break;
                            default: tmpklasse = 0; break;
                        }
                        break;

                    case 27:
                        switch (item.Col)
                        {
                            case 11: tmpklasse = (int)EFrm_ZHN_HBB.HBB_046; break;
                            case 13: tmpklasse = (int)EFrm_ZHN_HBB.HBB_047; break;
                            default: tmpklasse = 0; break;
                        }
                        break;

                    // Rows 34 to 43 use a single column. Row 41 has no case here, so its column 15
                    // moves on to the later tiers.
                    case 34: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_049; else tmpklasse = 0; break;
                    case 35: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_050; else tmpklasse = 0; break;
                    case 36: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_051; else tmpklasse = 0; break;
                    case 37: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_052; else tmpklasse = 0; break;
                    case 38: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_053; else tmpklasse = 0; break;
                    case 39: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_054; else tmpklasse = 0; break;
                    case 40: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_055; else tmpklasse = 0; break;
                    case 42: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_056; else tmpklasse = 0; break;
                    case 43: if (item.Col == 15) tmpklasse = (int)EFrm_ZHN_HBB.HBB_057; else tmpklasse = 0; break;
                    default: tmpklasse = 0; break;
                }

                // Example: row 19 column 11 with value 7.6 writes the ToRndInt result into slot 0
                // of HBB_038. A record matched here ends its processing and produces neither a
                // list entry nor a message.
                if (tmpklasse != 0)
                {
                    // The factory supplies a fresh zeroed two-slot array when the key has no array
                    // yet. The index chooses which half of the pair is written.
                    flachediv.GetValue(tmpklasse, () => new int[2])[0] = item.Value.ToRndInt();
                }
                else
                {
                    // Tier two mirrors tier one one column to the right: 12 instead of 11, 14
                    // instead of 13, and 16 instead of 15. It uses the same target ids, which is
                    // how the left and right cells of a pair end up under one key.
                    switch (item.Row)
                    {
                        case 18:
                            switch (item.Col)
                            {
                                case 12: tmpkanton = (int)EFrm_ZHN_HBB.HBB_036; break;
                                case 14: tmpkanton = (int)EFrm_ZHN_HBB.HBB_037; break;
                                default: tmpkanton = 0; break;
                            }
                            break;

                        case 19:
                            switch (item.Col)
                            {
                                case 12: tmpkanton = (int)EFrm_ZHN_HBB.HBB_038; break;
                                case 14: tmpkanton = (int)EFrm_ZHN_HBB.HBB_039; break;
                                default: tmpkanton = 0; break;
                            }
                            break;

                        case 20:
                            switch (item.Col)
                            {
                                case 12: tmpkanton = (int)EFrm_ZHN_HBB.HBB_040; break;
                                case 14: tmpkanton = (int)EFrm_ZHN_HBB.HBB_041; break;
                                default: tmpkanton = 0; break;
                            }
                            break;

                        case 23:
                            switch (item.Col)
                            {
                                case 12: tmpkanton= (int)EFrm_ZHN_HBB.HBB_042; break;
                                case 14: tmpkanton= (int)EFrm_ZHN_HBB.HBB_043; break;
                                default: tmpkanton = 0; break;
                            }
                            break;

                        case 24:
                            switch (item.Col)
                            {
                                case 12: tmpkanton = (int)EFrm_ZHN_HBB.HBB_044; break;
                                case 14: tmpkanton= (int)EFrm_ZHN_HBB.HBB_045; break;
                                default: tmpkanton = 0; break;
                            }
                            break;

                        case 27:
                            switch (item.Col)
                            {
                                case 12: tmpkanton = (int)EFrm_ZHN_HBB.HBB_046; break;
                                case 14: tmpkanton = (int)EFrm_ZHN_HBB.HBB_047; break;
                                default: tmpkanton = 0; break;
                            }
                            break;

                        // Rows 34 to 43 again use a single column, here 16, with the same rows and
                        // targets as tier one.
                        case 34: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_049; else tmpkanton = 0; break;
                        case 35: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_050; else tmpkanton = 0; break;
                        case 36: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_051; else tmpkanton = 0; break;
                        case 37: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_052; else tmpkanton = 0; break;
                        case 38: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_053; else tmpkanton = 0; break;
                        case 39: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_054; else tmpkanton = 0; break;
                        case 40: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_055; else tmpkanton = 0; break;
                        case 42: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_056; else tmpkanton = 0; break;
                        case 43: if (item.Col == 16) tmpkanton = (int)EFrm_ZHN_HBB.HBB_057; else tmpkanton = 0; break;
                        default: tmpkanton = 0; break;
                    }

                    if (tmpkanton != 0)
                    {
                        // Stores the right half in slot 1. If the left cell never arrives, slot 0
                        // stays 0 for the merge.
                        flachediv.GetValue(tmpkanton, () => new int[2])[1] = item.Value.ToRndInt();
                    }
                    else
                    {
                        // Tier three only sees records that neither pair lookup recognised. Each
                        // recognised cell becomes one entry with its own target and a value type
                        // that decides how item.Value is read.
                        switch (item.Row)
                        {
                            // Rows 3, 5, 6 and 8 to 12 use column 15 and are imported as integers.
                            // Rows 4 and 7 have no case and fall to the empty default.
                            case 3: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B004_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 5: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B005_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 6: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B006_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 8: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B007_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 9: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B008_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 10: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B009_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 11: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B010_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 12: if (item.Col == 15) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B011_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;

                            // In rows 18 to 27, column 4 holds a text label typed String, and
                            // column 15 holds an integer field. Columns 11 to 14 of these rows
                            // were already taken by the pair tiers.
                            case 18:
                                switch (item.Col)
                                {
                                    case 4: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B012_1, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B015_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 19:
                                switch (item.Col)
                                {
                                    case 4: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B016_1, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B019_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 20:
                                switch (item.Col)
                                {
                                    case 4: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B020_1, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 13: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_041, EFrmCol.I001, item.Value, XTValType.Double, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B023_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 23:
                                switch (item.Col)
                                {
                                    case 4: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B024_1, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B028_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 24:
                                switch (item.Col)
                                {
                                    case 4: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B029_1, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B033_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 27:
                                switch (item.Col)
                                {
                                    case 4: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B034_1, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_B037_1, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            // Rows 34 to 43 take an integer from column 8. Columns 15 and 16 of
                            // these rows belong to the pair tiers, except in row 41.
                            case 34: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A050, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 35: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A051, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 36: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A052, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 37: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A053, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 38: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A054, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 39: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A055, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 40: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A056, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 41: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A057, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 42: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A058, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;
                            case 43: if (item.Col == 8) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A059, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); else data = new XTFrmData(); break;

                            // Row 44 has two integer fields, in columns 8 and 15. Neither pair
                            // tier lists row 44, so both columns reach this tier.
                            case 44:
                                switch (item.Col)
                                {
                                    case 8: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A060, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A061, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            // Rows 46 to 49 form a grid of flags in columns 6, 10 and 16, each
                            // typed BoolTrue. The case order 46, 48, 47, 49 has no effect, because
                            // the switch picks a case by value.
                            case 46:
                                switch (item.Col)
                                {
                                    case 6: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A062, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 10: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A063, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 16: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A071, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 48:
                                switch (item.Col)
                                {
                                    case 6: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A067, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 10: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A068, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 16: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A073, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 47:
                                switch (item.Col)
                                {
                                    case 6: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A064, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 10: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A065, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 16: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A072, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 49:
                                switch (item.Col)
                                {
                                    case 6: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A069, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 10: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A070, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    case 16: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A074, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            // Rows 50 and 51 have a single flag, in column 10.
                            case 50: if (item.Col == 10) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A075, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); else data = new XTFrmData(); break;
                            case 51: if (item.Col == 10) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A076, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); else data = new XTFrmData(); break;

                            // Rows 52 and 53 pair a text cell in column 5 with an integer in
                            // column 15.
                            case 52:
                                switch (item.Col)
                                {
                                    case 5: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A077, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A078, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 53:
                                switch (item.Col)
                                {
                                    case 5: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A079, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 15: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A080, EFrmCol.I001, item.Value, XTValType.Integer, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            // Rows 56 and 57 combine a text cell with a flag in column 10. The
                            // text sits in column 4 on row 56 but in column 3 on row 57.
                            case 56:
                                switch (item.Col)
                                {
                                    case 4: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A081, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 10: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A082, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            case 57:
                                switch (item.Col)
                                {
                                    case 3: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A083, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); break;
                                    case 10: data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A084, EFrmCol.I001, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
                                    default: data = new XTFrmData(); break;
                                }
                                break;

                            // Rows 60 and 61 hold only text, in column 3.
                            case 60: if (item.Col == 3) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A085, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); else data = new XTFrmData(); break;
                            case 61: if (item.Col == 3) data = new XTFrmData(datazhn, 0, EFrm_ZHN_HBB.HBB_A086, EFrmCol.I001, item.Value, XTValType.String, XTFuncType.None); else data = new XTFrmData(); break;
                            // A cell not listed in this tier gets an empty XTFrmData built with
                            // the parameterless constructor.
                            default: data = new XTFrmData(); break;
                        }
                        // The add runs whether or not a field matched, so the list grows by one
                        // entry, possibly empty, for every record that reaches this tier.
                        listdata.Add(data);

                        // This lookup runs apart from the field mapping above. Row 8 to 11 column
                        // 8, row 12 column 11 and row 29 column 4 have no target in any tier.
                        // Their contents are therefore reported as deleted positions, with the
                        // cell value placed after the position label.
                        switch (item.Row)
                        {
                            case 8: if (item.Col == 8) msg = $"- (gelöscht) Pos 4.2.1. Hangbeiträge Bund, Text > {item.Value}"; else msg = null; break;
                            case 9: if (item.Col == 8) msg = $"- (gelöscht) Pos 4.2.2. Hangbeiträge Kanton, Text > {item.Value}"; else msg = null; break;
                            case 10: if (item.Col == 8) msg = $"- (gelöscht) Pos 4.2.3. Sommerung Bund, Text > {item.Value}"; else msg = null; break;
                            case 11: if (item.Col == 8) msg = $"- (gelöscht) Pos 4.2.4. Sommerung Kanton, Text > {item.Value}"; else msg = null; break;
                            case 12: if (item.Col == 11) msg = $"- (gelöscht) Pos 4.2.5. Tierhaltung erschwert, Text > {item.Value}"; else msg = null; break;
                            case 29: if (item.Col == 4) msg = $"- (gelöscht) Pos 5.1.7. Total, Text > {item.Value}"; else msg = null; break;
                            // Any other cell leaves msg as null.
                            default: msg = null; break;
                        }
                        // Called for every record that reaches this tier, so AddMsgValue receives
                        // a null message for each cell not listed above.
                        AddMsgValue(msgtitle, msg);
                    }
                }
            }

            // The merge must wait until the loop has finished, because a pair's left and right
            // cells can appear anywhere in the input.
            if (flachediv.Count > 0)
            {
                foreach (var item2 in flachediv)
                {
                    // The left value is the integer part and the right value becomes hundredths.
                    // Example: slot 0 = 12 and slot 1 = 3 give 12 + 3 × 0.01 = 12.03. The two
                    // parts stay separable only while the right value lies between 0 and 99; a
                    // right value of 150 would give 13.5.
                    double value = (double)item2.Value[0] + ((double)item2.Value[1]).ToDouble() * 0.01;
                    // The merged number is stored under the pair's target id with the Direct value
                    // type, rather than being parsed as Integer or String like the tier-three
                    // entries.
                    listdata.Add(new XTFrmData(datazhn, 0, item2.Key, EFrmCol.I001, value, XTValType.Direct, XTFuncType.None));
                }
            }
            // Hands over everything at once: the tier-three entries in input order, followed by
            // the merged pair entries.
            AddFrmList(listdata);
        }
    }
}
