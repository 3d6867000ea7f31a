/*
 * Builds the display text for a deduction-detail row from its Type and Name cells.
 */
using IxmeFen.Value;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// 扣除額明細
    /// </summary>
    public class TLine_CHN_DBT : TblLine
    {
        public override string[] GetTaskItemInfo(ITaxCell taxCell)
        {
            // Only index 0 is filled, and index 1 stays null.
            string[] result = new string[2];

            ITaxCell tCellType = GetColCell(TaxDefines.ECol_CHN_DBT.Type, false);
            ITaxCell tCellName = GetColCell(TaxDefines.ECol_CHN_DBT.Name, false);

            string sType = tCellType?.StringVal;
            string sName = tCellName?.StringVal;

            // A missing cell gives null, which concatenates as empty. Type "A" with no Name gives
            // "A " and trims to "A", and with both missing the result is "".
            result[0] = ((sType + " " + sName).Trim());

            return result;
        }
    }
}
