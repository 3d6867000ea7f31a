/*
 * Holds the two-cell form Frm0027 and builds its XML part from table Tbl0028. Setup registers the
 * form and its cells. Init ties the count C010001 to C020012 on Frm0003 and derives the amount
 * C010003 from that count with a canton rate and a federal rate. GetXml0119 turns the active table
 * lines into entries and adds a canton extension built from C010003.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.eZH;
using System.Collections.Generic;

namespace IxmeFen.WuiTaxation
{
	//====================================================

	//內容：個別條件免稅所得項目與條件及相關標準電子檔視覺模型類別
	//說明：個別條件免稅所得項目與條件及相關標準電子檔表單宣告與視覺模型

	//====================================================

	#region 個別條件免稅所得項目與條件及相關標準電子檔表單類別

	/// <summary>
	/// ZHN_QBP：個別條件免稅所得項目與條件及相關標準電子檔 (Qualified Investments and Private Placement) 視覺模型
	/// </summary>
	public class VM_ZHN_QBP : TaxFrmItem
	{
		public VM_ZHN_QBP() : base(ETaxFrmDisplay.NormalTabPage, EFrmZHN.SteQBP) { }
		public override void Setup()
		{
			TaxData taxData = TaxData;
			int year = (int)taxData.TaxFormYear;
			object form = TaxForm;
			string rptName = DisplayName.Substring(2);
			FrmView frmView = null;

			frmView = taxData.Frm.InitData(EDatZHN.Frm0027, 1, typeof(EFrm_ZHN_QBP)).Default;
			frmView.InitItm<ValInt32>(form, EFrm_ZHN_QBP.C010001, ECellFmts.CE, null, rptName);    // 0119_數量
			frmView.InitItm<ValInt32>(form, EFrm_ZHN_QBP.C010003, ECellFmts.FW, null, rptName);    // 0119_金額

		}
		public override void Init()
		{
			FrmView frmView_27 = TaxData.Frm[EDatZHN.Frm0027].Default;
			FrmView frmView_03 = TaxData.Frm[EDatZHN.Frm0003].Default;
			FrmView frmView_08 = TaxData.Frm[EDatZHN.Frm0008].Default;

			FrmItm C010001 = frmView_27.Itm[EFrm_ZHN_QBP.C010001];
			FrmItm C010003 = frmView_27.Itm[EFrm_ZHN_QBP.C010003];

			FrmItm C020012 = frmView_03.Itm[EFrm_CHN_ICT.C020012];
			FrmItm C010026 = frmView_08.Itm[EFrm_ZHN_HFA.C010026];

			C010001.CCol.AddRefSum(true, C020012.CCol);

			// Both rates come from constant Cst0004 for the tax year, and the canton rate also
			// depends on the tax canton. Each is read once, here in Init, as a fixed number.
			decimal CantonRate = (decimal)TaxConstants.GetCanton(ETaxConst.Cst0004, TaxData.TaxYear, TaxData.TaxCanton);
			decimal FederalRate = (decimal)TaxConstants.GetFederal(ETaxConst.Cst0004, TaxData.TaxYear);
			// The S column is the count times the canton rate and the F column the count times the
			// federal rate; with a count of 3 and a rate of 100, the S column holds 300. Each
			// column also points at the matching column of C010026.
			C010003.SCol.SetMltVal(true, C010001.CCol, CantonRate);
			C010003.SCol.SetRefInfo(C010026.SCol);
			C010003.FCol.SetMltVal(true, C010001.CCol, FederalRate);
			C010003.FCol.SetRefInfo(C010026.FCol);
		}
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
			bool ok = TaxData.Frm[EDatZHN.Frm0027].HasData;
			HasData = ok;
		}
		public qualifiedInvestmentsPrivateType GetXml0119(ref List<string> errResult)
		{
			qualifiedInvestmentsPrivateType ret = null;

			TaxData taxData = TaxData;
			int year = TaxData.TaxYear;
			FrmView frmView27 = taxData.Frm[EDatZHN.Frm0027].Default;
			TblView tblView = taxData.Tbl[ETblZHN.Tbl0028].Default;

			FrmItm C010001 = frmView27.Itm[EFrm_ZHN_QBP.C010001];
			FrmItm C010003 = frmView27.Itm[EFrm_ZHN_QBP.C010003];

			// Without form data, no lines are read and the method returns null.
			if (IsFrmData)
			{
				var rows = tblView.Calc.TblLines;
				TblLine tLine = null;
				List<qualifiedInvestmentsType> ls = new List<qualifiedInvestmentsType>();
				for (int i = 0; i < rows.Count; i++)
				{
					tLine = rows[i] as TblLine;
					if (!tLine.IsActive) continue;

					qualifiedInvestmentsType zz = qualifiedInvestmentsType.Create(ref errResult, "(P)", 1 + i, tLine);
					if (zz != null) ls.Add(zz);
				}
				// The result object is made only when at least one entry was built, so an empty
				// table also returns null.
				if (ls.Count > 0)
				{
					ret = new qualifiedInvestmentsPrivateType();
					ret.investmentsPrivate = ls.ToArray();
					ret.cantonExtension = qualifiedInvestmentsPrivateExtensionType.CreateExt(C010003);
				}
			}
			return ret;
		}
	}

	#endregion
}
