/*
 * Links the three value columns of a holding line, so that the change column is kept as the final
 * value minus the start value. The remaining overrides only forward to the base line behaviour.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax
{
    public class TLine_ZHL_HVS : TblLine
    {
        public override void InitLineFunc()
        {
            var cellValStart = GetColValCell(ECol_ZHL_HVS.ValStart);
            var cellValChange = GetColValCell(ECol_ZHL_HVS.ValChange);
            var cellValFinal = GetColValCell(ECol_ZHL_HVS.ValFinal);
            // The change total gains the final value and loses the start value. For example, start
            // 5000 and final 7000 give a change of 2000.
            cellValChange.AddTotSum(cellValFinal);
            cellValChange.SubTotSum(cellValStart);
        }

        public override void ShutLineFunc()
        {}

        /// <summary>
        /// These edit and lifecycle overrides add nothing beyond calling the base implementation.
        /// </summary>
        protected override void EnterLineEdit()
        {
            base.EnterLineEdit();
        }

        protected override void ExitLineEdit()
        {
            base.ExitLineEdit();
        }

        public override void InitLine()
        {
            base.InitLine();
        }

        public override void ShutLine()
        {
            base.ShutLine();
        }

        public override void EmptyLine()
        {
            base.EmptyLine();
        }
    }
}
