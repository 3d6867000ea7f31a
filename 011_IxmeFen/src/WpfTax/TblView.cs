/*
 * Wraps one view of a table around an ITblCalc created by InitView and forwards clear, empty,
 * recalc and raw data calls to it. Calc stays null until InitView runs, so the page, row, total
 * and raw data members need InitView to be called first.
 */
using System;

using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {
    public class TblView {

        // ====================================================

        object      m_keyData;
        TaxData     m_taxData;

        int         m_keyView = -1;
        bool        m_isVirtual;

        Type        m_colType;
        ITblCalc    m_tblCalc;

        // ====================================================

        public int      KeyIndex => m_tblCalc.KeyView;

        public TblView(TaxData taxData, object keyData, int keyView, Type colType, bool isVirtual) {

            m_taxData = taxData;
            m_keyData = keyData;
            m_keyView = keyView;
            m_colType = colType;
            m_isVirtual = isVirtual;
        }

        /// <summary>
        /// Each call makes a fresh TCalc and replaces the previous one, so values held by the old
        /// calc are no longer reached through this view.
        /// </summary>
        public ITblCalc InitView< TCalc >(object taxForm, int rowCount, int[] rowPagination = null, int initCount = 0, params object[] totColumns) where TCalc : ITblCalc, new()
		{
            m_tblCalc = new TCalc();
            m_tblCalc.InitData(m_keyData, m_keyView, m_taxData, taxForm, m_colType, rowCount, rowPagination, initCount, totColumns);
            return m_tblCalc;
        }

        public ITblCalc     Calc => m_tblCalc;
        public TblPage[]    Page => m_tblCalc.DictTblPage;

        /// <summary>
        /// Row and Tot both read page 0.
        /// </summary>
        public TblRows      Row => Page[0].Row;
        public TblTots      Tot => Page[0].Tot;
        public TblTots      GTot => Page[0].Tot;

        public void         ClearValues() {
            m_tblCalc.ClearValues();
        }
        internal void       EmptyValues(bool createBackup, bool cleanupBackup) {
            m_tblCalc.ManualEmptyValues(createBackup, cleanupBackup);
        }
        /// <summary>
        /// Line values are recalculated before totals, and null is passed to ManualRecalcTots.
        /// </summary>
        internal void       RecalcValues() {
            m_tblCalc.ManualRecalcValues();
            m_tblCalc.ManualRecalcTots(null);
        }

        public byte[]       GetRawData() {
            return m_tblCalc.GetRawData();
        }
        public void         SetRawData(byte[] rawData) {
            m_tblCalc.SetRawData(rawData);
        }
    }
}
