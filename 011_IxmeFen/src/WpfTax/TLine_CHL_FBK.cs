/*
 * Table line type that adds no members and relies wholly on TblLine.
 */
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TLine_CHL_FBK : TblLine {
    }
}
