/*
 * Builds the two task-item strings for a cost line. The first string comes from the current
 * person. The second is a "[Kosten]" label followed by the recipient cell's text.
 */
using System;
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Partenerschaft, Konkubinat und/ oder Kind: Kosten
    /// </summary>
    public class TLine_CHN_PGYcost : TblLine
    {
        public override string[] GetTaskItemInfo(ITaxCell taxCell)
        {
            var result = new string[2];

            var chnPGY = Calc.TaxData.CurrentPerson;
            if (chnPGY is not null)
            {
                var taskItemInfoPrs = chnPGY.GetTaskItemInfo(null);
                result[0] = taskItemInfoPrs[0];
                // If the recipient cell is absent, the null-conditional gives null and the
                // interpolation yields "[Kosten] ". Trim then removes the trailing space, leaving
                // just the label.
                var recipient = GetColCell(ECol_CHN_PGYsupp.Recipient)?.StringVal;
                result[1] = $"[Kosten] {recipient}".Trim();
            }

            return result;
        }
    }
}
