/*
 * Maps the cells of one imported sheet, given as XTRecord items with row and column positions,
 * onto person fields, form entries and dependant records. A first pass over the records converts
 * the row 24 birth dates into BirthDateP1 and BirthDateP2. A second pass turns each record into
 * two person items and one form item, and, for the dependant row ranges, fills entries in the four
 * Dict collections keyed by row offset. The two lists are then handed to AddPrsList and
 * AddFrmList. DictChildInh, DictChildOut, DictSuppInh, DictSuppOut and Ali_HFEChild are used with
 * the null-forgiving operator, so they must be set before the call.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public partial class SteXTImport
	{
		private void GroupXTNat_HFP(List<XTRecord> xtItems)
		{
			// Every form item built below is tagged with this form type.
			var frm_art = EDatZHN.P13_Nat_HFP;
			XTRecord? item = null;
			List<XTPrsData> itemsPrs = [];
			XTPrsData itemPrs = default;
			List<XTFrmData> itemsFrm = [];
			XTFrmData itemFrm = default;

			XTPgyData? inhDg = null;
			int idx = 0;
			string? txt = null;

			// Each date is converted with GetYearDate and then ToDateOnly using cDTEFmt, so the
			// second pass stores the converted value with XTValType.Direct instead of the raw cell
			// text.
			for (int i = 0; i < xtItems.Count; ++i)
			{
				item = xtItems[i];
				int row = item.Row;
				int col = item.Col;
				if (row == 24)
				{
					switch (col)
					{
						case 9: BirthDateP1 = (GetYearDate(CleanText(item.Value), true)).ToDateOnly(cDTEFmt); break;
						case 23: BirthDateP2 = (GetYearDate(CleanText(item.Value), true)).ToDateOnly(cDTEFmt); break;
					}
				}
			}


			for (int i = 0; i < xtItems.Count; ++i)
			{
				item = xtItems[i];
				int row = item.Row;
				int col = item.Col;
				switch (row)
				{
					// Column 9 feeds EPrsCol.C2 and column 23 feeds EPrsCol.C3, matching
					// BirthDateP1 and BirthDateP2; single-valued fields use C1.
					case 5 when col == 3: itemPrs = new(EPrsZHN.MoveInDate, EPrsCol.C1, item.Value, XTValType.Date, XTFuncType.None); break;
					case 6 when col == 3: itemPrs = new(EPrsZHN.MoveOutDate, EPrsCol.C1, item.Value, XTValType.Date, XTFuncType.None); break;
					case 24:
						switch (col)
						{
							case 9: itemPrs = new(EPrsZHN.BirthDate, EPrsCol.C2, BirthDateP1, XTValType.Direct, XTFuncType.None); break;
							case 23: itemPrs = new(EPrsZHN.BirthDate, EPrsCol.C3, BirthDateP2, XTValType.Direct, XTFuncType.None); break;
							default: itemPrs = default; break;
						}
						break;
					case 25 when col == 9: itemPrs = new(EPrsZHN.CivilStatus, EPrsCol.C1, item.Value, XTValType.Enum, XTFuncType.None); break;
					case 26:
						switch (col)
						{
							case 9: itemPrs = new(EPrsZHN.Confession, EPrsCol.C2, item.Value, XTValType.Enum, XTFuncType.None); break;
							case 23: itemPrs = new(EPrsZHN.Confession, EPrsCol.C3, item.Value, XTValType.Enum, XTFuncType.None); break;
							default: itemPrs = default; break;
						}
						break;
					case 30:
						switch (col)
						{
							case 9: itemPrs = new(EPrsZHN.Profession, EPrsCol.C2, item.Value, XTValType.String, XTFuncType.None); break;
							case 14: itemPrs = new(EPrsZHN.Employer, EPrsCol.C2, item.Value, XTValType.String, XTFuncType.None); break;
							case 23: itemPrs = new(EPrsZHN.Profession, EPrsCol.C3, item.Value, XTValType.String, XTFuncType.None); break;
							default: itemPrs = default; break;
						}
						break;
					case 32 when col == 26: itemPrs = new(EPrsZHN.CommuneBfs, EPrsCol.C1, item.Value, XTValType.Func, XTFuncType.GetBfs); break;
					default: itemPrs = default; break;
				}
				// An item is added for every record, default when no case matches, so itemsPrs
				// grows by two entries per record and itemsFrm by one.
				itemsPrs.Add(itemPrs);

				switch (row)
				{
					// Both move dates produce a MovedDuringYear item through the NotEmpty
					// function, so one sheet can yield two of them.
					case 5 when col == 3:
					case 6 when col == 3: itemPrs = new(EPrsZHN.MovedDuringYear, EPrsCol.C1, item.Value, XTValType.Func, XTFuncType.NotEmpty); break;
					// The same civil status cell also derives PartnerMarried through the
					// PartnerEhe function.
					case 25 when col == 9: itemPrs = new(EPrsZHN.PartnerMarried, EPrsCol.C1, item.Value, XTValType.Func, XTFuncType.PartnerEhe); break;
					default: itemPrs = default; break;
				}
				itemsPrs.Add(itemPrs);

				switch (row)
				{
					case 27:
						switch (col)
						{
							// The second constructor argument is 0 for column 9 and 1 for column
							// 23.
							case 9: itemFrm = new(frm_art, 0, EFrm_ZHN_HFP.P02, EFrmCol.C1, item.Value, XTValType.String, XTFuncType.None); break;
							case 23: itemFrm = new(frm_art, 1, EFrm_ZHN_HFP.P02, EFrmCol.C1, item.Value, XTValType.String, XTFuncType.None); break;
							default: itemFrm = default; break;
						}
						break;
					case 28:
						switch (col)
						{
							case 9: itemFrm = new(frm_art, 0, EFrm_ZHN_HFP.P03, EFrmCol.C1, item.Value, XTValType.String, XTFuncType.None); break;
							case 23: itemFrm = new(frm_art, 1, EFrm_ZHN_HFP.P03, EFrmCol.C1, item.Value, XTValType.String, XTFuncType.None); break;
							default: itemFrm = default; break;
						}
						break;
					case 29:
						switch (col)
						{
							case 9: itemFrm = new(frm_art, 0, EFrm_ZHN_HFP.P04, EFrmCol.C1, item.Value, XTValType.String, XTFuncType.None); break;
							case 23: itemFrm = new(frm_art, 1, EFrm_ZHN_HFP.P04, EFrmCol.C1, item.Value, XTValType.String, XTFuncType.None); break;
							default: itemFrm = default; break;
						}
						break;
					case 31:
						switch (col)
						{
							// Each person has a pair of cells: for index 0, column 14 is read as
							// BoolTrue and column 17 as BoolFalse; columns 23 and 26 do the same
							// for index 1.
							case 14: itemFrm = new(frm_art, 0, EFrm_ZHN_HFP.P01, EFrmCol.C1, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
							case 17: itemFrm = new(frm_art, 0, EFrm_ZHN_HFP.P01, EFrmCol.C1, item.Value, XTValType.BoolFalse, XTFuncType.None); break;
							case 23: itemFrm = new(frm_art, 1, EFrm_ZHN_HFP.P01, EFrmCol.C1, item.Value, XTValType.BoolTrue, XTFuncType.None); break;
							case 26: itemFrm = new(frm_art, 1, EFrm_ZHN_HFP.P01, EFrmCol.C1, item.Value, XTValType.BoolFalse, XTFuncType.None); break;
							default: itemFrm = default; break;
						}
						break;
					default: itemFrm = default; break;
				}
				itemsFrm.Add(itemFrm);


				if (item.Row.IsWithin(36, 38))
				{
					// The key is the offset from the first row, e.g. row 37 gives idx 1; the
					// factory builds an inhouse child entry when none exists.
					inhDg = DictChildInh!.GetValue(idx = item.Row - 36, () => new XTPgyData(ETaxPgyType.Child, ETaxPgyLocation.Inhouse));
					// Cells whose cleaned text is not used leave the entry unchanged.
					if ((txt = CleanText(item.Value)).IsUsed())
						switch (item.Col)
						{
							case 2: inhDg.FullName = txt; break;
							case 11: inhDg.Birthdate = txt.TrimToNumberString(); break;
							case 14: inhDg.EduPlace = txt; break;
							case 23: inhDg.EduUntil = txt.TrimToNumberString(); break;
							case 29: inhDg.RcvSupport = IsBoolTrue(txt); break;
						}
					// RcvSupport is checked for every cell of the row, so a child is listed once
					// support was set, e.g. row 38 adds the key "e2", and only when it is absent.
					if (inhDg.RcvSupport)
					{
						string? sKey = "e" + idx;
						if (!Ali_HFEChild!.PgyKeys.Contains(sKey))
							Ali_HFEChild.PgyKeys.Add(sKey);
					}
				}
				if (item.Row.IsWithin(41, 42))
				{
					// Outward children start at row 41, so row 41 maps to idx 0.
					inhDg = DictChildOut!.GetValue(idx = item.Row - 41, () => new XTPgyData(ETaxPgyType.Child, ETaxPgyLocation.Outwards));
					if ((txt = CleanText(item.Value)).IsUsed())
						switch (item.Col)
						{
							case 2: inhDg.FullName = txt; break;
							case 11: inhDg.Birthdate = txt.TrimToNumberString(); break;
							case 14: inhDg.Address = txt; break;
							case 23: inhDg.EduPlace = txt; break;
							case 33: inhDg.EduUntil = txt.TrimToNumberString(); break;
						}
				}
				if (item.Row.IsWithin(44, 45))
				{
					inhDg = DictSuppInh!.GetValue(idx = item.Row - 44, () => new XTPgyData(ETaxPgyType.Support, ETaxPgyLocation.Inhouse));
					if ((txt = CleanText(item.Value)).IsUsed())
						switch (item.Col)
						{
							case 2: inhDg.FullName = txt; break;
							case 11: inhDg.Birthyear = txt; break;
							case 14: inhDg.Address = txt; break;
							// The support amount is stored as a rounded integer from ToRndInt.
							case 26: inhDg.ValSupport = txt.ToRndInt(); break;
						}
				}
				if (item.Row.IsWithin(47, 48))
				{
					inhDg = DictSuppOut!.GetValue(idx = item.Row - 47, () => new XTPgyData(ETaxPgyType.Support, ETaxPgyLocation.Outwards));
					if ((txt = CleanText(item.Value)).IsUsed())
						switch (item.Col)
						{
							case 2: inhDg.FullName = txt; break;
							case 11: inhDg.Birthyear = txt; break;
							case 14: inhDg.Address = txt; break;
							case 26: inhDg.ValSupport = txt.ToRndInt(); break;
						}
				}
			}
			// Both lists are passed on only after all records have been processed.
			AddPrsList(itemsPrs);
			AddFrmList(itemsFrm);
		}
	}
}
