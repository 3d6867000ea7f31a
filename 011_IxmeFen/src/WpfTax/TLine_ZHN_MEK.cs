/*
 * Reformats a single address column into the full address format when the line is set up. This
 * happens only for active lines before the tax data has finished loading, and the base property
 * setup runs afterwards.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Mitteilung mit Wohnsitz/ Aufenthalt in einem amtlich nicht vermessenen Gemeindeteil
    /// </summary>
    public class TLine_ZHN_MEK : TblLine
    {
        public override void InitProps()
        {
            // After loading completes, stored addresses are left untouched.
            if (IsActive && !Calc.TaxData.IsLoaded)
            {
                string address = GetColCell(ECol_ZHN_MEK.Address)?.StringVal;
                if (address.IsUsed())
                {
                    var firstChar = address?.Left(1) ?? string.Empty;
                    // A value starting with "=" bypasses formatting and is kept as entered.
                    if (firstChar != "=")
                    {
                        var adrFormatter = new AdrFormatter(ETxAdrFormat.Full) { AdrLine = address };
                        var newValue = adrFormatter.GetAdrString();
                        // The formatted text is written through InitValue on the cell fetched with
                        // the extra true argument.
                        GetColCell(ECol_ZHN_MEK.Address, true)?.InitValue(newValue);
                    }
                }
            }
            base.InitProps();
        }
    }
}
