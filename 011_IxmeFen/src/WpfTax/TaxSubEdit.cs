/*
 * Chooses which cells a sub-edit shows: one text cell, plus a state and a federal edit cell. Each
 * edit cell has a normal and an alternate variant, picked by the boolean of an optional condition
 * cell. For a cell that sits in a calculation table, the constructor records its row once. Each
 * getter then looks the cell up again through that table at the same row and column.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;


namespace IxmeFen.WpfTax
{
    //*********************************
    public class TaxSubEdit
    {
        //--------------------
        private ITaxCell m_txtCell;

        private ITaxCell m_nrmCellS;
        private ITaxCell m_cndCellS;
        private ITaxCell m_altCellS;

        private ITaxCell m_nrmCellF;
        private ITaxCell m_cndCellF;
        private ITaxCell m_altCellF;

        //-----------------------------

        private int m_txtTblRow = -1;
        /// <summary>
        /// -1 means the cell is absent or has no CalcCol, and GetTableCell then returns the stored
        /// cell unchanged.
        /// </summary>
        private int m_nrmTblRowS = -1;
        private int m_altTblRowS = -1;
        private int m_nrmTblRowF = -1;
        private int m_altTblRowF = -1;

        public ITaxCell TextCell
        {
            get
            {
                return GetTableCell(m_txtCell, m_txtTblRow);
            }
        }

        public ITaxCell EditCellS
        {
            get
            {
                // No condition cell or a true condition selects the normal cell. False selects the
                // alternate, which is null when none was given.
                if ((m_cndCellS == null) || (m_cndCellS.BooleanVal))
                {
                    return GetTableCell(m_nrmCellS, m_nrmTblRowS);
                }
                else
                {
                    return GetTableCell(m_altCellS, m_altTblRowS);
                }
            }
        }

        public ITaxCell EditCellF
        {
            get
            {
                if ((m_cndCellF == null) || (m_cndCellF.BooleanVal))
                {
                    return GetTableCell(m_nrmCellF, m_nrmTblRowF);
                }
                else
                {
                    return GetTableCell(m_altCellF, m_altTblRowF);
                }
            }
        }

        //*******************
        public TaxSubEdit(  
             ITaxCell txtCell
            ,ITaxCell nrmCellS
            ,ITaxCell cndCellS
            ,ITaxCell altCellS
            ,ITaxCell nrmCellF
            ,ITaxCell cndCellF
            ,ITaxCell altCellF
            )
        {
            m_txtCell = txtCell;
            m_nrmCellS = nrmCellS;
            m_cndCellS = cndCellS;
            m_altCellS = altCellS;
            m_nrmCellF = nrmCellF;
            m_cndCellF = cndCellF;
            m_altCellF = altCellF;

            // A row is recorded only for a cell with a CalcCol, and its TblLine supplies the row
            // number.
            if (m_txtCell != null && m_txtCell.CalcCol != null )
            {
                m_txtTblRow = m_txtCell.TblLine.TblRow;
            }

            if (m_nrmCellS != null && m_nrmCellS.CalcCol != null )
            {
                m_nrmTblRowS = m_nrmCellS.TblLine.TblRow;
            }
            if (m_altCellS != null && m_altCellS.CalcCol != null)
            {
                m_altTblRowS = m_altCellS.TblLine.TblRow;
            }

            if (m_nrmCellF != null && m_nrmCellF.CalcCol != null)
            {
                m_nrmTblRowF = m_nrmCellF.TblLine.TblRow;
            }
            if (m_altCellF != null && m_altCellF.CalcCol != null)
            {
                m_altTblRowF = m_altCellF.TblLine.TblRow;
            }
        }

        /// <summary>
        /// Returns whatever cell the table now holds at the saved row in the stored cell's column.
        /// This may differ from the cell passed to the constructor if the table's lines have
        /// changed since.
        /// </summary>
        private ITaxCell GetTableCell(ITaxCell taxCell, int tblRow)
        {
            if (tblRow > -1 )
            {
                return taxCell.TblLine.Calc.TblLines[tblRow].Col[taxCell.CalcCol];
            }
            else
            {
                return taxCell;
            }
        }

    }
}
