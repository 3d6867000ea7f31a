/*
 * Turns imported per-key records into table cells and form values for later output. ShapeXTNat_TLV
 * reads DictVlvData in ascending key order and writes descriptive columns for at most twelve
 * records as rows of one table. It also sums three amounts over every record and adds one form
 * value for each non-zero sum. ShapeXTNat_EST reads DictEstData in key order and writes one
 * main-table row per record, with child rows in income and cost tables tied to that row's index,
 * then appends a row for each used entry of ListBizEst. Each method gathers its cells in local
 * lists and hands them over in one AddTblList or AddFrmList call at the end.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using Microsoft.Win32;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {

        /// <summary>
        /// Row indices come from count, which starts at -1 and rises once per record. The first
        /// record therefore lands on row 0, and after the loop count holds the number of records
        /// minus one.
        /// </summary>
        private void ShapeXTNat_TLV()
        {
            DictIntOf<XTVlvData> dictVlvData = DictVlvData;
            XTVlvData xtVlvData = null;
            List<XTFrmData> listFrmData = new();
            ETblZHN tableLsch = ETblZHN.VORSORGE;
            List<XTTblData> listTblData = new();
            // Starting at -1 makes the first increment yield row 0.
            int count = -1;
            int vlvPrv1 = 0;
            int vlvPrv2 = 0;
            int vlvPrv3 = 0;
            // With an empty dictionary nothing is written: no cells, no form values and no
            // message.
            if (dictVlvData.Count > 0)
            {
                List<int> listKeys = dictVlvData.KeyList;
                // Sorting makes the row order follow ascending keys, whatever order the dictionary
                // yields them in.
                listKeys.Sort();
                int key = 0;
                for (int c = 0; c < listKeys.Count; c++)
                {
                    key = listKeys[c];
                    xtVlvData = dictVlvData.GetValue(key);
                    count++;
                    // Only row indices 0 to 11 get table cells. For example, with 15 records,
                    // records 12 to 14 write no cells but still add to the three sums below.
                    if (count < 12)
                    {
                        // Each column is written only when its value is set. Zero or negative
                        // years and amounts leave the cell empty.
                        if (xtVlvData.Description.IsUsed())
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_ZHN_VLV.BEZEICHNUNG, xtVlvData.Description));
                        }
                        if (xtVlvData.YearStart > 0)
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_ZHN_VLV.JAHR_VON, xtVlvData.YearStart));
                        }
                        if (xtVlvData.YearEnd > 0)
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_ZHN_VLV.JAHR_BIS, xtVlvData.YearEnd));
                        }
                        if (xtVlvData.ValAmount > 0)
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_ZHN_VLV.BETRAG_FIX, xtVlvData.ValAmount));
                        }
                        if (xtVlvData.ValProperty > 0)
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_ZHN_VLV.BETRAG_NEB, xtVlvData.ValProperty));
                        }
                    }
                    // These sums run for every record, including those past the twelve-row limit,
                    // so the form totals cover all records.
                    vlvPrv1 += xtVlvData.ValPrv1;
                    vlvPrv2 += xtVlvData.ValPrv2;
                    vlvPrv3 += xtVlvData.ValPrv3;

                }
                // The test is != 0, so a negative total is still written, and only an exact zero
                // is left out.
                if (vlvPrv1 != 0)
                {
                    listFrmData.Add(new XTFrmData(EDatZHN.VEREINFACHTESVERFAHREN, 0, EFrm_ZHN_HFV.VSLV, EFrmCol.Prv1, vlvPrv1));
                }
                if (vlvPrv2 != 0)
                {
                    listFrmData.Add(new XTFrmData(EDatZHN.VEREINFACHTESVERFAHREN, 0, EFrm_ZHN_HFV.VSLV, EFrmCol.Prv2, vlvPrv2));
                }
                if (vlvPrv3 != 0)
                {
                    listFrmData.Add(new XTFrmData(EDatZHN.VEREINFACHTESVERFAHREN, 0, EFrm_ZHN_HFV.VSLV, EFrmCol.Prv3, vlvPrv3));
                }
                // count equals records minus one, so count > 11 means more than twelve records.
                // For example, 13 records give count 12, which triggers the message.
                if (count > 11)
                {
                    AddMsgValue("Aufstellung Lebensversicherungen", "- nicht alle Zeilen übernommen");
                }
                // The table cells are handed over before the form values, and each list goes over
                // only once, after all records are processed.
                AddTblList(listTblData);
                AddFrmList(listFrmData);

            }
        }
        /// <summary>
        /// Property rows use the main table, with row index count. Each record's income and cost
        /// lines become child rows whose parent index is that same count. Business entries from
        /// ListBizEst follow as further main-table rows.
        /// </summary>
        private void ShapeXTNat_EST()
        {
            DictIntOf<XTLschData> dictEstData = DictEstData;
            XTLschData Data = null;
            ETblZHN tableLsch = ETblZHN.LIEGENSCHAFTEN;
            // Shared by the property loop and the business loop, so business rows continue the
            // numbering after the last property row.
            int count = -1;
            //table1 Liegenschaften
            List<XTTblData> listTblData = new();
            if (dictEstData.Count > 0)
            {
                List<int> listKeys = dictEstData.KeyList;
                listKeys.Sort();
                // When the smallest key is not 0, count is bumped once before the loop, so row 0
                // stays empty. For example, keys {3, 5} give rows 1 and 2, while keys {0, 4} give
                // rows 0 and 1.
                if (listKeys[0] != 0)
                {
                    count++;
                }
                for (int c = 0; c < listKeys.Count; c++)
                {
                    Data = dictEstData.GetValue(listKeys[c]);
                    count++;

                    //BASE info
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.BEZEICHNUNG, Data.Code));
                    // Runs before Ausland, Land and Kanton are read, so anything it changes on the
                    // record is seen by the branch below.
                    Data.CheckLocation();
                    // A foreign record gets the foreign flag plus its own country. A domestic
                    // record gets the fixed country plus its Kanton.
                    if (Data.Ausland)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.BELEGEN_IM_AUSLAND, true));
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.LAND, Data.Land));
                    }
                    else
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.LAND, ECountry.Schweiz));
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.KANTON, Data.Kanton));
                    }
                    // Any year up to 2000, including a default date of year 1, counts as unset and
                    // is skipped. The same holds for Abgang.
                    if (Data.Zugang.Year > 2000)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.ZUGANG, Data.Zugang));
                    }
                    if (Data.Abgang.Year > 2000)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.ABGANG, Data.Abgang));
                    }
                    if (Data.Plz.IsUsed())
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.POSTLEITZAHL, Data.Plz));
                    }
                    if (Data.Ort.IsUsed())
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.ORT, Data.Ort));
                    }
                    if (Data.Str.IsUsed())
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.STRASSE, Data.Str));
                    }
                    if (Data.Art.IsUsed())
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.NUTZUNG, Data.Art));
                    }
                    // Only a positive area is written.
                    if (Data.Areal > 0)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.GESAMTGRUNDSTUECKSFLAECHE, Data.Areal));
                    }

                    //repland value
                    if (Data.RepLand)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.R_BEWERTUNG_LAND, true));
                    }
                    if (Data.RepWert > 0)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.MARKTWERT, Data.RepWert));
                    }
                    //steuerwert
                    if (Data.EWert != 0)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.ERTRAGSWERT, Data.EWert));
                    }
                    if (Data.VWert != 0)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.VERKEHRSWERT, Data.VWert));
                    }
                    // SWert goes to the same column as EWert when RepLand is set, and otherwise to
                    // the same column as VWert. When both values are non-zero, two cells are added
                    // for that column.
                    if (Data.SWert != 0)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, (Data.RepLand ? ECol_CHN_EST.ERTRAGSWERT : ECol_CHN_EST.VERKEHRSWERT), Data.SWert));
                    }

                    //mietwert
                    if (Data.EMietwert != 0)
                    {
                        // The flag and the estimate are both driven by a non-zero EMietwert, so
                        // they are always written together.
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.SEPARATE_MIETWERTBESTEUERUNG, true));
                    }
                    if (Data.EMietwert != 0)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.MIETWERTSCHÄTZUNG, Data.EMietwert));
                    }

                    //single vals if no details
                    if (Data.NoDetails)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.TAXACC_SOURCE, ETaxAccSource.SKD));
                        if (Data.PErtrag != 0)
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.BRUTTOERTRAG_PRIVAT, Data.PErtrag));
                        }
                        if (Data.GErtrag != 0)
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.BRUTTOERTRAG_GESCHAEFTLICH, Data.GErtrag));
                        }
                        if (Data.UKosten != 0)
                        {
                            listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.UNTERHALTSKOSTEN_, Data.UKosten));
                        }
                    }
                    //combine single vals to base income
                    else
                    {
                        // Outside summary mode, summary amounts are folded into the record's own
                        // detail dictionaries under key 0, but only when those dictionaries are
                        // empty. The detail loops below then emit them as child row 0. This
                        // changes Data itself, not just the output.
                        if (Data.DictInc.Count == 0)
                        {
                            if (Data.PErtrag != 0 || Data.GErtrag != 0)
                            {
                                XTLschInc item = new();
                                item.PErtrag = Data.PErtrag;
                                item.GErtrag = Data.GErtrag;
                                Data.DictInc.MapValue(0, item, false);
                            }
                        }
                        // A cost item is created only when there are no cost details and UKosten
                        // is non-zero, and it carries UKosten as its deduction.
                        if (Data.DictCst.Count == 0 && Data.UKosten != 0)
                        {
                            XTLschCst item = new();
                            item.Abzug = Data.UKosten;
                            Data.DictCst.MapValue(0, item, false);
                        }

                    }
                    // This is checked for every record, whether or not it is in summary mode.
                    if (!Data.IsNetto && Data.UKosten == 0)
                    {
                        listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.DETAILANGEBEN, true));
                    }

                    //income details
                    if (Data.DictInc.Count > 0)
                    {
                        // Child rows carry the parent row count and their own index incCount.
                        // incCount starts at 0 in ascending key order, whatever the key values
                        // are.
                        List<int> incKeys = Data.DictInc.KeyList;
                        incKeys.Sort();
                        ETblZHN tableInc = ETblZHN.LIEGENSCHAFTEN_ERTRAEGE;
                        int incCount = -1;
                        XTLschInc Inc = null;
                        // Adds up only the amounts actually written, and is used for the fallback
                        // below.
                        int incSum = 0;
                        for (int incIdx = 0; incIdx < incKeys.Count; incIdx++)
                        {
                            incCount++;
                            Inc = Data.DictInc.GetValue(incKeys[incIdx]);
                            if (Inc.Etage.IsUsed())
                            {
                                listTblData.Add(new XTTblData(tableInc, count, incCount, ECol_CHN_ESTrent.ETAGE, Inc.Etage));
                            }
                            if (Inc.Zimmer.IsUsed())
                            {
                                listTblData.Add(new XTTblData(tableInc, count, incCount, ECol_CHN_ESTrent.ROOM, Inc.Zimmer));
                            }
                            if (Inc.Mieter.IsUsed())
                            {
                                listTblData.Add(new XTTblData(tableInc, count, incCount, ECol_CHN_ESTrent.RENTER, Inc.Mieter));
                            }
                            if (Inc.Dauer.IsUsed())
                            {
                                listTblData.Add(new XTTblData(tableInc, count, incCount, ECol_CHN_ESTrent.PERIOD, Inc.Dauer));
                            }
                            if (Inc.PErtrag != 0)
                            {
                                incSum += Inc.PErtrag;
                                listTblData.Add(new XTTblData(tableInc, count, incCount, ECol_CHN_ESTrent.PRIVAAT, Inc.PErtrag));
                            }
                            if (Inc.GErtrag != 0)
                            {
                                incSum += Inc.GErtrag;
                                listTblData.Add(new XTTblData(tableInc, count, incCount, ECol_CHN_ESTrent.GESCHAFTLICH, Inc.GErtrag));
                            }
                        }
                        //netto revenue used when income details carry no amounts
                        if (incSum == 0)
                        {
                            if (Data.PErtrag != 0)
                            {
                                listTblData.Add(new XTTblData(tableInc, count, 0, ECol_CHN_ESTrent.PRIVAAT, Data.PErtrag));
                            }
                            if (Data.GErtrag != 0)
                            {
                                listTblData.Add(new XTTblData(tableInc, count, 0, ECol_CHN_ESTrent.GESCHAFTLICH, Data.GErtrag));
                            }
                        }
                    }
                    //cost details
                    if (Data.DictCst.Count > 0)
                    {
                        List<int> cstKeys = Data.DictCst.KeyList;
                        cstKeys.Sort();
                        ETblZHN tableCst = ETblZHN.LIEGENSCHAFTEN_UNTERHALT;
                        int cstCount = -1;
                        XTLschCst Cst = null;
                        int cstSum = 0;
                        // Same child-row numbering as the income loop, with the parent index
                        // count.
                        for (int cstIdx = 0; cstIdx < cstKeys.Count; cstIdx++)
                        {
                            cstCount++;
                            Cst = Data.DictCst.GetValue(cstKeys[cstIdx]);
                            // A missing date leaves the cell empty.
                            if (Cst.Datum.HasValue)
                            {
                                listTblData.Add(new XTTblData(tableCst, count, cstCount, ECol_CHN_ESTcost.DATES, Cst.Datum.Value));
                            }
                            if (Cst.Art.IsUsed())
                            {
                                listTblData.Add(new XTTblData(tableCst, count, cstCount, ECol_CHN_ESTcost.KINDOFCOST, Cst.Art));
                            }
                            if (Cst.Name.IsUsed())
                            {
                                listTblData.Add(new XTTblData(tableCst, count, cstCount, ECol_CHN_ESTcost.NAMECS, Cst.Name));
                            }
                            if (Cst.Betrag != 0)
                            {
                                listTblData.Add(new XTTblData(tableCst, count, cstCount, ECol_CHN_ESTcost.AMOUNTCS, Cst.Betrag));
                            }
                            // Values at or below 0.01 count as absent, so tiny leftover fractions
                            // are not written.
                            if (Cst.Prozent > 0.01)
                            {
                                listTblData.Add(new XTTblData(tableCst, count, cstCount, ECol_CHN_ESTcost.PERCENTAGECS, Cst.Prozent));
                            }
                            // Only written deductions add to cstSum, and cstSum drives the
                            // fallback below.
                            if (Cst.Abzug != 0)
                            {
                                cstSum += Cst.Abzug;
                                listTblData.Add(new XTTblData(tableCst, count, cstCount, ECol_CHN_ESTcost.DEDUCTION, Cst.Abzug));
                            }
                        }
                        //netto cost used when cost details carry no deductions
                        if (cstSum == 0)
                        {
                            if (Data.UKosten != 0)
                            {
                                listTblData.Add(new XTTblData(tableCst, count, 0, ECol_CHN_ESTcost.DEDUCTION, Data.UKosten));
                            }
                        }
                    }
                }
            }
            // This runs even when DictEstData is empty. In that case count is still -1, so the
            // first business row is row 0.
            for (int c = 0; c < ListBizEst.Length; c++)
            {
                XTLschBiz bizEst = ListBizEst[c];
                // Unused entries are skipped without taking a row number.
                if (bizEst.IsUsed())
                {
                    count++;
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.BEZEICHNUNG, EOwnType_ZHN_EST.Business));
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.LAND, ECountry.Schweiz));
                    // The place column holds a fixed text instead of an address.
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.ORT, "(Geschäft)"));
                    // The legal form and the four value columns are written without any check, so
                    // zero values produce cells too.
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.RECHTSFORML, bizEst.BizForm));
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.VERKEHRSWERT_LJ, bizEst.BizValStart));
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.VERKEHRSWERT_INC, bizEst.BizValInc));
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.VERKEHRSWERT_DEC, bizEst.BizValDec));
                    listTblData.Add(new XTTblData(tableLsch, 0, count, ECol_CHN_EST.VERKEHRSWERT_OFF, bizEst.BizValOff));
                }
            }
            // All property, child and business cells are handed over together in one call.
            AddTblList(listTblData);
        }
    }
}
