/*
 * Totals of one page: the indexer finds the column's total entry in the calc's DictColTots and
 * returns the cell stored for this page key.
 */
namespace IxmeFen.WpfTax {

    public class TblTots {

        // ====================================================

        int         m_pageKey;
        ITblCalc    m_tblCalc;

        // ====================================================
    
        public TblTots(int pageKey, ITblCalc tblCalc) {

            m_pageKey = pageKey;
            m_tblCalc = tblCalc;
        }

        public ITaxCell this[object index] => m_tblCalc.DictColTots.GetValue(index).TotColumns[m_pageKey];
    }
}
