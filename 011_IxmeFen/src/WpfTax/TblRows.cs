/*
 * Row window over the calc's shared line list for one page, mapping page-relative indices to
 * absolute line positions.
 */
namespace IxmeFen.WpfTax {

    public class TblRows {

        // ====================================================

        int         m_pageKey;
        int         m_rowOffset;
        int         m_rowCount;
        ITblCalc    m_tblCalc;

        // ====================================================

        public TblRows(int pageKey, ITblCalc tblCalc, int rowOffset, int rowCount) {
            m_pageKey = pageKey;
            m_tblCalc = tblCalc;
            m_rowOffset = rowOffset;
            m_rowCount = rowCount;
        }

        public ITblLine this[int index] {
            get {
                if ((index < 0) || (index >= m_rowCount))
                    return null;
                return m_tblCalc.TblLines[(index + m_rowOffset)];
            }
        }
    }
}
