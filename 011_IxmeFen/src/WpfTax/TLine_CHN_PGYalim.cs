/*
 * Builds the two task-item strings for an alimony line. The first string is copied from the
 * current person's own task info. The second is a fixed notice that the alimony entry is missing.
 */
using System;
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Partenerschaft, Konkubinat und/ oder Kind: Alimente
    /// </summary>
    public class TLine_CHN_PGYalim : TblLine
    {
        public override string[] GetTaskItemInfo(ITaxCell taxCell)
        {
            var result = new string[2];

            var chnPGY = Calc.TaxData.CurrentPerson;
            // Without a current person, both entries of the returned array stay null.
            if (chnPGY is not null)
            {
                var taskItemInfoPrs = chnPGY.GetTaskItemInfo(null);
                result[0] = taskItemInfoPrs[0];
                result[1] = "[Alimente] Angabe fehlt.".Trim();
            }

            return result;
        }
    }
}
