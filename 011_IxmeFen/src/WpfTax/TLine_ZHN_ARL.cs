/*
 * Sets up a life-insurance pension line. The deduction column is derived as the amount multiplied
 * by a reduced-pension percentage constant for the tax year. The date column is exempted from the
 * tax-year check, and the lifecycle overrides forward to the base line.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Rentenanspruch auf einer anerkannten Leibrente: Lebensversicherung
    /// </summary>
    public class TLine_ZHN_ARL : TblLine
    {
        public override void InitLineFunc()
        {
            var cellDate = GetColValCell(ECol_ZHN_ARL.Date);
            var cellAmount = GetColValCell(ECol_ZHN_ARL.ValAmount);
            var cellDeduct = GetColValCell(ECol_ZHN_ARL.ValDeduct);
            cellDate.SetCheckTaxYear(false);
            var pensionQuota = (decimal)TaxConstants.GetCommon(
                ETaxConst.RedPensionPrc, Calc.TaxData.TaxYear);
            // The deduction follows the amount automatically. Changing the amount recalculates it
            // with the quota fetched once here for the current tax year.
            cellDeduct.SetMltVal(true, cellAmount, pensionQuota);
        }

        public override void ShutLineFunc()
        {}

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
            // Both branches call base.EmptyLine, so the result is the same whether or not the line
            // is active.
            if (IsActive) base.EmptyLine();
            else base.EmptyLine();
        }
    }
}
