/*
 * Wires a rental-income row so that ValIncome comes from ValAmount times RentRate times 0.01, with
 * RentRate used as a percent. The rounding argument depends on the tax year, the cells are fetched
 * as locals, and the lifecycle overrides pass through to TblLine.
 */
using IxmeFen;
using IxmeFen.Value;
using System;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// 租賃所得
    /// </summary>
    public class TLine_CHN_ERP : TblLine
    {
        public TLine_CHN_ERP()
        {

        }

        public override void InitLineFunc()
        {
            ITaxCell tCellValAmount = GetColValCell(TaxDefines.ECol_ZHN_ERP.ValAmount);
            ITaxCell tCellRentRate = GetColValCell(TaxDefines.ECol_ZHN_ERP.RentRate);
            ITaxCell tCellValIncome = GetColValCell(TaxDefines.ECol_ZHN_ERP.ValIncome);

            // From 2021 the .NET MidpointRounding.ToZero mode is passed on, while earlier years
            // use SetMltVal's default. Example: 12,345 at rate 43 is 5,308.35, and toward zero
            // that is 5,308. Without a fraction, 10,000 at 43 gives 4,300 either way.
            if (TaxYear > 2020)
                tCellValIncome.SetMltVal(true, tCellValAmount, tCellRentRate, 0.01m, MidpointRounding.ToZero);
            else
                tCellValIncome.SetMltVal(true, tCellValAmount, tCellRentRate, 0.01m);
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
