/*
 * Sets up a property-cost line. From tax year 2020 on, a calculated column holds the share of a
 * value left after a percentage and feeds the deduction column's sum. The line also creates its
 * column cells up front and builds a task-list label from the current estate and the line's
 * columns.
 */
using IxmeFen.TaxDefines;
using System;
using IxmeFen.Value;
namespace IxmeFen.WpfTax
{
    public class TLine_CHN_ESTcost : TblLine
    {
        //=== [initialization] ========================================================
        public override void InitLineFunc()
        {
            TaxData taxData = Calc.TaxData;
            int taxYear = taxData.TaxYear;
            PrsDict prs = taxData.Prs;

            ITaxCell vcInvoice = GetColValCell(ECol_CHN_ESTcost.Invoice);
            ITaxCell vcPercent = GetColValCell(ECol_CHN_ESTcost.Percent);
            ITaxCell vcDeduct = GetColValCell(ECol_CHN_ESTcost.Deduct);
            ITaxCell vcCalc = GetColValCell(ECol_CHN_ESTcost.ValNetCalc);

            //--- custom init -------------------
            vcPercent.SetValFmt(ETaxValString.Dec0_00);

            //----------------------------------
            if (taxYear > 2019)
            {
                // Only years after 2019 get this calculation; earlier years leave the calc cell
                // without a function and the deduct column without this reference.
                vcCalc.SetDescription("Anteil Kosten");
                vcCalc.SetCalcFunc(false, CalcCostDeduct).UseCells(vcInvoice, vcPercent);
                // The deduction column sums the calculated share, so it follows every result of
                // CalcCostDeduct.
                vcDeduct.AddRefSum(true, vcCalc);
            }
        }
        public override void InitLineCells()
        {
            // Requests a cell for every column key with the flag set, then requests the deduct
            // value cell on its own.
            foreach (int key in Calc.ListColKeys)
                GetColCell(key, true);
            GetColValCell(ECol_CHN_ESTcost.Deduct);
        }

        /// <summary>
        /// Returns the value minus its percentage, rounded by the tax year's rule: value 1000 with
        /// percent 25 gives 1000 * 75 * 0.01 = 750. A value of zero or less gives zero, and a
        /// percent of zero or less passes the value through unchanged.
        /// </summary>
        public static ValInt32 CalcCostDeduct(
            ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;

            int taxYear = calcCells[0].TaxYear;
            int invoice = calcCells[0].Int32Val;
            int value = calcCells[1].Int32Val;
            decimal percent = calcCells[2].DecimalVal;
            int deduct = invoice;
            if (value > 0)
            {
                if (percent > 0)
                {
                    percent = 100 - percent;
                    deduct = (int)TaxHelper.RoundHalf(value * percent * (decimal)0.01, taxYear);
                    // In 2020, if the share differs from a positive first-cell amount that was not
                    // typed in and the data is not ready, that amount is pinned as a manual entry
                    // and zero is returned.
                    if (taxYear == 2020 && deduct != invoice && invoice > 0
                        && !calcCells[0].IsManualEntry && !calcCells[0].TaxData.IsReady)
                    {
                        calcCells[0].InitValue(0);
                        calcCells[0].IsManualEntry = true;
                        calcCells[0].SetObjVal(invoice);
                    }
                    else
                    {
                        result = (ValInt32)deduct;
                    }
                }
                else
                {
                    result = (ValInt32)value;
                }
            }
            return result;
        }

        public override string[] GetTaskItemInfo(ITaxCell taxCell)
        {
            string[] retInfo = new string[2];

            // Without a current estate, both entries stay null.
            var est = Calc.TaxData.CurrentEstate;
            if (est != null)
            {
                string[] estinfo = est.GetTaskItemInfo(null);
                retInfo[0] = estinfo[0];

                string endStr = GetColCell(ECol_CHN_ESTcost.Type, false)?.StringVal;
                string prsStr = GetColCell(ECol_CHN_ESTcost.Recipient, false)?.StringVal;
                // Null column strings concatenate as empty, and Trim drops the space left by a
                // missing part.
                string str = (endStr + " " + prsStr).Trim();
                retInfo[1] = ("[Kosten] " + str).Trim();
            }
            return retInfo;
        }
    }
}
