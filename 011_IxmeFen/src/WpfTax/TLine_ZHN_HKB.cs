/*
 * Wires the cost totals of an insurance-cost line. Two groups of position cells sum into
 * subtotals, and a clamped net total is their difference. A separate total holds a flat amount
 * chosen by a combo index from per-year constants and prorated for interim periods. The flat-total
 * cell is cached lazily for NotFlatRate. ShutLineFunc clears that cache so that a later lookup
 * fetches the cell again.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Versicherungskosten
    /// </summary>
    public class TLine_ZHN_HKB : TblLine
    {
        /// <summary>
        /// Caches the flat-total cell. It stays null until CellFlatVal first resolves it and is
        /// reset in ShutLineFunc.
        /// </summary>
        private ITaxCell<ValInt32> m_cellFlatVal;

        #region Properties

        public ITaxCell<ValInt32> CellFlatVal
        { get => this.GetColValCell<ValInt32>(ref m_cellFlatVal, ECol_ZHN_HKB.Tot3103); }

        #endregion

        #region Overrides

        public override void InitLineFunc()
        {
            var taxData = Calc.TaxData;
            var taxYear = taxData.TaxYear;
            var prsDict = taxData.Prs;
            var cellFirstName = GetColValCell(ECol_ZHN_HKB.FirstName);
            var cellLastName = GetColValCell(ECol_ZHN_HKB.LastName);
            var cellLocation = GetColValCell(ECol_ZHN_HKB.Location);
            var cellDisability = GetColValCell(ECol_ZHN_HKB.Disability);
            var cell3100 = GetColValCell(ECol_ZHN_HKB.Pos3100);
            var cell3101 = GetColValCell(ECol_ZHN_HKB.Pos3101);
            var cell3102 = GetColValCell(ECol_ZHN_HKB.Pos3102);
            var cell3120a = GetColValCell(ECol_ZHN_HKB.Pos3120a);
            var cell3120b = GetColValCell(ECol_ZHN_HKB.Pos3120b);
            var cell3130 = GetColValCell(ECol_ZHN_HKB.Pos3130);
            var cell3131 = GetColValCell(ECol_ZHN_HKB.Pos3131);
            var cell3132 = GetColValCell(ECol_ZHN_HKB.Pos3132);
            var cell3133 = GetColValCell(ECol_ZHN_HKB.Pos3133);
            var cell3150a = GetColValCell(ECol_ZHN_HKB.Pos3150a);
            var cell3150b = GetColValCell(ECol_ZHN_HKB.Pos3150b);
            var cell3155 = GetColValCell(ECol_ZHN_HKB.Tot3155);
            var cellCmb = GetColValCell(ECol_ZHN_HKB.Cmb3103);
            var cellTot = GetColValCell(ECol_ZHN_HKB.Tot3103);
            var isInterim = prsDict[EPrsZHN.TaxIsInterim].P0Col;
            var cellTaxTime = prsDict[EPrsZHN.TaxTimeDays].P0Col;
            // The array position matches the combo index read in CalcFlatValue. Index 0 yields no
            // flat amount, and indices 1 to 5 take the tax-year constants.
            var fixedValues = new object[] {
                0,                                                     // Keine Angabe bei der Ausbildung
                (int)TaxConstants.GetCommon(ETaxConst.FixDisRateLow, taxYear),        // Geringfügige Behinderung
                (int)TaxConstants.GetCommon(ETaxConst.FixDisRateMid, taxYear),        // Leichte Behinderung
                (int)TaxConstants.GetCommon(ETaxConst.FixDisRateHigh, taxYear),       // Schwere Behinderung
                (int)TaxConstants.GetCommon(ETaxConst.FixDisRateDeaf, taxYear),       // Gehörlose Kinder
                (int)TaxConstants.GetCommon(ETaxConst.FixDisRateKidney, taxYear)      // Dialysepflichtige Kinder
            };
            cell3120a.AddTotSum(cell3100, cell3101, cell3102);
            cell3120b.AddTotSum(cell3120a);
            cell3150a.AddTotSum(cell3130, cell3131, cell3132, cell3133);
            cell3150b.AddTotSum(cell3150a);
            // The net total is bounded below by zero. For example, subtotals of 1000 and 1500 give
            // 0 rather than -500.
            cell3155.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            cell3155.AddTotSum(cell3120a);
            cell3155.SubTotSum(cell3150a);
            // The flat total depends on the combo selection and the interim data, not on the
            // position cells.
            cellTot.SetCalcFunc(false, CalcFlatValue, fixedValues).UseCells(cellCmb, isInterim, cellTaxTime);
        }

        public override void ShutLineFunc()
        {
            // Dropping the cached cell prevents a shut line from keeping a reference that the next
            // CellFlatVal call would otherwise reuse.
            m_cellFlatVal = null;
        }

        protected override void EnterLineEdit()
        {
            base.EnterLineEdit();
        }

        protected override void ExitLineEdit()
        {
            base.ExitLineEdit();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Check if Zurich has no flat rate
        /// </summary>
        public static bool NotFlatRate(ITblLine tblLine)
        {
            // This returns true only for an active line of this type whose flat total is empty.
            // Any other line type yields false.
            return tblLine is TLine_ZHN_HKB lineZHN_HKB && lineZHN_HKB.IsActive &&
                lineZHN_HKB.CellFlatVal.IsEmpty;
        }

        /// <summary>
        /// The cells passed to UseCells start at index 1: combo index, interim flag, then days.
        /// </summary>
        internal static ValInt32 CalcFlatValue(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var result = ValInt32.Zero;
            var flatVal = 0;
            var cmbIndex = calcCells[1].Int32Val;
            var isInterim = calcCells[2].BooleanVal;
            var days = calcCells[3].Int32Val;
            // A combo index beyond the table leaves the result at zero.
            if (calcParams.Length > cmbIndex)
            {
                flatVal = (int)calcParams[cmbIndex];
                // The proration applies only to a positive flat amount and to 1 to 359 days, using
                // integer division over 360. For example, 2400 over 90 days gives 2400*90/360 =
                // 600.
                if (flatVal > 0 && isInterim && days > 0 && days < 360)
                {
                    flatVal = flatVal * days / 360;
                }
                result = (ValInt32)flatVal;
            }
            return result;
        }

        #endregion
    }
}
