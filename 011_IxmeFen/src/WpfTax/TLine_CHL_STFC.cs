/*
 * Builds one row of a rental-income worksheet as a chain of linked cells. InitLineFunc picks a
 * per-row value for column E from TblRow, then wires each derived column from columns defined
 * before it: BC from B and C, D from BC, F from D and E, DF from D and F, G from DF and A, and H
 * from DF and G. The ten cell references are cached in the backing fields below, and ShutLineFunc
 * drops them all. A holds a double value type, and every other column holds Int32 values.
 */
using IxmeFen;
using IxmeFen.Value;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// 租賃所得試算表(一般房屋及其坐落基地)
    /// </summary>
    public class TLine_CHL_STFC : TblLine
    {
        #region CellCol
        /// <summary>
        /// Backing fields for the CellCol properties, each passed by ref to GetColValCell together
        /// with its column id; ShutLineFunc sets them all back to null.
        /// </summary>
        private ITaxCell<ValDblC01> m_cellColA;

        private ITaxCell<ValInt32> m_cellColB;

        private ITaxCell<ValInt32> m_cellColC;

        private ITaxCell<ValInt32> m_cellColBC;

        private ITaxCell<ValInt32> m_cellColD;

        private ITaxCell<ValInt32> m_cellColE;

        private ITaxCell<ValInt32> m_cellColF;

        private ITaxCell<ValInt32> m_cellColDF;

        private ITaxCell<ValInt32> m_cellColG;

        private ITaxCell<ValInt32> m_cellColH;

        /// <summary>
        /// 租賃所得(減除折舊前)÷5
        /// </summary>
        public ITaxCell<ValDblC01> CellColA => GetColValCell(ref m_cellColA, TaxDefines.ECol_ZHL_STFC.ColA);

        /// <summary>
        /// 簽訂租賃契約而由出租人繳之房屋稅
        /// </summary>
        public ITaxCell<ValInt32> CellColB => GetColValCell(ref m_cellColB, TaxDefines.ECol_ZHL_STFC.ColB);

        /// <summary>
        /// 簽訂租賃契約而由出租人支付之房屋租賃住宅服務費用(每年以36,000元為限)
        /// </summary>
        public ITaxCell<ValInt32> CellColC => GetColValCell(ref m_cellColC, TaxDefines.ECol_ZHL_STFC.ColC);

        /// <summary>
        /// B+C
        /// </summary>
        public ITaxCell<ValInt32> CellColBC => GetColValCell(ref m_cellColBC, TaxDefines.ECol_ZHL_STFC.ColBC);

        /// <summary>
        /// (租賃所得(減除折舊前)+(B+C))X0.5
        /// </summary>
        public ITaxCell<ValInt32> CellColD => GetColValCell(ref m_cellColD, TaxDefines.ECol_ZHL_STFC.ColD);

        /// <summary>
        /// 房屋折舊金額
        /// </summary>
        public ITaxCell<ValInt32> CellColE => GetColValCell(ref m_cellColE, TaxDefines.ECol_ZHL_STFC.ColE);

        /// <summary>
        /// DXEX1%
        /// </summary>
        public ITaxCell<ValInt32> CellColF => GetColValCell(ref m_cellColF, TaxDefines.ECol_ZHL_STFC.ColF);

        /// <summary>
        /// D-F
        /// </summary>
        public ITaxCell<ValInt32> CellColDF => GetColValCell(ref m_cellColDF, TaxDefines.ECol_ZHL_STFC.ColDF);

        /// <summary>
        /// (D-F)xA
        /// </summary>
        public ITaxCell<ValInt32> CellColG => GetColValCell(ref m_cellColG, TaxDefines.ECol_ZHL_STFC.ColG);

        /// <summary>
        /// D-F-G
        /// </summary>
        public ITaxCell<ValInt32> CellColH => GetColValCell(ref m_cellColH, TaxDefines.ECol_ZHL_STFC.ColH);
        #endregion CellCol


        /// <summary>
        /// Only the CellCol properties are used here, so every cell a formula needs is fetched
        /// through its cached field.
        /// </summary>
        public override void InitLineFunc()
        {
            // rateE starts at 0, so a TblRow outside 0 to 25, or row 0 itself, puts 0 into E.
            int rateE = 0;
            switch (TblRow)
            {
                case 0:
                    rateE = 0;
                    break;
                case 1:
                    rateE = 35;
                    break;
                case 2:
                    rateE = 45;
                    break;
                case 3:
                    rateE = 65;
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                    rateE = 40;
                    break;
                case 8:
                    rateE = 35;
                    break;
                case 9:
                    rateE = 45;
                    break;
                case 10:
                    rateE = 65;
                    break;
                case 11:
                    rateE = 75;
                    break;
                case 12:
                    rateE = 15;
                    break;
                case 13:
                    rateE = 100;
                    break;
                case 14:
                    rateE = 40;
                    break;
                case 15:
                    rateE = 100;
                    break;
                case 16:
                    rateE = 75;
                    break;
                case 17:
                    rateE = 55;
                    break;
                case 18:
                    rateE = 45;
                    break;
                case 19:
                    rateE = 55;
                    break;
                case 20:
                    rateE = 100;
                    break;
                case 21:
                    rateE = 55;
                    break;
                case 22:
                case 23:
                case 24:
                    rateE = 100;
                    break;
                case 25:
                    // Row 25 alone also depends on the tax year: 2021 or later gives 15, and 2020
                    // or earlier gives 40.
                    rateE = (TaxYear > 2020) ? 15 : 40;
                    break;
            }
            // Each cell is wired only after the cells it reads, going down the sheet from BC to H.
            CellColBC.AddTotSum(CellColB, CellColC);
            // D takes only BC with the 0.5 factor, whatever its summary says. Example: B 1,000 and
            // C 2,000 give BC 3,000 and D 1,500.
            CellColD.SetMltVal(false, CellColBC, 0.5m);
            // E is given the row's value from the switch, not a formula.
            CellColE.InitValue(rateE, true);
            // The 0.01 factor turns E into a percent. Example: D 1,500 and E 40 give F 600, so DF
            // is 900.
            CellColF.SetMltVal(false, CellColD, CellColE, 0.01m);
            CellColDF.AddTotSum(CellColD).SubTotSum(CellColF);
            // A is scaled by 0.01 as well. Example: DF 900 and A 5 give G 45, and then H is 900 -
            // 45 = 855.
            CellColG.SetMltVal(false, CellColDF, CellColA, 0.01m);
            CellColH.AddTotSum(CellColDF).SubTotSum(CellColG);
        }

        /// <summary>
        /// Clears the cached references so that they are no longer held once the line is shut down.
        /// </summary>
        public override void ShutLineFunc()
        {
            m_cellColA = null;
            m_cellColB = null;
            m_cellColC = null;
            m_cellColBC = null;
            m_cellColD = null;
            m_cellColE = null;
            m_cellColF = null;
            m_cellColDF = null;
            m_cellColG = null;
            m_cellColH = null;
        }
    }
}
