/*
 * Builds the task-list label for a rent line. It takes the current estate's first entry, then
 * "[Ertrag]" followed by the level, space and name columns, with missing parts trimmed away.
 */
using IxmeFen.TaxDefines;
using System;
using IxmeFen.Value;
namespace IxmeFen.WpfTax
{
    public class TLine_CHN_ESTrent : TblLine
    {
        public override string[] GetTaskItemInfo(ITaxCell taxCell)
        {
            string[] retInfo = new string[2];

            // Both entries stay null when no estate is current.
            var est = Calc.TaxData.CurrentEstate;
            if (est != null)
            {
                string[] estinfo = est.GetTaskItemInfo(null);
                retInfo[0] = estinfo[0];

                string levelStr = GetColCell(ECol_CHN_ESTrent.Level, false)?.StringVal;
                string apartStr = GetColCell(ECol_CHN_ESTrent.Space, false)?.StringVal;
                string nameStr = GetColCell(ECol_CHN_ESTrent.Name, false)?.StringVal;
                string str = $"{levelStr} {apartStr} {nameStr}".Trim();
                retInfo[1] = ("[Ertrag] " + str).Trim();
            }
            return retInfo;
        }
    }
}
