/*
 * Four import steps map cells of a grid-shaped source sheet, each record carrying a Row, a Col and
 * a Value, onto fixed targets of one tax-data section: single form fields (XTFrmData) or table
 * cells (XTTblData). Every step walks the records once, uses the cell position to choose the
 * target field and the value type, and appends the result to local lists. It then passes those
 * lists to AddFrmList or AddTblList. Two of the steps also report cells they cannot place through
 * AddMsgValue, tagged with a tab name. No state is kept between the steps beyond what those shared
 * helpers hold.
 */
using IxmeFen.List;
using IxmeFen.TaxDefines;
using System.Collections.Generic;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        /// <summary>
        /// Collects description and amount pairs from sheet rows 75 to 79 and places them into four
        /// positive and four negative form slots, with the sign taken from each amount.
        /// </summary>
        private void GroupXTNat_HVV(List<XTRecord> xtItems)
        {
            EDatZHN datZHN = EDatZHN.NatVersicherungVeranlagt;

            XTRecord xtItem = null;
            List<XTFrmData> xtList = new List<XTFrmData>();
            // Keyed by row offset from 75. Each entry holds [0] the description (column 2) and [1]
            // the amount text (column 3).
            DictIntOf<string[]> xtVals = new DictIntOf<string[]>();
            string[] itemValues = null;
            int index = 0;
            string xtVal = null;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                if (xtItem.Row.IsWithin(75, 79))
                {
                    // Row 75 gives key 0 and row 79 gives key 4.
                    index = xtItem.Row - 75;
                    // The factory creates the pair before the text is checked. A row whose cells
                    // are all empty therefore still gets a key and later still uses up a slot.
                    itemValues = xtVals.GetValue(index, () => new string[2]);
                    // Only cleaned, non-empty text is stored. Columns other than 2 and 3 are
                    // ignored.
                    xtVal = CleanText(xtItem.Value);

                    if (xtVal.IsUsed())
                    {
                        if (xtItem.Col == 2)
                        {
                            itemValues[0] = xtVal;
                        }
                        else if (xtItem.Col == 3)
                        {
                            itemValues[1] = xtVal;
                        }
                    }
                }
            }

            string pracDesc = null;
            int pracValue = 0;

            int posPos = -1, negPos = -1;
            int frmRow = -1, frmCol = -1;

            // Each slot has two form rows, one for the description and one for the amount. Slot n
            // uses posRows[n] and posCols[n], or negRows[n] and negCols[n].
            int[] posRows = new int[] { 7, 9, 11, 13 };
            int[] posCols = new int[] { 8, 10, 12, 14 };

            int[] negRows = new int[] { 21, 23, 25, 27 };
            int[] negCols = new int[] { 22, 24, 26, 28 };

            var xtKeyList = xtVals.KeyList;
            // Sorting makes slots fill in sheet-row order, whatever order KeyList returns.
            xtKeyList.Sort();

            for (int xtContCo = 0; xtContCo < xtKeyList.Count; xtContCo++)
            {
                itemValues = xtVals.GetValue(xtKeyList[xtContCo]);
                pracDesc = itemValues[0].ToStringOrEmpty().Trim();
                // The amount text is turned into an integer with ToRndInt before its sign decides
                // the slot.
                pracValue = itemValues[1].ToRndInt();

                // A negative amount takes the next free negative slot and is stored as a positive
                // number. For example, a first entry of -50 goes to negPos 0, with its description
                // at form row 21 and 50 at form row 22.
                if ((pracValue < 0) && (negPos < negRows.Length - 1))
                {
                    negPos++;
                    pracValue *= -1;

                    frmRow = negRows[negPos];
                    frmCol = negCols[negPos];
                }
                else if (posPos < posRows.Length - 1)
                {
                    // A non-negative amount takes the next positive slot unchanged. So does a
                    // negative amount once all four negative slots are used. For example, 30 as
                    // the first positive entry writes its description to row 7 and the amount to
                    // row 8.
                    posPos++;
                    
                    frmRow = posRows[posPos];
                    frmCol = posCols[posPos];
                }
                else if (negPos < negRows.Length - 1)
                {
                    // When all four positive slots are used, a further amount moves into a
                    // negative slot with its sign flipped, so 40 is stored as -40.
                    negPos++;
                    pracValue *= -1;

                    frmRow = negRows[negPos];
                    frmCol = negCols[negPos];
                }
                else
                {
                    // With both slot sets full, a note is added and the entry is dropped by
                    // clearing its description and amount.
                    AddMsgValue("Vergleich VJ", "- Nicht alle Einträge übernommen");

                    pracDesc = null;
                    pracValue = 0;
                }

                // An empty description or a zero amount is simply not written, but the slot chosen
                // above stays used. Both values go into column Value_1, with frmRow and frmCol
                // used as row targets.
                if (pracDesc.IsUsed())
                {
                    xtList.Add(new XTFrmData(datZHN, 0, frmRow, EFrmCol.Value_1, pracDesc, XTValType.Direct));
                }
                if (pracValue != 0)
                {
                    xtList.Add(new XTFrmData(datZHN, 0, frmCol, EFrmCol.Value_1, pracValue, XTValType.Direct));
                }
            }

            AddFrmList(xtList);
        }


        /// <summary>
        /// Copies rows of a per-security table and its two totals into the section, passing cell
        /// text through uncleaned.
        /// </summary>
        private void GroupXTNat_TWM(List<XTRecord> xtItems)
        {
            EDatZHN datZHN = EDatZHN.NatWertschriftenmiete;
            ETblZHN tblZHN = ETblZHN.NatWMTabelle;

            XTRecord xtItem = null;
            List<XTTblData> xtList = new List<XTTblData>();
            XTTblData xtTbl = default;
            List<XTFrmData> xtFrm = new List<XTFrmData>();
            XTFrmData xtData = default;

            int tblZeikRow = -1;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                if (xtItem.Row.IsWithin(11, 36))
                {
                    // Sheet rows 11 to 36 become table rows 0 to 25, so row 11 maps to 0 and row
                    // 36 maps to 25.
                    tblZeikRow = xtItem.Row - 11;
                    // Column 2 is the description text. Columns 8 and 12 are integer amounts for
                    // the period income and the holding value.
                    xtTbl = xtItem.Col switch
                    {
                        2 => new XTTblData(tblZHN, 0, tblZeikRow, ECol_ZHN_WBK.BezeichnungFonds, xtItem.Value, XTValType.String),
                        8 => new XTTblData(tblZHN, 0, tblZeikRow, ECol_ZHN_WBK.BruttoertragPeriode, xtItem.Value, XTValType.Integer),
                        12 => new XTTblData(tblZHN, 0, tblZeikRow, ECol_ZHN_WBK.VermögensstandErtragsdatum, xtItem.Value, XTValType.Integer),
                        _ => default,
                    };

                    // Records in other columns yield the default struct, which is still appended.
                    xtList.Add(xtTbl);
                }
                else if (xtItem.Row == 38)
                {
                    // Row 38 holds the totals. Column 8 goes to the taxable-income field and
                    // column 12 goes to the holding-value field.
                    xtData = xtItem.Col switch
                    {
                        8 => new XTFrmData(datZHN, 0, EFrm_ZHN_WBK.SteuerbarerErtrag_steuerbarerErtrag, EFrmCol.Value_1, xtItem.Value, XTValType.Integer),
                        12 => new XTFrmData(datZHN, 0, EFrm_ZHN_WBK.Vermögensstand_vermögensstandFonds, EFrmCol.Value_1, xtItem.Value, XTValType.Integer),
                        _ => default,
                    };
                    xtFrm.Add(xtData);
                }
            }

            // The table list is handed over before the form list.
            AddTblList(xtList);
            AddFrmList(xtFrm);
        }

        /// <summary>
        /// Maps fixed cells of the premium sheet onto form fields of the private-insurance section.
        /// It reports two positions that have no target any more.
        /// </summary>
        private void GroupXTNat_HVP(List<XTRecord> xtItems)
        {
            EDatZHN datZHN = EDatZHN.NatVersicherungPrivat;

            XTRecord xtItem = null;
            List<XTFrmData> xtList = new List<XTFrmData>();
            XTFrmData xtData = default;

            int xtRow = 0;
            int xtCol = 0;

            string tabName = "Versicherungsprämien";
            string msgValue = null;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                // Column 13 holds the premium descriptions and column 17 holds the amounts for
                // premiums 1 to 5. In rows 27 to 40, column 15 fills Value_2 and column 17 fills
                // Value_3. Cell (16,9) is imported as a function value of type MaxSavings rather
                // than as a plain integer.
                xtData = (xtItem.Row, xtItem.Col) switch
                {
                    (10, 13) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_1Bezeichnung, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (10, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_1, EFrmCol.Value_1, xtItem.Value, XTValType.Integer),
                    (12, 13) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_2Bezeichnung, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (12, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_2, EFrmCol.Value_1, xtItem.Value, XTValType.Integer),
                    (14, 13) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_3Bezeichnung, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (14, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_3, EFrmCol.Value_1, xtItem.Value, XTValType.Integer),
                    (16, 9) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie1und2Total, EFrmCol.Value_1, xtItem.Value, XTValType.Func, XTFuncType.MaxSavings),
                    (16, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_4, EFrmCol.Value_1, xtItem.Value, XTValType.Integer),
                    (20, 13) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_5Bezeichnung, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (20, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Prämie_5, EFrmCol.Value_1, xtItem.Value, XTValType.Integer),
                    (27, 15) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.VorsorgueberTodEO, EFrmCol.Value_2, xtItem.Value, XTValType.Integer),
                    (27, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.VorsorgueberTodEO, EFrmCol.Value_3, xtItem.Value, XTValType.Integer),
                    (32, 15) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Versicherungspraemien, EFrmCol.Value_2, xtItem.Value, XTValType.Integer),
                    (32, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.Versicherungspraemien, EFrmCol.Value_3, xtItem.Value, XTValType.Integer),
                    (36, 15) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.PraemienZinsen, EFrmCol.Value_2, xtItem.Value, XTValType.Integer),
                    (36, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.PraemienZinsen, EFrmCol.Value_3, xtItem.Value, XTValType.Integer),
                    (38, 15) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.PraemienZinsenKapital, EFrmCol.Value_2, xtItem.Value, XTValType.Integer),
                    (40, 17) => new XTFrmData(datZHN, 0, EFrm_ZHN_HVP.PraemienZinsenKapitalAbzug, EFrmCol.Value_3, xtItem.Value, XTValType.Integer),
                    _ => default,
                };

                // A record at any other position appends the default struct.
                xtList.Add(xtData);

                (xtRow, xtCol) = (xtItem.Row, xtItem.Col);
                // Text found at (16,13) or (18,13) is not imported. It is turned into a note that
                // quotes the value. Every other position gives null.
                msgValue = (xtRow, xtCol) switch
                {
                    (16, 13) => $"- (gelöscht) A.4. Zinsen von Sparkapitalien, Text > {xtItem.Value}",
                    (18, 13) => $"- (gelöscht) A.5. Zwischentotal, Text > {xtItem.Value}",
                    _ => null,
                };

                // Runs for every record, including those whose message is null.
                AddMsgValue(tabName, msgValue);
            }

            AddFrmList(xtList);
        }

        /// <summary>
        /// Feeds the health-insurance section. It passes each record through two position maps, one
        /// for form fields and one for table cells, and stores all values as cell text.
        /// </summary>
        private void GroupXTNat_HKV(List<XTRecord> xtItems)
        {
            EDatZHN datZHN = EDatZHN.NatKrankenkasse;
            ETblZHN tblZHN = ETblZHN.NatKKTabelle;

            XTRecord xtItem = null;
            List<XTTblData> xtList = new List<XTTblData>();
            XTTblData xtTbl = default;
            List<XTFrmData> xtFrm = new List<XTFrmData>();
            XTFrmData xtData = default;

            for (int i = 0; i < xtItems.Count; i++)
            {
                xtItem = xtItems[i];
                // All form fields here are stored as strings, including the amount positions.
                xtData = (xtItem.Row, xtItem.Col) switch
                {
                    (17, 8) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.UebrigeVergKK_Bez, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (19, 6) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.UebrigeVergKK_Verg, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (21, 9) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.UebrigeVergKK_VergKasse, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (25, 9) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.Ausgang_VergKrankenkasse, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (31, 6) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.NichtVergKK_Bez, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (33, 7) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.Ausgang_NichtVergKrankenkasse, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (27, 4) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.UebrigeAusgabenKK, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    (35, 4) => new XTFrmData(datZHN, 0, EFrm_ZHN_HKK.Ausgang_Urlaubskasse, EFrmCol.Value_1, xtItem.Value, XTValType.String),
                    _ => default,
                };

                // The default struct is appended for every record outside this map.
                xtFrm.Add(xtData);

                // Sheet rows 10, 11 and 12 fill table rows 0, 1 and 2 with the entries in columns
                // 3, 6 and 10. Column 12 from row 15 to row 45 fills the premium, the January to
                // September amounts and the total, all in table row 0. Rows 29 and 37 to 43 are
                // skipped.
                xtTbl = (xtItem.Row, xtItem.Col) switch
                {
                    (10, 3) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Zeike, xtItem.Value, XTValType.String),
                    (10, 6) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.LAName, xtItem.Value, XTValType.String),
                    (10, 10) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Strasse, xtItem.Value, XTValType.String),

                    (11, 3) => new XTTblData(tblZHN, 0, 1, ECol_ZHN_HKK.Zeike, xtItem.Value, XTValType.String),
                    (11, 6) => new XTTblData(tblZHN, 0, 1, ECol_ZHN_HKK.LAName, xtItem.Value, XTValType.String),
                    (11, 10) => new XTTblData(tblZHN, 0, 1, ECol_ZHN_HKK.Strasse, xtItem.Value, XTValType.String),

                    (12, 3) => new XTTblData(tblZHN, 0, 2, ECol_ZHN_HKK.Zeike, xtItem.Value, XTValType.String),
                    (12, 6) => new XTTblData(tblZHN, 0, 2, ECol_ZHN_HKK.LAName, xtItem.Value, XTValType.String),
                    (12, 10) => new XTTblData(tblZHN, 0, 2, ECol_ZHN_HKK.Strasse, xtItem.Value, XTValType.String),

                    (15, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Prämie, xtItem.Value, XTValType.Integer),
                    (17, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Jan, xtItem.Value, XTValType.Integer),

                    (19, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Feb, xtItem.Value, XTValType.Integer),
                    (21, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Mae, xtItem.Value, XTValType.Integer),
                    (23, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Apr, xtItem.Value, XTValType.Integer),
                    (25, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Mai, xtItem.Value, XTValType.Integer),
                    (27, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Jun, xtItem.Value, XTValType.Integer),
                    (31, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Jul, xtItem.Value, XTValType.Integer),
                    (33, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Aug, xtItem.Value, XTValType.Integer),
                    (35, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Sep, xtItem.Value, XTValType.Integer),
                    (45, 12) => new XTTblData(tblZHN, 0, 0, ECol_ZHN_HKK.Total, xtItem.Value, XTValType.Integer),
                    _ => default,
                };

                // Appended for every record, as a default struct when the position is not mapped.
                xtList.Add(xtTbl);
            }
            // The table list is handed over before the form list, as in the table-based step
            // above.
            AddTblList(xtList);
            AddFrmList(xtFrm);
        }
    }
}
