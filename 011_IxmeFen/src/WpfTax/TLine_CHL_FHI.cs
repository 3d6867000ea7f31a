/*
 * Table line that chains its position cells into running totals. PosA11 less four A2 positions
 * gives TotA2; TotA2 less three A3 positions gives TotA3; TotA3 plus two A4 positions gives TotA4,
 * which feeds TotA. TotB is fed by PosB3 alone.
 */
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TLine_CHL_FHI : TblLine {

        public TLine_CHL_FHI() {
        }

        public override void InitLineFunc() {

            ITaxCell T02L1x = GetColValCell(ECol_CHL_FHI.PosA11);

            ITaxCell T02L21x = GetColValCell(ECol_CHL_FHI.PosA21);
            ITaxCell T02L22x = GetColValCell(ECol_CHL_FHI.PosA22);
            ITaxCell T02L23x = GetColValCell(ECol_CHL_FHI.PosA23);
            ITaxCell T02L24x = GetColValCell(ECol_CHL_FHI.PosA24);
            ITaxCell T02L2xx = GetColValCell(ECol_CHL_FHI.TotA2);
            ITaxCell T02L31x = GetColValCell(ECol_CHL_FHI.PosA31);
            ITaxCell T02L32x = GetColValCell(ECol_CHL_FHI.PosA32);
            ITaxCell T02L33x = GetColValCell(ECol_CHL_FHI.PosA33);
            ITaxCell T02L3xx = GetColValCell(ECol_CHL_FHI.TotA3);
            ITaxCell T02L41x = GetColValCell(ECol_CHL_FHI.PosA41);
            ITaxCell T02L42x = GetColValCell(ECol_CHL_FHI.PosA42);
            ITaxCell T02L4xx = GetColValCell(ECol_CHL_FHI.TotA4);
            ITaxCell T02L403 = GetColValCell(ECol_CHL_FHI.TotA);
            ITaxCell T02L5x3 = GetColValCell(ECol_CHL_FHI.PosB3);
            ITaxCell T02L703 = GetColValCell(ECol_CHL_FHI.TotB);

            // Each total takes the previous total as its first input, so a change in PosA11 passes
            // through TotA2, TotA3 and TotA4 to TotA.
            T02L2xx.AddTotSum(T02L1x);
            T02L2xx.SubTotSum(T02L21x, T02L22x, T02L23x, T02L24x);

            T02L3xx.AddTotSum(T02L2xx);
            T02L3xx.SubTotSum(T02L31x, T02L32x, T02L33x);

            T02L4xx.AddTotSum(T02L3xx, T02L41x, T02L42x);
            T02L403.AddTotSum(T02L4xx);

            // The B total stands apart from the A chain and has a single input.
            T02L703.AddTotSum(T02L5x3);
        }
        public override void    ShutLineFunc() {
        }

        // === protected ========================

        protected override void EnterLineEdit() {
            base.EnterLineEdit();
        }

        protected override void ExitLineEdit() {
            base.ExitLineEdit();
        }
        
        public override void InitLine() {
            base.InitLine();
        }

        public override void ShutLine() {
            base.ShutLine();
        }
        
        public override void EmptyLine() {
            base.EmptyLine();
        }
    }
}
