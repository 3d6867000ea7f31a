/*
 * Builds the adjustment-register file form Frm0025 and the per-page forms of its preset format,
 * read from table Tbl0026. VM_ZHN_WVT.Setup registers the form and creates its cells, keeping two
 * byte cells. Init fills two text cells from person entries and stores Tbl0026 and Tbl0027.
 * EvalData needs both steps: it sets HasData from Tbl0026, then writes a page count for Tbl0026
 * and a 0-or-1 flag for Tbl0027 into the kept cells. VM_ZHN_WVX instances each cover one later
 * page of Tbl0026.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using System;

namespace IxmeFen.WuiTaxation
{
	//====================================================

	//內容：送件提供國稅局調帳資料檔視覺模型類別
	//說明：送件提供國稅局調帳資料檔表單宣告與視覺模型

	//====================================================

	#region 送件提供國稅局調帳資料檔表單類別

	/// <summary>
	/// ZHN_WVT：送件提供國稅局調帳資料檔 (Adjustment Register File For The Tax Bureau) 視覺模型
	/// </summary>
	public class VM_ZHN_WVT : TaxFrmItem
	{
		private TblView m_tblViewWVX = null;
		private TblView m_tblViewWDA = null;
		private ITaxCell m_cellNumWVX = null;
		private ITaxCell m_cellNumWDA = null;

		public VM_ZHN_WVT() : base(ETaxFrmDisplay.NormalTabPage, EFrmZHN.SteWVT) { }
		public override void Setup()
		{
			TaxData taxData = TaxData;
			int year = TaxData.TaxYear;
			object form = TaxForm;
			string rptName = DisplayName.Substring(2);
			FrmView frmView = null;

			frmView = taxData.Frm.InitData(EDatZHN.Frm0025, 1, typeof(EFrm_ZHN_WVT)).Default;

			frmView.InitItm<String>(form, EFrm_ZHN_WVT.C000001, ECellFmts.CE, "2010", rptName);          // 開檔機關代號
			frmView.InitItm<String>(form, EFrm_ZHN_WVT.C000002, ECellFmts.CE, "549", rptName);          // 所得格式

			// Both count cells are kept for EvalData, which overwrites them each time it runs.
			m_cellNumWVX = frmView.InitItm<ValByte>(form, EFrm_ZHN_WVT.C010004).CCol;                   // 所屬單位-WVX
			m_cellNumWDA = frmView.InitItm<ValByte>(form, EFrm_ZHN_WVT.C010005).CCol;                   // 所屬單位-WDA

			frmView.InitItm<ValInt16>(form, EFrm_ZHN_WVT.C010006);										// 受理調整年度
			frmView.InitItm<String>(form, EFrm_ZHN_WVT.C000007);                                        // NotUsedFld07	
			frmView.InitItm<String>(form, EFrm_ZHN_WVT.C000008);                                        // NotUsedFld08	
			frmView.InitItm<String>(form, EFrm_ZHN_WVT.C000009);                                        // NotUsedFld09	
			// read by VM_ZHN_PRS (its person texts); no line of this form fills them
			frmView.InitItm<String>(form, EFrm_ZHN_WVT.P1, ECellFmts.ColC_, null, rptName);
			frmView.InitItm<String>(form, EFrm_ZHN_WVT.P2, ECellFmts.ColC_, null, rptName);
		}
		public override void Init()
		{
			TaxData taxData = TaxData;
			int year = taxData.TaxYear;
			object form = TaxForm;
			FrmView frmView = taxData.Frm[EDatZHN.Frm0025].Default;

			FrmItm C000001 = frmView.Itm[EFrm_ZHN_WVT.C000001];
			FrmItm C000002 = frmView.Itm[EFrm_ZHN_WVT.C000002];

			ITaxCell cc01 = taxData.Prs[EPrsZHN.P0055].P0Col;                                           // RecivingAgencyCode		受理機關代號
			ITaxCell cc02 = taxData.Prs[EPrsZHN.P0056].P0Col;                                           // RecivingAgencyName		受理機關名稱

			// C000001 takes its text from person entry P0055, and C000002 takes its text from
			// P0056.
			C000001.CCol.SetTxtGetFrom(true, cc01);
			C000002.CCol.SetTxtGetFrom(true, cc02);

			m_tblViewWVX = TaxData.Tbl[ETblZHN.Tbl0026].Default;
			m_tblViewWDA = TaxData.Tbl[ETblZHN.Tbl0027].Default;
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
			bool ok = false;
			ok = ok || m_tblViewWVX.Calc.GetHasTotal(pageIndex:0);
			HasData = ok;

			// Eval WVX & WDA file
			int rows = m_tblViewWVX.Calc.HasDataRowCount;
			// Rows beyond the first 12 go on format pages of 20 rows each. For example, 53 rows
			// leave 41, and 41/20 rounds up to 3 pages; 12 or fewer rows give 0.
			int pages = 0;
			// Tbl0027 counts as one data file when it has a total on page 0, otherwise as none.
			int numWDA = m_tblViewWDA.Calc.GetHasTotal(pageIndex:0) ? 1 : 0;
			if (rows > 12)
			{
				rows -= 12;                                     // 排除總表分頁 last - 12
				pages = (int)Math.Ceiling((Decimal)rows / 20);  // 格式分頁 20/Pg
			}
			m_cellNumWVX.SetTaxVal((ValByte)(byte)pages);	// Number of WVX format pages
			m_cellNumWDA.SetTaxVal((ValByte)(byte)numWDA);	// Number of WDA format pages
		}
		public override void EnterFrmDisplay()
		{
			base.EnterFrmDisplay();
			// After the base step, raises a change for IsFormInterim so that bindings to that
			// property are read again each time the form is shown.
			RaisePropChanged("IsFormInterim");
		}
	}

	#endregion

	#region 送件提供國稅局調帳資料檔約定格式表單類別

	/// <summary>
	/// ZHN_WVX：送件提供國稅局調帳資料檔約定格式 (Adjustment Register File, Preset Format) 視覺模型
	/// </summary>
	public class VM_ZHN_WVX : TaxFrmItem
	{
		private TblView m_tblView = null;
		private int m_row1st;

		/// <summary>
		/// Form ids count down from _WVX by pageIndex, and all pages share SteWVX. PageIndex is one
		/// more than pageIndex.
		/// </summary>
		public VM_ZHN_WVX(int pageIndex) : base(ETaxFrmDisplay.NormalTabPage, (EFrmZHN)((int)EFrmZHN._WVX - pageIndex), EFrmZHN.SteWVX)
		{ PageIndex = pageIndex + 1; FormNumber = pageIndex; IsFormVirtual = true; }

		public override void Setup() { }
		/// <summary>
		/// Unlike the DAX pages, m_row1st is the page's first row without any subtraction.
		/// </summary>
		public override void Init() { m_tblView = TaxData.Tbl[ETblZHN.Tbl0026].Default; m_row1st = m_tblView.Calc.GetPageFirstRow(PageIndex); }
		public override void InitFocus() { SetInitCell(); }
		public override void RunClear() { FrmClear(); }
		public override bool CanClear { get { return false; } }
		public override void EvalData()
		{
			bool ok = false;
			ok = ok || m_tblView.Calc.GetHasTotal(PageIndex);
			// From page index 3 on, active rows past m_row1st also count as data, so a page holds
			// data even when it has no total.
			if (PageIndex > 2) ok = ok || m_tblView.Calc.ActiveRowCount > m_row1st;
			HasData = ok;
		}
	}

	#endregion
}
