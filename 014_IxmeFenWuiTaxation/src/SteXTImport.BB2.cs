/*
 * Maps the cells of one imported page, each an XTRecord with a row, a column and a value, onto
 * form fields of the EFrm_ZHN_HBB set for the EDatZHN.DataTax data type. GroupXTNat_BB2 walks the
 * records in order. It picks a field first by row and then by column, and appends one XTFrmData
 * per record, using a default-constructed one where nothing matches. For the same record it looks
 * up a German "deleted" message in a fixed (row, column) table and passes that text, or null, to
 * AddMsgValue under this page's title. Only after the loop does it hand the collected list to
 * AddFrmList, so form entries go out in one batch while messages go out one per record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Markup;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Allgemeine Klasse zum Handling der Importdaten aus PDF.XT
    /// </summary>
    public partial class SteXTImport
    {
        #region Helpers

        /// <summary>
        /// Fachmethode zur Gruppierung an zugehöriges Hilfsblatt B Formular
        /// </summary>
        private void GroupXTNat_BB2(List<XTRecord> xtItems)
        {
            // Every entry created here carries the same data type EDatZHN.DataTax and 0 as the
            // second constructor argument. Only the field id and the value change from case to
            // case.
            EDatZHN zhn = EDatZHN.DataTax;
            XTRecord item = null;
            List<XTFrmData> list = new List<XTFrmData>();
            XTFrmData frmData;
            // Title under which each per-record message of this method is passed to AddMsgValue.
            // It stays fixed for the whole call.
            string msgTitle = "Hilfsblatt B Seite 2";
            // Holds the message for the current record only. The pair switch below overwrites it
            // on every pass, or sets it to null when the pair has none, so no text carries over
            // from an earlier record.
            string msgPos = null;

            // Records are handled in list order and each adds exactly one entry to list, so
            // list.Count equals xtItems.Count at the end. An empty input gives an empty list that
            // is still passed to AddFrmList. A null xtItems throws at xtItems.Count before
            // anything is added.
            for (int i = 0; i < xtItems.Count; i++)
            {
                item = xtItems[i];
                // First selection step: the row decides which group of fields applies, then the
                // column picks the field within it. Row and column are cell positions in the
                // imported table, not form position numbers; row 9 is the line commented as 3.1.1
                // Kasse, while row 3 is its text line.
                switch (item.Row)
                {
                    // Rows 9 and 21 use a full column switch where only columns 2, 7, 9, 11 and 13
                    // map to fields. Columns 8, 10 and 12 are listed but, like any other column,
                    // produce a default XTFrmData. For example Row 9, Col 9 yields
                    // poLiPos10_ALP_67P_2 with the cell value, while Row 9, Col 8 yields an empty
                    // entry.
                    case 9: // 3.1.1. Kasse
                        switch (item.Col)
                        {
                            case 2:  // Name
                                // The name columns of rows 9 and 21 are the only calls that pass
                                // XTValType.String. The numeric columns call the shorter
                                // constructor without a type argument.
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos10_Name, EFrmCol.Haupt, item.Value, XTValType.String);
                                break;
                            case 7:  // VJ
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos10_ALP_VJ__1, EFrmCol.Haupt, item.Value);
                                break;
                            case 8:  // 100%
                                frmData = new XTFrmData();
                                break;
                            case 9:  // 67%-II
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos10_ALP_67P_2, EFrmCol.Haupt, item.Value);
                                break;
                            case 10:  // 60%-II
                                frmData = new XTFrmData();
                                break;
                            case 11:  // Bew
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos10_ALP_Bew__3, EFrmCol.Haupt, item.Value);
                                break;
                            case 12:  // Ertrag
                                frmData = new XTFrmData();
                                break;
                            case 13:  // Total
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos10_ALP_Total_, EFrmCol.Haupt, item.Value);
                                break;
                            default:
                                frmData = new XTFrmData();  // none
                                break;
                        }
                        break;
                    // Same column layout as row 9, but it targets the poLiPos21 fields. A column
                    // added to one of the two blocks is not picked up by the other.
                    case 21: // 3.2.1 Bankschulden
                        switch (item.Col)
                        {
                            case 2:  // Name
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos21_Name, EFrmCol.Haupt, item.Value, XTValType.String);
                                break;
                            case 7:  // VJ
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos21_ALP_VJ__1, EFrmCol.Haupt, item.Value);
                                break;
                            case 8:  // 100%
                                frmData = new XTFrmData();
                                break;
                            case 9:  // 67%-II
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos21_ALP_67P_2, EFrmCol.Haupt, item.Value);
                                break;
                            case 10:  // 60%-II
                                frmData = new XTFrmData();
                                break;
                            case 11:  // Bew
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos21_ALP_Bew__3, EFrmCol.Haupt, item.Value);
                                break;
                            case 12:  // Ertrag
                                frmData = new XTFrmData();
                                break;
                            case 13:  // Total
                                frmData = new(zhn, 0, EFrm_ZHN_HBB.poLiPos21_ALP_Total_, EFrmCol.Haupt, item.Value);
                                break;
                            default:
                                frmData = new XTFrmData();  // none
                                break;
                        }
                        break;

                    // Rows 3 to 6 know only columns 7 and 15, and column 15 feeds the total field.
                    // In rows 7, 8 and 10 to 13 the total sits in column 13 instead. So Row 3, Col
                    // 15 fills txPos__1_1_1_ALP_Total_, while Row 3, Col 13 reaches the discard
                    // arm and gives an empty entry.
                    case 3:     // Text 3.1.1. Kasse 
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_1_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            15 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_1_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData(),
                        };
                        break;
                    case 4:     // Text 3.1.2. Post
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_2_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            15 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_2_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;
                    case 5:     // Text 3.1.3. Tiere
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_3_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            15 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_3_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;
                    case 6:     // Text 3.1.4. Vorräte
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_4_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            15 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_4_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;
                    // Rows 7, 8 and 10 to 13 share one layout: columns 7, 9, 11 and 13 each map to
                    // their own field. Any other column, including the text column, falls to the
                    // discard arm. For example Row 7, Col 13 gives txPos_1_1_11_ALP_Total_.
                    case 7:     // Text 3.1.11 Boden
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_1_11_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_1_11_ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_1_11_ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_1_11_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;
                    case 8:     // Text 3.1.12 Total
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_12_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_12_ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_12_ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_1_12_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;
                    case 10:     // Text 3.2.1 Bankschulden
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_1__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_1__ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_1__ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_1__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 11:     // Text 3.2.2 Andere Darlehen
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_2__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_2__ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_2__ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_2__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 12:     // Text 3.2.4 Total II (sum)
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_4____ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_4____ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_4____ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_2_4____ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 13:     // Text 3.3.1 Schulden Siloanlagen
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_3_in_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_3_in_ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_3_in_ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_3_in_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    // Rows 18 to 20 have no total column: only columns 7, 9 and 11 map. A value in
                    // column 13 of these rows therefore produces an empty entry.
                    case 18:     // Text 3.4.1 Pachtzinsnichtreben
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_4_1_2_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_4_1_2_AP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_4_1_2_AP_Bew__3, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 19:     // Text 3.4.2 Schuldzinslasten
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_4_2__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_4_2__ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_4_2__ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 20:     // Text 3.4.3 Total 5
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_4_3__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_4_3__ALP_67P_2, EFrmCol.Haupt, item.Value),
                            11 => new(zhn, 0, EFrm_ZHN_HBB.txPos__1_4_3__ALP_Bew__3, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    // Rows 27 to 30 and 32 map columns 7, 9 and 13 but not column 11, so a value
                    // in column 11 there produces an empty entry. Rows 31 and 33 are not listed
                    // and fall to the outer default.
                    case 27:     // Text 3.5.7 Betriebseinnahmen Milchwirtschaft
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_7__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_7__ALP_AP_67P_2, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_7__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 28:     // Text 3.5.8 Betriebseinnahmen Weinbau
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_8__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_8__ALP_AP_67P_2, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_8__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 29:     // Text 3.5.9 Betriebseinnahmen Fleischproduktion
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_9__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_9__ALP_AP_67P_2, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_9__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 30:     // Text 3.5.10 Betriebseinnahmen Forstwirtschaft
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_10_ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_10_AP_67P_2, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_10_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 32:     // Text 3.5.12 Käsereibezüge
                        frmData = item.Col switch
                        {
                            7 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_12__ALP_VJ__1, EFrmCol.Haupt, item.Value),
                            9 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_12__ALP_AP_67P_2, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_12__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    // Rows 34, 35 and 37 to 40 fill only their total field, from column 13. Rows
                    // 36 and 41 to 43 are not listed and end in the outer default.
                    case 34:     // Text 3.5.1 Kasse
                        frmData = item.Col switch
                        {
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_1___ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 35:     // Text 3.5.2 Post
                        frmData = item.Col switch
                        {
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_2__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 37:     // Text 3.5.3 Privateinlagen
                        frmData = item.Col switch
                        {
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_3__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 38:     // Text 3.5.4 Schuldenerhöhung
                        frmData = item.Col switch
                        {
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_4__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 39:     // Text 3.5.5 Bezüge vom Geldkonti
                        frmData = item.Col switch
                        {
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_5__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 40:     // Text 3.5.6 Lebensmittelverkäufe
                        frmData = item.Col switch
                        {
                            13 => new(zhn, 0, EFrm_ZHN_HBB.txPos_1_5_6__ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    // Rows 44 to 47 use a different column set: 6 for the Anz field, 12 for the
                    // Ertrag field and 13 for the total. For example Row 45, Col 12 gives
                    // poLiPos45_ALP_Ertrag_ with the cell value.
                    case 44:
                        frmData = item.Col switch
                        {
                            6 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos44_ALP_Anz_, EFrmCol.Haupt, item.Value),
                            12 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos44_ALP_Ertrag_, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos44_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 45:
                        frmData = item.Col switch
                        {
                            6 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos45_ALP_Anz_, EFrmCol.Haupt, item.Value),
                            12 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos45_ALP_Ertrag_, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos45_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 46:
                        frmData = item.Col switch
                        {
                            6 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos46_ALP_Anz_, EFrmCol.Haupt, item.Value),
                            12 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos46_ALP_Ertrag_, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos46_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    case 47:
                        frmData = item.Col switch
                        {
                            6 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos47_ALP_Anz_, EFrmCol.Haupt, item.Value),
                            12 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos47_ALP_Ertrag_, EFrmCol.Haupt, item.Value),
                            13 => new(zhn, 0, EFrm_ZHN_HBB.poLiPos47_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    // Row 48 contributes a single value, from column 13, which goes into
                    // Total10_ALP_Total_.
                    case 48:
                        frmData = item.Col switch
                        {
                            13 => new(zhn, 0, EFrm_ZHN_HBB.Total10_ALP_Total_, EFrmCol.Haupt, item.Value),
                            _ => new XTFrmData()
                        };
                        break;

                    // Any row not listed, such as rows 1, 2, 14 to 17 or anything above 48, still
                    // produces a default XTFrmData. This keeps the one-entry-per-record rule for
                    // every input.
                    default:
                        frmData = new XTFrmData();  // none
                        break;
                }
                // The entry is appended whether or not a field matched. Placeholder entries and
                // real ones stay in the same order as the input records.
                list.Add(frmData);

                // Second, independent lookup on the same record: here the (row, column) pair, not
                // the row alone, decides whether a message is produced. It runs after the form
                // entry is built and does not change it. A cell can therefore yield both a field
                // entry and a message, or a message next to an empty entry.
                switch (item.Row, item.Col)
                {
                    // Each message reads "- (gelöscht) Pos <position>, Text > " followed by the
                    // raw cell value. For Row 3, Col 4 with value X it is "- (gelöscht) Pos 3.1.1.
                    // Kasse, Text > X". Column 4 has no arm in the row 3 mapping, so that cell
                    // gives an empty form entry plus this message.
                    case (3, 4):
                        msgPos = "- (gelöscht) Pos 3.1.1. Kasse, Text > " + item.Value;
                        break;
                    case (4, 4):
                        msgPos = "- (gelöscht) Pos 3.1.2. Post, Bank, Text > " + item.Value;
                        break;
                    case (5, 4):
                        msgPos = "- (gelöscht) Pos 3.1.3. Tiere, Text > " + item.Value;
                        break;
                    case (6, 4):
                        msgPos = "- (gelöscht) Pos 3.1.4. Vorräte, Text > " + item.Value;
                        break;
                    case (13, 4):
                        msgPos = "- (gelöscht) Pos 3.1.11 Boden, Text > " + item.Value;
                        break;
                    case (15, 4):
                        msgPos = "- (gelöscht) Pos 3.1.12 Total, Text > " + item.Value;
                        break;
                    // Rows 18 and 19 take their message from column 5 rather than column 4.
                    case (18, 5):
                        msgPos = "- (gelöscht) Pos 3.2.1 Bankschulden, Text > " + item.Value;
                        break;
                    case (19, 5):
                        msgPos = "- (gelöscht) Pos 3.2.2 Andere Darlehen, Text > " + item.Value;
                        break;
                    case (23, 4):
                        msgPos = "- (gelöscht) Pos 3.2.4 Total 2, Text > " + item.Value;
                        break;
                    // Rows 34 to 42 take their message from column 10. Column 10 has no arm in the
                    // mapping of rows 34, 35 and 37 to 40, and row 42 has no mapping at all. These
                    // cells therefore add only a message and an empty entry.
                    case (34, 10):
                        msgPos = "- (gelöscht) Pos 3.5.1 Kasse, Text > " + item.Value;
                        break;
                    case (35, 10):
                        msgPos = "- (gelöscht) Pos 3.5.2 Post, Bank, Text > " + item.Value;
                        break;
                    case (37, 10):
                        msgPos = "- (gelöscht) Pos 3.5.3 Privateinlagen, Text > " + item.Value;
                        break;
                    case (38, 10):
                        msgPos = "- (gelöscht) Pos 3.5.4 Schuldenerhöhung, Text > " + item.Value;
                        break;
                    case (39, 10):
                        msgPos = "- (gelöscht) Pos 3.5.5 Bezüge von Geldkonti, Text > " + item.Value;
                        break;
                    case (40, 10):
                        msgPos = "- (gelöscht) Pos 3.5.6 Lsch verkäufe, Text > " + item.Value;
                        break;
                    case (42, 10):
                        msgPos = "- (gelöscht) Pos 3.5.7 Betriebseinnahmen, Text > " + item.Value;
                        break;
                    // Row 48 takes its message from column 11, while its form value comes from
                    // column 13.
                    case (48, 11):
                        msgPos = "- (gelöscht) Pos 3.5.12 Käsereibezüge, Text > " + item.Value;
                        break;
                    // Resetting to null here keeps a previous record's message from being reported
                    // again for a record that has none.
                    default:
                        msgPos = null;
                        break;
                }
                // Called once per record, also when msgPos is null. How a null message is treated
                // is left to AddMsgValue.
                AddMsgValue(msgTitle, msgPos);
            }
            // The collected entries are handed over once, after all records are processed.
            // AddFrmList thus sees the complete list, placeholder entries included, whereas the
            // messages have already gone out record by record.
            AddFrmList(list);
        }
        #endregion
    }
}
