/*
 * Computes the written-down value of an asset entry from its purchase year and purchase price. The
 * write-off rate is a per-year constant, and the value is reduced pro rata when the tax period is
 * interim. InitLineFunc binds CalcWriteOff to the amount cell together with its input cells. The
 * property value cell then sums the amount, so edits to any input flow through to the value.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Vermögensverzeichnis: Position
    /// </summary>
    public class TLine_CHN_VFZ : TblLine
    {
        public override void InitLineFunc()
        {
            var taxData = Calc.TaxData;
            var taxYear = taxData.TaxYear;
            var prsDict = taxData.Prs;
            var cellAcqYear = GetColValCell(ECol_ZHN_VFZ.BuyYear);
            var cellAcqPrice = GetColValCell(ECol_ZHN_VFZ.BuyValue);
            var cellAmount = GetColValCell(ECol_ZHN_VFZ.ValCalc);
            var cellValue = GetColValCell(ECol_ZHN_VFZ.ValProperty);
            var isInterim = prsDict[EPrsZHN.TaxIsInterim].P0Col;
            var cellTaxTime = prsDict[EPrsZHN.TaxTimeDays].P0Col;
            // The write-off rate is a whole-number percentage for the tax year. The same number
            // feeds both the cell description and the calculation parameter.
            var assetWriteOffPrc = (int)TaxConstants.GetCommon(ETaxConst.AssetWriteOffPrc, taxYear);
            cellAmount.SetDescription($"Motorfahrzeuge {assetWriteOffPrc}% p.a.");
            cellAmount.SetCalcFunc(true, CalcWriteOff, assetWriteOffPrc)
                .UseCells(cellAcqYear, cellAcqPrice, isInterim, cellTaxTime);
            cellValue.AddRefSum(true, cellAmount);
        }

        public override void ShutLineFunc()
        {}

        /// <summary>
        /// The cells given to UseCells are read from index 1 on, in the order they were passed.
        /// Index 0 supplies only the tax year. The result stays zero when the purchase year lies
        /// after the tax year or the price is not positive.
        /// </summary>
        public static ValInt32 CalcWriteOff(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var amount = ValInt32.Zero;
            int acqYear = calcCells[1].Int32Val;
            double acqPrice = calcCells[2].DoubleVal;
            bool isInterim = calcCells[3].BooleanVal;
            int days = calcCells[4].Int32Val;
            int writeOff = (int)calcParams[0];
            double residualValue = (100 - writeOff) * 0.01;
            double residualRaw = residualValue;
            var taxYear = calcCells[0].TaxYear;
            var years = taxYear - acqYear;
            if (taxYear >= acqYear && acqPrice > 0)
            {
                // For an interim period of 1 to 359 days, only the last year's rate is prorated
                // against a 360-day year, using integer division. With a rate of 40 and 180 days,
                // the rate becomes 40*180/360 = 20 and the residual factor becomes 0.8.
                if (isInterim && days > 0 && days < 360 && !residualValue.IsNullVal())
                {
                    writeOff = writeOff * days / 360;
                    residualValue = (100 - writeOff) * 0.01;
                }
                double val = acqPrice;
                // Each full year since purchase applies the unprorated residual factor, and the
                // final multiplication applies the possibly prorated one. Example: price 10000,
                // bought two years back, rate 40, not interim, gives 10000*0.6*0.6*0.6 = 2160. The
                // cast to int truncates the fraction.
                for (int i = 0; i < years; i++) val *= residualRaw;
                val *= residualValue;
                amount = (ValInt32)(int)val;
            }
            return amount;
        }
    }
}
