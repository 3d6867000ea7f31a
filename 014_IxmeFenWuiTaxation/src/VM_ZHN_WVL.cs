/*
 * Shows page 1 of table Tbl0026 on its own tab page and reports data only when that table has a
 * total on page 1. Init must run before EvalData, since Init stores the table view. CanClear stays
 * false, and RunClear clears through FrmClear.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	//====================================================

	//內容：送件提供國稅局調帳資料視覺模型類別
	//說明：送件提供國稅局調帳資料表單宣告與視覺模型

	//====================================================

	#region 送件提供國稅局調帳資料表單類別

	/// <summary>
	/// ZHN_WVL：送件提供國稅局調帳資料 (Adjustment Register Statements For The Submission Of Documents To The Tax Bureau) 視覺模型
	/// </summary>
	public class VM_ZHN_WVL : TaxFrmItem
	{
		private TblView m_tblView = null;

		public VM_ZHN_WVL() : base(ETaxFrmDisplay.NormalTabPage, EFrmZHN.SteWVL) { PageIndex = 1; }
		public override void Setup() { }
		public override void Init() { m_tblView = TaxData.Tbl[ETblZHN.Tbl0026].Default; }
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
