/*
 * Declares a fixed, non-editable form with no form id that always reports data: both the
 * constructor and EvalData set HasData to true. The constructor also turns on printing of the main
 * form, in A3 and duplex. Setup and Init do nothing.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	//====================================================

	//內容：合併稅務資料檔約定格式視覺模型類別
	//說明：合併稅務資料檔約定格式表單宣告與視覺模型

	//====================================================

	#region 合併稅務資料檔約定格式表單類別

	/// <summary>
	/// ZHN_STE：合併稅務資料檔約定格式 (Bundling Tax Filing Package In Preset Format) 視覺模型
	/// </summary>
	public class VM_ZHN_STE : TaxFrmItem
	{
		public VM_ZHN_STE() : base(ETaxFrmDisplay.NormalTabPage, EFrmZHN.None) { IsFormNoEdit = true; IsFormPermanent = true; IsFormVirtual = false; PrintMainForm = true; PrintA3 = true; PrintDuplex = true; HasData = true; }
		public override void Setup() { }
		public override void Init() { }
		public override void InitFocus() { SetInitCell(); }
		public override void RunClear() { FrmClear(); }
		public override bool CanClear { get { return false; } }
		public override void EvalData() { HasData = true; }
	}

	#endregion
}
