/*
 * Turns lists of cell records, each with a row, a column and a value, into form entries and table
 * entries for four forms, with one method per form. Each method walks its records once, picks the
 * target field from the row and column, and collects XTFrmData or XTTblData entries in local
 * lists. At the end it hands those lists to AddFrmList and AddTblList. The Formular 110 and
 * household methods first gather values per slot or per line in DictIntOf maps, then build their
 * output after the loop in ascending key order. The building insurance method parses coded cell
 * text into type enumerations and emits table entries only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IxmeFen.List;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    // ###################################################################
    // ##### SteXTImport - Propagations Methoden
    #region  SteXTImport - Propagations Methoden
    public partial class SteXTImport
    {
        // --------------------------------------------------
        // --- Gruppen-Methode 'Formular 110'
        private void GroupXTLeg_H11( List<XTRecord> xtItems )
        {
            // vorbereiten ...
            EDatZHL            retDatTyp = EDatZHL.Data_DatH11;
            // Collects one header entry per record, in record order. The list is handed to
            // AddFrmList at the end.
            List<XTFrmData>    frmData   = new List<XTFrmData>();
            // Every path of the header switch below assigns this, so it always has a value before
            // it is added.
            XTFrmData          itmFrm;
            //
            XTRecord           itmRec    = null;
            // ... Tabellen ...
            ETblZHL            retTblTyp = ETblZHL.Tbl_TblH11;
            // Filled only after the loop, from the slots gathered in curTblDat.
            List<XTTblData>    tblData   = new List<XTTblData>();
            //
            // vorbereiten - Hilfsvariablen
            int                curRow    = -1;
            // Maps a slot number to the values read from that slot's cells. Rows 19 to 25 give no
            // slot outside 0 to 3, so the map holds at most four entries.
            DictIntOf<XT1xxData> curTblDat = new DictIntOf<XT1xxData>();
            // Points at the entry of the slot being filled inside the loop, and later at the slot
            // being written out.
            XT1xxData          curTblItm = null;
            // Holds the slot number of the current record. It is only meaningful for rows 19 to
            // 25.
            int                num         = -1;

            // Durchlauf - berechnen/erstellen
            for ( int itmNum = 0; itmNum < xtItems.Count; itmNum++ ) 
            {
                // The slot check and the header switch below run independently. No header row lies
                // within 19 to 25, so a record never yields both a slot value and a named header
                // field.
                itmRec     = xtItems[itmNum];
                curRow     = -1;
                // Felder einfüllen

                // Durchlauf - Seite 1 = 19 - 25
                if ( itmRec.Row.IsWithin( 19, 25 ) )
                {
                    // Rows 19 to 25 give slots 0 to 3 by integer halving: 19 and 20 go to 0, 21
                    // and 22 to 1, 23 and 24 to 2, and 25 alone to 3. Columns of the same slot
                    // merge into one XT1xxData entry.
                    num = ( itmRec.Row - 19 ) / 2;
                    // The cleaned text, not the raw value, feeds the table conversions below. The
                    // header fields further down take the raw itmRec.Value.
                    string s = CleanText( itmRec.Value );
                    // Blank cells are skipped here, so no table entry is ever created for a slot
                    // whose cells are all empty.
                    if ( s.IsUsed() ) 
                    {
                        // The entry for this slot is created on first use and shared by every
                        // later cell in the same slot, so the order of columns within a slot does
                        // not matter.
                        curTblItm = curTblDat.GetValue( num, () =>
                        {
                            // A fresh entry for each slot. Its fields keep their defaults until a
                            // matching column sets them, and the output step later tests those
                            // defaults.
                            return new XT1xxData();
                        } );

                        // Only columns 8, 12, 13, 15 and 21 are read. A used cell in any other
                        // column has already created the slot entry through GetValue above, so
                        // that slot still gets its type column on output.
                        switch ( itmRec.Col )
                        {
                            case 8:
                            {
                                // Nominal and PrcDividend are kept as doubles, while CapitalPaid
                                // and BrtDividend are rounded to whole numbers.
                                curTblItm.Nominal = s.ToDouble();
                            } break;
                            case 12:
                            {
                                curTblItm.CapitalPaid = s.ToRndInt();
                            } break;
                            case 13:
                            {
                                curTblItm.PrcDividend = s.ToDouble();
                            } break;
                            case 15:
                            {
                                curTblItm.BrtDividend = s.ToRndInt();
                            } break;
                            case 21:
                            {
                                curTblItm.CodeESTV = s.ToInteger();
                            } break;
                        }
                    }
                }
                
                // XT - Kopfdaten
                switch ( itmRec.Row )
                {
                    // Header cells are matched by exact row and column. For example, a record at
                    // row 41, column 15 becomes Frm_Fill10 as a Double.
                    case  3:
                    {
                        switch ( itmRec.Col )
                        {
                            // Header cells are passed on as raw values. The XTValType on each
                            // entry decides how the value is converted later.
                            case 17: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Adrs1,   EFrmCol.Col1, itmRec.Value, XTValType.String, XTFuncType.None ); break;
                            // A row-3 cell in any other column yields the default entry, which is
                            // still added to frmData below.
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 11:
                    {
                        switch ( itmRec.Col )
                        {
                            // Row 11 holds two text fields side by side, in columns 3 and 7.
                            case  3: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Adrs2,   EFrmCol.Col1, itmRec.Value, XTValType.String, XTFuncType.None ); break;
                            case  7: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Adrs3,   EFrmCol.Col1, itmRec.Value, XTValType.String, XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 15:
                    {
                        switch ( itmRec.Col )
                        {
                            // Both date cells of row 15 are passed raw as XTValType.Date, which
                            // leaves parsing to the later conversion.
                            case  8: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Date1,   EFrmCol.Col1, itmRec.Value, XTValType.Date,   XTFuncType.None ); break;
                            case 17: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Date2,   EFrmCol.Col1, itmRec.Value, XTValType.Date,   XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 17:
                    {
                        switch ( itmRec.Col )
                        {
                            // Column 18 and column 22 of row 17 both write Frm_Bool1, one as false
                            // and one as true. If both cells are present, the record read later
                            // wins.
                            case 18: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Bool1,   EFrmCol.Col1, itmRec.Value, XTValType.BoolFalse, XTFuncType.None ); break;
                            case 22: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Bool1,   EFrmCol.Col1, itmRec.Value, XTValType.BoolTrue,  XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 31:
                    {
                        switch ( itmRec.Col )
                        {
                            // Rows 31 and 33 both use column 16, so the row alone decides between
                            // Frm_Fill41 and Frm_Fill42.
                            case 16: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill41,  EFrmCol.Col1, itmRec.Value, XTValType.Double,   XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 33:
                    {
                        switch ( itmRec.Col )
                        {
                            case 16: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill42,  EFrmCol.Col1, itmRec.Value, XTValType.Double,   XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 37:
                    {
                        switch ( itmRec.Col )
                        {
                            // Each of these two row-37 cells is read with BoolTrue into its own
                            // field. This differs from row 17, where two cells share one field.
                            case  6: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill51,  EFrmCol.Col1, itmRec.Value, XTValType.BoolTrue,  XTFuncType.None ); break;
                            case  9: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill52,  EFrmCol.Col1, itmRec.Value, XTValType.BoolTrue,  XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 39:
                    {
                        switch ( itmRec.Col )
                        {
                            // Outside row 15, this is the only cell read as a date.
                            case 11: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill8,   EFrmCol.Col1, itmRec.Value, XTValType.Date,     XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 41:
                    {
                        switch ( itmRec.Col )
                        {
                            // Rows 41, 43 and 45 all read column 9 as an Integer, going to
                            // Frm_Fill9, Frm_FillH1 and Frm_FillH2 in turn.
                            case  9: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill9,   EFrmCol.Col1, itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                            case 15: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill10,  EFrmCol.Col1, itmRec.Value, XTValType.Double,   XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 43:
                    {
                        switch ( itmRec.Col )
                        {
                            case  9: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_FillH1, EFrmCol.Col1, itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 45:
                    {
                        switch ( itmRec.Col )
                        {
                            case  9: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_FillH2, EFrmCol.Col1, itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 47:
                    {
                        switch ( itmRec.Col )
                        {
                            // Row 47 has a single Double field in column 15, the same column that
                            // gives Frm_Fill10 in row 41.
                            case 15: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill13,  EFrmCol.Col1, itmRec.Value, XTValType.Double,   XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 49:
                    {
                        switch ( itmRec.Col )
                        {
                            // Row 49 columns 18 and 22 go to two separate BoolTrue fields, unlike
                            // the shared field in row 17.
                            case 18: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill14,  EFrmCol.Col1, itmRec.Value, XTValType.BoolTrue,  XTFuncType.None ); break;
                            case 22: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_H11.Frm_Fill15,  EFrmCol.Col1, itmRec.Value, XTValType.BoolTrue,  XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    // Rows not listed here, including the slot rows 19 to 25, give a default
                    // entry.
                    default: itmFrm = default; break;
                }
                // This runs once for every record, so frmData also gets the default value for
                // every cell that matches no header field. AddFrmList receives those default
                // entries too.
                frmData.Add( itmFrm );
            }            

            // Table output is built only after all records have been read, because a slot's
            // columns can arrive in any record order.
            if ( curTblDat.Count > 0 )
            {
                // Only slots with at least one used cell are present, so the keys can have gaps,
                // for example only 0 and 2.
                List<int> mapKeys = curTblDat.KeyList;
                // The keys are sorted so that table rows go out in ascending slot order, no matter
                // in which order the slots first appeared.
                mapKeys.Sort();
                // Walks the slots in ascending order. Each slot writes one type entry and up to
                // four value entries.
                for ( int setNum = 0; setNum < mapKeys.Count; setNum++ ) 
                {
                    // The slot number itself becomes the table row, so a missing slot leaves a gap
                    // in the table rows instead of shifting later slots up.
                    curRow    = mapKeys[setNum];
                    // The key comes from KeyList, so the lookup finds an existing entry.
                    curTblItm = curTblDat.GetValue( curRow );

                    // The share type is always set through SetShareType with 2150. When the call
                    // returns true, a notice is logged for the user that the title type was set to
                    // its default.
                    if ( curTblItm.SetShareType( 2150 ) )
                    {
                        // The message is logged once for each slot where SetShareType returns
                        // true, so at most four times per call.
                        AddMsgValue( "Formular 110", "- Art Titel auf 'default' gesetzt" );
                    }

                    // The type column is always written for each slot that was created, even when
                    // every value after it is left out.
                    tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_H11.Col_TypQuote,
                                                EnumExt.ToEnum<EVatH11Type>( curTblItm.ShareType ), 
                                                XTValType.Direct, XTFuncType.None ) );
                    // Value columns are added only when they carry a value. A zero or negative
                    // CapitalPaid or BrtDividend is dropped instead of being written as zero.
                    if ( curTblItm.Nominal.NotNullVal() )
                    {
                        tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_H11.Col_Name,
                                                    curTblItm.Nominal, XTValType.Direct, XTFuncType.None ) );
                    }
                    // A CapitalPaid that was never set, or one that rounds to 0, writes no
                    // Col_VorlVal entry.
                    if ( curTblItm.CapitalPaid > 0 )
                    {
                        tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_H11.Col_VorlVal,
                                                    curTblItm.CapitalPaid, XTValType.Direct, XTFuncType.None ) );
                    }
                    if ( curTblItm.PrcDividend.NotNullVal() )
                    {
                        tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_H11.Col_DivSpz,
                                                    curTblItm.PrcDividend, XTValType.Direct, XTFuncType.None  ) );
                    }
                    if ( curTblItm.BrtDividend > 0 )
                    {
                        tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_H11.Col_Akti,     
                                                    curTblItm.BrtDividend, XTValType.Direct, XTFuncType.None  )  );
                    }
                }
            }

            // Both lists are handed over once, at the end. tblData is empty when no slot was
            // filled, while frmData always holds one entry per record.
            AddTblList( tblData );
            AddFrmList( frmData );
        }

        // --------------------------------------------------
        // --- Gruppen-Methode 'Formular XT-Fenster 3'
        private void GroupXTLeg_FHI( List<XTRecord> xtItems )
        {
            // vorbereiten ...
            EDatZHL            retDatTyp = EDatZHL.Data_DatFHI;
            // One header entry per record, in record order.
            List<XTFrmData>    frmData   = new List<XTFrmData>();
            XTFrmData          itmFrm;
            //
            XTRecord           itmRec    = null;
            // ... Tabellen ...
            ETblZHL            retTblTyp = ETblZHL.Tbl_TblFHI;
            // Gets one entry for each record in column 8 or 10. Entries are built directly inside
            // the loop, with no grouping step.
            List<XTTblData>    tblData   = new List<XTTblData>();
            //
            XTTblData          itmTbl    = default;

            // Durchlauf - berechnen/erstellen
            for ( int itmNum = 0; itmNum < xtItems.Count; itmNum++ ) 
            {
                itmRec     = xtItems[itmNum];
                // The table row is chosen from the column, not the row: the two mapped columns
                // become table rows 0 and 1, and the sheet row then picks the table column.
                int curRow = -1;

                // Durchlauf FHI - nachträglich mapped !!!
                switch ( itmRec.Col )
                {
                    // Example: a record at row 15, column 10 gets table row 1 and column
                    // Col_Wohn2.
                    case 8:  curRow = 0; break;
                    case 10: curRow = 1; break;
                    // Any other column gives -1, and then no table entry is added for the record.
                    default: curRow = -1; break;
                }

                // Within the two mapped columns, a row not listed below still adds a default entry
                // to tblData.
                if ( curRow > -1 )
                {
                    // The listed rows are not contiguous: 13, 15 to 18, 22 to 24, 28, 29 and 37. A
                    // row in between, such as 14, falls to the default.
                    switch ( itmRec.Row )
                    {
                        // Every table value is passed raw as XTValType.Integer. No CleanText step
                        // runs here, unlike in Formular 110.
                        case 13: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Wohn1,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 15: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Wohn2,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 16: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Wohn3,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 17: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Wohn4,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 18: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Wohn5,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 22: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Mehr3,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 23: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Mehr4,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 24: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Mehr5,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 28: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_MehrW6, itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 29: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_StAbzW7, itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        case 37: itmTbl = new XTTblData( retTblTyp, 0, curRow, ECol_CHL_FHI.Col_Miet1,  itmRec.Value, XTValType.Integer,  XTFuncType.None ); break;
                        default: itmTbl = default; break;   
                    }
                    tblData.Add( itmTbl );
                }

                // XT - Kopfdaten
                switch ( itmRec.Row )
                {
                    // Rows 28 and 29 are both table rows and header rows. The header fields use
                    // column 3, which is not a mapped table column, so one record feeds only one
                    // of them.
                    case 28:
                    {
                        switch ( itmRec.Col )
                        {
                            // Both address fields come from column 3 as raw String values.
                            case 3: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_FHI.Frm_Adrs1,   EFrmCol.Col1, itmRec.Value, XTValType.String, XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    case 29:
                    {
                        switch ( itmRec.Col )
                        {
                            case 3: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_FHI.Frm_Adrs2,   EFrmCol.Col1, itmRec.Value, XTValType.String, XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        }
                    } break;
                    default: itmFrm = default; break;
                }
                // As in the other forms, one entry is added for every record, including default
                // ones for unmatched cells.
                frmData.Add( itmFrm );
            }            

            // Neither list is sorted or grouped, so entries go out in record order.
            AddTblList( tblData );
            AddFrmList( frmData );
        }

        // --------------------------------------------------
        // --- Gruppen-Methode 'Formular Gebäudeversicherung'
        private void GroupXTLeg_HVL( List<XTRecord> xtItems )
        {
            // All entries go to the one table Tbl_HvlBauArt, and this method produces no header
            // data.
            ETblZHL            retTblTyp = ETblZHL.Tbl_HvlBauArt;
            XTRecord           itmRec    = null;
            // Unlike the other methods, entries are added only for matched cells, so no default
            // entries appear here.
            List<XTTblData>    tblData   = new List<XTTblData>();
            //
            // 9 bis 24

            int curRow = -1;
            // Shared by the column 7 and column 11 branches. Each branch reassigns it from the
            // current value before reading it, so no text carries over between records.
            string curCheck = null;

            // Durchlauf - berechnen/erstellen
            for ( int itmNum = 0; itmNum < xtItems.Count; itmNum++ ) 
            {
                // Records outside rows 9 to 24 are ignored entirely.
                itmRec     = xtItems[itmNum];
                curRow     = -1;

                // Source rows 9 to 24 map to table rows 0 to 15 by subtracting 9. For example, row
                // 12 becomes table row 3.
                if ( itmRec.Row.IsWithin( 9, 24 ) )
                {
                    curRow = itmRec.Row - 9;
                    // Most columns map to one table column. Columns 7 and 11 hold coded text that
                    // can give several entries for the same table row.
                    switch ( itmRec.Col )
                    {
                        case 2:
                        {
                            // Columns 2, 4, 5, 8, 9 and 14 are passed raw as String, while columns
                            // 10, 12 and 13 are passed raw as Integer.
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_UserOrder, 
                                                        itmRec.Value, XTValType.String, XTFuncType.None ) );
                        } break;
                        case 4:
                        {
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_Titel, 
                                                        itmRec.Value, XTValType.String, XTFuncType.None ) );
                        } break;
                        case 5:
                        {
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_Adresse, 
                                                        itmRec.Value, XTValType.String, XTFuncType.None ) );
                        } break;
                        case 7:
                        {
                            curCheck = itmRec.Value.ToString();
                            // An empty text adds nothing for this cell.
                            if ( curCheck.IsUsed() )
                            {
                                // Records whether a type digit was found, so that the digit is
                                // stripped only in that case.
                                bool chk = false;
                                // The first character gives the building type, 1 to 5. Any other
                                // first character leaves the whole text for the checks below.
                                switch ( curCheck[0] )
                                {
                                    // Example: '4' adds Industrial. The digit must be the very
                                    // first character, so ' 4' with a leading space matches no
                                    // case.
                                    case '1': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypBau, 
                                                                          ETaxLandType.Farming, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                    case '2': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypBau,
                                                                          ETaxLandType.Single, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                    case '3': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypBau,
                                                                          ETaxLandType.Multiple, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                    case '4': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypBau,
                                                                          ETaxLandType.Industrial, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                    case '5': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypBau,
                                                                          ETaxLandType.Others, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                }
                                if ( chk )
                                {
                                    // After a known type digit, one separator ('.', ';' or ':')
                                    // and the spaces around it are removed. For example, "3. Bn"
                                    // becomes "Bn".
                                    curCheck = curCheck.Substring( 1 ).Trim();
                                    // The IsUsed test comes first, so that a text that was only
                                    // the digit, such as '2', is not indexed at position 0 once it
                                    // is empty.
                                    if ( curCheck.IsUsed() && curCheck[0].IsAnyOf( '.', ';', ':' ) )
                                    {
                                        curCheck = curCheck.Substring( 1 ).Trim();
                                    }
                                }
                                
                                // Example traces: 'Bn' alone adds InLaw and is then cleared. '2 Bn
                                // Bg' adds Single, then InLaw and None, and keeps 'Bn Bg' as
                                // Col_TypCheck. 'bn' finds no law code but is cleared by the
                                // case-insensitive match, so it adds nothing.
                                if ( curCheck.IsUsed() )
                                {
                                    // The search for "Bn" and "Bg" is case-sensitive, but the
                                    // exact-match test after it ignores case. Text containing both
                                    // codes adds both law entries.
                                    if ( curCheck.IndexOf( "Bn", 0, StringComparison.InvariantCulture ) > -1 )
                                    {
                                        tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypLaw, 
                                                                    ETaxLandInLaw.InLaw, XTValType.Direct, XTFuncType.None ) );
                                    }
                                    // Only an exact code is cleared. Any longer text is also kept
                                    // in Col_TypCheck, besides the law entry it matched.
                                    if ( curCheck.Equals( "Bn", StringComparison.InvariantCultureIgnoreCase ) ) 
                                    {
                                        // Once cleared, the remaining tests see an empty text and
                                        // add nothing more.
                                        curCheck = string.Empty;
                                    }
                                    if ( curCheck.IndexOf( "Bg", 0, StringComparison.InvariantCulture ) > -1 )
                                    {
                                        tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypLaw,
                                                                    ETaxLandInLaw.None, XTValType.Direct, XTFuncType.None ) );
                                    }
                                    if ( curCheck.Equals( "Bg", StringComparison.InvariantCultureIgnoreCase ) )
                                    {
                                        curCheck = string.Empty;
                                    }
                                    
                                    if ( curCheck.IsUsed() )
                                    {
                                        // Whatever text is left, for example a remark after the
                                        // digit, is stored unchanged as a String.
                                        tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypCheck, 
                                                                    curCheck, XTValType.String, XTFuncType.None ) );
                                    }
                                }
                            }
                        } break;
                        case 8:
                        {
                            // Columns 8 and 9 are both passed as String, so no year or date
                            // parsing happens here.
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypYear, 
                                                        itmRec.Value, XTValType.String, XTFuncType.None ) );
                        } break;
                        case 9:
                        {
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypDate, 
                                                        itmRec.Value, XTValType.String, XTFuncType.None ) );
                        } break;
                        case 10:
                        {
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypFlor,
                                                        itmRec.Value, XTValType.Integer, XTFuncType.None ) );
                        } break;
                        case 11:
                        {
                            // Same shape as column 7: a leading code, an optional separator, then
                            // the remainder.
                            curCheck = itmRec.Value.ToString();
                            if ( curCheck.IsUsed() )
                            {
                                bool chk = false;
                                // The first letter, A to D, gives the rent type. The rest of the
                                // text is read as a number.
                                switch ( curCheck[0] )
                                {
                                    // The match is on the exact upper-case letter. A lower-case
                                    // 'a' adds no rent type and leaves the whole text for the
                                    // number step.
                                    case 'A': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypRent, 
                                                                          ETaxLandRent.ARent, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                    case 'B': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypRent,
                                                                          ETaxLandRent.BSelf, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                    case 'C': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypRent,
                                                                          ETaxLandRent.CBusiness, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                    case 'D': tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypRent,
                                                                          ETaxLandRent.DInLaw, XTValType.Direct, XTFuncType.None ) ); chk = true; break;
                                }
                                if ( chk )
                                {
                                    curCheck = curCheck.Substring( 1 ).Trim();
                                    if ( curCheck.IsUsed() && curCheck[0].IsAnyOf( '.', ';', ':' ) )
                                    {
                                        // After a separator, the rest is cut down to its numeric
                                        // part. For example, "B: 12 m" leaves the number 12.
                                        curCheck = curCheck.Substring( 1 ).TrimToNumberString();
                                    }
                                }
                                
                                if ( curCheck.IsUsed() )
                                {
                                    // The value is truncated toward zero, not rounded, so 12.9
                                    // becomes 12.
                                    tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypOther,
                                                                (int) curCheck.ToDouble(), XTValType.Direct, XTFuncType.None ) );
                                }                               
                            }
                        } break;
                        case 12:
                        {
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypText1,
                                                        itmRec.Value, XTValType.Integer, XTFuncType.None ) );
                        } break;
                        case 13:
                        {
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypText2,
                                                        itmRec.Value, XTValType.Integer, XTFuncType.None ) );
                        } break;
                        case 14:
                        {
                            tblData.Add( new XTTblData( retTblTyp, 0, curRow, ECol_CHL_HVL.Col_TypText3,
                                                        itmRec.Value, XTValType.String, XTFuncType.None ) );
                        } break;
                    }
                }
            }

            // Only table data is handed over. The list is empty when no record in rows 9 to 24 had
            // a matched column.
            AddTblList( tblData );
        }

        // --------------------------------------------------
        // --- Gruppen-Methode 'Formular Haushaltung'
        private void GroupXTLeg_DZ3( List<XTRecord> xtItems )
        {
            // 13 bis 24
            // 26 bis 37
            // 9.4

            EDatZHL      retDatTyp = EDatZHL.Data_DatHDZ;
            XTRecord                  itmRec = null;
            // One header entry per record, followed after the loop by up to two joined text
            // entries.
            List<XTFrmData> frmData = new List<XTFrmData>();
            XTFrmData       itmFrm;
            // Line texts from rows 13 to 24, keyed 0 to 11 by row offset.
            DictIntOf<string> colText1 = new DictIntOf<string>();
            // Line texts from rows 26 to 37, keyed 0 to 11 the same way. Row 25 belongs to neither
            // block.
            DictIntOf<string> colText2 = new DictIntOf<string>();
            // Reassigned from CleanText before each use, so no text carries over between records.
            string curCheck = null;

            // Durchlauf - berechnen/erstellen
            for ( int itmNum = 0; itmNum < xtItems.Count; itmNum++ ) 
            {
                itmRec = xtItems[itmNum];

                // Rows 13 to 24 and rows 26 to 37 each give up to twelve lines of text, keyed from
                // 0. Blank cells are left out, so no empty lines appear.
                if ( itmRec.Row.IsWithin( 13, 24 ) )
                {
                    // Example: a used cell at row 15 is stored under key 2.
                    curCheck = CleanText( itmRec.Value );
                    if ( curCheck.IsUsed() )
                    {
                        // MapValue is called for every used cell in a row range, so several
                        // columns in the same row share one key. The entry for that row then
                        // depends on how MapValue handles a key it already holds.
                        colText1.MapValue( itmRec.Row - 13, curCheck );
                    }
                }
                if ( itmRec.Row.IsWithin( 26, 37 ) )
                {
                    curCheck = CleanText( itmRec.Value );
                    if ( curCheck.IsUsed() )
                    {
                        // Example: a used cell at row 30 goes to key 4 of the second block.
                        colText2.MapValue( itmRec.Row - 26, curCheck );
                    }
                }

                // The header rows 9 and 11 lie outside both text ranges, so header matching is
                // independent of the text blocks.
                switch ( itmRec.Row )
                {
                    case 9: switch ( itmRec.Col )
                        {
                            // Column 4 of row 9 sets Frm_There to true, and column 4 of row 11
                            // sets it to false. If both are present, the record read later wins.
                            case 4: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_HDZ.Frm_There, EFrmCol.Col1, itmRec.Value, XTValType.BoolTrue,  XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        } break;
                    case 11: switch ( itmRec.Col )
                        {
                            case 4: itmFrm = new XTFrmData( retDatTyp, 0, EFrm_CHL_HDZ.Frm_There, EFrmCol.Col1, itmRec.Value, XTValType.BoolFalse, XTFuncType.None ); break;
                            default: itmFrm = default; break;   
                        } break;
                    default: itmFrm = default; break;   
                }
                // One entry per record. Every record except the column-4 cells of rows 9 and 11
                // gives a default entry.
                frmData.Add( itmFrm );
            }            

            // A block with no used cell adds no entry at all, rather than an empty text.
            if ( colText1.Count > 0 )
            {
                List<string>   retQuery = new List<string>();
                // Keys may have gaps, for example 0, 1 and 5. Sorting keeps sheet-row order, and
                // the gaps simply vanish from the joined text.
                List<int>      mapKeys = colText1.KeyList;
                // Keys are sorted so the lines are joined in sheet-row order, one per line, using
                // the platform's newline.
                mapKeys.Sort();
                for ( int setNum = 0; setNum < mapKeys.Count; setNum++ ) 
                {
                    // Each key comes from KeyList, so every lookup finds an entry.
                    retQuery.Add( colText1.GetValue( mapKeys[setNum] ) );
                }
                // These text blocks are added after the per-record entries, so they come last in
                // frmData.
                frmData.Add( new XTFrmData( retDatTyp, 0, EFrm_CHL_HDZ.Frm_Fill1, EFrmCol.Col1,
                                            string.Join( Environment.NewLine, retQuery ),
                                            XTValType.Direct, XTFuncType.None ) );
            }
            // The second block is built the same way. When both blocks exist, it always follows
            // the first in frmData.
            if ( colText2.Count > 0 )
            {
                List<string>   retQuery = new List<string>();
                List<int>      mapKeys = colText2.KeyList;
                mapKeys.Sort();
                for ( int setNum = 0; setNum < mapKeys.Count; setNum++ ) 
                {
                    retQuery.Add( colText2.GetValue( mapKeys[setNum] ) );
                }
                // Example: texts 'x' at key 0 and 'y' at key 3 join to 'x', a newline, then 'y'.
                frmData.Add( new XTFrmData( retDatTyp, 0, EFrm_CHL_HDZ.Frm_Fill2, EFrmCol.Col1,
                                            string.Join( Environment.NewLine, retQuery ),
                                            XTValType.Direct, XTFuncType.None ) );
            }

            // Only form entries are handed over, and this method produces no table data.
            AddFrmList( frmData );
        }
    }
    #endregion
    // ##### SteXTImport - Propagations Methoden
    // ###################################################################
}
