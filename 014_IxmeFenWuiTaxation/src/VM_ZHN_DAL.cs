/*
 * Shows the page-1 part of table Tbl0027 on its own tab page. The form reports data only when that
 * table has a total on page 1. Clearing goes through FrmClear, while CanClear stays false. The
 * year code is AA before form year 2020 and AK from then on.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	//====================================================

	//內容：大額股利異常分配明細表視覺模型類別
	//說明：大額股利異常分配明細表表單宣告與視覺模型

	//====================================================

	#region 大額股利異常分配明細表表單類別

	/// <summary>
	/// ZHN_DAL：大額股利異常分配明細表 (Statement of Unusual Dividend Distributions) 視覺模型
	/// </summary>
	public class VM_ZHN_DAL : TaxFrmItem
	{
		private TblView m_tblView = null;

		public VM_ZHN_DAL() : base(ETaxFrmDisplay.NormalTabPage, EFrmZHN.SteDAL) { PageIndex = 1; }
		public override void Setup() { }
		public override void Init() { m_tblView = TaxData.Tbl[ETblZHN.Tbl0027].Default; }
		public override void InitFocus() { SetInitCell(); }
		public override void RunClear() { FrmClear(); }
		public override bool CanClear { get { return false; } }
		public override ETaxFormCode GetYearCode(string formName)
		{
			if (FormYear < 2020) return ETaxFormCode.AA;
			return ETaxFormCode.AK;
		}
		public override void EvalData()
		{
			bool ok = false;
			ok = ok || m_tblView.Calc.GetHasTotal(PageIndex);
			HasData = ok;
		}
	}

	#endregion
}
