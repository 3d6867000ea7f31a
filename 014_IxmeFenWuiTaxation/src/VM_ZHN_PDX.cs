/*
 * Virtual detail form for one row of the PdtTable default view, chosen by a 1-based row index,
 * that decides from the row's location, type and adult counts whether the form has data. Init
 * binds the view, and only afterwards can PgyLine, TreeLabel and EvalData read the row.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_PDX : TaxFrmItem
    {
        TblView m_tblView;

        public TLine_CHN_PGY PgyLine => (TLine_CHN_PGY)m_tblView.Row[TableRow];

        /// <summary>
        /// A null line yields false through the pattern match rather than throwing.
        /// </summary>
        public bool IsChildAdult { get { return PgyLine?.IsChildAdult is true; } }

        /// <summary>
        /// rowIndex is 1-based: rowIndex 1 gives TableRow 0 and the form id -(DetPDX + 1), so each
        /// row gets its own negative id.
        /// </summary>
        public VM_ZHN_PDX(int rowIndex)
            : base(ETaxFrmDisplay.Virtual, (EFrmZHN)(((int)EFrmZHN.DetPDX + rowIndex) * -1), EFrmZHN.DetPDX)
        {
            TableIndex = rowIndex - 1;
            TableRow = rowIndex - 1;
            IsFormVirtual = true;
            FormLabels = new List<string>().ToArray();
            FormJumps = new List<object>() { EFrmZHN.DatPGY }.ToArray();
        }

        public override void TreeLabel()
        {
            // HasData is refreshed before the label is rebuilt.
            EvalData();
            DisplayName = "≈ Details Kind/Person " + m_tblView.Row[TableRow]?.LineNumber;
            // Drops the two-character "≈ " prefix, so the title reads "Details Kind/Person"
            // followed by the line number.
            FormTitle = DisplayName.Substring(2);
        }


        public override void Setup() { }

        public override void Init()
        {
            m_tblView = TaxData.Tbl[ETblZHN.PdtTable].Default;
        }

        public override void InitFocus()
        {
            SetInitCell(null);
        }

        public override void RunClear()
        {
            FrmClear(null);
        }

        public override bool CanClear
        {
            get { return false; }
        }

        public override void EvalData()
        {
            bool hasData = PgyLine.HasData;
            if (hasData)
            {
                int taxYear = TaxData.TaxYear;
                TLine_CHN_PGY pgyLine = PgyLine;
                ETaxPgyLocation eLocation = pgyLine.CellLocation?.GetValue() ?? ETaxPgyLocation.None;
                // A row with data still counts only if it has a location other than None or is of
                // child or support type.
                hasData = false || eLocation != ETaxPgyLocation.None || pgyLine.IsTypeChild || pgyLine.IsTypeSupport;
                if (hasData)
                {
                    int nAdults = (pgyLine.GetColCell(ECol_CHN_PGY.ChAdult, false) as ITaxCell<ValInt32>)?.GetValue() ?? 0;
                    int nAdulTrar = (pgyLine.GetColCell(ECol_CHN_PGY.ChOAdult, false) as ITaxCell<ValInt32>)?.GetValue() ?? 0;
                    int nAdulSWCC = (pgyLine.GetColCell(ECol_CHN_PGY.ChOAdulSWCC, false) as ITaxCell<ValInt32>)?.GetValue() ?? 0;
                    // For tax years up to 2020 this count and the next are fixed at 0; a missing
                    // cell also reads as 0.
                    int nAdulFD = taxYear <= 2020 ? 0 : (pgyLine.GetColCell(ECol_CHN_PGY.ChOAdul, false) as ITaxCell<ValInt32>)?.GetValue() ?? 0;
                    int nAdulHD = taxYear <= 2020 ? 0 : (pgyLine.GetColCell(ECol_CHN_PGY.ChOAdulHB, false) as ITaxCell<ValInt32>)?.GetValue() ?? 0;

                    // Any single positive adult count is enough to keep HasData true.
                    hasData = false || nAdults > 0 || nAdulTrar > 0 || nAdulSWCC > 0 || nAdulFD > 0 || nAdulHD > 0;
                }
            }
            HasData = hasData;
        }

    }
}
