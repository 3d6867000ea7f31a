/*
 * Turns cells of imported sheets, each an XTRecord with Row, Col and Value, into form, table,
 * person and interest data by fixed grid positions, one method per sheet. The methods walk their
 * items once. Form and person lists receive one entry per item, a default-constructed record
 * wherever the position matches nothing, and are passed to AddFrmList, AddTblList or AddPrsList at
 * the end. GroupXTLeg_H25 and GroupXTLeg_H19 also write into the shared DictVstData on disjoint
 * keys, and GroupXTLeg_H25 rebuilds numbers and a code from single-character cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        // Group Beteiligungen 05-11-19 Checked 16-01-29
        private void GroupXTLeg_FBT(List<XTRecord> xtItems)
        {
            // Maps rows 9 to 14 and 19 to 24 into table entries of Investitionen_FBT and two cells
            // of rows 15 and 16 into form fields under ZHLFBS. A message is queued when any table
            // cell was seen.
            EDatZHL zhl = EDatZHL.ZHLFBS;

            // Gets one entry per input item, a default XTFrmData when the cell is not one of the
            // two mapped form fields, so its length equals xtItems.Count.
            List<XTFrmData> allFrm = new List<XTFrmData>();
            XTFrmData xtFrm = new XTFrmData();
            XTRecord xtItem = null;

            ETblZHL dtypeTbl = ETblZHL.Investitionen_FBT;
            // Unlike allFrm, only items in the two table row ranges add an entry here, so it can
            // be shorter than xtItems.
            List<XTTblData> allTbl = new List<XTTblData>();
            XTTblData xtTbl = new XTTblData();
            int row = -1;

            // Each item may feed both a table entry and a form entry, because the blocks below
            // test the row independently.
            for (int i = 0; i <  xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                // Reset for each item; each range block below sets it from its own base row.
                row = -1;

                // Rows 9 to 14 become table rows 0 to 5; for example, row 11, column 4 yields row
                // 2 with the WKN column. The ranges 9 to 14 and 19 to 24 are disjoint, so an item
                // adds at most one table entry.
                if (xtItem.Row.IsWithin(9, 14))
                {
                    row = xtItem.Row - 9;

                    switch (xtItem.Col)
                    {
                        case 3: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.Bezeichnung, xtItem.Value, XTValType.String); break;
                        case 4: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.WKN, xtItem.Value, XTValType.String); break;
                        case 12: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.DatAnkauf, xtItem.Value, XTValType.Integer); break;
                        case 13: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.DatVerkauf, xtItem.Value, XTValType.Integer); break;
                        case 17: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.AnzStueck, xtItem.Value, XTValType.Integer); break;
                        case 18: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.ValEinnahme, xtItem.Value, XTValType.Integer); break;
                        // Column 20 is the only table cell read as Double; the other numeric
                        // columns use Integer.
                        case 20: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.ValProzent, xtItem.Value, XTValType.Double); break;
                        // An unmapped column in a table row still adds an empty entry, and that
                        // entry counts toward the check after the loop.
                        default: xtTbl = new XTTblData(); break;
                    }

                    allTbl.Add(xtTbl);
                }

                if (xtItem.Row.IsWithin(19, 24))
                {
                    // The second block reuses table rows 0 to 5 with other columns, so rows 9 and
                    // 19 fill the same table row; for example, row 21, column 12 gives row 2 with
                    // ZuschrEZB.
                    row = xtItem.Row - 19;

                    switch (xtItem.Col)
                    {
                        case 3: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.BetrSummeJahr, xtItem.Value, XTValType.Integer); break;
                        case 5: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.BetrSumme10Jahr, xtItem.Value, XTValType.Integer); break;
                        case 12: xtTbl = new XTTblData(dtypeTbl, 0, row, ECol_CHL_FBT.ZuschrEZB, xtItem.Value, XTValType.Integer); break;
                        default: xtTbl = new XTTblData(); break;
                    }

                    allTbl.Add(xtTbl);
                }

                // Independent of the table blocks: only column 18 of rows 15 and 16 yields form
                // data, and every other cell yields an empty record.
                switch (xtItem.Row)
                {
                    case 15:
                        switch (xtItem.Col)
                        {
                            case 18: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_FBT.ErsterBestand, EFrmCol.Inhalt, xtItem.Value, XTValType.Integer); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 16:
                        switch (xtItem.Col)
                        {
                            case 18: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_FBT.LetzterBestand, EFrmCol.Inhalt, xtItem.Value, XTValType.Integer); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    default:
                        xtFrm = new XTFrmData();
                        break;
                }

                allFrm.Add(xtFrm);
            }

            // Because placeholders are counted, any cell in rows 9 to 14 or 19 to 24, even in an
            // unmapped column, triggers the message.
            if (allTbl.Count > 0)
            {
                AddMsgValue("Beteiligungsabzug", "- Kontrolle notwendig");
            }

            // Table entries are passed on before form entries.
            AddTblList(allTbl);
            AddFrmList(allFrm);
        }

        // Group Haupt Items 05-11-19 Checked 16-01-29
        private void GroupXTLeg_H25(List<XTRecord> xtItems)
        {
            // Besides direct form fields, assembles a seven-character code from row 3, three
            // four-digit numbers from row 5 and a decimal value from row 43, and fills rows 28 to
            // 36 into DictVstData keys 0 to 8. The assembled values are appended after the loop.
            DictIntOf<XTVstData> dictVstData = DictVstData;

            EDatZHL zhl = EDatZHL.ZHLH25;

            List<XTFrmData> allFrm = new List<XTFrmData>();
            XTFrmData xtFrm = new XTFrmData();
            XTRecord xtItem = null;

            XTVstData xtVst = null;
            int row = -1;

            // Scratch values reused in turn by each row block below.
            string sBuffer = null;
            char cDigit = '\0';
            int nDigit = 0;

            // Starts as seven blanks so that positions without a digit stay as spaces; only
            // columns 29 to 35 of row 3 overwrite a slot.
            char[] cIdnNmr = new char[] { ' ', ' ', ' ', ' ', ' ', ' ', ' ' };
            // Accumulators built digit by digit across cells, so a cell that is read twice adds
            // its digit twice.
            int nValIdn = 0;
            int nValAlt = 0;
            int nValErh = 0;
            double nEstVal = 0d;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];

                // Row 3 carries the code one digit per cell. IsUsed is checked before indexing, so
                // an empty cleaned cell never reaches sBuffer[0].
                if (xtItem.Row == 3)
                {
                    sBuffer = CleanText(xtItem.Value);

                    if (sBuffer.IsUsed())
                    {
                        // Only the first character of the cleaned text counts, and it is kept only
                        // if Char.IsDigit accepts it, so a letter leaves the slot blank.
                        cDigit = sBuffer[0];

                        if (Char.IsDigit(cDigit))
                        {
                            switch (xtItem.Col)
                            {
                                case 29: cIdnNmr[0] = cDigit; break;
                                case 30: cIdnNmr[1] = cDigit; break;
                                case 31: cIdnNmr[2] = cDigit; break;
                                case 32: cIdnNmr[3] = cDigit; break;
                                case 33: cIdnNmr[4] = cDigit; break;
                                case 34: cIdnNmr[5] = cDigit; break;
                                case 35: cIdnNmr[6] = cDigit; break;
                            }
                        }

                    }
                }

                if (xtItem.Row == 5)
                {
                    sBuffer = CleanText(xtItem.Value);

                    if (sBuffer.IsUsed())
                    {
                        // Each of columns 6 to 9, 11 to 14 and 17 to 20 adds its first digit times
                        // its place value; for example, digits 2, 0, 1, 9 in columns 6 to 9 give
                        // nValIdn 2019.
                        nDigit = sBuffer[0].ToInteger();

                        switch (xtItem.Col)
                        {
                            case 6: nValIdn += nDigit * 1000; break;
                            case 7: nValIdn += nDigit * 100; break;
                            case 8: nValIdn += nDigit * 10; break;
                            case 9: nValIdn += nDigit; break;

                            case 11: nValAlt += nDigit * 1000; break;
                            case 12: nValAlt += nDigit * 100; break;
                            case 13: nValAlt += nDigit * 10; break;
                            case 14: nValAlt += nDigit; break;

                            case 17: nValErh += nDigit * 1000; break;
                            case 18: nValErh += nDigit * 100; break;
                            case 19: nValErh += nDigit * 10; break;
                            case 20: nValErh += nDigit; break;
                        }

                    }
                }

                if (xtItem.Row == 43)
                {
                    sBuffer = CleanText(xtItem.Value);

                    if (sBuffer.IsUsed())
                    {
                        // Columns 25 to 30 hold the integer part from hundred-thousands down to
                        // units, and columns 32 and 33 hold two decimals; column 31 is not read.
                        // For example, 0, 0, 1, 2, 3, 4 followed by 5, 6 give 1234.56. The sum
                        // uses double arithmetic, so it can differ from the exact decimal in the
                        // last bits.
                        nDigit = sBuffer[0].ToInteger();

                        switch (xtItem.Col)
                        {
                            case 25: nEstVal += nDigit * 100000d; break;
                            case 26: nEstVal += nDigit * 10000d; break;
                            case 27: nEstVal += nDigit * 1000d; break;
                            case 28: nEstVal += nDigit * 100d; break;
                            case 29: nEstVal += nDigit * 10d; break;
                            case 30: nEstVal += nDigit; break;
                            case 32: nEstVal += nDigit * 0.1; break;
                            case 33: nEstVal += nDigit * 0.01; break;
                        }

                    }
                }

                // Änderungs-Update
                if (xtItem.Row.IsWithin(28, 36))
                {
                    // Rows 28 to 36 map to keys 0 to 8; row 30, for instance, updates key 2.
                    row = xtItem.Row - 28;
                    sBuffer = CleanText(xtItem.Value);

                    if (sBuffer.IsUsed())
                    {
                        xtVst = dictVstData.GetValue(row, () => new XTVstData());

                        switch (xtItem.Col)
                        {
                            case 2: xtVst.Description = sBuffer; break;
                            case 14: xtVst.PrcInterest = sBuffer.ToDouble(); break;
                            case 17: xtVst.ValCredit = sBuffer.ToDouble(); break;
                            case 23: xtVst.DteInterest = sBuffer; break;
                            case 24: xtVst.ValInterest = sBuffer.ToDouble(); break;
                        }
                    }
                }

                // Form fields take the raw xtItem.Value, not the cleaned text used above. Each
                // listed row has one mapped column, and every other cell adds an empty record.
                switch (xtItem.Row)
                {
                    case 9:
                        switch (xtItem.Col)
                        {
                            case 2: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile1, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            case 10: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile2, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 16:
                        switch (xtItem.Col)
                        {
                            case 4: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile3a, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 17:
                        switch (xtItem.Col)
                        {
                            case 4: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile3a, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 19:
                        switch (xtItem.Col)
                        {
                            case 3: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile4, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 21:
                        switch (xtItem.Col)
                        {
                            case 3: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile5, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 22:
                        switch (xtItem.Col)
                        {
                            case 3: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile6, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 24:
                        switch (xtItem.Col)
                        {
                            case 3: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile7, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 25:
                        switch (xtItem.Col)
                        {
                            case 3: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile8, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 49:
                        switch (xtItem.Col)
                        {
                            case 4: xtFrm = new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile12, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    default:
                        xtFrm = new XTFrmData();
                        break;
                }

                allFrm.Add(xtFrm);
            }

            // Idn-Nummer update
            string sIdnNmr = new string(cIdnNmr).Trim();

            // Trim drops the outer blanks, but interior gaps stay as spaces: digits 4 and 5 only
            // in columns 31 and 33 give "4 5". An all-blank code adds no field.
            if (sIdnNmr.IsUsed())
            {
                allFrm.Add(new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile10, EFrmCol.Inhalt, sIdnNmr, XTValType.Direct));
            }

            // Werte zusammenführen
            if (nValIdn > 2000)
            {
                // Each number is emitted only above 2000, so a partly filled value such as 0, 0,
                // 1, 9 giving 19, or an empty row giving 0, is dropped. Kept values go in as built
                // numbers with XTValType.Direct.
                allFrm.Add(new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile13, EFrmCol.Inhalt, nValIdn, XTValType.Direct));
            }

            if (nValAlt > 2000)
            {
                allFrm.Add(new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile14, EFrmCol.Inhalt, nValAlt, XTValType.Direct));
            }

            if (nValErh > 2000)
            {
                allFrm.Add(new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile15, EFrmCol.Inhalt, nValErh, XTValType.Direct));
            }

            // The decimal value is added only when NotNullVal accepts it.
            if (nEstVal.NotNullVal())
            {
                allFrm.Add(new XTFrmData(zhl, 0, EFrm_CHL_R25.H25_Zeile26, EFrmCol.Inhalt, nEstVal, XTValType.Direct));
            }

            // Assembled fields follow the per-cell entries in the list handed to AddFrmList.
            AddFrmList(allFrm);
        }

        // Group Hilas Items 05-11-19 Checked 16-01-29
        private void GroupXTLeg_H19(List<XTRecord> xtItems)
        {
            // Only fills DictVstData and adds no form data. Rows 17 to 37 are read from columns 2
            // to 6, unlike the columns 2, 14, 17, 23 and 24 used by GroupXTLeg_H25.
            DictIntOf<XTVstData> dictVstData = DictVstData;

            XTRecord xtItem = null;
            XTVstData xtVst = null;
            int row = -1;

            string sBuffer = null;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];

                // Änderungs-Update
                if (xtItem.Row.IsWithin(17, 37))
                {
                    // Offset by 10: row 17 becomes key 10 and row 37 key 30, so these keys never
                    // reach the keys 0 to 8 written by GroupXTLeg_H25.
                    row = xtItem.Row - 17 + 10;
                    sBuffer = CleanText(xtItem.Value);

                    if (sBuffer.IsUsed())
                    {
                        // As in GroupXTLeg_H25, blank cells are skipped before the lookup, and a
                        // later cell for the same key and column overwrites the earlier value.
                        xtVst = dictVstData.GetValue(row, () => new XTVstData());

                        switch (xtItem.Col)
                        {
                            case 2: xtVst.Description = sBuffer; break;
                            case 3: xtVst.PrcInterest = sBuffer.ToDouble(); break;
                            case 4: xtVst.ValCredit = sBuffer.ToDouble(); break;
                            case 5: xtVst.DteInterest = sBuffer; break;
                            case 6: xtVst.ValInterest = sBuffer.ToDouble(); break;
                        }
                    }
                }
            }
        }

        // Group PB01 Items 05-11-19 Checked 16-01-29
        private void GroupXTLeg_PB1(List<XTRecord> xtItems)
        {
            // Sends each item through two independent row switches, one producing person data and
            // one producing form data, so both lists end with one entry per item. Form rows 9 to
            // 16 use ZHLKEI, while rows 24 and 25 read column 9 and target EDatZHL.ZHLFRM.
            EDatZHL zhl = EDatZHL.ZHLKEI;
            XTRecord xtItem = null;

            List<XTPrsData> allPrs = new List<XTPrsData>();
            XTPrsData xtPrs = new XTPrsData();

            List<XTFrmData> allFrm = new List<XTFrmData>();
            XTFrmData xtFrm = new XTFrmData();

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];

                // Person fields all sit in column 7 of rows 5, 7, 18, 20, 22, 27, 29, 30 and 31;
                // rows 20 and 22 are read as Date and the rest as String.
                switch (xtItem.Row)
                {
                    case 5:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persNm, EPrsCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 7:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persVn, EPrsCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 18:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persStkr, EPrsCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 20:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persFin, EPrsCol.Inhalt, xtItem.Value, XTValType.Date); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 22:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persLoeAw, EPrsCol.Inhalt, xtItem.Value, XTValType.Date); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 27:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persBnk, EPrsCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 29:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persKt1, EPrsCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 30:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persKt2, EPrsCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    case 31:
                        switch (xtItem.Col)
                        {
                            case 7: xtPrs = new XTPrsData(EPrsZHL.persBlz, EPrsCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtPrs = new XTPrsData(); break;
                        }

                        break;

                    default:
                        xtPrs = new XTPrsData();
                        break;
                }

                allPrs.Add(xtPrs);

                // Form rows 9 to 16, 24 and 25 do not overlap the person rows, so an item yields
                // at most one real record across both lists.
                switch (xtItem.Row)
                {
                    case 9:
                        switch (xtItem.Col)
                        {
                            case 7: xtFrm = new XTFrmData(zhl, 0, EFrm_ZHL_HSF.HSFPersNm, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 10:
                        switch (xtItem.Col)
                        {
                            case 7: xtFrm = new XTFrmData(zhl, 0, EFrm_ZHL_HSF.HSFPersVn, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 11:
                        switch (xtItem.Col)
                        {
                            case 7: xtFrm = new XTFrmData(zhl, 0, EFrm_ZHL_HSF.HSFPersTit, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 13:
                        switch (xtItem.Col)
                        {
                            case 7: xtFrm = new XTFrmData(zhl, 0, EFrm_ZHL_HSF.HSFStker, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 14:
                        switch (xtItem.Col)
                        {
                            case 7: xtFrm = new XTFrmData(zhl, 0, EFrm_ZHL_HSF.HSFStkr, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 15:
                        switch (xtItem.Col)
                        {
                            case 7: xtFrm = new XTFrmData(zhl, 0, EFrm_ZHL_HSF.HSFStkrLfd, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 16:
                        switch (xtItem.Col)
                        {
                            case 7: xtFrm = new XTFrmData(zhl, 0, EFrm_ZHL_HSF.HSFForm, EFrmCol.Inhalt, xtItem.Value, XTValType.String); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 24:
                        switch (xtItem.Col)
                        {
                            // Unlike the other form rows, this one reads column 9 and is stored
                            // under ZHLFRM rather than the local zhl.
                            case 9: xtFrm = new XTFrmData(EDatZHL.ZHLFRM, 0, EFrm_CHL_INC.DatCheLfdJahr, EFrmCol.Inhalt, xtItem.Value, XTValType.Date); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    case 25:
                        switch (xtItem.Col)
                        {
                            case 9: xtFrm = new XTFrmData(EDatZHL.ZHLFRM, 0, EFrm_CHL_INC.DatCheLfdAng, EFrmCol.Inhalt, xtItem.Value, XTValType.Date); break;
                            default: xtFrm = new XTFrmData(); break;
                        }

                        break;

                    default:
                        xtFrm = new XTFrmData();
                        break;
                }

                allFrm.Add(xtFrm);
            }

            // Person entries are passed on before form entries.
            AddPrsList(allPrs);
            AddFrmList(allFrm);
        }
    }
}
