/*
 * Wires one row of a rental-income worksheet with two running totals: TotB adds A and B, and TotD
 * adds TotB, C and D. Cells are fetched as locals when the line is set up and never stored in
 * fields.
 */
using IxmeFen;
using IxmeFen.Value;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// 租賃所得試算表(房地全部出租)
    /// </summary>
    public class TLine_CHL_STFN : TblLine
    {
        public override void InitLineFunc()
        {
            ITaxCell tCellA = GetColValCell(TaxDefines.ECol_ZHL_STFN.ValA);
            ITaxCell tCellB = GetColValCell(TaxDefines.ECol_ZHL_STFN.ValB);
            ITaxCell tCellBTot = GetColValCell(TaxDefines.ECol_ZHL_STFN.TotB);
            ITaxCell tCellC = GetColValCell(TaxDefines.ECol_ZHL_STFN.ValC);
            ITaxCell tCellD = GetColValCell(TaxDefines.ECol_ZHL_STFN.ValD);
            ITaxCell tCellDTot = GetColValCell(TaxDefines.ECol_ZHL_STFN.TotD);

            // TotB is wired before TotD because TotD reads it. Example: A 100, B 200, C 50, D 25
            // give TotB 300 and TotD 375.
            tCellBTot.AddTotSum(tCellA, tCellB);
            tCellDTot.AddTotSum(tCellBTot, tCellC, tCellD);
        }

        /// <summary>
        /// There is nothing to release, since InitLineFunc keeps no cell references.
        /// </summary>
        public override void ShutLineFunc()
        {
            // nop
        }
    }
}
