/*
 * Holds the items of one view within one data key, with one slot for each value of the item enum
 * type passed in. InitItm creates each item once, and bulk operations visit only the slots it
 * filled. Saving packs each item's blob under the item's KeyIndex. Loading hands each blob back to
 * the item in that slot and stops at the first failure.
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
using IxmeFen.XamlControls;
using System.Windows.Media.TextFormatting;


namespace IxmeFen.WpfTax
{
    //*********************************
    public class FrmView
    {
        /// <summary>
        /// Starts at -1, but the constructor always overwrites it.
        /// </summary>
        private int m_keyView = -1;
        private object m_keyData;
        private TaxData m_taxData;
        private Type m_itemType;
        /// <summary>
        /// Set by every InitItm call, so each item receives the form of the call that created it,
        /// and the field keeps the last one.
        /// </summary>
        private object m_taxForm;
        private int m_itemCount;
        private FrmItm[] m_arrFrmItm;
        private IdxWrapper<FrmItm> m_frmIndexer;

        public Type ItemType
        {
            get { return m_itemType; }
        }

        public int KeyIndex
        {
            get { return m_keyView; }
        }

        public FrmView(TaxData taxData, object keyData, int keyView, Type itemType)
        {
            m_taxData = taxData;
            m_keyData = keyData;
            m_keyView = keyView;
            m_itemType = itemType;
            // Same sizing as FrmDict: the highest enum value plus one, so a key casts straight to
            // a slot.
            m_itemCount = Enum.GetValues(itemType).Cast<int>().Max();
            m_itemCount++;

            m_arrFrmItm = new FrmItm[m_itemCount];
            m_frmIndexer = new IdxWrapper<FrmItm>(m_arrFrmItm, itemType);

        }

        public FrmItm InitItm<TValue>(object taxForm, object keyItm,
            ECellFmts cellFmts = ECellFmts.ColCommon,
            string edvCodes = null, string cellDescription = null)
        {
            // Assigned before the duplicate check, so a rejected call still changes m_taxForm.
            m_taxForm = taxForm;

            int keyVal = (int)keyItm;
            // A second InitItm for the same key shows an error dialog and throws
            // NotSupportedException. A key outside the array throws IndexOutOfRangeException
            // before either happens.
            if (m_arrFrmItm[keyVal] == null)
            {
                //---------------------
                FrmItm frmItm = m_arrFrmItm[keyVal] = new FrmItm(keyItm);
                frmItm.InitItm<TValue>(m_taxData, m_taxForm, m_keyData, m_keyView, cellFmts
                    , cellDescription);

                if (StringExt.IsUsed(edvCodes))
                {
                    frmItm.SetEDV(edvCodes);

                }

                return frmItm;
            }
            else
            {
                DxDialog.ShowError("InitItm invalid key");
                throw (new NotSupportedException());
            }

        }

    
        public bool HasData
        {
            get
            {
                for (int i = 0; i < m_itemCount; i++)
                {
                    // == true turns a null slot into false.
                    if (m_arrFrmItm[i]?.HasData == true )
                        return true;
                }
                return false;
            }
        }

        public IdxWrapper<FrmItm> Itm
        {
            get { return m_frmIndexer; }
        }

        /// <summary>
        /// Empties every item without asking for a backup or its cleanup.
        /// </summary>
        public void ClearValues()
        {
            EmptyValues(false, false);
        }

        internal void EmptyValues(bool createBackup, bool cleanupBackup)
        {
            for (int i = 0; i < m_itemCount; i++)
            {
                m_arrFrmItm[i]?.EmptyValues(createBackup, cleanupBackup);
            }

        }

        internal void RecalcValues()
        {
            for (int i = 0; i < m_itemCount; i++)
            {
                m_arrFrmItm[i]?.RecalcValues();
            }
        }

        internal void ApplyDataForwarded()
        {
            for (int i = 0; i < m_itemCount; i++)
            {
                m_arrFrmItm[i]?.ApplyDataForwarded();
            }
        }

        //-----------------------------

        public byte[] GetRawData()
        {
            FrmItm frmItm = null;
            byte[] rawData = null;
            List<int> itmInds = new List<int>(m_itemCount);
            List<byte[]> rawDats = new List<byte[]>(m_itemCount);

            for (int i = 0; i < m_itemCount; i++)
            {
                frmItm = m_arrFrmItm[i];
                rawData = frmItm?.GetRawData();
                if (rawData != null)
                {
                    // KeyIndex equals the slot because InitItm stores each item at (int)keyItm.
                    itmInds.Add(frmItm.KeyIndex);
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
                // Any exception while loading, such as a bad key or a failed cast, triggers
                // Debugger.Break and is then swallowed. Items already loaded keep their new values
                // and the rest keep their old ones.
                try
                {
                    for (int i = 0; i < itmCount; i++)
                    {
                        idxFormItm = (int)listIdxFrmItm[i];
                        m_arrFrmItm[idxFormItm]?.SetRawData(listRawData[i] as byte[]);
                    }
                }
                catch
                {
                    System.Diagnostics.Debugger.Break();

                }
            }

        }
    }
}
