/*
 * Holds the views that belong to one data key, one FrmView per view index. It passes each bulk
 * operation (empty, recalc, forward) on to every view in index order. Saving packs each view's
 * blob under the view's KeyIndex into one package. Loading unpacks that package and hands each
 * blob back to the view at that index. FrmDict creates these objects through InitData, and each
 * view in turn drives its FrmItm items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Serializer;
using IxmeFen.List;

using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;


namespace IxmeFen.WpfTax
{
    //*********************************
    public class FrmData
    {
        private TaxData m_taxData;
        /// <summary>
        /// Boxed key this data was created for. KeyIndex unboxes it to int, so it must be an int or
        /// an int-based enum, or the cast throws InvalidCastException.
        /// </summary>
        private object m_keyData;
        private int m_viewCount;
        private IdxWrapper<FrmView> m_arrFrmView;

        public int KeyIndex
        {
            get { return (int)m_keyData; }
        }

        /// <summary>
        /// View i is built with i as its own key, so every view's KeyIndex equals its position, and
        /// SetRawData depends on that. viewTypes needs at least viewCount entries, otherwise the
        /// loop throws IndexOutOfRangeException.
        /// </summary>
        public FrmData(TaxData taxData, object keyData, int viewCount, params Type[] viewTypes)
        {
            m_taxData = taxData;
            m_keyData = keyData;
            m_viewCount = viewCount;
            FrmView[] arrFrmView = new FrmView[viewCount];
            for (int i = 0; i < viewCount; i++)
            {
                arrFrmView[i] = new FrmView(m_taxData, m_keyData, i, viewTypes[i]);
            }
            m_arrFrmView = new IdxWrapper<FrmView>(arrFrmView, null);
        }

        public bool HasData
        {
            get
            {
                for (int i = 0; i < m_viewCount; i++)
                {
                    if (m_arrFrmView[i].HasData)
                        return true;
                }
                return false;
            }
        }

        public IdxWrapper<FrmView> View
        {
            get { return m_arrFrmView; }
        }

        public FrmView Default
        {
            get { return m_arrFrmView[0]; }
        }

        public IdxWrapper<FrmItm> Itm
        {
            get { return View[0].Itm; }
        }

        internal void EmptyValues(bool createBackup, bool cleanupBackup)
        {
            for (int i = 0; i < m_viewCount; i++)
            {
                m_arrFrmView[i]?.EmptyValues(createBackup, cleanupBackup);
            }

        }

        internal void RecalcValues()
        {
            for (int i = 0; i < m_viewCount; i++)
            {
                m_arrFrmView[i]?.RecalcValues();
            }
        }

        internal void ApplyDataForwarded()
        {
            for (int i = 0; i < m_viewCount; i++)
            {
                m_arrFrmView[i]?.ApplyDataForwarded();
            }
        }

        /// <summary>
        /// Views that return null are left out, so the package lists only views with content.
        /// Example: with three views where only view 2 returns a blob, the keys are [2] and the
        /// blobs are [b2]. With no content at all it returns null rather than an empty package.
        /// </summary>
        public byte[] GetRawData()
        {
            FrmView frmView = null;
            byte[] rawData = null;
            List<int> itmInds = new List<int>(m_viewCount);
            List<byte[]> rawDats = new List<byte[]>(m_viewCount);

            for (int i = 0; i < m_viewCount; i++)
            {
                frmView = m_arrFrmView[i];
                rawData = frmView?.GetRawData();
                if (rawData != null)
                {
                    itmInds.Add(frmView.KeyIndex);
                    rawDats.Add(rawData);
                }
            }

            if (itmInds.Count > 0)
            {
                return BtonFactory.WriteDictPackage(itmInds, rawDats);
            }

            return null;
        }

        public void SetRawData(byte[] rawData)
        {
            if (rawData != null)
            {
                IList[] tupleResult = BtonFactory.ReadPackage<IList[]>(rawData);
                int idxFormItm = -1;
                IList listIdxFrmItm = tupleResult[0];
                IList listRawData = tupleResult[1];
                int itmCount = listIdxFrmItm.Count;

                for (int i = 0; i < itmCount; i++)
                {
                    idxFormItm = (int)listIdxFrmItm[i];
                    // Each stored key is used directly as a view position. A non-byte[] entry
                    // becomes null through as, and FrmView.SetRawData ignores null.
                    m_arrFrmView[idxFormItm]?.SetRawData(listRawData[i] as byte[]);
                }

            }

        }
    }
}
