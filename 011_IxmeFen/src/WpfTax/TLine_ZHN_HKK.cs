/*
 * Wires the totals of a sickness and accident cost line. Seven positions sum into one subtotal and
 * three into another, and a net position holds their difference. Each subtotal is also mirrored
 * into a second cell.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Krankheits- und Unfallkosten
    /// </summary>
    public class TLine_ZHN_HKK : TblLine
    {
        #region Overrides

        public override void InitLineFunc()
        {
            var cellFirstName = GetColValCell(ECol_ZHN_HKK.FirstName);
            var cellLastName = GetColValCell(ECol_ZHN_HKK.LastName);
            var cellLocation = GetColValCell(ECol_ZHN_HKK.Location);
            var cell300 = GetColValCell(ECol_ZHN_HKK.Pos300);
            var cell301 = GetColValCell(ECol_ZHN_HKK.Pos301);
            var cell302 = GetColValCell(ECol_ZHN_HKK.Pos302);
            var cell303 = GetColValCell(ECol_ZHN_HKK.Pos303);
            var cell304 = GetColValCell(ECol_ZHN_HKK.Pos304);
            var cell305 = GetColValCell(ECol_ZHN_HKK.Pos305);
            var cell307 = GetColValCell(ECol_ZHN_HKK.Pos307);
            var cell308 = GetColValCell(ECol_ZHN_HKK.Pos308);
            var cell311 = GetColValCell(ECol_ZHN_HKK.Pos311);
            var cell312 = GetColValCell(ECol_ZHN_HKK.Pos312);
            var cell314 = GetColValCell(ECol_ZHN_HKK.Pos314);
            var cell315 = GetColValCell(ECol_ZHN_HKK.Pos315);
            var cell317a = GetColValCell(ECol_ZHN_HKK.Pos317a);
            var cell317b = GetColValCell(ECol_ZHN_HKK.Pos317b);
            var cell318a = GetColValCell(ECol_ZHN_HKK.Pos318a);
            var cell318b = GetColValCell(ECol_ZHN_HKK.Pos318b);
            // The second cell of each pair only mirrors the first subtotal, so both always show
            // the same sum.
            cell317a.AddTotSum(cell300, cell301, cell302, cell303, cell304, cell305, cell307);
            cell317b.AddTotSum(cell317a);
            cell318a.AddTotSum(cell308, cell311, cell312);
            cell318b.AddTotSum(cell318a);
            // The net position is the first subtotal minus the second. For example, 3000 and 1200
            // give 1800.
            cell314.AddTotSum(cell317a);
            cell314.SubTotSum(cell318a);
        }

        protected override void EnterLineEdit()
        {
            base.EnterLineEdit();
        }

        protected override void ExitLineEdit()
        {
            base.ExitLineEdit();
        }

        #endregion
    }
}
