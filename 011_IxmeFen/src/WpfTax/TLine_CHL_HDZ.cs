/*
 * Builds the running totals for one row of a table and, for two particular rows, links the row's
 * results into fields of a separate form. InitLineFunc sets the formulas and the form links, and
 * ShutLineFunc removes those links for the same rows, so both methods must keep identical row
 * conditions.
 */
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax
{
    public class TLine_CHL_HDZ : TblLine
    {
		public override void InitLineFunc()
		{
			var values = Calc.TaxData.Frm[EDatZHL.SteHDZ].Default;
			var cellPos11 = GetColValCell(ECol_CHL_HDZ.Pos11);
			var cellPos12 = GetColValCell(ECol_CHL_HDZ.Pos12);
			var cellTot1 = GetColValCell(ECol_CHL_HDZ.Tot1);

			var cellPos21 = GetColValCell(ECol_CHL_HDZ.Pos21);
			var cellPos22 = GetColValCell(ECol_CHL_HDZ.Pos22);
			var cellPos23 = GetColValCell(ECol_CHL_HDZ.Pos23);
			var cellPos24 = GetColValCell(ECol_CHL_HDZ.Pos24);
			var cellPos25 = GetColValCell(ECol_CHL_HDZ.Pos25);
			var cellPos26 = GetColValCell(ECol_CHL_HDZ.Pos26);
			var cellTot2 = GetColValCell(ECol_CHL_HDZ.Tot2);

			var cellPos31 = GetColValCell(ECol_CHL_HDZ.Pos31);
			var cellPos32 = GetColValCell(ECol_CHL_HDZ.Pos32);
			var cellPos33 = GetColValCell(ECol_CHL_HDZ.Pos33);
			var cellPos34 = GetColValCell(ECol_CHL_HDZ.Pos34);
			var cellPos35 = GetColValCell(ECol_CHL_HDZ.Pos35);
			var cellPos36 = GetColValCell(ECol_CHL_HDZ.Pos36);
			var cellPos37 = GetColValCell(ECol_CHL_HDZ.Pos37);
			var cellTot3 = GetColValCell(ECol_CHL_HDZ.Tot3);

			var cellPos41 = GetColValCell(ECol_CHL_HDZ.Pos41);
			var cellPos42 = GetColValCell(ECol_CHL_HDZ.Pos42);
			var cellTot4 = GetColValCell(ECol_CHL_HDZ.Tot4);

			var cellPre1 = GetColValCell(ECol_CHL_HDZ.Pre1);
			var cellPre2 = GetColValCell(ECol_CHL_HDZ.Pre2);
			var cellPre3 = GetColValCell(ECol_CHL_HDZ.Pre3);
			var cellPre4 = GetColValCell(ECol_CHL_HDZ.Pre4);
			var cellPre5 = GetColValCell(ECol_CHL_HDZ.Pre5);
			var cellPre6 = GetColValCell(ECol_CHL_HDZ.Pre6);
			var cellPre7 = GetColValCell(ECol_CHL_HDZ.Pre7);
			var cellPreTot = GetColValCell(ECol_CHL_HDZ.PreTot);

			// Tot1 is Pos11 less Pos12, and each later total starts from the one before. Pos11
			// 1000 and Pos12 200 give Tot1 800, and Pos21 to Pos26 of 50 each then give Tot2 1100.
			cellTot1.AddTotSum(cellPos11);
			cellTot1.SubTotSum(cellPos12);

			cellTot2.AddTotSum(cellTot1, cellPos21, cellPos22, cellPos23, cellPos24, cellPos25, cellPos26);

			// Tot3 subtracts the seven Pos3x cells from Tot2, and Tot4 subtracts Pos41 and Pos42
			// from Tot3. With Tot2 1100, Pos3x summing 100 and Pos4x summing 50, that gives Tot3
			// 1000 and Tot4 950.
			cellTot3.AddTotSum(cellTot2);
			cellTot3.SubTotSum(cellPos31, cellPos32, cellPos33, cellPos34, cellPos35, cellPos36, cellPos37);

			cellTot4.AddTotSum(cellTot3);
			cellTot4.SubTotSum(cellPos41, cellPos42);

			// The Pre total is separate from the Tot chain and is never linked into the form.
			cellPreTot.AddTotSum(cellPre1, cellPre2, cellPre3, cellPre4, cellPre5, cellPre6, cellPre7);

			// Only rows 0 and 2 publish Tot3 and Tot4, each into its own pair of form fields; any
			// other row computes only locally.
			if (TblRow == 0)
			{
				values.Itm[EFrm_CHL_HDZ.BrtTotA].CCol.SetRefVal(false, cellTot3);
				values.Itm[EFrm_CHL_HDZ.NetTotA].CCol.SetRefVal(false, cellTot4);
			}
			if (TblRow == 2) {
				values.Itm[EFrm_CHL_HDZ.BrtTotCH].CCol.SetRefVal(false, cellTot3);
				values.Itm[EFrm_CHL_HDZ.NetTotCH].CCol.SetRefVal(false, cellTot4);
			}
		}

		public override void ShutLineFunc()
		{
			var values = Calc.TaxData.Frm[EDatZHL.SteHDZ].Default;
			// Clears only the links that InitLineFunc set for the same row. A new row branch there
			// needs a matching branch here.
			if (TblRow == 0)
			{
				values.Itm[EFrm_CHL_HDZ.BrtTotA].CCol.ClearCalcRefs(true, true, true);
				values.Itm[EFrm_CHL_HDZ.NetTotA].CCol.ClearCalcRefs(true, true, true);
			}
			if (TblRow == 2)
			{
				values.Itm[EFrm_CHL_HDZ.BrtTotCH].CCol.ClearCalcRefs(true, true, true);
				values.Itm[EFrm_CHL_HDZ.NetTotCH].CCol.ClearCalcRefs(true, true, true);
			}
		}

		protected override void EnterLineEdit() {
			base.EnterLineEdit();
		}
		protected override void ExitLineEdit() {
			base.ExitLineEdit();
		}

		public override void InitLine() {
			base.InitLine();
		}

		public override void ShutLine() {
			base.ShutLine();
		}

		public override void EmptyLine() {
			base.EmptyLine();
		}
	}
}
