/*
 * Merges the receiver and address columns of an insurance or pension line into one formatted
 * receiver value. This happens for active lines before the tax data has loaded, after which the
 * base property setup runs.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Versicherungs-/Rentenabgaben
    /// </summary>
    public class TLine_ZHN_VEA : TblLine
    {
        public override void InitProps()
        {
            if (IsActive && !Calc.TaxData.IsLoaded)
            {
                string receiver = GetColCell(ECol_ZHN_VEA.Receiver)?.StringVal;
                string address = GetColCell(ECol_ZHN_VEA.Address)?.StringVal;
                if (receiver.IsUsed() || address.IsUsed())
                {
                    var firstChar = receiver?.Left(1) ?? string.Empty;
                    // Only the receiver's first character is tested for "=". A null receiver
                    // counts as empty and so is formatted.
                    if (firstChar != "=")
                    {
                        // The receiver fills the address line and the address fills the street, so
                        // that the formatter can combine both into one string.
                        var adrFormatter = new AdrFormatter(ETxAdrFormat.Full) {
                            AdrLine = receiver, AdrStreet = address };
                        var newValue = adrFormatter.GetAdrString();
                        GetColCell(ECol_ZHN_VEA.Receiver, true)?.InitValue(newValue);
                        // The address column is cleared because its content now lives in the
                        // receiver column.
                        GetColCell(ECol_ZHN_VEA.Address)?.InitValue(string.Empty);
                    }
                }
            }
            base.InitProps();
        }
    }
}
