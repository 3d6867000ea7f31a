/*
 * Column accessor for one table line: the indexer passes any column key straight to that line's
 * GetColCell.
 */
namespace IxmeFen.WpfTax {

    public class TblCols {

        // ====================================================

        TblLine    m_tblLine;

        // ====================================================

        public TblCols(TblLine tblLine) {
            m_tblLine = tblLine;
        }
        public ITaxCell this[object index] => m_tblLine.GetColCell(index);
    }
}
