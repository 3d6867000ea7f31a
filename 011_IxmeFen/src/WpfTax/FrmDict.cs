/*
 * Top-level store for form data, with one FrmData slot per value of the data-key enum given by
 * TaxData, filled on demand through InitData. Bulk operations visit every filled slot. SaveValues
 * packs each slot's blob under its key. LoadValues unpacks the package and also records whether it
 * had any entries.
 */
using System;
using System.Linq;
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
    public class FrmDict
    {
        private TaxData m_taxData;
        private int m_itemCount;
        private FrmData[] m_arrFrmData;

        /// <summary>
        /// Set only by a non-null load; a later null load keeps the previous value. It is true only
        /// when the loaded package lists at least one entry.
        /// </summary>
        private bool m_isDataOnLoad;

        public bool IsDataOnLoad
        {
            get { return m_isDataOnLoad; }
        }

        public FrmDict(TaxData taxData)
        {
            m_taxData = taxData;
            // The array is sized to the highest enum value plus one so a key can index it
            // directly: values 0, 2 and 5 give six slots, with 1, 3 and 4 left null. The enum must
            // have at least one value and an int underlying type, or Max or Cast throws.
            m_itemCount = Enum.GetValues(taxData.TaxKeyDatType).Cast<int>().Max();
            m_itemCount++;

            m_arrFrmData = new FrmData[m_itemCount];
        }

        //--------------------------

        public FrmData InitData(object keyData, int viewCount, params Type[] viewTypes)
        {
            int ndxData = (int)keyData;
            // An existing FrmData at this key is replaced without warning, losing its views and
            // values.
            return m_arrFrmData[ndxData] = new FrmData(m_taxData, keyData, viewCount, viewTypes);
        }

        //---------------------

        public FrmData this[object index]
        {
            // Returns null for a key that InitData never set.
            get { return m_arrFrmData[(int)index]; }
        }

        //---------------------------
        internal void LoadValues(byte[] rawData)
        {
            SetRawData(rawData);
        }

        internal byte[] SaveValues()
        {
            return GetRawData();
        }

        internal void EmptyValues(bool createBackup, bool cleanupBackup)
        {
            for (int i = 0; i < m_itemCount; i++)
            {
                m_arrFrmData[i]?.EmptyValues(createBackup, cleanupBackup);
            }

        }

        internal void RecalcValues()
        {
            for (int i = 0; i < m_itemCount; i++)
            {
                m_arrFrmData[i]?.RecalcValues();
            }
        }


        internal void ApplyDataForwarded()
        {
            for (int i = 0; i < m_itemCount; i++)
            {
                m_arrFrmData[i]?.ApplyDataForwarded();
            }
        }

        //-----------------------------


        private byte[] GetRawData()
        {
            FrmData frmData = null;
            byte[] rawData = null;
            List<int> dataInds = new List<int>(m_itemCount);
            List<byte[]> rawDats = new List<byte[]>(m_itemCount);

            for (int i = 0; i < m_itemCount; i++)
            {
                frmData = m_arrFrmData[i];
                rawData = frmData?.GetRawData();
                if (rawData != null)
                {
                    // KeyIndex equals the slot because InitData stores each entry at (int)keyData.
                    dataInds.Add(frmData.KeyIndex);
                    rawDats.Add(rawData);
                }
            }

            if (dataInds.Count > 0)
            {
                return BtonFactory.WriteDictPackage(dataInds, rawDats);
            }

            return null;
        }

        private void SetRawData(byte[] rawData)
        {
            if (rawData != null)
            {
                IList[] tupleResult = BtonFactory.ReadPackage<IList[]>(rawData);
                int idxFormItm = -1;
                IList listIdxFrmItm = tupleResult[0];
                IList listRawData = tupleResult[1];
                int itmCount = listIdxFrmItm.Count;
                m_isDataOnLoad = (itmCount > 0);

                for (int i = 0; i < itmCount; i++)
                {
                    idxFormItm = (int)listIdxFrmItm[i];
                    // Keys without an initialised FrmData are skipped by ?., while a key beyond
                    // the array length throws IndexOutOfRangeException.
                    m_arrFrmData[idxFormItm]?.SetRawData(listRawData[i] as byte[]);
                }

            }

        }

    }
}
