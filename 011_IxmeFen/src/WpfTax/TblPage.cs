/*
 * One page of a table view, holding the row window and the totals for one page key. The row offset
 * and count come from the calc's per-page arrays at that key, so the key must be a valid index
 * into both.
 */
namespace IxmeFen.WpfTax {

    public class TblPage {

        // ====================================================

        int         m_pageKey;

        TblRows     m_tblRows;
        TblTots     m_tblTots;

        // ====================================================

        public TblPage(ITblCalc tblCalc, int pageKey) {
            m_pageKey = pageKey;

            int rowOffset = tblCalc.PageRowOffset[pageKey];
            int rowCount  = tblCalc.PageRowCount[pageKey];
            m_tblRows = new TblRows(pageKey, tblCalc, rowOffset, rowCount);
            m_tblTots = new TblTots(pageKey, tblCalc);
        }

        public TblRows  Row => m_tblRows;
        public TblTots  Tot => m_tblTots;
    }
}
