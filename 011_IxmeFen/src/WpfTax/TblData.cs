/*
 * Holds all views of one table key, creating one TblView per view index at construction, and fans
 * empty, recalc and save/load calls out to them. A virtual table skips emptying and serialisation
 * but still recalculates when its depth is requested. Saved data is a dictionary package of view
 * key to view bytes written through BtonFactory; loading gives each listed view its bytes and
 * every other view null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Serializer;

using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TblData {

        // ====================================================

        TaxData     m_taxData;

        object      m_keyData;
        bool        m_isVirtual;
        ETblDepth   m_tblDepth;

		int         m_viewCount;
        TblView[]   m_arrTblView;

        // ====================================================

        public int      KeyIndex => (int)m_keyData;
        public bool     IsVirtual => m_isVirtual;

        public TblData(TaxData taxData, object keyData, int viewCount, Type viewType, ETblDepth tblDepth, bool isVirtual) {

            m_taxData = taxData;
            m_keyData = keyData;
            m_isVirtual = isVirtual;
            m_tblDepth = tblDepth;

            m_viewCount = viewCount;
            m_arrTblView = new TblView[viewCount];

            for (int iview = 0; iview < viewCount; iview++) {
                m_arrTblView[iview] = new TblView(m_taxData, keyData, iview, viewType, isVirtual);
            }
        }

        /// <summary>
        /// True as soon as any view's calc reports data; false when there are zero views.
        /// </summary>
        public bool         HasData {
            get {
                for (int iview = 0; iview < m_viewCount; iview++) {
                    if (m_arrTblView[iview].Calc.HasData)
                        return true;
                }
                return false;
            }
        }

        public TblView[]    View => m_arrTblView;
        public TblView      Default => m_arrTblView[0];

        public TblRows      Row => View[0].Page[0].Row;
        public TblTots      Tot => View[0].Page[0].Tot;
        public TblTots      GTot => View[0].Page[0].Tot;

        /// <summary>
        /// Virtual tables keep their values; other tables pass the backup flags on to every view.
        /// </summary>
        internal void       EmptyValues(bool createBackup, bool cleanupBackup) {
            if (!m_isVirtual) {
                for (int iview = 0; iview < m_viewCount; iview++) {
                    m_arrTblView[iview].EmptyValues(createBackup, cleanupBackup);
                }
            }
        }

        /// <summary>
        /// Does nothing unless this table's depth equals the requested one, which lets TblDict
        /// recalculate tables depth by depth.
        /// </summary>
        internal void       RecalcValues(ETblDepth tblDepth) {
            if (m_tblDepth == tblDepth) {
                for (int iview = 0; iview < m_viewCount; iview++) {
                    m_arrTblView[iview].RecalcValues();
                }
            }
        }

        // === protected ======================================

        // === public functions :

        public byte[]       GetRawData() {
            if (m_isVirtual)
                return null;

            TblView tblView;
            byte[] rawData;
            IList keyArr = new List<int>(m_viewCount);
            IList bytArr = new List<byte[]>(m_viewCount);

            // Views that return null bytes are left out, so the key list and byte list stay paired
            // index for index.
            for (int iview = 0; iview < m_viewCount; iview++) {
                tblView = m_arrTblView[iview];
                rawData = tblView?.GetRawData();
                if (rawData != null) {
                    // The key written is the view calc's KeyView, which SetRawData later uses as
                    // an array index, so KeyView must equal the view's position for data to load
                    // back into the same view.
                    keyArr.Add(tblView.KeyIndex);
                    bytArr.Add(rawData);
                }
            }

            if (keyArr.Count > 0) {
                return BtonFactory.WriteDictPackage(keyArr, bytArr, EBtonValue.Any);
            }

            // Null both for virtual tables and when no view has data.
            return null;
        }

        public void         SetRawData(byte[] rawData) {
            if (m_isVirtual)
                return;

            // Starts with every view index; indices found in the package are removed so the rest
            // can be reset.
            var idxLst = new List<int>(m_viewCount);
            for (int ikey = 0; ikey < m_viewCount; ikey++)
                idxLst.Add(ikey);

            if (rawData != null) {
                IList[] arrData = BtonFactory.ReadPackage<IList[]>(rawData);
                int tblInd = -1;
                // The package reads back as two lists, keys first and bytes second, matching the
                // pair WriteDictPackage receives.
                IList keyArr = arrData[0];
                IList bytArr = arrData[1];
                for (int ikey = 0, nkey = keyArr.Count; ikey < nkey; ikey++) {
                    tblInd = (int)keyArr[ikey];
                    m_arrTblView[tblInd]?.SetRawData(bytArr[ikey] as byte[]);
                    idxLst.Remove(tblInd);
                }
            }
            // Example: three views with keys 0 and 2 in the package leave view 1 to receive null;
            // with rawData null, all three receive null.
            for (int ikey = 0; ikey < idxLst.Count; ikey++) {
                m_arrTblView[idxLst[ikey]]?.SetRawData(null);
            }
        }
    }
}
