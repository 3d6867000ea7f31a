/*
 * Holds up to three period cells of one entry, P0, P1 and P2, in slots 0 to 2. Which of them exist
 * is decided once by the prsCol passed to InitItm. Each created cell gets the same format flags
 * and the isAdrUpdate setting through SetCalcTaxAdr. Bulk calls and saving skip the slots left
 * null, and saved blobs are keyed by slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Serializer;
using IxmeFen.WpfControls;
using IxmeFen.TaxDefines;


namespace IxmeFen.WpfTax
{
    //*********************************
    public class PrsItm
    {
        private object m_keyItm;
        private ITaxCell[] m_arrColData;

        public int KeyIndex
        {
            get { return (int)m_keyItm; }
        }

        /// <summary>
        /// These getters throw NullReferenceException before InitItm and return null for a period
        /// that was not created.
        /// </summary>
        public ITaxCell P0Col { get { return m_arrColData[0]; } }
        public ITaxCell P1Col { get { return m_arrColData[1]; } }
        public ITaxCell P2Col { get { return m_arrColData[2]; } }

        public PrsItm(object keyItm)
        {
            m_keyItm = keyItm;
        }

        //--------------------
        public void InitItm<TValue>(TaxData taxData, object taxForm, EPrsCol prsCol, ECellFmts cellFmts, bool isAdrUpdate)
        {
            // Slots 0, 1 and 2 hold P0, P1 and P2 (EPrsCol counts from None = 0); unused slots stay null.
            m_arrColData = new ITaxCell[3];
            ITaxCell taxCell = null;
            // P0 is created for P0 alone or for All.
            if (prsCol.IsAnyOf(EPrsCol.P0, EPrsCol.All))
            {
                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm,
                    null, -1, m_keyItm, EFrmCol.None, EPrsCol.P0, cellFmts);
                taxCell.SetCalcTaxAdr(isAdrUpdate);
                m_arrColData[0] = taxCell;
            }
            // A single P1 or P2 request creates just that cell, stored at its distance from P0 in
            // the enum.
            if (prsCol.IsAnyOf(EPrsCol.P1, EPrsCol.P2))
            {
                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm, 
                    null, -1, m_keyItm, EFrmCol.None, prsCol, cellFmts);
                taxCell.SetCalcTaxAdr(isAdrUpdate);
                m_arrColData[prsCol - EPrsCol.P0] = taxCell;
            }
            else if (prsCol.IsAnyOf(EPrsCol.Px, EPrsCol.All))
            {
                // Reached for Px or All, creating P1 and P2 together. So All yields all three
                // cells, Px only the last two and P0 alone only the first, while None or any other
                // value creates nothing.
                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm,
                    null, -1, m_keyItm, EFrmCol.None, EPrsCol.P1, cellFmts);
                taxCell.SetCalcTaxAdr(isAdrUpdate);
                m_arrColData[1] = taxCell;

                taxCell = new TaxCell<TValue>();
                taxCell.InitCell(taxData, ETaxDict.Val, taxForm,
                    null, -1, m_keyItm, EFrmCol.None, EPrsCol.P2, cellFmts);
                taxCell.SetCalcTaxAdr(isAdrUpdate);
                m_arrColData[2] = taxCell;

            }

        }


        //------------------
        public bool HasData
        {
            get
            {
                for (int i = 0; i < 3; i++)
                {
                    // == false counts only cells that exist and are not empty.
                    if (m_arrColData[i]?.IsEmpty == false)
                        return true;
                }
                return false;
            }
        }

        //-------------------
        public ITaxCell this[EPrsCol prsCol]
        {
            get
            {
                // All, Px, None and any other value return null, since they do not name a single
                // cell. The setter always throws NotSupportedException.
                switch (prsCol)
                {
                    case EPrsCol.P0: return this.P0Col;
                    case EPrsCol.P1: return this.P1Col;
                    case EPrsCol.P2: return this.P2Col;
                    default: return null;
                }
            }
            set { throw (new NotSupportedException()); }
        }

        internal void EmptyValues( bool createBackup, bool cleanupBackup)
        {
            for (int i = 0; i < 3; i++)
            {
                m_arrColData[i]?.EmptyValue(createBackup, cleanupBackup);
            }

        }

        internal void RecalcValues()
        {
            for (int i = 0; i < 3; i++)
            {
                m_arrColData[i]?.RecalcValue(false);
            }

        }

        public byte[] GetRawData()
        {

            // Null before InitItm, in which case nothing is saved.
            if (m_arrColData != null)
            {
                byte[] rawData = null;
                int itmCount = 3;
                IList itmInds = new List<int>(itmCount);
                IList rawDats = new List<byte[]>(itmCount);

                for (int i = 0; i < itmCount; i++)
                {
                    rawData = m_arrColData[i]?.GetRawData();
                    if (rawData != null)
                    {
                        // Keys are slot numbers 0–2 rather than EPrsCol values.
                        itmInds.Add(i);
                        rawDats.Add(rawData);
                    }
                }

                if (itmInds.Count > 0)
                {
                    return BtonFactory.WriteDictPackage(itmInds, rawDats);
                }

            }

            return null;
        }

        //---------
        public void SetRawData(byte[] rawData)
        {

            if (rawData != null)
            {
                IList[] tupleResult = BtonFactory.ReadPackage<IList[]>(rawData);
                int idxPrsCol = -1;
                IList listIdxValues = tupleResult[0];
                IList listRawData = tupleResult[1];
                int itmCount = listIdxValues.Count;

                for (int i = 0; i < itmCount; i++)
                {
                    idxPrsCol = (int)listIdxValues[i];
                    // Slots this entry did not create are skipped by ?., and a key of 3 or more
                    // throws IndexOutOfRangeException.
                    m_arrColData[idxPrsCol]?.SetRawData(listRawData[i] as byte[]);
                }

            }

        }
    }
}
