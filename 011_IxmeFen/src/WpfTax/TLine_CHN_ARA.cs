/*
 * Wires a property-transaction row so that ValHold equals ValOrg minus ValTax; for example,
 * 5,000,000 and 300,000 give 4,700,000. The cells are fetched as locals, so shutdown has nothing
 * to release, and the other overrides pass through to TblLine.
 */
using IxmeFen;
using IxmeFen.Value;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// 房屋、土地交易所得
    /// </summary>
    public class TLine_CHN_ARA : TblLine
    {
        public TLine_CHN_ARA()
        {

        }

        public override void InitLineFunc()
        {
            ITaxCell tCellValOrg = GetColValCell(TaxDefines.ECol_CHN_ARA.ValOrg);
            ITaxCell tCellValTax = GetColValCell(TaxDefines.ECol_CHN_ARA.ValTax);
            ITaxCell tCellValHold = GetColValCell(TaxDefines.ECol_CHN_ARA.ValHold);

            // The add must come before the subtract so that ValHold starts from ValOrg and then
            // has ValTax taken off.
            tCellValHold.AddTotSum(tCellValOrg);
            tCellValHold.SubTotSum(tCellValTax);
        }

        public override void ShutLineFunc()
        {
            //NoWork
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
            if (IsActive)
                base.EmptyLine();
            else
                base.EmptyLine();
        }
    }
}
