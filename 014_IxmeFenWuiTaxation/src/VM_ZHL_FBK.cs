/*
 * Provides a virtual form tied to one row of the HXE table, reporting whether that row or its
 * linked FBE view holds data. The constructor turns a one-based form index into a zero-based
 * TableIndex and a negative form id. ResolveTblView and EvalData both read the HXE row at
 * TableIndex and follow its DatRow into the FBE table.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHL_FBK : TaxFrmItem
    {
        #region Constructor
        
        /// <summary>
        /// Each index gets its own negative id, derived from SteBKX plus the index and then
        /// negated, while SteBKX is passed as the second id.
        /// </summary>
        public VM_ZHL_FBK(int formIndex) : base (
            ETaxFrmDisplay.Form,
            (EFrmZHL)(((int)EFrmZHL.SteBKX + formIndex) * -1),
            EFrmZHL.SteBKX
        )
        {
            // formIndex is one-based, so form index 1 reads HXE row 0.
            TableIndex = formIndex - 1;
            IsFormVirtual = true;
        }
        #endregion

        #region Form Init

        public override void Setup()
        {
        }

        public override void Init()
        {
        }

        public override void InitFocus()
        {
            SetInitCell(null);
        }

        public override void RunClear()
        {
            FrmClear();
        }
        
        public override bool CanClear
        {
            get { return false; }
        }
        #endregion

        #region Form Shortcut

        public override int ResolveTblView(object tblData)
        {
            int resIndex = -1;
            // Only a request for FBE resolves to a view row; any other value, or a non-ETblZHL
            // object, returns -1.
            if (tblData is ETblZHL tblRef)
            {
                if (tblRef == ETblZHL.FBE)
                {
                    ITblLine tblLine_HXE = TaxData.Tbl[ETblZHL.HXE].Row[TableIndex];
                    resIndex = tblLine_HXE.DatRow;
                }
            }
            return resIndex;
        }
        #endregion
        
        #region Evaluate Data
        
        public override void EvalData()
        {
            var itmRow = TaxData.Tbl[ETblZHL.HXE].Row[TableIndex];
            bool hasData = (itmRow?.HasData == true);
            // A row without its own data still counts if its FBE view has a total in column 0; a
            // null row leaves HasData false.
            hasData = hasData || (itmRow != null && TaxData.Tbl[ETblZHL.FBE].View[itmRow.DatRow].Calc.GetHasTotal(0));
            HasData = hasData;
        }
        #endregion
    }
}
