/*
 * Registry of TblData by table key for one TaxData, sized from the largest value of the data's
 * table key enum. It offers slot creation, lookup, and whole-set empty, recalc, load and save,
 * each skipping unset slots. Recalc runs in three passes by depth, and save/load use the same
 * key-to-bytes package as TblData, one level up.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using IxmeFen.Serializer;

using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TblDict {

        // ====================================================

        TaxData     m_taxData;

        int         m_itemCount;
        TblData[]   m_arrTblData;

        // ====================================================

        public TblDict(TaxData taxData) {

            m_taxData = taxData;
            // Slots run from 0 to the largest enum value, so an enum with values 0 to 7 gives 8
            // slots; Max throws on an enum with no values, and a negative value would have no
            // slot.
            m_itemCount = Enum.GetValues(taxData.TaxKeyTblType).Cast<int>().Max();
            m_itemCount ++;
            m_arrTblData = new TblData[m_itemCount];
        }

        public TblData  InitData(object keyData, int viewCount, Type colType, ETblDepth tblDepth = ETblDepth.Root) {
            int keyInd = (int)keyData;
            bool isVirtual = (tblDepth == ETblDepth.Virt);
            // Overwrites any table already stored at this key; only ETblDepth.Virt marks the table
            // as virtual.
            return m_arrTblData[keyInd] = new TblData(m_taxData, keyData, viewCount, colType, tblDepth, isVirtual);
        }

        /// <summary>
        /// Returns null for a key whose slot InitData never filled.
        /// </summary>
        public TblData this[object index] => m_arrTblData[(int)index];

        // === public functions :

        internal void LoadValues(byte[] rawData) {
            SetRawData(rawData);
        }
        internal byte[] SaveValues() {
            return GetRawData();
        }

        internal void   EmptyValues(bool createBackup, bool cleanupBackup) {
            for (int i = 0; i < m_itemCount; i++) {
                m_arrTblData[i]?.EmptyValues(createBackup, cleanupBackup);
            }
        }

        /// <summary>
        /// Every Sub table is recalculated before any Root table, and every Root table before any
        /// Virt table, since each TblData ignores calls for other depths; tables at any other depth
        /// are not recalculated here.
        /// </summary>
        internal void RecalcValues() {
            for (int i = 0; i < m_itemCount; i++) {
                m_arrTblData[i]?.RecalcValues(ETblDepth.Sub);
            }
            for (int i = 0; i < m_itemCount; i++) {
                m_arrTblData[i]?.RecalcValues(ETblDepth.Root);
            }
            for (int i = 0; i < m_itemCount; i++) {
                m_arrTblData[i]?.RecalcValues(ETblDepth.Virt);
            }
        }

        // === protected ======================================

        // === private functions : ============================

        private byte[] GetRawData() {

            TblData tblData;
            byte[] rawData;
            IList keyArr = new List<int>(m_itemCount);
            IList bytArr = new List<byte[]>(m_itemCount);

            // Empty slots and virtual tables yield no bytes and are left out of the package.
            for (int iview = 0; iview < m_itemCount; iview++) {
                tblData = m_arrTblData[iview];
                rawData = tblData?.GetRawData();
                if (rawData != null) {
                    keyArr.Add(tblData.KeyIndex);
                    bytArr.Add(rawData);
                }
            }

            if (keyArr.Count > 0) {
                return BtonFactory.WriteDictPackage(keyArr, bytArr, EBtonValue.Any);
            }

            return null;
        }

        private void    SetRawData(byte[] rawData) {
            var idxLst = new List<int>(m_itemCount);
            for (int ikey = 0; ikey < m_itemCount; ikey++)
                idxLst.Add(ikey);

            if (rawData != null) {
                IList[] arrData = BtonFactory.ReadPackage<IList[]>(rawData);
                int tblInd = -1;
                IList keyArr = arrData[0];
                IList bytArr = arrData[1];
                for (int ikey = 0, nkey = keyArr.Count; ikey < nkey; ikey++) {
                    tblInd = (int)keyArr[ikey];
                    m_arrTblData[tblInd]?.SetRawData(bytArr[ikey] as byte[]);
                    idxLst.Remove(tblInd);
                }
            }
            // Tables absent from the package, or every table when rawData is null, get
            // SetRawData(null); virtual tables return from that at once.
            for (int ikey = 0; ikey < idxLst.Count; ikey++) {
                m_arrTblData[idxLst[ikey]]?.SetRawData(null);
            }
        }
    }
}
