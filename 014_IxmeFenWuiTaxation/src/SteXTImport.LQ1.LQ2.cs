/*
 * Maps the cells of two imported questionnaire sheets, each an XTRecord with Row, Col and Value,
 * onto form-field records of type XTFrmData, then passes each sheet's list to AddFrmList. Both
 * methods walk the items in input order. For each item they first adjust a running total kept on
 * the class (Tot_HFA284F or Tot_HFA284S) from selected rows of one column. They then choose the
 * target field by row and then by column. Every input item yields exactly one record, an empty
 * default one when its cell is not mapped. Neither method resets its total, so the totals hold
 * whatever earlier calls added.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;



using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
	public partial class SteXTImport
	{
		/// <summary>
		/// ZHN Erklärung Feststellungserklärung: LQ 1 - Fragebogen Berlin 03.18ff.
		/// </summary>
		void GroupXTNat_LQ1 ( List<XTRecord>  xtItems )
		{
		// Every record built here is tagged EDatZHN.TaxFF, the same tag the LQ2 method uses.
		EDatZHN			edat = EDatZHN.TaxFF;
		XTRecord		item = null;
		// Gets one entry per input item, in input order, and goes to AddFrmList only once, after
		// the loop.
		List<XTFrmData>	xtdata = new List<XTFrmData>();;
		// Every branch of the row switch reassigns this, so the record added to xtdata always
		// comes from the current item and never from this initial instance.
		XTFrmData		xtfrm = new XTFrmData();

			// Source-grid column numbers for this sheet: c_txt and c_dat hold text and date cells,
			// c_val and c_val2 the first and second value column of frame 1, c_bgs and c_wrk the
			// two value columns of frame 2.
			const int	c_txt		= 7;
			const int	c_val		= 8;
			const int	c_val2		= 13;
			const int	c_dat		= 14;
			const int	c_bgs		= 17;
			// Each Opt column sits two to the right of its value column and is read only in the
			// toggle rows 25 and 27.
			const int	c_bgsOpt	= 19;
			const int	c_wrk		= 22;
			const int	c_wrkOpt	= 24;

			// Second constructor argument: 0 for header fields from EFrm_ZHN_HLG, 1 for cells from
			// column c_bgs and 2 for cells from c_wrk, so one ECol_ZHN_HLG position can hold a
			// separate value for each column.
			int		i_hlg = 0;
			int		i_bgs = 1;
			int		i_wrk = 2;

			// Before mapping, each item with a nonzero rounded value in column c_bgs adjusts
			// Tot_HFA284F: rows 31 to 37 and 43 add, rows 38, 42 and 46 subtract, and other rows
			// and column c_wrk leave it as it is. Example: 1000 in row 31 and 200 in row 38, both
			// in column 17, raise the total by 800.
			for ( int i = 0; i < xtItems.Count; i++)
			{	item = xtItems[i];

				// count tranfered costs (net values): CEx 
				if ( item.Value.ToRndInt() != 0	&&		// no empty lines
					item.Col == c_bgs  )
				{	if ( item.Row.IsAnyOf ( 31,32,33,34,35,36,37,43 ))
						Tot_HFA284F += item.Value.ToRndInt();
					else if ( item.Row.IsAnyOf ( 38,42,46 ))
						Tot_HFA284F -= item.Value.ToRndInt();
				}

				// group all values per frame columns 
				switch (item.Row)
				{	// FRAME #1 
					// Frame 1 rows 7 to 19 each take one string from column c_val into consecutive
					// header fields; any other column in these rows gives an empty record.
					case 7:
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld01, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 9:
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld02, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 11:
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld03, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 13:
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld04, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 15:
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld05, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 17:
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld06, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 19:
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld07, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 21:
						// Row 21 holds two dates side by side: c_val goes to Fld09 and c_val2 to
						// Fld10.
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld09, EFrmCol.Col1, item.Value, XTValType.Date, XTFuncType.None);	break;
							case c_val2:	xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld10, EFrmCol.Col1, item.Value, XTValType.Date, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 23:
						// Both columns of row 23 target the same field Fld11, and the function
						// type EToggleVal1 or EToggleVal2 records which column the value came
						// from.
						switch (item.Col)
						{	case c_val:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld11, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal1);	break;
							case c_val2:	xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld11, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal2);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 28:
						// Row 28 reads text from column 7 and a date from column 14, both into
						// header fields.
						switch (item.Col)
						{	case c_txt:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld12, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							case c_dat:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld13, EFrmCol.Col1, item.Value, XTValType.Date, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;

					// FRAME #2 
					case 25:
						// Toggle rows of frame 2: c_bgs and its Opt column share one position,
						// told apart by EToggleVal1 or EToggleVal2, and the c_wrk pair does the
						// same under index 2.
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos01, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal1);	break;
							case c_bgsOpt:	xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos01, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal2);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos01, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal1);	break;
							case c_wrkOpt:	xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos01, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal2);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 27:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos02, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal1);	break;
							case c_bgsOpt:	xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos02, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal2);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos02, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal1);	break;
							case c_wrkOpt:	xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos02, EFrmCol.Col1, item.Value, XTValType.Func, XTFuncType.EToggleVal2);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 31:
						// Rows 31 to 46 carry integer amounts, and each ECol position is stored
						// twice: under index 1 for column c_bgs and under index 2 for column
						// c_wrk. These rows also feed Tot_HFA284F above, but the total takes only
						// column c_bgs.
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos03, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos03, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 32:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos04, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos04, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 33:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos05, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos05, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 34:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos06, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos06, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 35:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos07, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos07, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 36:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos08, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos08, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 37:
						// Row 37 also has a text cell in column c_txt, which goes to header field
						// Fld14 rather than to a frame 2 position.
						switch (item.Col)
						{	case c_txt:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld14, EFrmCol.Col1, item.Value, XTValType.String, XTFuncType.None);	break;
							case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos09, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos09, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 38:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos10, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos10, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 42:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos12, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos12, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 43:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos13, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos13, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 46:
						switch (item.Col)
						{	case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos15, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos15, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;

					// Rows not listed still add an empty record, which keeps xtdata the same
					// length as xtItems.
					default: xtfrm = new XTFrmData ();	break;
				}
				xtdata.Add( xtfrm);		
			}
			
			// Hands over the whole list at once, empty records included, so AddFrmList gets one
			// entry per input item.
			AddFrmList ( xtdata );
		}

		/// <summary>
		/// ZHN Erklärung Feststellungserklärung: LQ2 - Erklärung zur ges./einh. Feststellung Berlin 03.18ff.
		/// </summary>
		void GroupXTNat_LQ2 ( List<XTRecord>  xtItems )
		{
		// Follows the same pattern as the LQ1 method, with this sheet's own column layout and its
		// own running total Tot_HFA284S.
		EDatZHN				edat = EDatZHN.TaxFF;
		XTRecord			item = null;
		List<XTFrmData>		xtdata = new List<XTFrmData>();;
		XTFrmData			xtfrm = new XTFrmData(); ;

			// These column numbers differ from the LQ1 sheet (15 and 18 here against 17 and 22
			// there), so they must match this sheet's grid and not the other one.
			const int	c_bgs	= 15;
			const int	c_wrk	= 18;

			int		i_hlg = 0;
			int		i_bgs = 1;
			int		i_wrk = 2;
			int		i;
			
			// Rows 3 and 5 in column c_bgs add to Tot_HFA284S, rows 4 and 6 subtract, and zero
			// values are skipped. Example: 500, 100, 300 and 50 in rows 3 to 6 give a net change
			// of 500 - 100 + 300 - 50 = 650.
			for (  i = 0;i < xtItems.Count; i++)
			{	item = xtItems[i];
				
				// count tranfered costs (net values): CEx 
				if ( item.Value.ToRndInt() != 0	&&		// no empty lines
					item.Col == c_bgs  )
				{	if ( item.Row.IsAnyOf ( 3, 5))
						Tot_HFA284S += item.Value.ToRndInt();
					else if ( item.Row.IsAnyOf ( 4, 6))
						Tot_HFA284S -= item.Value.ToRndInt();
				}

				// group all values per frame columns 
				switch (item.Row)
				{	// FRAME #1  
					// Rows 3 to 6 store integer amounts per column at positions Pos17 to Pos20,
					// with index 1 for c_bgs and 2 for c_wrk, as in frame 2 of LQ1.
					case 3:
						switch (item.Col)
						{	
							case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos17, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos17, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 4:
						switch (item.Col)
						{	
							case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos18, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos18, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 5:
						switch (item.Col)
						{	
							case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos19, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos19, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 6:
						switch (item.Col)
						{	
							case c_bgs:		xtfrm = new XTFrmData (edat, i_bgs, ECol_ZHN_HLG.Pos20, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_wrk, ECol_ZHN_HLG.Pos20, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					// FRAME #2  
					case 13:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld15, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 14:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld16, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 15:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld17, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 16:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld18, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 17:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld19, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 18:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld20, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 19:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld21, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 20:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld22, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 21:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld23, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 22:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld24, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 23:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld25, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 24:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld26, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					case 25:	xtfrm = item.Col == c_bgs ? new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld27, EFrmCol.Col1, item.Value, XTValType.Integer, XTFuncType.None) : new XTFrmData ();	break;
					// FRAME #3  
					case 41:			
						// Frame 3 keeps both columns under the header index and tells them apart
						// by frame column instead: c_bgs goes to Col2 and c_wrk to Col3 of the
						// same field.
						switch (item.Col)
						{	
							case c_bgs:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld36, EFrmCol.Col2, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld36, EFrmCol.Col3, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					case 44:			
						// Row 44 repeats that layout for Fld38.
						switch (item.Col)
						{	
							case c_bgs:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld38, EFrmCol.Col2, item.Value, XTValType.Integer, XTFuncType.None);	break;
							case c_wrk:		xtfrm = new XTFrmData (edat, i_hlg, EFrm_ZHN_HLG.Fld38, EFrmCol.Col3, item.Value, XTValType.Integer, XTFuncType.None);	break;
							default:		xtfrm = new XTFrmData ();	break;
						}	break;
					// Unlisted rows give an empty record, as in LQ1, so the list length still
					// equals the item count.
					default: xtfrm = new XTFrmData ();	break;
				}
				xtdata.Add( xtfrm);		
			}	
			// By this point Tot_HFA284S already includes every item of the sheet, since the totals
			// are updated inside the loop before this call.
			AddFrmList ( xtdata );
		}
	}
}
