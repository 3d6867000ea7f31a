/*
 * Table line that links its value cells into one chain in InitLineFunc and offers Forward to carry
 * the net value into the start column. cellIVL and cellINC feed cellSUM, which with cellDEC feeds
 * cellBRT; cellBRT with cellOMD feeds cellNET, and cellOMD with cellBRT feeds the percentage cell
 * cellRSZ. Forward reads the net and percentage cells as they stand, so it relies on those cells
 * already holding current values.
 */
using IxmeFen.Value;

using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TLine_CHL_AAB : TblLine {

        public override void InitLineFunc() {

            ITaxCell cellIVL = GetColValCell(ECol_CHL_AAB.ValStart);
            ITaxCell cellINC = GetColValCell(ECol_CHL_AAB.ValInc);
            ITaxCell cellSUM = GetColValCell(ECol_CHL_AAB.ValSum);
            ITaxCell cellDEC = GetColValCell(ECol_CHL_AAB.ValDec);
            ITaxCell cellBRT = GetColValCell(ECol_CHL_AAB.ValBrt);
            ITaxCell cellOMD = GetColValCell(ECol_CHL_AAB.ValOff);
            ITaxCell cellRSZ = GetColValCell(ECol_CHL_AAB.PrcOff);
            ITaxCell cellNET = GetColValCell(ECol_CHL_AAB.ValNet);

            cellSUM.AddTotSum(cellIVL, cellINC);

            cellBRT.AddTotSum(cellSUM);
            cellBRT.SubTotSum(cellDEC);

            cellNET.AddTotSum(cellBRT);
            cellNET.SubTotSum(cellOMD);

            // The percentage cell takes cellOMD and cellBRT with the factor 100.0m; it is the only
            // link in this chain that uses a factor.
            cellRSZ.SetDivVal(false, cellOMD, cellBRT, 100.0m);
        }
        public override void    ShutLineFunc() {
        }

        // === protected ========================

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

        public void Forward(bool applyOff) {
            ITaxCell cellIVL = GetColValCell(ECol_CHL_AAB.ValStart);
            ITaxCell cellINC = GetColValCell(ECol_CHL_AAB.ValInc);
            ITaxCell cellDEC = GetColValCell(ECol_CHL_AAB.ValDec);
            ITaxCell cellOMD = GetColValCell(ECol_CHL_AAB.ValOff);
            ITaxCell cellPRS = GetColValCell(ECol_CHL_AAB.PrcOff);
            int      valNET = GetColValCell(ECol_CHL_AAB.ValNet).Int32Val;
            double   prcOMD = cellPRS.DoubleVal;
            // The percentage cell is multiplied by net and divided by 100, and the result truncated
            // toward zero by the int cast.
            int      valOMD = (int)(valNET * prcOMD / 100.0);
            // The line restarts from net: the start cell takes it, increase and decrease are
            // cleared, and the off cell is either set from the percentage or cleared when applyOff
            // is false.
            cellIVL.SetTaxVal((ValInt32)valNET);
            cellINC.ClearValue();
            cellDEC.ClearValue();
            if (applyOff) {
                cellOMD.SetTaxVal((ValInt32)valOMD);
            } else {
                cellOMD.ClearValue();
            }
        }
    }
}
