/*
 * Builds one row of a table in which an entry amount is set off against two income streams, and
 * each stream is then reduced step by step to a final amount. InitLineFunc binds each cell to a
 * sum, a product, a division or one of the CalcFunc methods below, reading fields from three forms
 * and the table's own column totals. In every CalcFunc method, calcCells from index 1 onward
 * follow the order given to UseCells, and the current year is read from index 0. The entry cells
 * are bound first because the set-off parts, and the totals after them, depend on them.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;

namespace IxmeFen.WpfTax
{
    public class TLine_CHL_STFB : TblLine
    {
        /// <summary>
        /// Exposes this row's entry date cell. It stays null until InitLineFunc has run.
        /// </summary>
        public ITaxCell CellDteEntry { get; private set; }

		#region TLine_CHL_STFB.Init,Shut()

		public override void InitLineFunc() {
			var taxData = Calc.TaxData;

			var values       = taxData.Frm[EDatZHL.SteSTFB].Default;
			var valuesA      = taxData.Frm[EDatZHL.SteSTFA].Default;
			var valuesD      = taxData.Frm[EDatZHL.SteSTFD].Default;

			var tbl          = taxData.Tbl[ETblZHL.TblSTFB];

			var frmItm257 =    values.Itm[EFrm_ZHL_STFB.Prc257];
			var frmItm210 =    values.Itm[EFrm_ZHL_STFB.Tot210];
			var frmItm230 =    values.Itm[EFrm_ZHL_STFB.Tot230];
			var frmItm233 =    values.Itm[EFrm_ZHL_STFB.Tot233];
			var frmItmBox =    values.Itm[EFrm_ZHL_STFB.BoxProfit];

			// Table-wide column totals, used as denominators so that each row gets its share of
			// them.
			var cell100 =   tbl.Tot[ECol_ZHL_STFB.Val100];
			var cell200 =   tbl.Tot[ECol_ZHL_STFB.Val210];
			var cell247 =   tbl.Tot[ECol_ZHL_STFB.Tot240];

			ITaxCell cellDteEntry = null;
			CellDteEntry = cellDteEntry = GetColValCell(ECol_ZHL_STFB.DteEntry);
			// The cell is shown as a date, while the CalcFunc methods compare its integer value
			// with the tax year.
			cellDteEntry.TaxValFormat = EValFormat.Date;

			var cellValEntry =  GetColValCell(ECol_ZHL_STFB.ValEntry);
			var cellNewEntry =  GetColValCell(ECol_ZHL_STFB.NewEntry);
			var cellOffEntry =  GetColValCell(ECol_ZHL_STFB.OffEntry);
			var cellPrcNexus =  GetColValCell(ECol_ZHL_STFB.PrcNexus);
			var cellValNxsAB =  GetColValCell(ECol_ZHL_STFB.ValNxsAB);
			var cellValNxsD =   GetColValCell(ECol_ZHL_STFB.ValNxsD);
			var cellVal100 =    GetColValCell(ECol_ZHL_STFB.Val100);							// LiTaz3
			var cellVal111 =    GetColValCell(ECol_ZHL_STFB.Val111);
			var cellVal112 =    GetColValCell(ECol_ZHL_STFB.Val112);
			var cellVal113 =    GetColValCell(ECol_ZHL_STFB.Val113);
			var cellVal114 =    GetColValCell(ECol_ZHL_STFB.Val114);
			var cellTot120 =    GetColValCell(ECol_ZHL_STFB.Tot120);
			var cellPrc130 =    GetColValCell(ECol_ZHL_STFB.Prc130);
			var cellTot140 =    GetColValCell(ECol_ZHL_STFB.Tot140);
			var cellVal210 =    GetColValCell(ECol_ZHL_STFB.Val210);								// LiTaz4
			var cellVal231 =    GetColValCell(ECol_ZHL_STFB.Val231);
			var cellVal232 =    GetColValCell(ECol_ZHL_STFB.Val232);
			var cellVal233 =    GetColValCell(ECol_ZHL_STFB.Val233);
			var cellTot240 =    GetColValCell(ECol_ZHL_STFB.Tot240);
			var cellVal251 =    GetColValCell(ECol_ZHL_STFB.Val251);
			var cellVal252 =    GetColValCell(ECol_ZHL_STFB.Val252);
			var cellVal253 =    GetColValCell(ECol_ZHL_STFB.Val253);
			var cellVal254 =    GetColValCell(ECol_ZHL_STFB.Val254);
			var cellTot255 =    GetColValCell(ECol_ZHL_STFB.Tot255);
			var cellVal256 =    GetColValCell(ECol_ZHL_STFB.Val256);
			var cellVal257 =    GetColValCell(ECol_ZHL_STFB.Val257);
			var cellTot260 =    GetColValCell(ECol_ZHL_STFB.Tot260);
			var cellPrc270 =    GetColValCell(ECol_ZHL_STFB.Prc270);
			var cellTot280 =    GetColValCell(ECol_ZHL_STFB.Tot280);
			var cellPrcPatent = GetColValCell(ECol_ZHL_STFB.PrcPatent);
			var cellPrcProduct =GetColValCell(ECol_ZHL_STFB.PrcProduct);
			var cellTotWeight = GetColValCell(ECol_ZHL_STFB.TotWeight);
			var cellSumWeight = GetColValCell(ECol_ZHL_STFB.SumWeight);
			var cellPrcWeight = GetColValCell(ECol_ZHL_STFB.PrcWeight);

			var frmItmA113 =   valuesA.Itm[EFrm_ZHL_STFA.ValB113];
			var frmItmA253 =   valuesA.Itm[EFrm_ZHL_STFA.ValB253];
			var frmItmD111 =   valuesD.Itm[EFrm_ZHL_STFD.ValB111];
			var frmItmD251 =   valuesD.Itm[EFrm_ZHL_STFD.ValB251];

			// ValEntry is bound first because NewEntry and OffEntry read it as their second input.
			cellValEntry.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcValEntry)).UseCells(cellDteEntry, cellValNxsAB, cellValNxsD);
			cellNewEntry.SetCalcFunc(false, new CalcFunc<ValInt32>(CalcNewEntry)).UseCells(cellDteEntry, cellValEntry);
			cellOffEntry.SetCalcFunc(false, new CalcFunc<ValInt32>(CalcOffEntry)).UseCells(cellDteEntry, cellValEntry);

			// The form-level D111 and A113 amounts are spread over the rows by PrcPatent. A D111
			// of 8000 at PrcPatent 25 gives Val111 2000.
			cellVal111.SetMltVal(true, frmItmD111.CCol, cellPrcPatent, 1.0M/100.0M);
			cellVal112.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcOffInherit), 1).UseCells(cellOffEntry, cellVal100, cellTot240);
			cellVal113.SetMltVal(true, frmItmA113.CCol, cellPrcPatent, 1.0M/100.0M);

			// Tot120 is Val100 less Val111 to Val114. Tot140 is Tot120 times the nexus percentage
			// over 100, so Tot120 4000 at 75 gives 3000.
			cellTot120.AddTotSum(cellVal100).SubTotSum(cellVal111, cellVal112, cellVal113, cellVal114);
			cellPrc130.SetRefVal(true, cellPrcNexus);
			cellTot140.SetMltVal(false, cellTot120, cellPrc130, 1.0M/100.0M);	// LiTaz3 * (Prc130/100)
			cellVal231.SetRefVal(true, cellValNxsAB);
			cellVal233.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcVal233)).UseCells(frmItm210.CCol, cellVal210, frmItm233.CCol);

			// The second stream follows the same pattern. Tot240 is Val210 less 231 to 233, Tot255
			// subtracts 251 to 254, Tot260 subtracts 256 and 257, and Tot280 applies the nexus
			// percentage again.
			cellTot240.AddTotSum(cellVal210).SubTotSum(cellVal231, cellVal232, cellVal233);
			cellVal251.SetMltVal(true, frmItmD251.CCol, cellPrcProduct, 1.0M/100.0M);
			cellVal252.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcOffInherit), 2).UseCells(cellOffEntry, cellVal100, cellTot240);
			cellVal253.SetMltVal(true, frmItmA253.CCol, cellPrcProduct, 1.0M/100.0M);

			cellTot255.AddTotSum(cellTot240).SubTotSum(cellVal251, cellVal252, cellVal253, cellVal254);
			// The 0.06 parameter reaches CalcVal256 as calcParams[0].
			cellVal256.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcVal256), 0.06M).UseCells(cellVal231, cellVal232, cellVal233);	// 6.0M/100
			cellVal257.SetMltVal(true, cellVal210, frmItm257.CCol, 1.0M/100.0M);

			cellTot260.AddTotSum(cellTot255).SubTotSum(cellVal256, cellVal257);
			cellPrc270.SetRefVal(true, cellPrcNexus);
			cellTot280.SetMltVal(false, cellTot260, cellPrc270, 1.0M/100.0M);	// LiTaz5 * LaProc270
			cellPrcPatent.SetValFmt(ETaxValString.Dec0_00_Prc, null, null);
			// PrcPatent is this row's Val100 as a share of the table total of Val100, and
			// PrcProduct is the same for Tot240. A row value of 2000 against a total of 8000 gives
			// 25.
			cellPrcPatent.SetDivVal(false, cellVal100, cell100, 100.0M);
			cellPrcProduct.SetValFmt(ETaxValString.Dec0_00_Prc, null, null);
			cellPrcProduct.SetDivVal(false, cellTot240, cell247, 100.0M);
			cellTotWeight.AddTotSum(cell100, cell247);
			cellSumWeight.AddTotSum(cellVal100, cellTot240);
			// PrcWeight combines both streams: the row's Val100 plus Tot240 over the two table
			// totals. 2000 plus 1000 against 8000 plus 4000 gives 25.
			cellPrcWeight.SetDivVal(false, cellSumWeight, cellTotWeight, 100.0M);
		}

		public override void ShutLineFunc() {
		}

		public override void ShutLine() {
			base.ShutLine();
		}
		#endregion

		#region TLine_CHL_STFB.CalcFuncs

		/// <summary>
		/// Returns the third input scaled by the ratio of the second input to the first, truncated
		/// to int. Inputs of 1000, 250 and 400 give a rate of 25 and a result of 100. If any input
		/// is zero or less the result is zero, which also prevents a division by zero.
		/// </summary>
		public ValInt32 CalcVal233(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
			var valVala = ValInt32.Zero;
			var valBoxC = calcCells[1].Int32Val;
			var valTazW = calcCells[2].Int32Val;
			var valTazC = calcCells[3].Int32Val;
			if (valBoxC > 0 && valTazW > 0 && valTazC > 0) {
				var prc260 = (decimal)valTazW * 100 / valBoxC;
				valVala = (ValInt32)(int)(valTazC * prc260 * 0.01M);
			}
			return valVala;
		}

		/// <summary>
		/// Sums Val231 to Val233 and applies the flat rate from calcParams[0], truncating the
		/// result. A sum of 10000 at 0.06 gives 600, and a non-positive sum or rate gives zero.
		/// </summary>
		public ValInt32 CalcVal256(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
			var valTaz = ValInt32.Zero;
			var prcFlat = (decimal)calcParams[0];
			var val231 = calcCells[1].Int32Val;
			var val232 = calcCells[2].Int32Val;
			var val233 = calcCells[3].Int32Val;
			var valTot = val231 + val232 + val233;
			if (valTot > 0 && prcFlat > 0.0M) {
				valTaz = (ValInt32)(int)(valTot * prcFlat);
			}
			return valTaz;
		}

		/// <summary>
		/// Returns ValNxsAB plus ValNxsD only when the entry date cell's integer value equals the
		/// current year. In any other year it returns zero.
		/// </summary>
		public ValInt32 CalcValEntry(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
			var valTot = ValInt32.Zero;
			var curYear = calcCells[0].TaxYear;
			var valEntryYear = calcCells[1].Int32Val;
			var valNxsAB = calcCells[2].Int32Val;
			var valNxsD = calcCells[3].Int32Val;
			if (curYear == valEntryYear) {
				valTot = (ValInt32)(valNxsAB + valNxsD);
			}
			return valTot;
		}

		/// <summary>
		/// Repeats ValEntry in the entry year and gives zero in any other year.
		/// </summary>
		public ValInt32 CalcNewEntry(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
			var valTot = ValInt32.Zero;
			var curYear = calcCells[0].TaxYear;
			var valEntryYear = calcCells[1].Int32Val;
			var valEntry = calcCells[2].Int32Val;
			if (curYear == valEntryYear) {
				valTot = (ValInt32)valEntry;
			}
			return valTot;
		}

		/// <summary>
		/// Gives 20 percent of ValEntry while the entry year lies in the range from four years
		/// before the current year up to the current year, with the bounds decided by IsWithin. A
		/// ValEntry of 5000 gives 1000.
		/// </summary>
		public ValInt32 CalcOffEntry(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
			var valTot = ValInt32.Zero;
			var curYear = calcCells[0].TaxYear;
			var valEntryYear = calcCells[1].Int32Val;
			var valEntry = calcCells[2].Int32Val;
			if (valEntryYear.IsWithin(curYear - 4, curYear)) {
				valTot = (ValInt32)(valEntry * 20 / 100);
			}
			return valTot;
		}

		/// <summary>
		/// Splits OffEntry between the patent stream (Val100) and the product stream (Tot240) in
		/// proportion to their sizes. It returns the part selected by calcParams[0]: 1 for Val112
		/// and 2 for Val252. The patent part is truncated and the product part takes the remainder,
		/// so the two parts always add up to OffEntry; 1001 split by 1 and 2 gives 333 and 668.
		/// </summary>
		public ValInt32 CalcOffInherit(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
			var valOffInherit = ValInt32.Zero;
			var idxPart = (int)calcParams[0] - 1;
			var valOffEntry = calcCells[1].Int32Val;
			var valPatent = calcCells[2].Int32Val;
			var valProduct = calcCells[3].Int32Val;
			// An OffEntry of zero or less gives zero for both parts.
			if (valOffEntry > 0) {
				var valParts = new int[2];
				if (valPatent > 0 && valProduct > 0) {
					var prcPatent = (decimal)valPatent / (valPatent + valProduct);
					valParts[0] = (int)(valOffEntry * prcPatent);
					valParts[1] = valOffEntry - valParts[0];
				} else if (valPatent != 0) {
					valParts[0] = valOffEntry;
				} else if (valProduct != 0) {
					valParts[1] = valOffEntry;
				}
				valOffInherit = (ValInt32)valParts[idxPart];
			}
			return valOffInherit;
		}
		#endregion
	}
}
