/*
 * Each instance shows one page of table Tbl0024, with a form id counting down from _SVZ by its
 * page index and the shared SteSVZ. Pages after the first are virtual. HasData is true only when
 * the table has a total on that page, and CanClear stays false.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	//====================================================

	//內容：其他與稅務相關資料約定格式視覺模型類別
	//說明：其他與稅務相關資料約定格式表單宣告與視覺模型

	//====================================================

	#region 其他與稅務相關資料約定格式表單類別

	/// <summary>
	/// ZHN_SVZ：其他與稅務相關資料約定格式 (Miscellaneous Supplemental Information) 視覺模型
	/// </summary>
	public class VM_ZHN_SVZ : TaxFrmItem
	{
		private TblView m_tblView = null;

		public VM_ZHN_SVZ(int pageIndex) : base(ETaxFrmDisplay.NormalTabPage, (EFrmZHN)((int)EFrmZHN._SVZ - pageIndex), EFrmZHN.SteSVZ)
		{ IsFormVirtual = pageIndex > 1; PageIndex = pageIndex; }

		public override void Setup() { }
		public override void Init() { m_tblView = TaxData.Tbl[ETblZHN.Tbl0024].Default; }
		public override void InitFocus() { SetInitCell(); }
		public override void RunClear() { FrmClear(); }
		public override bool CanClear { get { return false; } }
		public override void EvalData()
		{
			bool ok = false;
			ok = ok || m_tblView.Calc.GetHasTotal(PageIndex);
			HasData = ok;
		}
	}

	#endregion
}
