/*
 * Builds a two-entry label for a cost row: the first entry is copied from the current income row's
 * label, and the second is built from this row's type and recipient cells.
 */
using IxmeFen;
using IxmeFen.TaxDefines;
using System;

namespace IxmeFen.WpfTax
{
  public class TLine_CHN_INCcost : TblLine {

    public override string[] GetTaskItemInfo(ITaxCell taxCell)  {
      string[] info = new string[2];

      TLine_CHN_INC incomeRow = Calc.TaxData.CurrentIncome;
      // Without a current income row, both entries stay null but the array is still returned.
      if (incomeRow != null) {
        string[] incomeElem = incomeRow.GetTaskItemInfo(null);
        info[0] = incomeElem[0];

        string type = GetColCell(ECol_CHN_INCcost.Type, false)?.StringVal;
        string recipient = GetColCell(ECol_CHN_INCcost.Recipient, false)?.StringVal;
        string costDesc = (type + " " + recipient).Trim();
        // A missing cell counts as empty here, so with no type and no recipient the description
        // becomes "[Kosten]".
        string description = ("[Kosten] " + costDesc).Trim();
        info[1] = description;
      }
      return info;
    }
  }
}
