/*
 * Flat store of PrsItm entries, one slot per value of the enum given by TaxData.TaxKeyPrsType,
 * without the data and view levels used by FrmDict. InitItm creates the entry for a key, and bulk
 * operations visit the filled slots. SaveValues and LoadValues pack and unpack every entry's blob
 * under its KeyIndex, using the same index-and-blob package as the form classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using System.Linq;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.Serializer;


namespace IxmeFen.WpfTax
{
    //*********************************
    public class PrsDict
    {
        private TaxData m_taxData;
        /// <summary>
        /// Overwritten by each InitItm call; only the form of the call in progress is passed to the
        /// new item.
        /// </summary>
        private object m_taxForm;
        private int m_itemCount;
        private PrsItm[] m_arrPrsItm;



        public PrsDict(TaxData taxData)
        {
            m_taxData = taxData;
            // Highest enum value plus one, so each key indexes its own slot, and enum gaps leave
            // null slots.
            m_itemCount =Enum.GetValues(taxData.TaxKeyPrsType).Cast<int>().Max();
            m_itemCount++;
            m_arrPrsItm = new PrsItm[m_itemCount];
        }


        //-------------------
        public PrsItm InitItm<TValue>(object taxForm, object keyItm, EPrsCol prsCol = EPrsCol.P0, ECellFmts cellFmts = ECellFmts.None,
            bool isAdrUpdate = false)
        {
            //--------------------------------
            m_taxForm = taxForm;
            int ndxItm = (int)keyItm;

            PrsItm qPayItm;
            // An earlier entry for the same key is replaced without a check, unlike
            // FrmView.InitItm, which rejects a repeat.
            m_arrPrsItm[ndxItm] = qPayItm = new PrsItm(keyItm);
            qPayItm.InitItm<TValue>(m_taxData, m_taxForm, prsCol, cellFmts, isAdrUpdate);

            return qPayItm;

        }

        public bool HasData
        {
            get
            {
                for(int i = 0; i < m_itemCount; i++)
                {
                    // A null slot gives null, which == true treats as no data.
                    if (m_arrPrsItm[i]?.HasData == true )
                        return true;
                }
                return false;
            }
        }

        //--------------------------------
        public PrsItm this[object index]
        {
            // Null for a key that InitItm never set.
            get { return m_arrPrsItm[(int)index]; }
        }

        //------------------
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
                m_arrPrsItm[i]?.EmptyValues(createBackup, cleanupBackup);
            }

        }

        internal void RecalcValues()
        {
            for (int i = 0; i < m_itemCount; i++)
            {
                m_arrPrsItm[i]?.RecalcValues();
            }

        }

        //------------------------
        private byte[] GetRawData()
        {
            PrsItm qPayItm = null;
            byte[] rawData = null;
            IList itmInds = new List<int>(m_itemCount);
            IList rawDats = new List<byte[]>(m_itemCount);

            for (int i = 0; i < m_itemCount; i++)
            {
                qPayItm = m_arrPrsItm[i];
                rawData = qPayItm?.GetRawData();
                if (rawData != null)
                {
                    // KeyIndex equals the slot, since InitItm stores each entry at (int)keyItm.
                    itmInds.Add(qPayItm.KeyIndex);
                    rawDats.Add(rawData);
                }
            }

            if (itmInds.Count > 0)
            {
                return BtonFactory.WriteDictPackage(itmInds, rawDats);
            }

            return null;
        }

        private void SetRawData(byte[] rawData)
        {
            // A null blob leaves every entry as it is; nothing is emptied first.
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
                    // Keys with no entry are skipped by ?.. A key beyond the array throws
                    // IndexOutOfRangeException, which is not caught here.
                    m_arrPrsItm[idxFormItm]?.SetRawData(listRawData[i] as byte[]);
                }

            }
        }

    }
}
