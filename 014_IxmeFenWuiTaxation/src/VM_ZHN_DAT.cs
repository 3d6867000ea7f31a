/*
 * Builds the withholding-statement file form and the per-page forms of its preset format, all read
 * from table Tbl0027. VM_ZHN_DAT.Setup registers Frm0026 and creates its cells, keeping the byte
 * cell C010003. Init must follow, since it looks those cells up: it ties text cells to person
 * entries and number cells to sums on Frm0001, Frm0007, Frm0008, Frm0009 and on views 0 and 1 of
 * Frm0018, Frm0021 and Frm0035. EvalData needs both steps, because it reads the table Init stores
 * and writes into the cell Setup kept.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using System;

namespace IxmeFen.WuiTaxation
{
	//====================================================

	//內容：扣繳稅額憑單電子檔視覺模型類別
	//說明：扣繳稅額憑單電子檔表單宣告與視覺模型

	//====================================================

	#region 扣繳稅額憑單電子檔表單類別

	/// <summary>
	/// ZHN_DAT：扣繳稅額憑單電子檔 (Withholding Tax Statement File) 視覺模型
	/// </summary>
	public class VM_ZHN_DAT : TaxFrmItem
	{
		private FrmView m_frmView = null;
		private TblView m_tblViewWDA = null;
		/// <summary>
		/// EvalData writes into this cell every time it runs; it is set only in Setup, so Setup
		/// must run first.
		/// </summary>
		private ITaxCell m_cellNumWDA = null;

		public VM_ZHN_DAT() : base(ETaxFrmDisplay.NormalTabPage, EFrmZHN.SteDAT, EFrmZHN.SteDAT1, 2, 1) { }
		public override void Setup()
		{
			TaxData taxData = TaxData;
			int year = (int)TaxData.TaxFormYear;
			object form = TaxForm;
			// This is DisplayName without its first two characters, and it is passed to the CE
			// cells as their report name; a DisplayName shorter than two characters makes
			// Substring throw.
			string rptName = DisplayName.Substring(2);
			FrmView frmView = null;

			// Frm0026 is registered with the EFrm_ZHN_DAT item type before any InitItm call adds
			// cells to it.
			TaxData.Frm.InitData(EDatZHN.Frm0026, 1, typeof(EFrm_ZHN_DAT));
			m_frmView = frmView = taxData.Frm[EDatZHN.Frm0026].Default;

			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000001, ECellFmts.CE, "4150", rptName);	// CheckNoblesse	申報使用情形
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000002, ECellFmts.CE, "4155", rptName);	// CheckTaxKind		所得格式
			m_cellNumWDA = frmView.InitItm<ValByte>(form, EFrm_ZHN_DAT.C010003).CCol;			// NumWDA			資料檔數

			frmView.InitItm<ValInt16>(form, EFrm_ZHN_DAT.C010004);								// YearFile			資料所屬年度
			frmView.InitItm<ValDblC01>(form, EFrm_ZHN_DAT.C010005);
			frmView.InitItm<ValInt32>(form, EFrm_ZHN_DAT.C010006);								// TotCnt			區分所有資料類別之總填報件數
			frmView.InitItm<ValInt32>(form, EFrm_ZHN_DAT.C010007);								// TotAmt			區分所有資料類別之總所得額

			frmView.InitItm<ValInt32>(form, EFrm_ZHN_DAT.C010008, ECellFmts.FW);				// TotWHTax			區分所有資料類別之總扣繳稅額
			frmView.InitItm<ValInt32>(form, EFrm_ZHN_DAT.C010009, ECellFmts.FW);				// TotBackTax		區分所有資料類別之總退還稅額
			frmView.InitItm<ValInt32>(form, EFrm_ZHN_DAT.C010010);
			frmView.InitItm<ValInt32>(form, EFrm_ZHN_DAT.C010012);

			frmView.InitItm<ETaxToggle>(form, EFrm_ZHN_DAT.C010013).CCol.SetChoicesList(ECellFmts.IP);	// NotUsedFld13	_(保留欄位)
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000014);								// NotUsedFld14
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000015);								// NotUsedFld15
			frmView.InitItm<ETaxToggle>(form, EFrm_ZHN_DAT.C010016).CCol.SetChoicesList(ECellFmts.IP);	// NotUsedFld16	(保留欄位)
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000017);								// NotUsedFld17

			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000018);
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000019);
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000020);								// NotUsedFld20

			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000021);								// NotUsedFld21	_(保留欄位)
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000022);								// NotUsedFld22	(保留欄位)
			frmView.InitItm<String>(form, EFrm_ZHN_DAT.C000023);								// NotUsedFld23	(保留欄位)
		}
		public override void Init()
		{
			int year = (int)TaxData.TaxFormYear;
			object form = TaxForm;
			FrmView frmView_26 = TaxData.Frm[EDatZHN.Frm0026].Default;
			FrmView frmView_01 = TaxData.Frm[EDatZHN.Frm0001].Default;
			FrmView frmView_07 = TaxData.Frm[EDatZHN.Frm0007].Default;
			FrmView frmView_08 = TaxData.Frm[EDatZHN.Frm0008].Default;
			FrmView frmView_09 = TaxData.Frm[EDatZHN.Frm0009].Default;
			// Frm0018, Frm0021 and Frm0035 are read through both View[0] and View[1], so each of
			// their items below feeds C010006 twice, once per view.
			FrmView frmView_18 = TaxData.Frm[EDatZHN.Frm0018].View[0];
			FrmView frmView_21 = TaxData.Frm[EDatZHN.Frm0021].View[0];
			FrmView frmView_35 = TaxData.Frm[EDatZHN.Frm0035].View[0];
			FrmView frmView_18x = TaxData.Frm[EDatZHN.Frm0018].View[1];
			FrmView frmView_21x = TaxData.Frm[EDatZHN.Frm0021].View[1];
			FrmView frmView_35x = TaxData.Frm[EDatZHN.Frm0035].View[1];
			FrmItm C000001 = frmView_26.Itm[EFrm_ZHN_DAT.C000001];
			FrmItm C000002 = frmView_26.Itm[EFrm_ZHN_DAT.C000002];
			FrmItm C010005 = frmView_26.Itm[EFrm_ZHN_DAT.C010005];
			// C010005 gets the IA02 string format before it is linked to the payment sum from
			// Frm0001.
			C010005.CCol.SetValFmt(ETaxValString.IA02);
			FrmItm C010006 = frmView_26.Itm[EFrm_ZHN_DAT.C010006];
			FrmItm C010007 = frmView_26.Itm[EFrm_ZHN_DAT.C010007];
			FrmItm C010008 = frmView_26.Itm[EFrm_ZHN_DAT.C010008];
			FrmItm C010009 = frmView_26.Itm[EFrm_ZHN_DAT.C010009];
			FrmItm C010010 = frmView_26.Itm[EFrm_ZHN_DAT.C010010];
			FrmItm C010012 = frmView_26.Itm[EFrm_ZHN_DAT.C010012];
			FrmItm C000018 = frmView_26.Itm[EFrm_ZHN_DAT.C000018];
			FrmItm C000019 = frmView_26.Itm[EFrm_ZHN_DAT.C000019];
			FrmItm txtPaymentSum = frmView_01.Itm[EFrm_CHN_PGY.PaymentSum];     // totPayment
			FrmItm weMark_7D = frmView_07.Itm[EFrm_ZHN_HFE.WeMark_7D];		// 所得格式　７Ｄ欄「扣繳」合計
			FrmItm weSumAm_8 = frmView_08.Itm[EFrm_ZHN_HFA.WeSumAm_8];
			FrmItm weSumPl_8 = frmView_08.Itm[EFrm_ZHN_HFA.WeSumPl_8];
			FrmItm weSumAm_17 = frmView_08.Itm[EFrm_ZHN_HFA.WeSumAm_17];	    // 所得格式　８Ａ欄「所得」合計
			FrmItm weSumPl_17 = frmView_08.Itm[EFrm_ZHN_HFA.WeSumPl_17];		// 所得格式　８Ａ欄「補充保費」合計
			FrmItm weFinal_28 = frmView_09.Itm[EFrm_ZHN_HFV.WeFinal_28];		// 所得格式　９Ｅ欄再繳納合計

			FrmItm wePayAll_24 = frmView_18.Itm[EFrm_ZHN_HAB.WePayAll_24];
			FrmItm wePayAll_24x = frmView_18x.Itm[EFrm_ZHN_HAB.WePayAll_24];
			FrmItm weBackAll_30 = frmView_21.Itm[EFrm_ZHN_HAV.WeBackAll_30];
			FrmItm weBackAll_30x = frmView_21x.Itm[EFrm_ZHN_HAV.WeBackAll_30];

			FrmItm weNeedAm_34 = frmView_35.Itm[EFrm_ZHN_MSE.WeNeedAm_34];
			FrmItm weNeedAm_34x = frmView_35x.Itm[EFrm_ZHN_MSE.WeNeedAm_34];

			ITaxCell cc01 = TaxData.Prs[EPrsZHN.P0055].P0Col;	// TaxpayerName	納稅義務人名稱
			ITaxCell cc02 = TaxData.Prs[EPrsZHN.P0056].P0Col;	// UniformNo	統一編號
			ITaxCell cc03 = TaxData.Prs[EPrsZHN.P0057].P0Col;	// PhoneNum		電話號碼
			ITaxCell cc04 = TaxData.Prs[EPrsZHN.P0058].P0Col;	// FaxNum		傳真號碼

			// Person entry P0057 fills C000018, P0058 fills C000019, P0055 fills C000001 and P0056
			// fills C000002.
			C000018.CCol.SetTxtGetFrom(true, cc03);
			C000019.CCol.SetTxtGetFrom(true, cc04);
			C000001.CCol.SetTxtGetFrom(true, cc01);
			C000002.CCol.SetTxtGetFrom(true, cc02);

			C010005.CCol.AddRefSum(false,
									txtPaymentSum.CCol);

			// C010006 adds seven sources: the S column of WeSumAm_8, plus the C columns of
			// WePayAll_24, WeBackAll_30 and WeNeedAm_34 from both views.
			C010006.CCol.AddRefSum(false,
									weSumAm_8.SCol,
									wePayAll_24.CCol,
									wePayAll_24x.CCol,
									weBackAll_30.CCol,
									weBackAll_30x.CCol,
									weNeedAm_34.CCol,
									weNeedAm_34x.CCol);

			C010007.CCol.AddRefSum(false,
									weSumPl_8.SCol);

			// C010008 and C010009 link their S and F columns separately to the matching columns of
			// WeSumAm_17 and WeSumPl_17, so the two sides stay apart.
			C010008.SCol.AddRefSum(false,
									weSumAm_17.SCol);
			C010008.FCol.AddRefSum(false,
									weSumAm_17.FCol);

			C010009.SCol.AddRefSum(false,
									weSumPl_17.SCol);
			C010009.FCol.AddRefSum(false,
									weSumPl_17.FCol);

			C010012.CCol.AddRefSum(false,
									weFinal_28.SCol);

			C010010.CCol.AddRefSum(false,
									weMark_7D.CCol);
			m_tblViewWDA = TaxData.Tbl[ETblZHN.Tbl0027].Default;
		}
		public override void InitFocus() { SetInitCell(); }
		public override void RunClear() { FrmClear(); }
		public override bool CanClear { get { return false; } }
		public override ETaxFormCode GetYearCode(string formName)
		{
			// Only the form named SteDAT1 switches to AK, and only from form year 2020 on; every
			// other name, SteDAT included, stays AA.
			if (formName == EFrmZHN.SteDAT1.ToString() && FormYear >= 2020) return ETaxFormCode.AK;
			return ETaxFormCode.AA;
		}
		public override void EvalData()
		{
			bool ok = false;
			// HasData depends only on a total on page 0 of Tbl0027; the page count below is
			// written either way.
			ok = ok || m_tblViewWDA.Calc.GetHasTotal(pageIndex:0);
			HasData = ok;

			// Eval data file count
			int rows = m_tblViewWDA.Calc.HasDataRowCount;
			// Rows beyond the first 19 go on format pages of 22 rows each. For example, 45 rows
			// leave 26, and 26/22 rounds up to 2 pages; 20 rows give 1 page, and 19 or fewer give
			// 0.
			int pages = 0;
			if (rows > 19)
			{
				rows -= 19;									// 排除總表分頁 last - 19
				pages = (int)Math.Ceiling((Decimal)rows / 22);		// 格式分頁 22/Pg
			}
			m_cellNumWDA.SetTaxVal((ValByte)(byte)pages);	// Number of WDA format pages
		}
	}

	#endregion

	#region 扣繳稅額憑單電子檔約定格式表單類別

	/// <summary>
	/// ZHN_DAX：扣繳稅額憑單電子檔約定格式 (Withholding Tax Filing Package In Preset Format) 視覺模型
	/// </summary>
	public class VM_ZHN_DAX : TaxFrmItem
	{
		private TblView m_tblView = null;
		private int m_row1st;

		/// <summary>
		/// Each page gets its own form id, counting down from _DAX by pageIndex, while all pages
		/// share SteDAX. PageIndex is pageIndex + 1.
		/// </summary>
		public VM_ZHN_DAX(int pageIndex) : base(ETaxFrmDisplay.NormalTabPage, (EFrmZHN)((int)EFrmZHN._DAX - pageIndex), EFrmZHN.SteDAX)
		{ PageIndex = pageIndex + 1; FormNumber = pageIndex; IsFormVirtual = true; }

		public override void Setup() { }
		public override void Init()
		{
			m_tblView = TaxData.Tbl[ETblZHN.Tbl0027].Default;
			// m_row1st is this page's first table row less PageRowCount[1]; EvalData compares the
			// active row count with it.
			m_row1st = m_tblView.Calc.GetPageFirstRow(PageIndex) - m_tblView.Calc.PageRowCount[1];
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
			ok = ok || m_tblView.Calc.GetHasTotal(PageIndex);
			// From page index 3 on, a page also holds data when the table has more active rows
			// than m_row1st, even without a total on that page.
			if (PageIndex > 2) ok = ok || m_tblView.Calc.ActiveRowCount > m_row1st;
			HasData = ok;
		}
	}

	#endregion
}
