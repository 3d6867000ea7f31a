/*
 * Distributes imported cells, each addressed by Row and Col, into four outputs in a single pass
 * over the list: rounded integers on the class's Ali_HFA* and Val_HFA* members, virtual table
 * entries, form entries for the zhn_HFA form, and message texts under one fixed category. In the
 * form mapping, column 13 goes to Col01 and column 14 to Col02 of a form item. Columns 16 to 18 go
 * to Late16 to Late18 of the item picked by the row. Value members and messages are written as
 * each cell is read. Table and form entries are collected in local lists and handed over once
 * after the loop, tables first. Because the Val_HFA* members are set by plain assignment, a later
 * cell with the same address replaces an earlier one.
 */
using System;
using System.Collections.Generic;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation;

public partial class SteXTImport
{
	/// <summary>
	/// xtItems must not be null, since its Count is read before any check. An empty list still
	/// passes empty lists to AddTblList and AddFrmList. Each cell adds one form entry, and a second
	/// one when the late-column branch maps its column. Each cell that passes the 13..17 row check
	/// adds one table entry. Addresses that match nothing add default-constructed entries; they are
	/// not skipped.
	/// </summary>
	void GroupXTNat_HFA(List<XTRecord> xtItems)
	{
		// Every form entry built below uses this one identifier, so all form output targets the
		// same form.
		var zhn = EDatZHN.zhn_HFA;

		XTRecord item;
		// fdat and tdat are reassigned before they are added, so these initial default instances
		// never reach the lists.
		var frmList = new List<XTFrmData>(); XTFrmData fdat = new();
		var tblList = new List<XTTblData>(); XTTblData tdat = new();

		// Fixed category sent with every message text at the end of each pass.
		string catState = "Ste Abzüge";
		// Holds only the current cell's text and is reassigned, possibly to null, on every pass.
		string memText = null;

		// Cells are handled in list order, and that order decides the fallback results for rows 15
		// and 17 below.
		for (int i = 0; i < xtItems.Count; i++)
		{
			#region Items Filter
			// Each cell runs through all four regions below on its own. For example, (9,13) sets
			// Ali_HFAPerson.ValueS and also adds form item f04_IndJa at Col01.
			item = xtItems[i];

			// Filter

			if (item.Row == 9)
			{
				if (item.Col == 13)
				{
					// The same cell is also mapped to form item f04_IndJa in the concordance
					// below.
					Ali_HFAPerson.ValueS = item.Value.ToRndInt();
				}
				if (item.Col == 14)
				{
					Ali_HFAPerson.ValueF = item.Value.ToRndInt();
				}
			}
			else if (item.Row == 11)
			{
				if (item.Col == 13)
				{
					// Row 11 follows row 9's pattern; its cells also reach form item f05_IndCh
					// below.
					Ali_HFAChild.ValueS = item.Value.ToRndInt();
				}
				if (item.Col == 14)
				{
					Ali_HFAChild.ValueF = item.Value.ToRndInt();
				}
			}
			else if (item.Row == 15)
			{
				if (item.Col == 6)
				{
					// Column 6 holds the base value. Because it is a plain assignment, a column-6
					// cell that arrives after the fallback below replaces the value the fallback
					// set.
					Val_HFA260 = item.Value.ToRndInt();
				}
				if (item.Col == 13)
				{
					Val_HFA260S = item.Value.ToRndInt();
				}
				if (item.Col == 14)
				{
					Val_HFA260F = item.Value.ToRndInt();
				}
				// The fallback fills the base value from column 13 or 14 only while it is still 0.
				// Example: (15,13)=500 then (15,14)=300 with no column-6 cell gives
				// Val_HFA260S=500, Val_HFA260=500 and Val_HFA260F=300; the 300 is ignored because
				// the base is already non-zero. If column 13 rounds to 0, column 14 fills the base
				// instead.
				if ((Val_HFA260 == 0) && (item.Col.IsAnyOf(13, 14)))
				{
					Val_HFA260 = item.Value.ToRndInt();
				}
			}
			else if (item.Row == 17)
			{
				if (item.Col == 6)
				{
					// Row 17 repeats row 15's scheme for the 261 members, fallback included.
					Val_HFA261 = item.Value.ToRndInt();
				}
				if (item.Col == 13)
				{
					Val_HFA261S = item.Value.ToRndInt();
				}
				if (item.Col == 14)
				{
					Val_HFA261F = item.Value.ToRndInt();
				}
				// As with row 15, the member is not cleared in this method, so the fallback fires
				// only while it still reads 0.
				if ((Val_HFA261 == 0) && (item.Col.IsAnyOf(13, 14)))
				{
					Val_HFA261 = item.Value.ToRndInt();
				}
			}
			else if (item.Row == 23)
			{
				if (item.Col == 13)
				{
					// Rows 23, 31 and 47 keep only the split values. Their columns 13 and 14 have
					// no Col01 or Col02 form entry, so these members are the only place those two
					// cells land.
					Val_HFA280S = item.Value.ToRndInt();
				}
				if (item.Col == 14)
				{
					Val_HFA280F = item.Value.ToRndInt();
				}
			}
			else if (item.Row == 31)
			{
				if (item.Col == 13)
				{
					Val_HFA284S = item.Value.ToRndInt();
				}
				if (item.Col == 14)
				{
					Val_HFA284F = item.Value.ToRndInt();
				}
			}
			else if (item.Row == 47)
			{
				if (item.Col == 13)
				{
					// Row 47 reaches the form only through the late columns, as item f41_TxS20.
					Val_HFA324S = item.Value.ToRndInt();
				}
				if (item.Col == 14)
				{
					Val_HFA324F = item.Value.ToRndInt();
				}
			}
			#endregion

			// Virtual Tbl Data
			#region Natel Pauschale

			if (item.Row.IsWithin(13, 17))
			{
				// Only two addresses build real table entries, both at view 0, row 0 of
				// tblZHN_F40G as integers: column 5 goes to f16_Lohn and column 13 to f18_NatU.
				// Every other cell that passes the row check, including those on rows 15 and 17,
				// yields a default entry.
				tdat = (item.Row, item.Col) switch
				{
					(13, 5) => new(
						  tbl: ETblZHN.tblZHN_F40G, view: 0, row: 0,// tbl > OBLIG_BEI.HFA.ADLev.S
						  col: ECol_ZHN_ARL.f16_Lohn, cellVal: item.Value, valType: XTValType.Integer,
						  funcType: XTFuncType.None, isManual: false),
					(13, 13) => new(
						  tbl: ETblZHN.tblZHN_F40G, view: 0, row: 0, // tbl > OBLIG_BEI.HFA.ADLev.F
						  col: ECol_ZHN_ARL.f18_NatU, cellVal: item.Value, valType: XTValType.Integer,
						  funcType: XTFuncType.None, isManual: false),
					_ => new()
				};
				// Added whether or not the switch matched, so tblList grows by one for each cell
				// that passes the row check.
				tblList.Add(tdat);
			}
			#endregion

			// Konkordanz Frm

			fdat = (item.Row, item.Col) switch
			{
				(  3, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f01_TxJaU, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co3 Stpfl u
				(  3, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f01_TxJaU, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co3 Stpfl f
				(  5, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f02_ChdJa, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co5 Kind u
				(  5, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f02_ChdJa, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co5 Kind f
				(  7, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f03_GagJa, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co7 Ehega u
				(  7, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f03_GagJa, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co7 Ehega f
				(  9, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f04_IndJa, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co9 nehti u
				(  9, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f04_IndJa, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co9 nehti f
				( 11, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f05_IndCh, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co11 Kind u
				( 11, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f05_IndCh, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co11 Kind f
				( 20, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f12_EduK1, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co20 Ausb u
				( 20, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f12_EduK1, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co20 Ausb f
				( 23,  8) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f16_Bez_A, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.String  ),                                                       // Co23 Beruf Bez
				( 27, 10) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f21_Asset, col: EFrmCol.Col00, cellVal: item.Value, valType: XTValType.Func, funcType: XTFuncType.CostAssets),                         // Co27 Vermögen
				( 27, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f20_JobE1, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co27 Verw u
				( 27, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f20_JobE1, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co27 Verw f
				( 29, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f22_SocEx, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co29 Ersatz u
				( 29, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f22_SocEx, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co29 Ersatz f
				( 33, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f32_TaxP1, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co33 Verpf Pers u
				( 33, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f32_TaxP1, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co33 Verpf Pers f
				( 35, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f33_AliP1, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co35 AlimentPers u
				( 35, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f33_AliP1, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co35 AlimentsPers f
				( 45, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f40_TxS10, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co45 Steuer u
				( 45, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f40_TxS10, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co45 Steuer f
				( 52, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f43_Souce, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co52 Quellensteuer u
				( 52, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f43_Souce, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co52 Quellensteuer f
				( 54, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f44_Tip1xJa, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                     // Co54 Steuer andere Kt u
				( 54, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f44_Tip1xJa, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                     // Co54 Steuer andere Kt f
				( 56, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f45_Tip2xJa, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                     // Co56 Steuer Ausland u
				( 56, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f45_Tip2xJa, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                     // Co56 Steuer Ausland f
				( 60, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f46_Over_F, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                       // Co60 zu wenig f
				( 67, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f48_Under_U, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                      // Co67 zu viel u
				( 69, 13) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f49_EffxxxU, col: EFrmCol.Col01, cellVal: item.Value, valType: XTValType.Integer ),                                                      // Co69 Steuerpfl u
				( 69, 14) => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f49_EffxxxU, col: EFrmCol.Col02, cellVal: item.Value, valType: XTValType.Integer ),                                                      // Co69 Steuerpfl f
				_ => new()
			};
			// Added for every cell, with a default entry for unmatched addresses. In the switch
			// above, (23,8) is the only String entry. (27,10) is the only Func entry, using
			// CostAssets on Col00; the rest are integers on Col01 or Col02.
			frmList.Add(fdat);

			// Konkordanz Frm: //HFA > Spätberechnung via Code 16..18

			if (item.Col.IsWithin(16, 18))
			{
				// The discard arm returns the enum's zero value, which the check below reads as
				// "no late column".
				EFrmCol col = item.Col switch
				{
					16 => EFrmCol.Late16,
					17 => EFrmCol.Late17,
					18 => EFrmCol.Late18, // -3
					_ => 0
				};
				if (col != 0)
				{
					// The row set here differs from the main concordance. Rows 13, 15, 17, 25, 31
					// and 47 reach the form only through this branch. Row 23 maps to f13_Du_Pr
					// here, but to f16_Bez_A for its column-8 text. Example: (17,16) becomes
					// f09_Natxx at Late16, while the main switch gave that cell a default entry.
					fdat = item.Row switch
					{
						  3 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f01_TxJaU, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co3 Stpfl u
						  5 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f02_ChdJa, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co5 Kind u
						  7 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f03_GagJa, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co7 Ehega u
						  9 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f04_IndJa, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co9 nehti u
						 11 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f05_IndCh, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co11 Kind u
						 13 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f06_Jobxx, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co13 Jahr+ u
						 15 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f08_Batex, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co15 Lohn Provis u
						 17 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f09_Natxx, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co17 Natu   u
						 20 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f12_EduK1, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co20 Ausb u
						 23 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f13_Du_Pr, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co23 Doppel u
						 25 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f19_Cap_X, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co25 Netto Ertrag u
						 27 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f20_JobE1, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co27 Verw u
						 29 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f22_SocEx, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co29 Ersatz u
						 31 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f23_Dept2, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co31 Gläubiger u
						 33 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f32_TaxP1, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co33 Verpf Pers u
						 35 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f33_AliP1, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co35 AlimentPers u
						 45 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f40_TxS10, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co45 Steuer u
						 47 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f41_TxS20, col: col, cellVal: item.Value, valType: XTValType.Integer ),           // Co47 Steuer Vmgn u
						 52 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f43_Souce, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co52 Quellensteuer u
						 54 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f44_Tip1xJa, col: col, cellVal: item.Value, valType: XTValType.Integer ),           // Co54 Steuer andere Kt u
						 56 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f45_Tip2xJa, col: col, cellVal: item.Value, valType: XTValType.Integer ),           // Co56 Steuer Ausland u
						 67 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f48_Under_U, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co67 zu viel u
						 69 => new( frm: zhn, view: 0, itm: EFrm_ZHN_HFA.f49_EffxxxU, col: col, cellVal: item.Value, valType: XTValType.Integer ),             // Co69 Steuerpfl u
						 _  => new()
					};
					// A row with no arm still adds a default entry here.
					frmList.Add(fdat);
				}
			}

			#region ZHN Sonderfelder

			// Only these six fixed addresses produce text: a fixed label followed by the cell's
			// value appended as text. Every other cell yields null.
			memText = (item.Row, item.Col) switch
			{
				(25,  8) => "- (gelöscht) Pos 16.2. Berufsorient. Kosten, Text > " + item.Value,                                                                                                          // 20220216, Feld existiert nicht mehr
				(37,  9) => "- (gelöscht) Pos 18. Total der Abzüge, Text > " + item.Value,                                                                                                                // 20220216, Feld existiert nicht mehr
				(43,  6) => "- (gelöscht) Pos 21. Nettoeinkommen, Text > " + item.Value,                                                                                                                  // 20220216, Feld existiert nicht mehr
				(47,  6) => "- (gelöscht) Pos 22.2. Gem. Zuwendungen, Text > " + item.Value,                                                                                                              // 20220216, Feld existiert nicht mehr
				(67,  8) => "- (gelöscht) Pos 26.1. Einkünfte andere Kt, Text > " + item.Value,                                                                                                           // 20220216, Feld existiert nicht mehr
				(69,  7) => "- (gelöscht) Pos 26.2. Einkünfte im Ausland, Text > " + item.Value,                                                                                                          // 20220216, Feld existiert nicht mehr
				_ => null
			};
			// Called on every pass, including passes where memText is null.
			AddMsgValue(catState, memText);
			#endregion
		}

		// Runs once, after every cell has been read, so the value members above are fully set
		// before any table entries are handed over.
		AddTblList(tblList);
		// Form entries are handed over after the table entries; the list holds both concordance
		// and late-column entries, in cell order.
		AddFrmList(frmList);
	}
}
