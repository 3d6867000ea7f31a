/*
 * Table line that gives each row a fixed percent weight and links its relevant value to its
 * accounting value and that weight. Cells are held in fields filled through the ref overload of
 * GetColValCell and dropped in ShutLineFunc. InitLineFunc picks the weight by TblRow, writes it
 * into the weight cell and then links the relevant cell to the accounting and weight cells.
 */
using IxmeFen.Value;

using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TLine_CHL_FEK : TblLine {

        // ====================================================

        ITaxCell<IxmeFen.Value.ValInt32> m_cellPrcWeight;
        ITaxCell<IxmeFen.Value.ValInt32> m_cellValAccounting;
        ITaxCell<IxmeFen.Value.ValInt32> m_cellValRelevant;
        ITaxCell<string> m_cellTxtComment;

        // ====================================================

		public ITaxCell<IxmeFen.Value.ValInt32> CellPrcWeight => GetColValCell(ref m_cellPrcWeight, ECol_CHL_FEK.PrcWeight);
		/// <summary>
		/// Each property passes its backing field by ref together with its column key; the field
		/// keeps its cell until ShutLineFunc clears it.
		/// </summary>
		public ITaxCell<IxmeFen.Value.ValInt32> CellValAccounting => GetColValCell(ref m_cellValAccounting, ECol_CHL_FEK.ValAccounting);
        public ITaxCell<IxmeFen.Value.ValInt32> CellValRelevant => GetColValCell(ref m_cellValRelevant, ECol_CHL_FEK.ValRelevant);
        public ITaxCell<string> CellTxtComment => GetColValCell(ref m_cellTxtComment, ECol_CHL_FEK.TxtComment);

        // ====================================================

		public TLine_CHL_FEK() {
        }

        public override void InitLineFunc() {
            // Rows not named in the switch keep 0, the same weight that OtherIncime gets
            // explicitly.
            int prcWeight = 0;

            switch (TblRow) {
                case (int)ERow_CHL_FEK.Extern:           prcWeight = 100; break;
                case (int)ERow_CHL_FEK.Agent:            prcWeight = 85; break;
                case (int)ERow_CHL_FEK.ForeignAgent:     prcWeight = 85; break;
                case (int)ERow_CHL_FEK.FreelanceMale:    prcWeight = 85; break;
                case (int)ERow_CHL_FEK.FreelanceFemale:  prcWeight = 85; break;
                case (int)ERow_CHL_FEK.VeterinaryServices:   prcWeight = 90; break;
                case (int)ERow_CHL_FEK.Midwifery:            prcWeight = 80; break;
                case (int)ERow_CHL_FEK.DastURealtor:         prcWeight = 60; break;
                case (int)ERow_CHL_FEK.TaxAdvisory:          prcWeight = 50; break;
                case (int)ERow_CHL_FEK.NotaryFunctions:      prcWeight = 70; break;
                case (int)ERow_CHL_FEK.NurseSisterMale:      prcWeight = 85; break;
                case (int)ERow_CHL_FEK.NurseSisterFemale:    prcWeight = 50; break;
                case (int)ERow_CHL_FEK.Engineer:             prcWeight = 70; break;
                case (int)ERow_CHL_FEK.Gleispeciality:       prcWeight = 70; break;
                case (int)ERow_CHL_FEK.OtherActivity:        prcWeight = 80; break;
                case (int)ERow_CHL_FEK.OtherIncime:          prcWeight =  0; break;
                case (int)ERow_CHL_FEK.ActivityCoefficient:  prcWeight = 70; break;
            }
            // The chosen weight is written into the weight cell before the relevant cell is linked
            // to it.
            CellPrcWeight.InitValue(prcWeight, true);

            // The factor 0.01m turns the whole-number percent into a fraction: an accounting value
            // of 10000 at weight 85 corresponds to 10000 × 85 × 0.01 = 8500.
            CellValRelevant.SetMltVal(true, CellValAccounting, CellPrcWeight, 0.01m);
        }
		/// <summary>
		/// Drops the cached cells so the next access looks them up again.
		/// </summary>
		public override void ShutLineFunc() {
			m_cellPrcWeight = null;
			m_cellValAccounting =  null;
			m_cellValRelevant = null;
			m_cellTxtComment = null;
		}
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
        
        /// <summary>
        /// This override does not call base.EmptyLine, so emptying a line of this type skips the
        /// base class's empty handling.
        /// </summary>
        public override void EmptyLine() {
        }
    }
}
