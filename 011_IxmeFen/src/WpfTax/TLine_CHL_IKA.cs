/*
 * Builds the formulas for one row of a table of amounts and percentages, then links the row's
 * percentages into form fields chosen by the row index. Each percentage divides a row total by the
 * first total column of that column, scaled by 100. For tax years after 2019 an extra Prc1d column
 * is also wired in. ShutLineFunc clears exactly the links that InitLineFunc made, using the same
 * year test and row branches, so the two methods must change together.
 */
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax
{
    public class TLine_CHL_IKA : TblLine
    {
        public override void InitLineFunc()
        {
            var taxData = Calc.TaxData;
            // The same year test appears in ShutLineFunc. The two must agree, or the Prc1dZH link
            // is cleared without having been set, or is set and never cleared.
            bool useNewColumns = taxData.TaxYear > 2019;

			var values = taxData.Frm[EDatZHL.SteIKA].Default;
			ITaxCell cell1d = null;
			ITaxCell cellPrc1d = null;
			FrmItm frmItm1d = null;
			FrmItm frmItmVal1dZH = null;
			// TotColumns[0] of a column's totals is the denominator for that column's percentages,
			// so each row shows its share of it.
			var tot1a0 = Calc.DictColTots.GetValue(ECol_CHL_IKA.Tot1a, null).TotColumns[0];
			var tot1c0 = Calc.DictColTots.GetValue(ECol_CHL_IKA.Tot1c, null).TotColumns[0];
			if (useNewColumns) {
				var tot1d = Calc.DictColTots.GetValue(ECol_CHL_IKA.Tot1d, null).TotColumns[0];
				frmItm1d = values.Itm[EFrm_CHL_IKA.Tot1d];
				frmItmVal1dZH = values.Itm[EFrm_CHL_IKA.Pos1dZH];
				var frmItmPrc1dZH = values.Itm[EFrm_CHL_IKA.Prc1dZH];
				cell1d = GetColValCell(ECol_CHL_IKA.Tot1d);
				cellPrc1d = GetColValCell(ECol_CHL_IKA.Prc1d);
			}

			var tot3a =     Calc.DictColTots.GetValue(ECol_CHL_IKA.Tot3, null).TotColumns[0];
			var tot4a =     Calc.DictColTots.GetValue(ECol_CHL_IKA.Tot4, null).TotColumns[0];
			var val1a1 =    GetColValCell(ECol_CHL_IKA.Pos1a1);
			var val1a2 =    GetColValCell(ECol_CHL_IKA.Pos1a2);
			var val1a3 =    GetColValCell(ECol_CHL_IKA.Pos1a3);
			var val1a4 =    GetColValCell(ECol_CHL_IKA.Pos1a4);
			var val1a5 =    GetColValCell(ECol_CHL_IKA.Pos1a5);
			var val1a6 =    GetColValCell(ECol_CHL_IKA.Pos1a6);
			var val1a7 =    GetColValCell(ECol_CHL_IKA.Pos1a7);
			var val1a8 =    GetColValCell(ECol_CHL_IKA.Pos1a8);
			var tot1a =     GetColValCell(ECol_CHL_IKA.Tot1a);
			var prc1a =     GetColValCell(ECol_CHL_IKA.Prc1a);
			var val1b1 =    GetColValCell(ECol_CHL_IKA.Pos1b1);
			var val1b2 =    GetColValCell(ECol_CHL_IKA.Pos1b2);
			var val1b3 =    GetColValCell(ECol_CHL_IKA.Pos1b3);
			var val1b4 =    GetColValCell(ECol_CHL_IKA.Pos1b4);
			var val1b5 =    GetColValCell(ECol_CHL_IKA.Pos1b5);
			var tot1b =     GetColValCell(ECol_CHL_IKA.Tot1b);
			var tot1c =     GetColValCell(ECol_CHL_IKA.Tot1c);
			var prc1c =     GetColValCell(ECol_CHL_IKA.Prc1c);
			var val3a =     GetColValCell(ECol_CHL_IKA.Pos3a);
			var val3b =     GetColValCell(ECol_CHL_IKA.Pos3b);
			var val3c =     GetColValCell(ECol_CHL_IKA.Pos3c);
			var val3d =     GetColValCell(ECol_CHL_IKA.Pos3d);
			var tot3 =      GetColValCell(ECol_CHL_IKA.Tot3);
			var prc3 =      GetColValCell(ECol_CHL_IKA.Prc3);
			var tot4 =      GetColValCell(ECol_CHL_IKA.Tot4);
			var prc4 =      GetColValCell(ECol_CHL_IKA.Prc4);

			tot1a.AddTotSum(val1a1, val1a2, val1a3, val1a4, val1a5, val1a6, val1a7, val1a8);
			// A row Tot1a of 300 against a first-column total of 1200 gives Prc1a 25.
			prc1a.SetDivVal(false, tot1a, tot1a0, 100.0M);
			tot1b.AddTotSum(val1b1, val1b2, val1b3, val1b4, val1b5);
			// Tot1c joins both subtotals before its percentage is taken. It also feeds Pos3a
			// below, so section 3 starts from the whole of section 1.
			tot1c.AddTotSum(tot1a, tot1b);
			prc1c.SetDivVal(false, tot1c, tot1c0, 100.0M);

			if (useNewColumns) {		// PrcHXH
				// Row A divides the form's Pos1dZH value, not its own Tot1d cell, while every
				// other row divides its own Tot1d. Both use the form's Tot1d as the denominator.
				if (TblRow == 0/*A*/) {
					cellPrc1d.SetDivVal(true, frmItmVal1dZH.CCol, frmItm1d.CCol, 100.0M);	// =D31/$O$15 => S31/$O$15
				} else {
					cellPrc1d.SetDivVal(false, cell1d, frmItm1d.CCol, 100.0M);			// =D31/$O$15 => T31/$O$15
				}
			}
			val3a.SetRefVal(false, tot1c);
			tot3.AddTotSum(val3a, val3b, val3c, val3d);
			prc3.SetDivVal(false, tot3, tot3a, 100.0M);
			prc4.SetDivVal(false, tot4, tot4a, 100.0M);

			// Row A feeds the ZH fields and rows B and C feed the k1 and k2 fields. Any other row
			// index publishes nothing.
			if (TblRow == 0/*A*/) {
				values.Itm[EFrm_CHL_IKA.Prc1cZH].CCol.SetRefVal(false, prc1c);
				if (useNewColumns) {
					values.Itm[EFrm_CHL_IKA.Prc1dZH].CCol.SetRefVal(false, cellPrc1d);
				}
				values.Itm[EFrm_CHL_IKA.Prc3zh].CCol.SetRefVal(false, prc3);
				values.Itm[EFrm_CHL_IKA.Prc4zh].CCol.SetRefVal(false, prc4);
			} else if (TblRow == 1/*B*/) {
				values.Itm[EFrm_CHL_IKA.Prc3k1].CCol.SetRefVal(false, prc3);
				values.Itm[EFrm_CHL_IKA.Prc4k1].CCol.SetRefVal(false, prc4);
			} else if (TblRow == 2/*C*/) {
				values.Itm[EFrm_CHL_IKA.Prc3k2].CCol.SetRefVal(false, prc3);
				values.Itm[EFrm_CHL_IKA.Prc4k2].CCol.SetRefVal(false, prc4);
			}
		}

		public override void ShutLineFunc() {
			var taxData = Calc.TaxData;
			bool useNewColumns = taxData.TaxYear > 2019;

			var values = taxData.Frm[EDatZHL.SteIKA].Default;
			if (TblRow == 0/*A*/) {
				values.Itm[EFrm_CHL_IKA.Prc1cZH].CCol.ClearCalcRefs(true, true, true);
				if (useNewColumns) {
					values.Itm[EFrm_CHL_IKA.Prc1dZH].CCol.ClearCalcRefs(true, true, true);
				}
				values.Itm[EFrm_CHL_IKA.Prc3zh].CCol.ClearCalcRefs(true, true, true);
				values.Itm[EFrm_CHL_IKA.Prc4zh].CCol.ClearCalcRefs(true, true, true);
			} else if (TblRow == 1/*B*/) {
				values.Itm[EFrm_CHL_IKA.Prc3k1].CCol.ClearCalcRefs(true, true, true);
				values.Itm[EFrm_CHL_IKA.Prc4k1].CCol.ClearCalcRefs(true, true, true);
			} else if (TblRow == 2/*C*/) {
				values.Itm[EFrm_CHL_IKA.Prc3k2].CCol.ClearCalcRefs(true, true, true);
				values.Itm[EFrm_CHL_IKA.Prc4k2].CCol.ClearCalcRefs(true, true, true);
			}
		}

		#region CHL_IKA.InitLine,FinishLine

		public override void EmptyLine() {
		}
		#endregion
	}
}
