/*
 * Turns a list of imported sheet cells into form data entries and message lines. Each cell has a
 * row, a column and a value. Each record goes through two separate lookups, both keyed first on
 * Row and then on Col. The first builds an XTFrmData entry. The second builds an optional text
 * line, which is passed to AddMsgValue under one shared label. Form entries are gathered in a
 * local list and passed to AddFrmList in a single call after every record has been visited, so the
 * entries keep input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        /// <summary>
        /// Walks xtItems once, from index 0 upward. A null list throws at xtItems.Count, and a null
        /// element throws when its Row is read. An empty list skips the loop, so AddMsgValue is
        /// never called and AddFrmList still receives an empty list.
        /// </summary>
        private void GroupXTLeg_HSE(List<XTRecord> xtItems)
        {
            // Every entry built below uses this one category value, whatever the row, so changing
            // it here moves every form entry of this method to another category.
            EDatZHL fDatZHL = EDatZHL.Ste;

            // rB is overwritten at the start of every pass before it is read, so its null start
            // value never reaches either switch.
            XTRecord rB = null;
            // The fresh instance here is replaced by wData on each pass before it is added, so it
            // never ends up in fList.
            XTFrmData fData = new();
            // Collects the form entries of the whole loop; it is handed on only once, after the
            // last record.
            List<XTFrmData> fList = new();
            // The same label goes with every message line, so all messages raised here are filed
            // under one heading in AddMsgValue.
            string func = "Ste Einkünfte";
            // Set anew on every pass; it stays null when the current cell matches no message case.
            string msgLine;

            // Index order is kept, so the n-th entry in fList comes from the n-th record in
            // xtItems.
            for (int i = 0; i < xtItems.Count; i++)
            {
                // The Row and Col of this record drive both switches below; its Value is passed
                // through untouched.
                rB = xtItems[i];

                // The sheet column picks the form column. Column 8 goes to EFrmCol.Col3, column 10
                // to EFrmCol.Col2, and the text columns 3 or 5 go to EFrmCol.Col1 as
                // XTValType.String. Example: Row 15, Col 10 becomes Ziff4_1_1 in Col2. An explicit
                // XTValType.Integer is given for rows 3, 6 and 7 in column 8, for row 8 in column
                // 10 and for row 38 in both columns. XTValType.Double is given for row 55. Other
                // cells use the five-argument constructor. Unlisted rows or columns yield new
                // XTFrmData() instead of being skipped.
                XTFrmData wData = rB.Row switch
                {
                    // Spalte 1-3
                    3 => rB.Col switch                                  // from .608 to .810
                    {
                        8 => new XTFrmData(fDatZHL, 0, (EFrm_ZHL_HSE.Anteil_ANr_3200_606608), EFrmCol.Col3, rB.Value, XTValType.Integer),   // HSE 1.3, Anteil an Dr. 3200 - .5
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Anteil_ANr_3200_606608, EFrmCol.Col2, rB.Value), // .810
                        _ => new XTFrmData(),
                    },
                    5 => rB.Col switch                                  // from .508 to .710
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Anteil_ANr_3200_500510_608, EFrmCol.Col3, rB.Value),   // HSE 1.3, Anteil an Dr. 3200 - .5
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Anteil_ANr_3200_500510_608, EFrmCol.Col2, rB.Value), // .810
                        _ => new XTFrmData(),
                    },
                    6 => rB.Col switch
                    {
                        5 => new XTFrmData(fDatZHL, 0, (EFrm_ZHL_HSE.alte_Deklartion_Anteil_ANr), EFrmCol.Col1, rB.Value, XTValType.String),   // HSE 5.1.1, Anteil an Dr. 3200
                        8 => new XTFrmData(fDatZHL, 0, (EFrm_ZHL_HSE.alte_Deklaration_ANr_3200_656), EFrmCol.Col3, rB.Value, XTValType.Integer), // .656 HSE 5.1.2
                        10 => new XTFrmData(fDatZHL, 0, (EFrm_ZHL_HSE.alte_Deklaration_ANr_3200_656), EFrmCol.Col2, rB.Value), //.656 HSE 5.1.2
                        _ => new XTFrmData(),
                    },
                    7 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, (EFrm_ZHL_HSE.Verlustanteil), EFrmCol.Col3, rB.Value, XTValType.Integer),           // Verlustanteil
                        10 => new XTFrmData(fDatZHL, 0, (EFrm_ZHL_HSE.Verlustanteil), EFrmCol.Col2, rB.Value),          // .810
                        _ => new XTFrmData(),
                    },
                    8 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_1, EFrmCol.Col3, rB.Value),                  // HS 2.1.1, .356
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_1, EFrmCol.Col2, rB.Value, XTValType.Integer),  // HS 2.1.1, .356
                        _ => new XTFrmData(),
                    },
                    10 => rB.Col switch
                    {
                        3 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_4_Text, EFrmCol.Col1, rB.Value, XTValType.String),              // HS 2.1.4, Einlagen/Reserven, .610 Text
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_4, EFrmCol.Col3, rB.Value),                   // HS 2.1.4, am .358
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_4, EFrmCol.Col2, rB.Value),                   // .814
                        _ => new XTFrmData(),
                    },
                    12 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_4_2, EFrmCol.Col3, rB.Value),                   // HS 2.4.2, Darlehenskoepfe zum aufgeschonienen Ertrag, .360
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_4_2, EFrmCol.Col2, rB.Value),                   // .816
                        _ => new XTFrmData(),
                    },
                    15 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff4_1_1, EFrmCol.Col3, rB.Value),                   // HS 4.1.1, Betriebliche Aufwendungen, .362
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff4_1_1, EFrmCol.Col2, rB.Value),                   // .818
                        _ => new XTFrmData(),
                    },
                    16 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_8, EFrmCol.Col3, rB.Value),                  // HS 2.1.8, .366
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_8, EFrmCol.Col2, rB.Value),                   // .822
                        _ => new XTFrmData(),
                    },
                    17 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff4_1_2, EFrmCol.Col3, rB.Value),                   // HS 4.1.2, sonstige steuerfreie Betriebserträge, .368
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff4_1_2, EFrmCol.Col2, rB.Value),                   // .824
                        _ => new XTFrmData(),
                    },
                    19 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Total_EL_IV, EFrmCol.Col3, rB.Value),                  // HS Total EL IV, .370
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Total_EL_IV, EFrmCol.Col2, rB.Value),                 // .826
                        _ => new XTFrmData(),
                    },
                    21 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Total_EL_I_II_IV, EFrmCol.Col3, rB.Value),               // HS Total EL I bis EL IV, fUC .372
                        _ => new XTFrmData(),
                    },
                    22 => rB.Col switch
                    {
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Total_EL_I_II_IV, EFrmCol.Col2, rB.Value),             //  .828
                        _ => new XTFrmData(),
                    },
                    23 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Beteiligungsertraege_55, EFrmCol.Col3, rB.Value),         // HS Beteil. Ertäge .375
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Beteiligungsertraege_55, EFrmCol.Col2, rB.Value),        // .833
                        _ => new XTFrmData(),
                    },
                    25 => rB.Col switch
                    {
                        5 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff5_1_Text, EFrmCol.Col1, rB.Value, XTValType.String),                 // .510 Text
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff5_1, EFrmCol.Col3, rB.Value),                      // HS 5.1. Bundesbeschluss, .378
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff5_1, EFrmCol.Col2, rB.Value),                     // .835
                        _ => new XTFrmData(),
                    },
                    26 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff5_2, EFrmCol.Col3, rB.Value),                     // HS 5.2., am .380
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff5_2, EFrmCol.Col2, rB.Value),                    // .836
                        _ => new XTFrmData(),
                    },

                    // Spalte 4
                    30 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, (EFrm_ZHL_HSE.Ziff2_1_1_Reserven), EFrmCol.Col3, rB.Value),        // Pos 4.1.1. LP, .384
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_1_1_Reserven, EFrmCol.Col2, rB.Value),          // .6x0
                        _ => new XTFrmData(),
                    },
                    31 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_4_1_Reserven, EFrmCol.Col3, rB.Value),           // HS 4.2.1, Geschäftsmiete, am .386 Total Reserven
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_4_1_Reserven, EFrmCol.Col2, rB.Value),          // .832
                        _ => new XTFrmData(),
                    },
                    34 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_4_3_Liegenschaft, EFrmCol.Col3, rB.Value),                 // HS 4.2.2, Gewinne von Liegenschaft
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_4_3_Liegenschaft, EFrmCol.Col2, rB.Value),
                        _ => new XTFrmData(),
                    },
                    35 => rB.Col switch
                    {
                        3 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff2_4_3_Liegenschaft_Text, EFrmCol.Col1, rB.Value, XTValType.String),  // Text Liegenschaft
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff4_3_Total_Abzuege, EFrmCol.Col3, rB.Value),         // HS 4.3. Total Abzüge, .392 Total am .393 Pos.EL
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff4_3_Total_Abzuege, EFrmCol.Col2, rB.Value),       // .839
                        _ => new XTFrmData(),
                    },
                    37 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff6_1_Verluste, EFrmCol.Col3, rB.Value),             // HS 6.1 (Verluste), .604
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff6_1_Verluste, EFrmCol.Col2, rB.Value),            // .840
                        _ => new XTFrmData(),
                    },
                    38 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff6_2_Saldo_Verluste, EFrmCol.Col3, rB.Value, XTValType.Integer),                 // HS 6.2 (Saldo 6.1), .616, .840-.800
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff6_2_Saldo_Verluste, EFrmCol.Col2, rB.Value, XTValType.Integer),                 // .840-.800
                        _ => new XTFrmData(),
                    },
                    39 => rB.Col switch
                    {
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff6_2_Saldo_Verluste_ANr, EFrmCol.Col2, rB.Value),           // HS 6.2 Anteil aus Raff. Ertag, .841
                        _ => new XTFrmData(),
                    },

                    // Spalte 5
                    45 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff8_steuerbare_Einkuenfte_ANr, EFrmCol.Col3, rB.Value),               // HS 8 (Anteil gemeins. Veranlagung), .410
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Ziff8_steuerbare_Einkuenfte_ANr, EFrmCol.Col2, rB.Value),               // .843
                        _ => new XTFrmData(),
                    },
                    53 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Beteiligungsertraege_30, EFrmCol.Col3, rB.Value),                // HS 11.2 Beteiligungsertraege 30%, .412
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Beteiligungsertraege_30, EFrmCol.Col2, rB.Value),               // .844
                        _ => new XTFrmData(),
                    },
                    55 => rB.Col switch
                    {
                        8 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Rentenanteile, EFrmCol.Col3, rB.Value, XTValType.Double),                      // HS 13, Rentenanteile, .414
                        10 => new XTFrmData(fDatZHL, 0, EFrm_ZHL_HSE.Rentenanteile, EFrmCol.Col2, rB.Value, XTValType.Double),                     // .845
                        _ => new XTFrmData(),
                    },
                    _ => new XTFrmData(),
                };

                // Total_EL_I_II_IV is filled from two different rows: row 21 supplies Col3 and row
                // 22 supplies Col2. Both records must be present for that field to get both
                // columns, and a row 21 cell in column 10 is not mapped.
                fData = wData;
                // One entry is added for every record, default entries for unmatched cells
                // included, so fList.Count equals xtItems.Count when the loop ends.
                fList.Add(fData);

                // msgValue, genehmigt.
                msgLine = rB.Row switch
                {
                    // Spalte 1-3
                    5 => rB.Col switch
                    {
                        6 => $"- (gelöscht) Pos 2.1.1 Aufrechn. Abschreib., Text > {rB.Value}",
                        _ => null,
                    },
                    8 => rB.Col switch
                    {
                        3 => $"- (gelöscht) Pos 2.1.4 Einlagen Reserven, Text > {rB.Value}",
                        _ => null,
                    },
                    16 => rB.Col switch
                    {
                        3 => $"- (gelöscht) Pos 2.1.8 Zinsen verdeckt. EK, Text > {rB.Value}",
                        _ => null,
                    },
                    25 => rB.Col switch
                    {
                        3 => $"- (gelöscht) Pos 2.2.4 Liquidationsgewinne, Text > {rB.Value}",
                        _ => null,
                    },
                    30 => rB.Col switch
                    {
                        3 => $"- (gelöscht) Pos 4.1.1 Auflösung Reserven, Text > {rB.Value}",
                        _ => null,
                    },
                    37 => rB.Col switch
                    {
                        3 => $"- (gelöscht) Pos 4.2.1 Auflösung Reserven, Text > {rB.Value}",
                        _ => null,
                    },
                    38 => rB.Col switch
                    {
                        3 => $"- (gelöscht) Pos 4.2.2 Kapitaleinlagen, Text > {rB.Value}",
                        _ => null,
                    },
                    39 => rB.Col switch
                    {
                        6 => $"- (gelöscht) Pos 4.2.3 Gewinne Liegenschaft > {rB.Value}",
                        _ => null,
                    },
                    41 => rB.Col switch
                    {
                        3 => $"- (gelöscht) Pos 4.3. Total Abzüge, Text > {rB.Value}",
                        _ => null,
                    },
                    45 => rB.Col switch
                    {
                        5 => $"- (gelöscht) Pos 6. Vorjahresverluste, Text > {rB.Value}",
                        _ => null,
                    },
                    _ => null,
                };

                // Called for every record, including those where msgLine is null. The message
                // switch covers a separate set of cells, each marked "(gelöscht)" with the raw
                // value appended. Row 41 appears only there. Where a row appears in both switches,
                // the columns differ. Row 25 Col 5 becomes Ziff5_1_Text, while Row 25 Col 3 only
                // produces a message. Row 39 Col 6 gives a message, while Row 39 Col 10 gives a
                // form entry. So no shown Row and Col pair yields both a mapped field and a
                // message.
                AddMsgValue(func, msgLine);
            }
            // Runs only after the loop completes. If any record throws partway through, this call
            // is never reached, while messages for the records before it have already gone to
            // AddMsgValue.
            AddFrmList(fList);
        }
    }
}
