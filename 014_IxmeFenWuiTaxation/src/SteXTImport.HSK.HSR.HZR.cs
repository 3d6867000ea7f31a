/*
 * Three import routines turn worksheet cell records (each with Row, Col and Value) into entries
 * for the tax data store. GroupXTLeg_HSK and GroupXTLeg_HSR read the records in input order, pick
 * a form field for each row/column pair, and hand one list to AddFrmList at the end.
 * GroupXTLeg_HSK also sends a note for certain cells to AddMsgValue and appends two _INC values it
 * gathered along the way. GroupXTLeg_HSR gathers some row ranges into multi-line texts that are
 * only written after the loop. GroupXTLeg_HZR builds table entries instead and passes them to
 * AddTblList.
 */
using System;
using System.Collections.Generic;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Liest XT-Format (XML-Tabelle aus MS Excel), und speichert die Daten in die entsprechenden Knoten
    /// </summary>
    public partial class SteXTImport
    {
        #region Import Functions

        /// <summary>
        /// Maps each record of the HSK sheet to a single XTFrmData and may log a note for it. After
        /// the loop it adds two _INC entries. frmList therefore ends with xtItems.Count + 2 items:
        /// one per record in input order, then the two totals. With an empty input, only the two
        /// totals, both 0, are added, and AddFrmList is still called.
        /// </summary>
        private void GroupXTLeg_HSK(List<XTRecord> xtItems)
        {
            // Every entry built inside the loop uses this data kind. Only the two entries added
            // after the loop target _INC.
            IxmeFen.TaxDefines.EDatZHL eDatSte = IxmeFen.TaxDefines.EDatZHL._HSK;

            var frmList = new List<XTFrmData>();
            XTRecord r = null;
            // Every branch of the row switch below assigns d, so the value left from the previous
            // record never reaches frmList.
            XTFrmData d = default(XTFrmData);
            // This caption goes with every note from this sheet, so the logged lines can be
            // grouped together.
            string nTitle = "Ste Einkünfte";
            // Holds the note for the current record. Each branch of the second switch sets it,
            // null included, so a note is never carried over to the next record.
            string nMsg = null;

            // Both are assigned, not summed. A second row-7 record in column 11 replaces the first
            // value, and a missing cell leaves 0.
            int yR = 0, yE = 0;
            // Records are processed strictly by index, so frmList keeps the input order and "last
            // one wins" means last in xtItems.
            for (int i = 0; i < xtItems.Count; i++)
            {
                r = xtItems[i];

                // Column 11 of rows 7 and 8 is read twice. Here it is rounded into yR and yE for
                // the income sheet, and below it is still mapped to _YC and _CE of the _HSK sheet.
                if (r.Col == 11)
                {
                    switch (r.Row)
                    {
                        case 7:
                            // The row-7 column-11 value is kept as an int here for _YrTot. The
                            // same cell is also mapped below with XTValType.Integer, where the
                            // form entry does its own conversion.
                            yR = r.Value.ToRndInt();
                            break;
                        case 8:
                            // The row-8 counterpart of yR. It feeds _YrPart after the loop.
                            yE = r.Value.ToRndInt();
                            break;
                    }
                }

                // Every record adds exactly one entry to frmList, and an unmapped cell adds
                // default(XTFrmData). This keeps frmList one-to-one with xtItems, so AddFrmList must be
                // able to skip default entries.
                switch (r.Row)
                {
                    // C# lets default come first without changing matching. Any row not listed
                    // below, for example 2, 12 or 50, gives a default entry.
                    default:
                        d = default(XTFrmData);
                        break;

                    #region HK_WB

                    // Only column 11 of row 3 is a field. Column 3 of the same row falls to
                    // default here and is handled by the note switch instead.
                    case 3:
                        switch (r.Col)
                        {
                            case 11:
                                // The organisation name in row 3 is imported as String, like the
                                // other name and place fields. This mapping decides how
                                // the cell is converted.
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._OrgName, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    // The column-4 cell of this row becomes a field, but column 4 in rows 9 and 10
                    // only produces notes below.
                    case 7:
                        switch (r.Col)
                        {
                            case 4:
                                // Row 7 holds two fields: column 4 as a Double (_Cap) and column
                                // 11 as an Integer (_YC).
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Cap, TaxDefines.EFrmCol._Val, r.Value, XTValType.Double);
                                break;
                            // The record in this branch has already updated yR above. The same
                            // value therefore lands both in _HSK as _YC and, after the loop, in
                            // _INC as _YrTot.
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._YC, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 8:
                        switch (r.Col)
                        {
                            // The row-8 record in column 11 has already updated yE above, so this
                            // value reaches both _CE here and _YrPart after the loop.
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._CE, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    // Rows 9, 10, 11 and 13 each carry one Integer amount in column 11 and write
                    // it to _Val. Row 12 has no case and yields a default entry.
                    case 9:
                        switch (r.Col)
                        {
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._GR, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 10:
                        switch (r.Col)
                        {
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._FR, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                // yR and yE are only read here, after every record has been seen,
                                // so the last row-7 and row-8 values in column 11 win, and 0 is
                                // written when the sheet has neither cell. They go to the _INC
                                // sheet as already-converted values (Direct), not to _HSK.
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 11:
                        switch (r.Col)
                        {
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._GV, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 13:
                        switch (r.Col)
                        {
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._YP, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 14:
                        switch (r.Col)
                        {
                            // Row 14 mixes types: column 2 is a String, column 11 an Integer. Any
                            // other column in this row gives a default entry.
                            case 2:
                                // Column 2 of rows 14 and 15 carries the zip and place texts as
                                // String, while column 11 of the same rows carries amounts.
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._OrgZip, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Capital, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 15:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._OrgPlace, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._TotPart, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    #endregion HK_WB

                    #region HK_BR

                    // The HK_BR rows handled here are 24, 26, 27, 29, 30, 31, 34 to 38, 41 and 43.
                    // Rows 25, 28, 32, 33, 39, 40 and 42 have no case and add only default
                    // entries.
                    case 24:
                        switch (r.Col)
                        {
                            case 8:
                                // In the HK_BR block, column 8 always goes to _Val2 and column 11
                                // to _Val3 of the same field, so each row fills two value columns
                                // of one form line.
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._CarUnit, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._CarUnit, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 26:
                        switch (r.Col)
                        {
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._CarNum, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._CarNum, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 27:
                        switch (r.Col)
                        {
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Driver, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Driver, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 29:
                        switch (r.Col)
                        {
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._FreightS, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._FreightS, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 30:
                        switch (r.Col)
                        {
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._FreightF, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._FreightF, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    // Row 31 is the first row where a single row maps to three columns: the label
                    // in _Val as _WagonText, and the two amounts in _Val2 and _Val3 of _Wagon.
                    case 31:
                        switch (r.Col)
                        {
                            case 2:
                                // Rows 31 and 34 to 38 also carry a label in column 2, which is
                                // stored in a separate ...Text field in _Val.
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._WagonText, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Wagon, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Wagon, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    // Rows 34 to 38 follow one pattern, and each row number selects one of
                    // _Apartment1 to _Apartment5. For example, row 36 column 8 goes to _Apartment3
                    // _Val2, and row 36 column 2 goes to _Apartment3Text.
                    case 34:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment1Text, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment1, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment1, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 35:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment2Text, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment2, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment2, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 36:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment3Text, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment3, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment3, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 37:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment4Text, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment4, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment4, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 38:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment5Text, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment5, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Apartment5, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    // Row 41 and row 43 have no label column, so their column-2 cells give default
                    // entries.
                    case 41:
                        switch (r.Col)
                        {
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._AddSpaceHome, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._AddSpaceHome, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 43:
                        switch (r.Col)
                        {
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Trailer, TaxDefines.EFrmCol._Val2, r.Value, XTValType.Integer);
                                break;
                            case 11:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSK._Trailer, TaxDefines.EFrmCol._Val3, r.Value, XTValType.Integer);
                                break;
                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                        #endregion HK_BR

                }
                // Added after the switch for every record, so a mapped cell and an unmapped cell
                // take up one slot each.
                frmList.Add(d);

                // This second switch runs on the same record, independently of the mapping above.
                // It only produces note texts for cells whose values are no longer imported, so a
                // cell such as row 26, column 3 can yield a note while column 8 of the same row is
                // still mapped.
                switch (r.Row)
                {
                    #region pos 3. 9.6. 9.7 HK-PN

                    // Most records end here with nMsg set to null.
                    default:
                        nMsg = null;
                        break;

                    // Row 3 column 3 only produces a note, while row 3 column 11 of the same row
                    // is still imported as _OrgName.
                    case 3:
                        switch (r.Col)
                        {
                            case 3:
                                // Each note holds the position label and the raw cell value after
                                // " > ". An empty cell still produces a note that ends in " > ".
                                nMsg = "- (gelöscht) Pos 11.1. Gewinnvortrag VJ, Text > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;

                    // Column 4 of rows 9 and 10 is logged as deleted. Column 11 of those rows is
                    // still mapped to _GR and _FR.
                    case 9:
                        switch (r.Col)
                        {
                            case 4:
                                nMsg = "- (gelöscht) Pos 11.6. Zuweis. ges. Reserve, Text > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;

                    case 10:
                        switch (r.Col)
                        {
                            case 4:
                                nMsg = "- (gelöscht) Pos 11.7. Zuweis. frei Reserve, Text > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;

                    #endregion pos 3. 9.6. 9.7 HK-PN

                    #region pos 13-16 Kapital

                    // Column 3 of rows 26, 27, 29 and 30 is logged as deleted. Column 8 and column
                    // 11 of the same rows still fill the HK_BR fields above. For example, row 29
                    // column 3 gives the note for position 13.3, while row 29 column 8 fills
                    // _FreightS _Val2.
                    case 26:
                        switch (r.Col)
                        {
                            case 3:
                                nMsg = "- (gelöscht) Pos 13.1. Ges. Kapitalreserve, Text > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;

                    case 27:
                        switch (r.Col)
                        {
                            case 3:
                                nMsg = "- (gelöscht) Pos 13.2. Ges. Gewinnreserve, Text > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;

                    case 29:
                        switch (r.Col)
                        {
                            case 3:
                                nMsg = "- (gelöscht) Pos 13.3. Freie Kapitalreserve, Text > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;

                    case 30:
                        switch (r.Col)
                        {
                            case 3:
                                nMsg = "- (gelöscht) Pos 13.4. Eigen Kapitalanteile, Text > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;

                    #endregion pos 13-16 Kapital

                    #region pos 21. Ausserkantonales Kapital

                    // Row 52 has no case in the field switch, so this cell adds a default entry to
                    // frmList, and its only effect is the note.
                    case 52:
                        switch (r.Col)
                        {
                            case 11:
                                // Position 21 is not carried over at all. The only trace of its
                                // value is this note.
                                nMsg = "- Pos 21. Ausserkantonales Kapital nicht übernommen! > " + r.Value;
                                break;
                            default:
                                nMsg = null;
                                break;
                        }
                        break;
                        #endregion pos 21. Ausserkantonales Kapital
                }
                // nMsg is reset to null for every record that has no note, so this call gets null
                // for most cells and must ignore it.
                AddMsgValue(nTitle, nMsg);
            }

            // set single values
            frmList.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHL._INC, 0, TaxDefines.EFrm_CHL_INC._YrTot, TaxDefines.EFrmCol._Val, yR, XTValType.Direct));
            // Written after the loop, so yR and yE hold their final values. Both go in as Direct,
            // since they are already ints.
            frmList.Add(new XTFrmData(IxmeFen.TaxDefines.EDatZHL._INC, 0, TaxDefines.EFrm_CHL_INC._YrPart, TaxDefines.EFrmCol._Val, yE, XTValType.Direct));
            // Called once with all entries, so AddFrmList sees the HSK cells and the two _INC
            // totals together.
            AddFrmList(frmList);
        }

        /// <summary>
        /// Reads the HSR sheet. Single cells in rows 3 to 11 map directly to fields. Rows 14 to 20
        /// are gathered into one address text and rows 22 to 27 into one purpose text, and these
        /// texts are appended after all cell entries.
        /// </summary>
        private void GroupXTLeg_HSR(List<XTRecord> xtItems)
        {
            // Every entry in this method, the joined texts included, targets the _HSR data kind.
            IxmeFen.TaxDefines.EDatZHL eDatSte = IxmeFen.TaxDefines.EDatZHL._HSR;

            var frmList = new List<XTFrmData>();
            XTRecord r = null;
            XTFrmData d = default(XTFrmData);

            // tx gathers address lines and ty gathers purpose lines, each keyed by row offset.
            // They are only filled during the loop and only read after it.
            var tx = new IxmeFen.List.DictIntOf<string>();
            var ty = new IxmeFen.List.DictIntOf<string>();
            // Shared scratch value for both ranges. It is set fresh by CleanText before each use.
            string str = null;

            // Each record can go through a range collector and the field switch. A record in rows
            // 14 to 27 reaches a collector and also adds a default entry.
            for (int i = 0; i < xtItems.Count; i++)
            {
                r = xtItems[i];

                #region collect address and purpose rows

                // Row 14 becomes key 1 and row 20 becomes key 7. Several non-empty cells in one
                // row share the same key, so MapValue decides whether the later cell replaces or
                // keeps the earlier one. Blank cells are skipped so they leave no empty line.
                if (r.Row.IsWithin(14, 20))
                {
                    // The text is cleaned before the IsUsed check, so the check and the stored
                    // line both use the cleaned text, not the raw cell value.
                    str = CleanText(r.Value);
                    if (str.IsUsed())
                        tx.MapValue(r.Row - 13, str);
                }

                // Row 22 becomes key 1 and row 27 becomes key 6, with the same per-row key rule as
                // the address.
                if (r.Row.IsWithin(22, 27))
                {
                    // The purpose range starts at row 22, so row 21 belongs to neither range and,
                    // like any unlisted row, only gives a default entry.
                    str = CleanText(r.Value);
                    if (str.IsUsed())
                        ty.MapValue(r.Row - 21, str);
                }

                #endregion collect address and purpose rows
                // These row checks do not stop the switch. Rows 14 to 27 hit the default branch
                // and add a default entry to frmList, in the same way as any unmapped cell.
                switch (r.Row)
                {
                    // Rows other than 3, 4, 5, 9 and 11 come here, including the rows collected
                    // into the address and purpose texts.
                    default:
                        d = default(XTFrmData);
                        break;

                    #region HR_WB

                    #region ab 4.1

                    // Row 3 holds four separate fields in columns 2, 5, 8 and 13. Only column 5,
                    // the name, is a String.
                    case 3:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._OrgNo, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            case 5:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._OrgName, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;

                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._YR, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            case 13:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._YE, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    // Rows 4 and 5 use the same four columns as row 3. They fill _Org1Add to
                    // _Org8Add in order: row 4 gives 1 to 4 and row 5 gives 5 to 8.
                    case 4:
                        switch (r.Col)
                        {
                            case 2:
                                // Rows 4 and 5 put column 5 in as String and columns 2, 8 and 13
                                // in as Integer, so the _OrgNAdd fields do not share one type.
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org1Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            case 5:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org2Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;

                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org3Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            case 13:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org4Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 5:
                        switch (r.Col)
                        {
                            case 2:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org5Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            case 5:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org6Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.String);
                                break;

                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org7Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            case 13:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Org8Add, TaxDefines.EFrmCol._Val, r.Value, XTValType.Integer);
                                break;

                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    // Row 9 fills _Mul1On and row 11 fills _Mul2On. Row 10 has no case, so it adds
                    // only a default entry.
                    case 9:
                        switch (r.Col)
                        {
                            // The choice of BoolFalse or BoolTrue depends only on the column, so
                            // the two columns act as a pair of choices for one flag.
                            case 8:
                                // Both columns feed the same _Mul1On field, column 8 as BoolFalse
                                // and column 10 as BoolTrue. When both cells are present, the one
                                // that comes later in xtItems is applied last.
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Mul1On, TaxDefines.EFrmCol._Val, r.Value, XTValType.BoolFalse);
                                break;

                            case 10:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Mul1On, TaxDefines.EFrmCol._Val, r.Value, XTValType.BoolTrue);
                                break;

                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                    case 11:
                        switch (r.Col)
                        {
                            case 8:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Mul2On, TaxDefines.EFrmCol._Val, r.Value, XTValType.BoolFalse);
                                break;

                            case 10:
                                d = new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Mul2On, TaxDefines.EFrmCol._Val, r.Value, XTValType.BoolTrue);
                                break;

                            default:
                                d = default(XTFrmData);
                                break;
                        }
                        break;

                        #endregion ab 4.1

                        #endregion HR_WB
                }
                // One entry per record again, so the first xtItems.Count items of frmList line up
                // with the input and the joined texts follow.
                frmList.Add(d);
            }

            #region save texts

            // Count is above 0 only if at least one row from 14 to 20 kept text after cleaning.
            // Otherwise no _Address entry is added and that field is not touched.
            if (tx.Count > 0)
            {
                var tl = new List<string>();
                // The keys are row offsets 1 to 7, not positions, so gaps from skipped rows stay
                // as gaps.
                var tk = tx.KeyList;
                // The keys are sorted so that the lines come out in sheet-row order whatever order
                // the cells arrived in. For example, rows 16, 14 and 15 give keys 3, 1 and 2 and
                // are joined as the lines of rows 14, 15 and 16. Empty rows leave gaps in the
                // keys, not blank lines.
                tk.Sort();
                // Each sorted key gives one line. Because of the per-row key rule, there is at
                // most one line per sheet row.
                for (int i = 0; i < tk.Count; i++)
                    tl.Add(tx.GetValue(tk[i]));

                // Stored as Direct because the lines have already been cleaned and joined with
                // Environment.NewLine. The field is only written when at least one row had text.
                frmList.Add(new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Address, TaxDefines.EFrmCol._Val, string.Join(Environment.NewLine, tl), XTValType.Direct));
            }

            // The purpose text follows the same rule as the address: it is written only if rows 22
            // to 27 kept some text.
            if (ty.Count > 0)
            {
                var ql = new List<string>();
                var qk = ty.KeyList;
                // For example, rows 27 and 22 give keys 6 and 1, and the text is joined as row
                // 22's line then row 27's line.
                qk.Sort();
                for (int i = 0; i < qk.Count; i++)
                    ql.Add(ty.GetValue(qk[i]));

                // Added after the address entry, so the list ends with cell entries, then
                // _Address, then _Purpose, each only if present.
                frmList.Add(new XTFrmData(eDatSte, 0, TaxDefines.EFrm_ZHL_HSR._Purpose, TaxDefines.EFrmCol._Val, string.Join(Environment.NewLine, ql), XTValType.Direct));
            }
            #endregion save texts

            // Called once after both texts are built, so the caller receives the full list for the
            // sheet.
            AddFrmList(frmList);
        }

        /// <summary>
        /// Reads the HZR table. Rows 14 to 29 become table rows 0 to 15 of line 0, and records
        /// outside that range are skipped.
        /// </summary>
        private void GroupXTLeg_HZR(List<XTRecord> xtItems)
        {
            // This sheet uses the table kind ETblZHL rather than a form data kind, and its entries
            // go through AddTblList, not AddFrmList.
            IxmeFen.TaxDefines.ETblZHL eDatSte = IxmeFen.TaxDefines.ETblZHL._HZR;

            // Unlike the two form methods, this list only gets entries for cells that are mapped.
            // Its length therefore depends on the content and is not tied to xtItems.Count.
            var tblList = new List<XTTblData>();
            XTRecord r = null;

            // iLine is never changed, so every entry shares one line index and only nRow tells the
            // rows apart.
            int iLine = 0;
            int nRow = -1;
            for (int i = 0; i < xtItems.Count; i++)
            {
                r = xtItems[i];

                // The reset means a value never carries over from an earlier record into one
                // outside the range.
                nRow = -1;
                // nRow is set back to -1 for each record, but it is only used inside this range.
                // Row 14 gives 0 and row 29 gives 15.
                if (r.Row.IsWithin(14, 29))
                {
                    // For example, row 20 gives table row 6. A second record for the same row and
                    // column adds another entry with the same coordinates.
                    nRow = r.Row - 14;

                    // Only columns 4, 6 and 8 add entries. Any other column in range adds nothing,
                    // and records outside rows 14 to 29 add nothing either.
                    switch (r.Col)
                    {
                        default:
                            break;

                        #region HZR_SA

                        // Column 4 is the only column that adds two entries, both with the same
                        // row index. A row with all three columns filled therefore adds four
                        // entries.
                        case 4:
                            // One cell in column 4 fills two table columns. Text1st and Text2nd
                            // are function conversions applied to the same raw value.
                            tblList.Add(new XTTblData(eDatSte, iLine, nRow, TaxDefines.ECol_CHL_AVR._AccText1, r.Value, XTValType.Func, XTFuncType.Text1st));
                            tblList.Add(new XTTblData(eDatSte, iLine, nRow, TaxDefines.ECol_CHL_AVR._AccText2, r.Value, XTValType.Func, XTFuncType.Text2nd));
                            break;

                        // String keeps the cell text as it is, with no numeric conversion.
                        case 6:
                            // The year is kept as a String, not an Integer.
                            tblList.Add(new XTTblData(eDatSte, iLine, nRow, TaxDefines.ECol_CHL_AVR._AccYear, r.Value, XTValType.String));
                            break;

                        // The amount is the only Integer column, so it is the only value in the
                        // table that gets a numeric conversion.
                        case 8:
                            tblList.Add(new XTTblData(eDatSte, iLine, nRow, TaxDefines.ECol_CHL_AVR._AccValue, r.Value, XTValType.Integer));
                            break;

                            #endregion HZR_SA
                    }
                }
            }
            // Called once, even with an empty list, for example when no record falls in rows 14 to
            // 29.
            AddTblList(tblList);
        }

        #endregion Import Functions
    }
}
