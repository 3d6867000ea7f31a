/*
 * Table line whose InitLineFunc links three value cells, taking their column keys from
 * ECol_CHN_ARA; the other overrides only forward to TblLine.
 */
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TLine_CHL_ARA : TblLine {

        public TLine_CHL_ARA() {
        }

        public override void InitLineFunc() {

            ITaxCell cellORG = GetColValCell(ECol_CHN_ARA.ValOrg);
            ITaxCell cellTAX = GetColValCell(ECol_CHN_ARA.ValTax);
            ITaxCell cellHLD = GetColValCell(ECol_CHN_ARA.ValHold);

            // cellHLD receives cellORG through AddTotSum and cellTAX through SubTotSum, so it
            // depends on both cells.
            cellHLD.AddTotSum(cellORG);
            cellHLD.SubTotSum(cellTAX);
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
            if (IsActive) {
                base.EmptyLine();
            } else {
                base.EmptyLine();
            }
        }
    }
}
