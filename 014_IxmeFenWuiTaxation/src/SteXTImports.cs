/*
 * Sorts the records of an imported xt file, each with a row, a column and a text value, into data
 * objects and shared dictionaries of this partial class. Each GroupXTNat_ method walks the whole
 * record list and keeps the rows that fall in fixed row blocks. It turns each row number into a
 * zero-based key by subtracting the block's first row, then sets a field of the object for that
 * key according to the column. Some tables fill shared dictionaries, some build XTTblData lists
 * for AddTblList, and several add to running totals. Values that are not carried over are reported
 * through AddMsgValue under a per-table heading.
 */
using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
    #region class SteXTImport : handles restore of native xt-file TO TaxData
    public partial class SteXTImport
    {
        // *********************************************************************
        // *** PHASE 1b: Methods to group records to step-groups ***************
        // Tabelle TKP "Angaben Unterstützte Personen"
        private void GroupXTNat_TKP(List<XTRecord> xtItems)
        {
            XTRecord xtR;
            // Local bucket of support rows: row 15 becomes key 0, row 16 becomes key 1, and so on;
            // its entries are moved into the shared dictionaries in step 2.
            DictIntOf<XTPgyData> dictP = new DictIntOf<XTPgyData>();
            XTPgyData tData = null;
            int idx = 0;
            string strVal;
            // Group heading for messages; records in column 2 of rows 28 onward are not imported,
            // and each only adds a "gelöscht" message under this heading.
            string strMsgGD = "Tabelle unterstützte Personen";

            // 1) Collect all the relevant Items
            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];
                if (xtR.Row.IsWithin(15, 22))
                {
                    idx = xtR.Row - 15; // add all items for same row together
                    // The entry is created before the value is checked, so a row whose cells are
                    // all blank still gets an XTPgyData and is mapped in step 2.
                    tData = dictP.GetValue(idx, () => new XTPgyData(ETaxPgyType.Support));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 2: tData.FullName = strVal; break;
                            case 3: tData.Birthyear = strVal; break;
                            // Columns 4 and 6 both set the location; if both hold a true value,
                            // the record that comes later in the list wins.
                            case 4: if (IsBoolTrue(strVal)) tData.PgyLocation = ETaxPgyLocation.Inhouse; break;
                            case 6: if (IsBoolTrue(strVal)) tData.PgyLocation = ETaxPgyLocation.Outwards; break;
                            case 8: tData.Address = strVal; break;
                            case 9: tData.ValSupport = strVal.ToRndInt(); break;
                        };
                    }
                }

                // deleted tables?
                if (xtR.Row.IsWithin(28, 39) && xtR.Col == 2)
                    AddMsgValue(strMsgGD, $"- (gelöscht) Text > {xtR.Value}");
            }

            // 2) Add records only if used
            int kin = 2;    // support person, inhouse key temporary 
            int kout = 2;   // support person, outhouse key temporary
            // Sorting keeps row order. The two counters start at 2 and advance separately: keys 0,
            // 1, 2 with locations Inhouse, Outwards, Inhouse give DictSuppInh keys 2 and 3 and
            // DictSuppOut key 2.
            List<int> keys = dictP.KeyList; keys.Sort();
            for (int i = 0; i < keys.Count; i++)
            {
                tData = dictP.GetValue(keys[i]);
                // Any location other than Inhouse, including one never set because neither column
                // 4 nor 6 held a true value, sends the entry to DictSuppOut.
                if (tData.PgyLocation == ETaxPgyLocation.Inhouse)
                    DictSuppInh.MapValue(kin++, tData);
                else
                    DictSuppOut.MapValue(kout++, tData);
            }
        }

        // Tabelle TKF "Kinder Fremdbetreuung"
        private void GroupXTNat_TKF(List<XTRecord> xtItems)
        {
            XTRecord xtR;
            XTPgyData tData = null;
            string strVal;
            string strMsgGD = "Tabelle Kinder Fremdbetreuung";

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];

                // children inhouse
                if (xtR.Row.IsWithin(11, 22))
                {
                    // Writes straight into the shared DictChildInh, so row 11 fills key 0 and an
                    // entry is created even for rows with only blank cells.
                    tData = DictChildInh.GetValue(xtR.Row - 11, () => new XTPgyData(ETaxPgyType.Child, ETaxPgyLocation.Inhouse));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 4: tData.CareCenter = strVal; break;
                            case 5: tData.CareCost = strVal.ToRndInt(); break;
                        };
                    }
                }

                // children outhouse
                if (xtR.Row.IsWithin(24, 35))
                {
                    // Same columns as the inhouse block, but rows 24 onward go to DictChildOut
                    // with row 24 as key 0.
                    tData = DictChildOut.GetValue(xtR.Row - 24, () => new XTPgyData(ETaxPgyType.Child, ETaxPgyLocation.Outwards));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 4: tData.CareCenter = strVal; break;
                            case 5: tData.CareCost = strVal.ToRndInt(); break;
                        };
                    }
                }

                // deleted tables?
                if (xtR.Row.IsWithin(41, 52) && xtR.Col == 2)
                    AddMsgValue(strMsgGD, $"- (gelöscht) Text > {xtR.Value}");
            }
        }

        // Tabelle TEX (Haupterwerb: Arbeitgeber, Fahrkosten, Verpflegung)
        private void GroupXTNat_TEX(List<XTRecord> xtItems, EPrsCol prsIdx)
        {
            XTRecord xtR;
            // Any person value other than P1 selects the P2 dictionary.
            DictIntOf<XTIncData> dictI = prsIdx == EPrsCol.P1 ? DictHEIncP1 : DictHEIncP2;
            XTIncData tData = null;
            int incKey = 0;
            string strVal;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];

                // employer
                if (xtR.Row.IsWithin(11, 16))
                {
                    incKey = xtR.Row - 11;
                    // The third constructor argument is true from key 2 onward, that is from the
                    // third employer row (row 13).
                    tData = dictI.GetValue(incKey, () => new XTIncData(ETaxJobsEmployment.Main, 0, incKey > 1));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 2: tData.Employer = strVal; break;
                            case 3: tData.Location = strVal; break;
                            case 4: tData.Date1 = strVal; break;
                            case 5: tData.Date2 = strVal; break;
                            case 7: tData.WorkDays = strVal.ToRndInt(); break;
                            case 8: tData.ValSalary = strVal.ToRndInt(); break;
                        };
                    }
                }

                // travel costs
                if (xtR.Row.IsWithin(27, 32))
                {
                    incKey = xtR.Row - 27;
                    // Travel rows use the same keys as employer rows, so row 27 adds to the object
                    // created for employer row 11.
                    tData = dictI.GetValue(incKey, () => new XTIncData(ETaxJobsEmployment.Main, 0, incKey > 1));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 4: tData.MotoDistance = strVal.ToRndInt(); break;
                            // CreateEnum is given None as the fallback value for the journey mode.
                            case 5: tData.MotoJourneys = this.CreateEnum<ETaxMotoJourneys>(strVal, ETaxMotoJourneys.None); break;
                            case 6: tData.MotoVehicle = this.CreateEnum<ETaxMotoVehicle>(strVal, ETaxMotoVehicle.None); break;
                        };
                    }
                }

                // food
                if (xtR.Row.IsWithin(43, 48))
                {
                    incKey = xtR.Row - 43;
                    // Food rows also share the employer keys: row 43 joins the object of row 11.
                    tData = dictI.GetValue(incKey, () => new XTIncData(ETaxJobsEmployment.Main, 0, incKey > 1));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed() && xtR.Col == 4)
                        tData.FoodCatering = this.CreateEnum<ETaxFoodCatering>(strVal, ETaxFoodCatering.None);
                }
            }

            // Runs over the whole dictionary, so entries that were already in it before this call
            // are processed as well; CheckCustomDate runs before ApplyTableInfos for each entry.
            foreach (XTIncData incData in dictI.ValueList)
            {
                incData.CheckCustomDate();
                incData.ApplyTableInfos();
            }
        }

        // Tabelle TBX (Berufsauslagen: Aufstellung effektive Kosten)
        private void GroupXTNat_TBX(List<XTRecord> xtItems, EPrsCol prsIdx)
        {
            // Per-row buckets of raw records; this table is never imported and is used only to
            // build messages.
            DictIntOf<List<XTRecord>> dictR = new DictIntOf<List<XTRecord>>();
            XTRecord xtR;
            string strMsgGD = $"Berufsauslagen {prsIdx}: Aufstellung effektive Kosten";
            string strMsg;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];
                // Row 11 becomes key 0; every column of the row is collected.
                if (xtR.Row.IsWithin(11, 36))
                    dictR.GetValue(xtR.Row - 11, () => new List<XTRecord>()).Add(xtR);
            }

            // Writes the heading line only if at least one row was found, then one message per row
            // in sorted row order.
            if (dictR.Count > 0)
            {
                List<int> keys = dictR.KeyList; keys.Sort();
                string[] vals;
                int col;
                strMsg = "- Einträge werden nicht übernommen:";
                AddMsgValue(strMsgGD, strMsg);
                for (int i = 0; i < keys.Count; i++)
                {
                    vals = new string[3];
                    foreach (XTRecord xtC in dictR.GetValue(keys[i]))
                    {
                        // Columns 2 to 4 go to slots 0 to 2; other columns are skipped, and
                        // missing cells stay null and print as empty. Example: column 2 "Bahn" and
                        // column 4 "120" give "- (gelöscht) Bahn; > CHF 120".
                        col = xtC.Col - 2;
                        if (col.IsWithin(0, 2))
                            vals[col] = CleanText(xtC.Value);
                    }
                    strMsg = $"- (gelöscht) {vals[0]}; {vals[1]}> CHF {vals[2]}";
                    AddMsgValue(strMsgGD, strMsg);
                }
            }
        }

        // Tabelle TNX (Nebenerwerbe)
        private void GroupXTNat_TNX(List<XTRecord> xtItems, EPrsCol prsIdx)
        {
            XTRecord xtR;
            DictIntOf<XTIncData> dictI = prsIdx == EPrsCol.P1 ? DictNEIncP1 : DictNEIncP2;
            // Raw accounting records per person are kept in the shared dictionary, grouped by row
            // with row 25 as key 0.
            DictIntOf<List<XTRecord>> dictA = prsIdx == EPrsCol.P1 ? DictNEAccP1 : DictNEAccP2;
            DictIntOf<List<XTRecord>> dictR = new DictIntOf<List<XTRecord>>();
            XTIncData tData = null;
            int idx = 0;
            string strVal;
            string strMsgGD = $"Tabelle Nebenerwerbe {prsIdx}";
            string strMsg;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];

                // side jobs
                if (xtR.Row.IsWithin(10, 16))
                {
                    idx = xtR.Row - 10;
                    // Side-job entries always pass false as the third constructor argument, unlike
                    // the main-income tables.
                    tData = dictI.GetValue(idx, () => new XTIncData(ETaxJobsEmployment.Side, 0, false));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 2:
                                // Only a text that splits into exactly two parts is divided:
                                // "Firma/Lehrer" gives Employer "Firma" and Occupation "Lehrer".
                                // "A, B, C" has three parts and is stored whole as Employer. Parts
                                // are stored as split, without trimming.
                                string[] parts = strVal.Split(new char[] { ',', ';', ':', '/' });
                                if (parts.Length == 2)
                                {
                                    tData.Employer = parts[0];
                                    tData.Occupation = parts[1];
                                }
                                else
                                    tData.Employer = strVal;
                                break;
                            case 3: tData.Date1 = strVal; break;
                            case 4: tData.Date2 = strVal; break;
                            case 5: tData.ValSalary = strVal.ToRndInt(); break;
                        };
                    }
                }

                // accounting records
                if (xtR.Row.IsWithin(25, 31))
                    dictA.GetValue(xtR.Row - 25, () => new List<XTRecord>()).Add(xtR);

                // expenses
                if (xtR.Row.IsWithin(40, 59))
                    dictR.GetValue(xtR.Row - 40, () => new List<XTRecord>()).Add(xtR);
            }

            // Expense rows from row 40 onward are not imported; they only produce messages, in row
            // order.
            if (dictR.Count > 0)
            {
                List<int> keys = dictR.KeyList; keys.Sort();
                string[] vals;
                int col;
                strMsg = "- Auslagen werden nicht übernommen:";
                AddMsgValue(strMsgGD, strMsg);
                for (int i = 0; i < keys.Count; i++)
                {
                    // Columns 2 to 5 fill four slots, and the message prints the first three.
                    vals = new string[4];
                    foreach (XTRecord xtC in dictR.GetValue(keys[i]))
                    {
                        col = xtC.Col - 2;
                        if (col.IsWithin(0, 3))
                            vals[col] = CleanText(xtC.Value);
                    }
                    strMsg = $"- (gelöscht) {vals[0]}; {vals[1]}> CHF {vals[2]}";
                    AddMsgValue(strMsgGD, strMsg);
                }
            }
        }

        // Tabelle WAX (Wochenaufenthalt)
        private void GroupXTNat_WAX(List<XTRecord> xtItems, EPrsCol prsIdx)
        {
            XTRecord xtR;
            // Shares the main-income dictionary with the TEX table, so this table's entries land
            // in the same per-person dictionary.
            DictIntOf<XTIncData> dictI = prsIdx == EPrsCol.P1 ? DictHEIncP1 : DictHEIncP2;
            XTIncData tData = null;
            int incKey = 0;
            string strVal;
            string strMsgGD = $"Tabelle Wochenaufenthalt {prsIdx}";

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];

                // employer
                if (xtR.Row.IsWithin(11, 16))
                {
                    // Employer rows subtract 5, not 11: row 11 becomes key 6 and row 16 becomes
                    // key 11. This keeps them apart from the TEX keys 0 to 5, and incKey > 1 holds
                    // for all of them.
                    incKey = xtR.Row - 5;
                    tData = dictI.GetValue(incKey, () => new XTIncData(ETaxJobsEmployment.Main, 0, incKey > 1));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 2: tData.Employer = strVal; break;
                            case 3: tData.Location = strVal; break;
                            case 4: tData.Date1 = strVal; break;
                            case 5: tData.Date2 = strVal; break;
                            case 7: tData.WorkDays = strVal.ToRndInt(); break;
                            case 8: tData.ValSalary = strVal.ToRndInt(); break;
                        };
                    }
                }

                // travel home
                if (xtR.Row.IsWithin(24, 30))
                {
                    // Travel-home rows subtract their own first row, so row 24 becomes key 0 and
                    // shares objects with keys 0 and up.
                    incKey = xtR.Row - 24;
                    tData = dictI.GetValue(incKey, () => new XTIncData(ETaxJobsEmployment.Main, 0, incKey > 1));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 2: tData.WeekTravel1 = strVal; break;
                            case 3: tData.WeekTravel2 = strVal; break;
                            case 8: tData.WeekTravelCost = strVal.ToRndInt(); break;
                            // Columns 4 and 7 are not stored; each non-empty cell adds a fixed
                            // message instead. The order of the case labels has no effect.
                            case 4: AddMsgValue(strMsgGD, "- (gelöscht) Heimkehr > keine Übernahme Bemerkung"); break;
                            case 7: AddMsgValue(strMsgGD, "- (gelöscht) Heimkehr > keine Übernahme Arbeitstage"); break;
                        };
                    }
                }

                // rent
                if (xtR.Row.IsWithin(38, 44))
                {
                    // Rent rows start at key 0 with row 38, sharing objects with the travel and
                    // food rows of the same offset.
                    incKey = xtR.Row - 38;
                    tData = dictI.GetValue(incKey, () => new XTIncData(ETaxJobsEmployment.Main, 0, incKey > 1));
                    strVal = CleanText(xtR.Value);
                    if (strVal.IsUsed())
                    {
                        switch (xtR.Col)
                        {
                            case 2: tData.WeekLocation = strVal; break;
                            case 3: tData.WeekRentDetail = strVal; break;
                            case 4: tData.WeekRentMemo = strVal; break;
                            case 8: tData.WeekRentCost = strVal.ToRndInt(); break;
                            case 7: AddMsgValue(strMsgGD, "- (gelöscht) Miete > keine Übernahme Arbeitstage"); break;
                        };
                    }
                }

                // food
                if (xtR.Row.IsWithin(53, 58))
                {
                    incKey = xtR.Row - 53;
                    tData = dictI.GetValue(incKey, () => new XTIncData(ETaxJobsEmployment.Main, 0, incKey > 1));
                    strVal = CleanText(xtR.Value);
                    // Only column 4 of a food row is read; other columns in rows 53 onward are
                    // ignored.
                    if (strVal.IsUsed() && xtR.Col == 4)
                        tData.WeekFoodMode = this.CreateEnum<ETaxWeekFoodMode>(strVal, ETaxWeekFoodMode.None);
                }
            }
        }

        // Tabelle TRH (Aufstellung Renten P1 / P2)
        private void GroupXTNat_TRH(List<XTRecord> xtItems)
        {
            // Every entry of this table uses ERP. The table index is 0 for the P1 block and 1 for
            // the P2 block.
            ETblZHN tblZHN = ETblZHN.ERP;
            XTRecord xtR;
            List<XTTblData> rdList = new List<XTTblData>();
            XTTblData tblData;
            int tblIdx = -1;
            int idx = -1;
            int valRent;
            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];
                // Reset for each record, so records outside both blocks are never added to the
                // list.
                tblIdx = -1;
                idx = -1;
                if (xtR.Row.IsWithin(11, 16))
                {
                    tblIdx = 0;
                    idx = xtR.Row - 11;
                    if (xtR.Col == 7)
                    {
                        // Column 7 is also added to the P1 rent total when it cleans to a non-zero
                        // amount.
                        valRent = CleanText(xtR.Value).ToRndInt();
                        if (valRent != 0)
                            Tot_RentP1 += valRent;
                    }
                }
                else if (xtR.Row.IsWithin(17, 20))
                {
                    // These rows are only reported; idx in the message counts from 0 at row 17.
                    idx = xtR.Row - 17;
                    AddMsgValue("Aufstellung Renten P1", $"- (gelöscht) Werte Zeile {idx} {xtR.Value}");
                }
                else if (xtR.Row.IsWithin(31, 36))
                {
                    tblIdx = 1;
                    idx = xtR.Row - 31;
                    if (xtR.Col == 7)
                    {
                        valRent = CleanText(xtR.Value).ToRndInt();
                        if (valRent != 0)
                            Tot_RentP2 += valRent;
                    }
                }
                else if (xtR.Row.IsWithin(37, 40))
                {
                    // P2 counterpart of the reported rows, counting from 0 at row 37.
                    idx = xtR.Row - 37;
                    AddMsgValue("Aufstellung Renten P2", $"- (gelöscht) Werte Zeile {idx} {xtR.Value}");
                }

                if (tblIdx > -1)
                {
                    switch (xtR.Col)
                    {
                        case 2: tblData = new(tblZHN, tblIdx, idx, ECol_ZHN_ERP.Description, xtR.Value, XTValType.String); break;
                        case 3: tblData = new(tblZHN, tblIdx, idx, ECol_ZHN_ERP.Year, xtR.Value, XTValType.Integer); break;
                        case 4: tblData = new(tblZHN, tblIdx, idx, ECol_ZHN_ERP.RentType, xtR.Value, XTValType.Enum); break;
                        case 7: tblData = new(tblZHN, tblIdx, idx, ECol_ZHN_ERP.Amount, xtR.Value, XTValType.Integer); break;
                        // Columns not listed give a default XTTblData, which is still added to the
                        // list below.
                        default: tblData = default; break;
                    };
                    rdList.Add(tblData);
                }
            }
            // The collected list is handed over once, after all records have been read.
            AddTblList(rdList);
        }

        // Tabelle TGZ (Gesetzliche Abzüge > Renten FA324 > Administrative Daten) --- ok
        private void GroupXTNat_TGZ(List<XTRecord> xtItems)
        {
            // cntTot never changes, so every entry gets table index 0 and row 11 gets row index 0.
            ETblZHN tblZHN = ETblZHN.AGZ;
            XTRecord xtR = null;
            List<XTTblData> rdList = new List<XTTblData>();
            XTTblData tblData = new XTTblData();
            int cntTot = 0;
            int idx = -1;
            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];
                idx = -1;
                if (xtR.Row.IsWithin(11, 36))
                {
                    idx = xtR.Row - 11;
                    switch (xtR.Col)
                    {
                        case 2: tblData = new(tblZHN, cntTot, idx, ECol_ZHN_AGZ.Insured, xtR.Value, XTValType.String); break;
                        case 3: tblData = new(tblZHN, cntTot, idx, ECol_ZHN_AGZ.Birthdate, xtR.Value, XTValType.Date); break;
                        case 4: tblData = new(tblZHN, cntTot, idx, ECol_ZHN_AGZ.Amount, xtR.Value, XTValType.Integer); break;
                        default: tblData = default; break;
                    };
                    // The total adds the raw value, not the cleaned text, and only for column 4
                    // when the built entry reports IsValid.
                    if (xtR.Col == 4 && tblData.IsValid)
                        Tot_HFA324 += xtR.Value.ToRndInt();
                    rdList.Add(tblData);
                }
            }
            AddTblList(rdList);
        }

        // TabelleTLV (Angaben Vorsorge 3a - Pensionsfond - Versicherung)
        private void GroupXTNat_TLV(List<XTRecord> xtItems)
        {
            XTRecord xtR;
            // Writes into the shared DictVlvData; each row from 11 onward gets an entry, keyed
            // from 0.
            DictIntOf<XTVlvData> dictV = DictVlvData;
            XTVlvData tData = null; int idx = 0;
            string strVal;

            // 1) Collect all the relevant Items
            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];
                if (xtR.Row.IsWithin(11, 26))
                {
                    idx = xtR.Row - 11; // add all items for same row together
                    tData = dictV.GetValue(idx, () => new XTVlvData());
                    strVal = CleanText(xtR.Value);
                    // There is no check for empty text here, so a blank cell still assigns its
                    // converted value, and a later record for the same cell overwrites an earlier
                    // one.
                    switch (xtR.Col)
                    {
                        case 2: tData.Description = strVal; break;
                        // Years use ToInteger, while amounts in the other columns use ToRndInt.
                        case 3: tData.YearStart = strVal.ToInteger(); break;
                        case 4: tData.YearEnd = strVal.ToInteger(); break;
                        case 5: tData.ValAmount = strVal.ToRndInt(); break;
                        case 11: tData.ValProperty = strVal.ToRndInt(); break;
                        case 14: tData.ValPrv1 = strVal.ToRndInt(); break;
                        case 15: tData.ValPrv2 = strVal.ToRndInt(); break;
                        case 16: tData.ValPrv3 = strVal.ToRndInt(); break;
                    };
                }
            }
        }

        // Tabelle TAL (Abzüge HFA284)
        private void GroupXTNat_TAL(List<XTRecord> xtItems)
        {
            // Entries of this table use FENLEVEL, and cntTot stays 0 as the table index.
            ETblZHN tblZHN = ETblZHN.FENLEVEL;
            XTRecord xtR;
            List<XTTblData> rdList = new List<XTTblData>();
            XTTblData tblData;
            int cntTot = 0;
            int idx = -1;
            for (int i = 0; i < xtItems.Count; i++)
            {
                xtR = xtItems[i];
                idx = -1;
                if (xtR.Row.IsWithin(11, 36))
                {
                    // Row indices are shifted by 4: row 11 becomes index 4 and row 12 becomes
                    // index 5.
                    idx = xtR.Row - 11 + 4;
                    switch (xtR.Col)
                    {
                        case 2: tblData = new(tblZHN, cntTot, idx, ECol_ZHN_FENLEVEL.Insured, xtR.Value, XTValType.String); break;
                        case 3: tblData = new(tblZHN, cntTot, idx, ECol_ZHN_FENLEVEL.Birthdate, xtR.Value, XTValType.Date); break;
                        case 4: tblData = new(tblZHN, cntTot, idx, ECol_ZHN_FENLEVEL.Amount, xtR.Value, XTValType.Integer); break;
                        default: tblData = default; break;
                    };
                    rdList.Add(tblData);
                    // A non-zero raw value in column 4 is added to both totals. Unlike TGZ, there
                    // is no IsValid check on the built entry.
                    if (xtR.Col == 4 && xtR.Value.ToRndInt() != 0)
                    {
                        Tot_HFA284S += xtR.Value.ToRndInt();
                        Tot_HFA284F += xtR.Value.ToRndInt();
                    }
                }
            }
            AddTblList(rdList);
        }

    }
    #endregion
}
