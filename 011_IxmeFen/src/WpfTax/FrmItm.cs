/*
 * Models one form line with up to six cells. Slots 0–2 hold the common, state and federal columns,
 * and when the HasRecent flag is given, slots 3–5 hold three prior-period values. InitItm must run
 * before any other member, since it creates the cell array and the m_arrColUsed flags that mark
 * which slots exist. The loops that empty, recalculate and save visit only slots marked used.
 * ApplyDataForwarded rolls the prior-period values down one place and copies the current value
 * into the first, and raw data is saved and loaded per slot index.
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
    public class FrmItm
    {
        /// <summary>
        /// First slot of the prior-period block, so the prior cells sit at 0+3, 1+3 and 2+3, that
        /// is, slots 3, 4 and 5.
        /// </summary>
        private const int cPrvOffset = 3;

        private object m_keyItm;

        /// <summary>
        /// When set, HasData reports false whatever the cells hold. GetRawData does not look at
        /// this flag, so the values are still saved.
        /// </summary>
        private bool m_voidData;
        private bool[] m_arrColUsed;
        private ITaxCell[] m_arrColData;

        private bool m_hasRecent;

        //---------------------------------
        public ITaxCell CCol { get { return m_arrColData[0]; } }
        public ITaxCell SCol { get { return m_arrColData[1]; } }
        public ITaxCell FCol { get { return m_arrColData[2]; } }

        public ITaxCell P1Col { get { return m_hasRecent ? m_arrColData[3] : null; } }
        public ITaxCell P2Col { get { return m_hasRecent ? m_arrColData[4] : null; } }
        public ITaxCell P3Col { get { return m_hasRecent ? m_arrColData[5] : null; } }

        public int KeyIndex { get { return (int)m_keyItm; } }

        /// <summary>
        /// 3 slots without prior-period columns and 6 with them. It reads m_hasRecent, so it only
        /// matches the arrays after InitItm.
        /// </summary>
        private int ColCount
        {
            get { return ((m_hasRecent) ? 2 : 1) * 3; }
        }

        public FrmItm(object keyItm)
        {
            m_keyItm = keyItm;
        }

        public void InitItm<TValue>(TaxData taxData, object taxForm, object keyData, int keyView
            , ECellFmts cellFmts, string cellDescription = null)
        {
            ITaxCell taxCell = null;
            // Each flag test compares the masked value with the whole flag, so a flag made of
            // several bits counts only when all of them are set.
            bool isCommon = ((cellFmts & ECellFmts.ColCommon) == ECellFmts.ColCommon);
            bool isState = ((cellFmts & ECellFmts.ColState) == ECellFmts.ColState);
            bool isFed = ((cellFmts & ECellFmts.ColFed) == ECellFmts.ColFed);
            m_hasRecent = ((cellFmts & ECellFmts.HasRecent) == ECellFmts.HasRecent);

            m_voidData = ((cellFmts & ECellFmts.VoidData) == ECellFmts.VoidData);
            
            // Must come after m_hasRecent is assigned: ColCount depends on it, and sizing earlier
            // would leave no room for slots 3–5.
            m_arrColUsed = new bool[ColCount]; 
            m_arrColData = new ITaxCell[ColCount];

            // Columns are independent, so any subset may be created. Slots not chosen stay null
            // with their used flag false, and the CCol, SCol and FCol getters then return null.
            if (isCommon)
            {
                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm, keyData, keyView, m_keyItm, EFrmCol.Common, EPrsCol.None, cellFmts);
                taxCell.SetDescription(cellDescription);
                m_arrColUsed[0] = true;
                m_arrColData[0] = taxCell;
            }

            if (isState)
            {
                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm, keyData, keyView, m_keyItm, EFrmCol.State, EPrsCol.None, cellFmts);
                taxCell.SetDescription(cellDescription);
                m_arrColUsed[1] = true;
                m_arrColData[1] = taxCell;
            }

            if (isFed)
            {
                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm, keyData, keyView, m_keyItm, EFrmCol.Fed, EPrsCol.None, cellFmts);
                taxCell.SetDescription(cellDescription);
                m_arrColUsed[2] = true;
                m_arrColData[2] = taxCell;
            }

            if (m_hasRecent)
            {
                // Prior-period cells receive no description, unlike the current columns.
                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm, keyData, keyView, m_keyItm, EFrmCol.Prv1, EPrsCol.None, cellFmts);
                m_arrColUsed[3] = true;
                m_arrColData[3] = taxCell;

                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm, keyData, keyView, m_keyItm, EFrmCol.Prv2, EPrsCol.None, cellFmts);
                m_arrColUsed[4] = true;
                m_arrColData[4] = taxCell;

                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm, keyData, keyView, m_keyItm, EFrmCol.Prv3, EPrsCol.None, cellFmts);
                m_arrColUsed[5] = true;
                m_arrColData[5] = taxCell;

            }

        }

        public FrmItm SetEDV(string edvCodes)
        {
            return this;
        }

        //---------------

        public bool HasData
        {
            get
            {
                if (!m_voidData)
                {
                    for (int i = 0; i < ColCount; i++)
                    {
                        if (m_arrColUsed[i] && !(m_arrColData[i].IsEmpty))
                            return true;
                    }
                }

                return false;
            }
        }
        //---------------------

        public ITaxCell this[EFrmCol frmCol]
        {
            // Returns null for a column that was not created, for prior columns when HasRecent was
            // not set, and for any other EFrmCol value. The setter always throws
            // NotSupportedException.
            get
            {
                switch (frmCol)
                {
                    case EFrmCol.Common: return CCol;
                    case EFrmCol.State: return SCol;
                    case EFrmCol.Fed: return FCol;
                    case EFrmCol.Prv1: return P1Col;
                    case EFrmCol.Prv2: return P2Col;
                    case EFrmCol.Prv3: return P3Col;
                    default: return null;
                }
            }
            set { throw (new NotSupportedException()); }
        }

        //----------------------

        internal void EmptyValues(bool createBackup, bool cleanupBackup)
        {
            for (int i = 0; i < ColCount; i++)
            {
                if (m_arrColUsed[i])
                {
                    m_arrColData[i].EmptyValue(createBackup, cleanupBackup);
                }
            }

        }

        internal void RecalcValues()
        {
            for (int i = 0; i < ColCount; i++)
            {
                if (m_arrColUsed[i])
                {
                    m_arrColData[i].RecalcValue(false);
                }
            }

        }

        internal void ApplyDataForwarded()
        {
            // Rolls the prior values down one place, writing from oldest to newest so each value
            // is read before it is overwritten. Example: with Prv1 10, Prv2 20, Prv3 30 and only
            // the state column set to 40, afterwards Prv3 is 20, Prv2 is 10 and Prv1 is 40.
            if (m_hasRecent)
            {
                int colIdx = -1;
                object objVal = null;
                m_arrColData[2 + cPrvOffset].InitValue(m_arrColData[1 + cPrvOffset].GetObjVal());
                m_arrColData[1 + cPrvOffset].InitValue(m_arrColData[0 + cPrvOffset].GetObjVal());
                // The value carried forward comes from the first created current column, in the
                // order common, state, federal. With none created, null is written into Prv1.
                if (m_arrColUsed[0])
                {
                    colIdx = 0;
                }
                else if (m_arrColUsed[1])
                {
                    colIdx = 1;
                }
                else if (m_arrColUsed[2])
                {
                    colIdx = 2;
                }

                if (colIdx > -1)
                {
                    objVal = m_arrColData[colIdx].GetObjVal();
                }

                m_arrColData[0 + cPrvOffset].InitValue(objVal);
                // All three prior cells are marked Forwarded, including Prv1 when it received
                // null.
                m_arrColData[0 + cPrvOffset].CellState = ECellState.Forwarded;
                m_arrColData[1 + cPrvOffset].CellState = ECellState.Forwarded;
                m_arrColData[2 + cPrvOffset].CellState = ECellState.Forwarded;
            }

        }

        //-------------------------

        public byte[] GetRawData()
        {
            // Before InitItm the array is null and nothing is saved.
            if (m_arrColData != null)
            {
                byte[] rawData = null;
                int itmCount = ColCount;
                List<int> itmInds = new List<int>(itmCount);
                List<byte[]> rawDats = new List<byte[]>(itmCount);
                for (int i = 0; i < ColCount; i++)
                {
                    if (m_arrColUsed[i])
                    {
                        rawData = m_arrColData[i].GetRawData();
                        if (rawData != null)
                        {
                            // Keys are slot positions 0–5, not EFrmCol values, so loading needs
                            // the same column layout.
                            itmInds.Add(i);
                            rawDats.Add(rawData);
                        }
                    }
                }

                if (itmInds.Count > 0)
                {
                    return BtonFactory.WriteDictPackage(itmInds, rawDats);
                }
            }

            return null;
        }

        public void SetRawData(byte[] rawData)
        {
            if (rawData != null)
            {
                IList[] tupleResult = BtonFactory.ReadPackage<IList[]>(rawData);
                IList listOfKeyValues = tupleResult[0];
                IList listOfRawValues = tupleResult[1];
                int itmCount = listOfKeyValues.Count;
                int idxFormItm = -1;

                for (int i = 0; i < itmCount; i++)
                {
                    idxFormItm = (int)listOfKeyValues[i];
                    // Saved slots that this item did not create are dropped, and a slot at or
                    // above ColCount throws IndexOutOfRangeException.
                    if (m_arrColUsed[idxFormItm])
                    {
                        m_arrColData[idxFormItm].SetRawData(listOfRawValues[i] as byte[]);
                    }

                }
            }

        }
    }
}
