/*
 * Keeps a running balance row and can carry it into the next period. InitLineFunc wires Sum =
 * Start + Inc, Brt = Sum - Dec, Net = Brt - Off, and PrcOff as Off over Brt times 100. Forward
 * moves Net into Start, clears Inc and Dec, and either fills Off from the stored percentage or
 * clears it. The lifecycle overrides only pass through to TblLine.
 */
using IxmeFen;
using IxmeFen.Value;

namespace IxmeFen.WpfTax
{
    public class TLine_CHN_AAB : TblLine
    {
        public override void InitLineFunc()
        {
            ITaxCell tCellValSt = GetColValCell(TaxDefines.ECol_CHN_AAB.ValStart);
            ITaxCell tCellValInc = GetColValCell(TaxDefines.ECol_CHN_AAB.ValInc);
            ITaxCell tCellValSum = GetColValCell(TaxDefines.ECol_CHN_AAB.ValSum);
            ITaxCell tCellValDec = GetColValCell(TaxDefines.ECol_CHN_AAB.ValDec);
            ITaxCell tCellValBrt = GetColValCell(TaxDefines.ECol_CHN_AAB.ValBrt);
            ITaxCell tCellValOff = GetColValCell(TaxDefines.ECol_CHN_AAB.ValOff);
            ITaxCell tCellPrcOff = GetColValCell(TaxDefines.ECol_CHN_AAB.PrcOff);
            ITaxCell tCellValNet = GetColValCell(TaxDefines.ECol_CHN_AAB.ValNet);

            // Example: Start 1,500, Inc 700, Dec 200 give Sum 2,200 and Brt 2,000. With Off 50,
            // Net is 1,950 and PrcOff is 50 / 2,000 × 100 = 2.5.
            tCellValSum.AddTotSum(tCellValSt, tCellValInc);
            tCellValBrt.AddTotSum(tCellValSum);
            tCellValBrt.SubTotSum(tCellValDec);
            tCellValNet.AddTotSum(tCellValBrt);
            tCellValNet.SubTotSum(tCellValOff);
            tCellPrcOff.SetDivVal(false, tCellValOff, tCellValBrt, 100.0m);
        }

        public override void ShutLineFunc()
        {
            // nop
        }

        protected override void EnterLineEdit()
        {
            base.EnterLineEdit();
        }

        protected override void ExitLineEdit()
        {
            base.ExitLineEdit();
        }

        public override void InitLine()
        {
            base.InitLine();
        }

        public override void ShutLine()
        {
            base.ShutLine();
        }

        public override void EmptyLine()
        {
            base.EmptyLine();
        }

        /// <summary>
        /// Net and PrcOff are both read before any cell is written, so the values used are those
        /// from before Start, Inc, Dec and Off change.
        /// </summary>
        public void Forward(bool applyOff)
        {
            ITaxCell tCellValSt = GetColValCell(TaxDefines.ECol_CHN_AAB.ValStart);
            ITaxCell tCellValInc = GetColValCell(TaxDefines.ECol_CHN_AAB.ValInc);
            ITaxCell tCellValDec = GetColValCell(TaxDefines.ECol_CHN_AAB.ValDec);
            ITaxCell tCellValOff = GetColValCell(TaxDefines.ECol_CHN_AAB.ValOff);
            ITaxCell tCellPrcOff = GetColValCell(TaxDefines.ECol_CHN_AAB.PrcOff);
            ITaxCell tCellValNet = GetColValCell(TaxDefines.ECol_CHN_AAB.ValNet);

            int iValNet = tCellValNet.Int32Val;
            double fPrcOff = tCellPrcOff.DoubleVal;
            // The cast to int drops any fraction toward zero. PrcOff is a percentage, so it is
            // divided by 100. Example: Net 1,000 at 2.5 gives 25.
            int iValOff = (int)(iValNet * fPrcOff / 100.0);

            tCellValSt.SetTaxVal((ValInt32)iValNet);
            tCellValInc.ClearValue();
            tCellValDec.ClearValue();
            // With applyOff false, Off is emptied, so the new period starts with no reduction.
            if (applyOff)
            {
                tCellValOff.SetTaxVal((ValInt32)iValOff);
            }
            else
            {
                tCellValOff.ClearValue();
            }
        }
    }
}
