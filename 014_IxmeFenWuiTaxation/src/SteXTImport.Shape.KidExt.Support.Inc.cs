/*
 * Turns imported child, supported-person, income and account data into XTTblData cell entries and
 * passes each method's batch to AddTblList. Most methods first drop the dictionary entries that
 * report no use, then walk the remaining keys in ascending order and add one table row per entry,
 * filling only the columns whose value is set. Row numbers come from counters that persist across
 * calls: PgyCurRow for the Child table, and IncCurRow indexed by person (0 or 1) for the Income
 * table. So when ShapeXTNat_KidExt runs before ShapeXTNat_Support, or ShapeXTNat_IncHE before
 * ShapeXTNat_IncNE for the same person, the later rows follow the earlier ones. The income methods
 * also remove a key-0 entry, or clear its salary, when that salary equals the sum of the other
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.XPath;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        #region PGY

        /// <summary>
        /// Writes one Child-table row per used entry of DictChildOut, and a ChildCare entry for
        /// each child that has care cost.
        /// </summary>
        private void ShapeXTNat_KidExt()
        {
            var dict = DictChildOut;

            XTPgyData pgy = null;
            List<XTTblData> list = new List<XTTblData>();

            string txt1st = null;
            string txt2nd = null;

            //---{ remove personen with no usage }-----------------------------

            List<int> keyDel = new List<int>();

            // Keys are collected here and deleted in a second loop, so the dictionary is not
            // changed while it is being enumerated.
            foreach (var pair in dict)
            {
                if (!pair.Value.IsUsedChild())
                {
                    keyDel.Add(pair.Key);
                }
            }

            for (int i = 0; i < keyDel.Count; i++)
            {
                dict.DelKey(keyDel[i]);
            }

            //---{ parse data }------------------------------------------------

            if (dict.Count > 0)
            {
                List<int> keys = dict.KeyList;
                // Sorting makes row order follow key order rather than the dictionary's
                // enumeration order.
                keys.Sort();

                int keyIdx = 0;

                for (int i = 0; i < keys.Count; i++)
                {
                    keyIdx = keys[i];
                    // The key comes from KeyList of the same dictionary, so the null default is
                    // not expected to be returned here.
                    pgy = dict.GetValue(keyIdx, null);

                    // Incremented before use, so each child takes the next row after those used by
                    // earlier calls sharing PgyCurRow.
                    PgyCurRow++;

                    // The full name is split into two parts, and each part becomes its own column
                    // only when it is used.
                    txt1st = GetText1st(pgy.FullName);
                    txt2nd = GetText2nd(pgy.FullName);

                    //---{ general data }------------------------------------------------------------

                    list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.RuleType, pgy.PgyType, XTValType.Direct, XTFuncType.None, false));
                    list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Location, pgy.PgyLocation, XTValType.Direct, XTFuncType.None, false));

                    if (txt1st.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Forename, txt1st, XTValType.Direct, XTFuncType.None, false));
                    }

                    if (txt2nd.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Surname, txt2nd, XTValType.Direct, XTFuncType.None, false));
                    }

                    // A full birth date wins over a birth year; with else-if, at most one of the
                    // two columns is written.
                    if (pgy.IsBirthDate)
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Birthday, pgy.Birthdate.ToDateTime(cDTEFmt), XTValType.Direct, XTFuncType.None, false));
                    }
                    else if (pgy.IsBirthYear)
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.BirthYear, pgy.Birthdate.ToInteger(), XTValType.Direct, XTFuncType.None, false));
                    }

                    if (pgy.Address.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Address, pgy.Address, XTValType.Direct, XTFuncType.None, false));
                    }

                    //---{ further education }-------------------------------------------------------

                    if (pgy.EduPlace.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.EduSchedule, pgy.EduPlace, XTValType.Direct, XTFuncType.None, false));
                    }

                    if (pgy.EduUntil.IsUsed())
                    {
                        // The value comes from EduUntilYear(), not from EduUntil directly;
                        // EduUntil only decides whether the column is written.
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.EduUntilYear, pgy.EduUntilYear(), XTValType.Direct, XTFuncType.None, false));
                    }

                    //---{ common support }----------------------------------------------------------

                    if (pgy.PaySupport)
                    {
                        // The alimony amount is Ali_HFAChild.PgyValue, so every child with
                        // PaySupport gets the same value, not a per-child figure.
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.ValAlimony, Ali_HFAChild.PgyValue, XTValType.Direct, XTFuncType.None, false));
                    }

                    // With PaySupport false and PayIsHalf true, both ParentsLiveApart entries
                    // below are added: None first, then FullOther.
                    if (!pgy.PaySupport)
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.ParentsLiveApart, ETaxPgyCustody.None, XTValType.Direct, XTFuncType.None, false));
                    }

                    if (pgy.PayIsHalf)
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.ParentsLiveApart, ETaxPgyCustody.FullOther, XTValType.Direct, XTFuncType.None, false));
                    }

                    // ReceiveAlimony is set only for an adult child whose support is paid in full,
                    // meaning PaySupport is true and PayIsHalf is false.
                    if (pgy.IsChildAdult && pgy.PaySupport && !pgy.PayIsHalf)
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.ReceiveAlimony, true, XTValType.Direct, XTFuncType.None, false));
                    }

                    //---{ care cost }---------------------------------------------------------------

                    if (pgy.CareCost > 0)
                    {
                        // For ChildCare the child's row number goes into the second argument and 0
                        // into the third, the reverse of the Child-table entries above. Both care
                        // columns are written only when the cost is above zero, even if CareCenter
                        // is empty.
                        list.Add(new XTTblData(ETblZHN.ChildCare, PgyCurRow, 0, ECol_CHN_PGYcare.CenterName, pgy.CareCenter, XTValType.Direct, XTFuncType.None, false));
                        list.Add(new XTTblData(ETblZHN.ChildCare, PgyCurRow, 0, ECol_CHN_PGYcare.Value, pgy.CareCost, XTValType.Direct, XTFuncType.None, false));
                    }
                }

                // A single call sends every child's entries; nothing is sent when no used child
                // remains.
                AddTblList(list);
            }
        }

        #endregion PGY

        #region ZHN-16

        /// <summary>
        /// Same row layout as ShapeXTNat_KidExt, but it reads the passed dictionary and filters
        /// with IsUsedPerson. It continues the Child-table numbering through PgyCurRow, so its rows
        /// follow any child rows written before.
        /// </summary>
        private void ShapeXTNat_Support(DictIntOf<XTPgyData> pgyDict)
        {
            XTPgyData pgy = null;
            List<XTTblData> list = new List<XTTblData>();

            string txt1st = null;
            string txt2nd = null;

            //---{ remove personen with no usage }-----------------------------

            List<int> keyDel = new List<int>();

            // Deletion happens after enumeration for the same reason as in ShapeXTNat_KidExt.
            foreach (var pair in pgyDict)
            {
                if (!pair.Value.IsUsedPerson())
                {
                    keyDel.Add(pair.Key);
                }
            }

            for (int i = 0; i < keyDel.Count; i++)
            {
                pgyDict.DelKey(keyDel[i]);
            }

            //---{ parse data }------------------------------------------------

            if (pgyDict.Count > 0)
            {
                List<int> keys = pgyDict.KeyList;
                keys.Sort();

                int keyIdx = 0;

                for (int i = 0; i < keys.Count; i++)
                {
                    keyIdx = keys[i];
                    pgy = pgyDict.GetValue(keyIdx, null);

                    // Shares PgyCurRow with ShapeXTNat_KidExt; calling order decides which set of
                    // persons gets the lower row numbers.
                    PgyCurRow++;

                    txt1st = GetText1st(pgy.FullName);
                    txt2nd = GetText2nd(pgy.FullName);

                    list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.RuleType, pgy.PgyType, XTValType.Direct, XTFuncType.None, false));
                    list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Location, pgy.PgyLocation, XTValType.Direct, XTFuncType.None, false));

                    if (txt1st.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Forename, txt1st, XTValType.Direct, XTFuncType.None, false));
                    }

                    if (txt2nd.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Surname, txt2nd, XTValType.Direct, XTFuncType.None, false));
                    }

                    // Birthyear is text here and is converted to an integer only when it is used.
                    if (pgy.Birthyear.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.BirthYear, pgy.Birthyear.ToInteger(), XTValType.Direct, XTFuncType.None, false));
                    }

                    if (pgy.Address.IsUsed())
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.Address, pgy.Address, XTValType.Direct, XTFuncType.None, false));
                    }

                    // Any non-zero amount is written, negative ones included.
                    if (pgy.ValSupport != 0)
                    {
                        list.Add(new XTTblData(ETblZHN.Child, 0, PgyCurRow, ECol_CHN_PGY.ValSupport, pgy.ValSupport, XTValType.Direct, XTFuncType.None, false));
                    }
                }

                AddTblList(list);
            }
        }

        #endregion ZHN-16

        #region INC

        #region HE

        /// <summary>
        /// Writes one Income-table row per used income entry of the chosen person. Along the way it
        /// derives work, food and week day counts, and fills in a default vehicle ownership.
        /// </summary>
        private void ShapeXTNat_IncHE(EPrsCol prsIdx)
        {
            // The person selects both the source dictionary and tabIdx, which is also the index
            // into IncCurRow.
            DictIntOf<XTIncData> dict = prsIdx == EPrsCol.Person1 ? DictHEIncP1 : DictHEIncP2;
            XTIncData inc = null;

            ETblZHN blockIdx = ETblZHN.Income;
            int curBlkIdx = 0;
            int tabIdx = prsIdx == EPrsCol.Person1 ? 0 : 1;
            List<XTTblData> list = new List<XTTblData>();

            //---{ remove personen with no usage }-----------------------------

            List<int> keyDel = new List<int>();

            foreach (var pair in dict)
            {
                if (!pair.Value.IsUsed())
                {
                    keyDel.Add(pair.Key);
                }
            }

            for (int i = 0; i < keyDel.Count; i++)
            {
                dict.DelKey(keyDel[i]);
            }

            //---{ del salary }------------------------------------------------

            if (dict.Count > 1)
            {
                // Key 0 is handled as a possible total of the other entries' salaries.
                XTIncData impSal = null;
                int sumSal = 0;
                int sumOth = 0;
                bool incOth = true;

                foreach (var pair in dict)
                {
                    if (pair.Key == 0)
                    {
                        impSal = pair.Value;
                        sumSal = pair.Value.ValSalary;
                    }
                    else
                    {
                        sumOth += pair.Value.ValSalary;
                        // incOth stays true only if every non-zero key has cost data.
                        incOth = incOth && pair.Value.IsCostUsed();
                    }
                }

                // Example: key 0 salary 80000, keys 1 and 2 with 50000 and 30000; 80000 equals
                // 50000+30000, so key 0 is either removed or has its salary cleared. The null
                // check covers a dictionary with no key 0.
                if (sumSal == sumOth && impSal is not null)
                {
                    if (!impSal.IsCostUsed() & incOth)
                    {
                        // Key 0 is removed only when it has no cost data and every other entry
                        // does, so no cost data is lost.
                        dict.DelKey(0);
                    }
                    else
                    {
                        // Otherwise key 0 stays for its cost data, but its salary is zeroed so the
                        // total is not written again.
                        impSal.ValSalary = 0;
                    }
                }
            }

            //---{ parse data }------------------------------------------------

            if (dict.Count > 0)
            {
                List<int> keys = dict.KeyList;
                keys.Sort();

                int keyIdx = 0;
                // Both accumulators cover only this person's rows within this call. readWork
                // limits the food and week day counts across those rows.
                int readEmpl = 0;
                double readWork = 0;

                for (int i = 0; i < keys.Count; i++)
                {
                    keyIdx = keys[i];
                    inc = dict.GetValue(keyIdx, null);
                    
                    // Checked again because key 0 may have had its salary cleared after the first
                    // filter ran.
                    if (inc.IsUsed())
                    {
                        // IncCurRow[tabIdx] is shared with ShapeXTNat_IncNE, so both income kinds
                        // of one person fill consecutive rows.
                        curBlkIdx = ++IncCurRow[tabIdx];

                        list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.Employment, inc.Employment, XTValType.Direct, XTFuncType.None, false));

                        // Called before IsDateCustom is read below.
                        inc.CheckCustomDate();

                        if (inc.Employer.IsUsed())
                        {
                            list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmployerLabel, inc.Employer, XTValType.Direct, XTFuncType.None, false));
                        }

                        if (inc.Location.IsUsed())
                        {
                            list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmplLocation, inc.Location, XTValType.Direct, XTFuncType.None, false));
                        }

                        //---{ scheduled work }----------------------------------------------------

                        if (inc.IsDateCustom)
                        {
                            list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmplCustomDate, inc.IsDateCustom , XTValType.Direct, XTFuncType.None, false));
                            list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmplDateBegin, inc.DateTime1, XTValType.Direct, XTFuncType.None, false));
                            list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmplDateEnd, inc.DateTime2, XTValType.Direct, XTFuncType.None, false));
                        }

                        // When no work days are given, the vehicle day count is used instead,
                        // converted to an integer.
                        if (inc.WorkDays == 0 && inc.MotoDaysWork > 0)
                        {
                            inc.WorkDays = inc.MotoDaysWork.ToInteger();
                        }

                        // Manual day counts apply only when WorkDays is positive and not exactly
                        // 240.
                        if (inc.DaysManual && inc.WorkDays > 0 && inc.WorkDays != 240)
                        {
                            int incDays = inc.WorkDays;
                            // Example: rows with 150, 100 and 20 days give food days 150, then
                            // max(0, 213.33-150)=63.33, then max(0, 213.33-213.33)=0. The running
                            // total never exceeds 213.33, while MotoDaysWork keeps the full 150,
                            // 100 and 20.
                            double incFoodW = readWork + incDays < 213.33 ? incDays : Math.Max(0, 213.33 - readWork);

                            // Each derived count is stored only where the matching mode is set, so
                            // it reaches the table through the NotNullVal checks below.
                            if (inc.MotoJourneys != ETaxMotoJourneys.None) { inc.MotoDaysWork = incDays; }
                            if (inc.FoodCatering != ETaxFoodCatering.None) { inc.FoodDaysCalc = incFoodW; }
                            if (inc.WeekFoodMode != ETaxWeekFoodMode.None) { inc.WeekDaysCalc = incFoodW; }

                            readEmpl += incDays;
                            readWork += incFoodW;
                        }

                        if (inc.ValSalary != 0)
                        {
                            list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.SalaryYear, inc.ValSalary, XTValType.Direct, XTFuncType.None, false));
                        }

                        //---{ vehi: work }--------------------------------------------------------

                        if (inc.WorkDays > 0)
                        {
                            // Journeys without an ownership default to Private, so the ownership
                            // column below gets written.
                            if (inc.MotoJourneys != ETaxMotoJourneys.None && inc.MotoOwnership == ETaxMotoOwner.None)
                            {
                                inc.MotoOwnership = ETaxMotoOwner.Private;
                            }

                            if (inc.MotoVehicle > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.MotoVehicle, inc.MotoVehicle, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.MotoOwnership > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.MotoOwnership, inc.MotoOwnership, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.MotoDistance > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.MotoDistance, inc.MotoDistance, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.MotoJourneys > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.MotoJourneys, inc.MotoJourneys, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.MotoDaysWork.NotNullVal())
                            {
                                // The derived day counts pass true as the last argument, unlike
                                // the other entries.
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.MotoDaysWork, inc.MotoDaysWork, XTValType.Direct, XTFuncType.None, true));
                            }

                            //---{ catering }--------------------------------------------------------

                            if (inc.FoodCatering > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.FoodCatering, inc.FoodCatering, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.FoodDaysCalc.NotNullVal())
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.FoodDaysCalc, inc.FoodDaysCalc, XTValType.Direct, XTFuncType.None, true));
                            }
                        }

                        //---{ vehi: week }--------------------------------------------------------

                        if (inc.WeekIsStay)
                        {
                            list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekIsStay, true, XTValType.Direct, XTFuncType.None, false));

                            if (inc.WeekJourney.IsUsed())
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekJourney, inc.WeekJourney, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.WeekTravelCost > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekTravelCost, inc.WeekTravelCost, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.WeekLocation.IsUsed())
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekLocation, inc.WeekLocation, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.WeekRoom.IsUsed())
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekRoom, inc.WeekRoom, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.WeekRentCost > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekRentCost, inc.WeekRentCost, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.WeekFoodMode > 0)
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekFoodMode, inc.WeekFoodMode, XTValType.Direct, XTFuncType.None, false));
                            }

                            if (inc.WeekDaysCalc.NotNullVal())
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.WeekDaysCalc, inc.WeekDaysCalc, XTValType.Direct, XTFuncType.None, true));
                            }
                        }
                    }
                }

                AddTblList(list);
            }
        }

        #endregion HE

        #region NE

        /// <summary>
        /// Writes one Income-table row per used entry of the chosen person's second income
        /// dictionary, with occupation and dates but no vehicle, food or week data.
        /// </summary>
        private void ShapeXTNat_IncNE(EPrsCol prsIdx)
        {
            DictIntOf<XTIncData> dict = prsIdx == EPrsCol.Person1 ? DictNEIncP1 : DictNEIncP2;
            XTIncData inc = null;

            ETblZHN blockIdx = ETblZHN.Income;
            int curBlkIdx = 0;
            int tabIdx = prsIdx == EPrsCol.Person1 ? 0 : 1;
            List<XTTblData> list = new List<XTTblData>();

            // Holds the net salary of the used entries only, so negative salaries reduce it.
            int sumPositive = 0;

            //---{ remove personen with no usage }-----------------------------

            List<int> keyDel = new List<int>();

            foreach (var pair in dict)
            {
                if (!pair.Value.IsUsed())
                {
                    keyDel.Add(pair.Key);
                }
                else
                {
                    sumPositive += pair.Value.ValSalary;
                }
            }

            // Returns before the deletions, so unused entries stay in the dictionary and no rows
            // are written. Example: used salaries 1000 and -1000 sum to 0 and end the method here.
            if (sumPositive == 0) { return; }

            for (int i = 0; i < keyDel.Count; i++)
            {
                dict.DelKey(keyDel[i]);
            }

            //---{ del salary }------------------------------------------------

            if (dict.Count > 1)
            {
                int sumSal = 0;
                int sumOth = 0;

                foreach (var pair in dict)
                {
                    if (pair.Key == 0)
                    {
                        sumSal = pair.Value.ValSalary;
                    }
                    else
                    {
                        sumOth += pair.Value.ValSalary;
                    }
                }

                // Unlike ShapeXTNat_IncHE, key 0 is removed whenever its salary equals the sum of
                // the others, with no look at cost data.
                if (sumSal == sumOth)
                {
                    dict.DelKey(0);
                }
            }

            //---{ parse data }------------------------------------------------

            if (dict.Count > 0)
            {
                List<int> keys = dict.KeyList;
                keys.Sort();

                int keyIdx = 0;

                for (int i = 0; i < keys.Count; i++)
                {
                    keyIdx = keys[i];
                    inc = dict.GetValue(keyIdx, null);

                    // No second IsUsed check is made here; every remaining entry takes a row.
                    curBlkIdx = ++IncCurRow[tabIdx];

                    //---{ match }-----------------------------------------------

                    list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.Employment, inc.Employment, XTValType.Direct, XTFuncType.None, false));

                    inc.CheckCustomDate();

                    if (inc.Employer.IsUsed())
                    {
                        list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmployerLabel, inc.Employer, XTValType.Direct, XTFuncType.None, false));
                    }
                    if (inc.Occupation.IsUsed())
                    {
                        list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.Occupation, inc.Occupation, XTValType.Direct, XTFuncType.None, false));
                    }

                    // The three IsDateCustom checks add the same three columns that
                    // ShapeXTNat_IncHE adds in one block.
                    if (inc.IsDateCustom)
                    {
                        list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmplCustomDate, inc.IsDateCustom, XTValType.Direct, XTFuncType.None, false));
                    }

                    if (inc.IsDateCustom)
                    {
                        list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmplDateBegin, inc.DateTime1, XTValType.Direct, XTFuncType.None, false));
                    }

                    if (inc.IsDateCustom)
                    {
                        list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.EmplDateEnd, inc.DateTime2, XTValType.Direct, XTFuncType.None, false));
                    }

                    if (inc.ValSalary != 0)
                    {
                        list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_CHN_INC.SalaryYear, inc.ValSalary, XTValType.Direct, XTFuncType.None, false));
                    }
                }

                AddTblList(list);
            }
        }

        #endregion NE

        #endregion INC

        #region ACC

        /// <summary>
        /// Builds one IncTitle row per key from that key's list of records. A row gets a title and
        /// a total only when the total is non-zero and the title is used.
        /// </summary>
        private void ShapeXTNat_AccNE(EPrsCol prsIdx)
        {
            DictIntOf<List<XTRecord>> dict = prsIdx == EPrsCol.Person1 ? DictNEAccP1 : DictNEAccP2;
            List<XTRecord> recBlock = null;

            ETblZHN blockIdx = ETblZHN.IncTitle;
            // Starts at -1 so the first key gets row 0.
            int curBlkIdx = -1;
            int tabIdx = prsIdx == EPrsCol.Person1 ? 0 : 1;
            List<XTTblData> list = new List<XTTblData>();

            if (dict.Count > 0)
            {
                List<int> keys = dict.KeyList;
                keys.Sort();

                int keyIdx = 0;

                for (int i = 0; i < keys.Count; i++)
                {
                    keyIdx = keys[i];
                    recBlock = dict.GetValue(keyIdx, null);

                    // Incremented for every key, even when the list is empty or the row is
                    // skipped. Example: keys 3, 7 and 9 take rows 0, 1 and 2 whether or not key 7
                    // yields entries.
                    curBlkIdx++;

                    if (recBlock?.Count > 0)
                    {
                        string cusTxt = null;
                        string euBank = null;
                        string euIBAN = null;
                        int sumInc = 0;

                        // Columns 2 to 5 supply text, bank, IBAN and total; a later record with
                        // the same column replaces an earlier one.
                        foreach (var rec in recBlock)
                        {
                            switch (rec.Col)
                            {
                                case 2: cusTxt = rec.Value.ToString(); break;
                                case 3: euBank = rec.Value.ToString(); break;
                                case 4: euIBAN = rec.Value.ToString(); break;
                                case 5: sumInc = rec.Value.ToInteger(); break;
                                default: break;
                            }
                        }

                        if (sumInc != 0)
                        {
                            // Bank and IBAN are joined with " - " and added after the text with a
                            // space between. Trim removes the space that is left when the text is
                            // null.
                            cusTxt = (cusTxt + " " + " - ".JoinWith(new string[] { euBank, euIBAN })).Trim();

                            // Both entries are added together, so a row never gets a value without
                            // a title.
                            if (cusTxt.IsUsed())
                            {
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_ZHN_MSE.Title, cusTxt, XTValType.Direct, XTFuncType.None, false));
                                list.Add(new XTTblData(blockIdx, tabIdx, curBlkIdx, ECol_ZHN_MSE.Value, sumInc, XTValType.Direct, XTFuncType.None, false));
                            }
                        }
                    }
                }

                AddTblList(list);
            }
        }

        #endregion ACC
    }
}
