/*
 * Two tax-form view models derived from TaxFrmItem each declare their cells in Setup and wire
 * calculations between them in Init. VM_ZHN_HBA2 works on view 1 of the HBA2 form data: most of
 * its amounts are reference sums from view 1 of CHN0, one is computed through
 * VM_ZHN_HBA.CalcBicycleTotal, and AmountDeduction totals ten of them. Its XML export is handed to
 * VM_ZHN_HBA.GetXml0119. VM_ZHN_WBK pairs a form with the KWBK table: the two payment-column
 * totals, less two form amounts, are capped by CalcMaxWBK and added into AmountDeduction. Its XML
 * export walks the table rows and builds a result only when at least one row qualifies.
 */
using IxmeFen.eZH;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using System;
using System.Collections.Generic;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
	{
	//分區 VM_ZHN_HBA2
	public class VM_ZHN_HBA2 : TaxFrmItem
		{
		/// <summary>
		/// Assigned in Setup and read by InitFocus, so it is null until Setup has run.
		/// </summary>
		private FrmView m_frmView;

		public VM_ZHN_HBA2()
			: base(ETaxFrmDisplay.Forms, EFrmZHN.SteHBA2)
			{
			TableIndex = 1;
			IsFormPartner = true;
			}

		//事務方法

		public override void Setup()
			{
			var taxData = this.TaxData;
			var yearVal = taxData.TaxFormYear;

			var taxForm = TaxForm;
			var dataDep = EDatZHN.HBA2;
			var viewIdx = 1;
			// Drops the first two characters of DisplayName to get the data-source label; a name
			// shorter than two characters makes Substring throw, and one of exactly two gives an
			// empty label.
			var dataSrc = DisplayName.Substring(2);

			// This indexes existing form data and does not call InitData as VM_ZHN_WBK does, so
			// the HBA2 data must already have a view at index 1.
			m_frmView = taxData.Frm[dataDep].View[viewIdx];

			// Of these fourteen amounts, Init fills the first thirteen from CHN0 cells, and
			// AmountDeduction, the fourteenth, totals ten of them.
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountSalary, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountRPdAl, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountEdRPd, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountLoans, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountEduLoans, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountRApiPro, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountEduBounty, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountEduSupport, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountEduRefund, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountRPdEdAll, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountJobOther, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountJobRefund, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountInflation, ECellFmts.ValDFA, null, dataSrc);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountDeduction, ECellFmts.ValDFA, null, dataSrc);

			// From here on no data source is passed. AmountDeductAdd is the one item Init opens to
			// manual entry, and Init does not wire the text inputs and flags that follow.
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_HBA.AmountDeductAdd, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<string>(taxForm, EFrm_ZHN_HBA.OwnerName, ECellFmts.StrFrmInp, null, null);
			m_frmView.InitItm<string>(taxForm, EFrm_ZHN_HBA.OwnerItCode, ECellFmts.StrFrmInp, null, null);
			m_frmView.InitItm<string>(taxForm, EFrm_ZHN_HBA.RemarkText1, ECellFmts.StrFrmInp, null, null);
			m_frmView.InitItm<string>(taxForm, EFrm_ZHN_HBA.RemarkText2, ECellFmts.StrFrmInp, null, null);
			m_frmView.InitItm<string>(taxForm, EFrm_ZHN_HBA.RemarkText3, ECellFmts.StrFrmInp, null, null);
			m_frmView.InitItm<string>(taxForm, EFrm_ZHN_HBA.RemarkText4, ECellFmts.StrFrmInp, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.ConfirmPublish, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.ConfirmSelf, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.ConfirmYoung, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerSelf, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerBicycle, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerTransport, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerReasons, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerOther1, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerOther2, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerOther3, ECellFmts.ValFrmTot, null, null);
			m_frmView.InitItm<ValBool>(taxForm, EFrm_ZHN_HBA.OwnerOther4, ECellFmts.ValFrmTot, null, null);
			}

		public override void Init()
			{
			var taxData = this.TaxData;

			// The source view for the imported amounts: each target item is linked column by
			// column, its SCol to the CHN0 cell's SCol and its FCol to the CHN0 cell's FCol.
			var viewCHN = taxData.Frm[EDatZHN.CHN0].View[1];
			var viewHBA = taxData.Frm[EDatZHN.HBA2].View[1];
			var viewHFA = taxData.Frm[EDatZHN.HFA2].Default;
			// PersonalToTar of HFA2 is used only as reference info for AmountDeduction.
			var itemHFA = viewHFA.Itm[EFrm_ZHN_HFA.PersonalToTar];

			var itemSalary = viewHBA.Itm[EFrm_ZHN_HBA.AmountSalary];
			var itemRPdAl = viewHBA.Itm[EFrm_ZHN_HBA.AmountRPdAl];
			var itemEdRPd = viewHBA.Itm[EFrm_ZHN_HBA.AmountEdRPd];
			var itemLoans = viewHBA.Itm[EFrm_ZHN_HBA.AmountLoans];
			var itemEduLoans = viewHBA.Itm[EFrm_ZHN_HBA.AmountEduLoans];
			var itemRApiPro = viewHBA.Itm[EFrm_ZHN_HBA.AmountRApiPro];
			var itemDeductAdd = viewHBA.Itm[EFrm_ZHN_HBA.AmountDeductAdd];
			var itemEduBounty = viewHBA.Itm[EFrm_ZHN_HBA.AmountEduBounty];
			var itemEduSupport = viewHBA.Itm[EFrm_ZHN_HBA.AmountEduSupport];
			var itemEduRefund = viewHBA.Itm[EFrm_ZHN_HBA.AmountEduRefund];
			var itemRPdEdAll = viewHBA.Itm[EFrm_ZHN_HBA.AmountRPdEdAll];
			var itemJobOther = viewHBA.Itm[EFrm_ZHN_HBA.AmountJobOther];
			var itemJobRefund = viewHBA.Itm[EFrm_ZHN_HBA.AmountJobRefund];
			var itemInflation = viewHBA.Itm[EFrm_ZHN_HBA.AmountInflation];
			var itemDeduction = viewHBA.Itm[EFrm_ZHN_HBA.AmountDeduction];

			// Every AddRefSum link here passes true as its first argument, except the two on
			// itemLoans, which pass false.
			itemSalary.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetSalary_1].SCol);
			itemSalary.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetSalary_1].FCol);
			// This amount is calculated rather than summed: CalcBicycleTotal is applied to the
			// NetOwnBicycle cell, the same cell becomes its reference info, and SetCalcSign(false)
			// is set. Both columns repeat this setup.
			itemRPdAl.SCol.SetCalcFunc(true, VM_ZHN_HBA.CalcBicycleTotal).UseCells(viewCHN.Itm[EFrm_CHN_INC.NetOwnBicycle].SCol);
			itemRPdAl.SCol.SetRefInfo(viewCHN.Itm[EFrm_CHN_INC.NetOwnBicycle].SCol);
			itemRPdAl.SCol.SetCalcSign(false);
			itemRPdAl.FCol.SetCalcFunc(true, VM_ZHN_HBA.CalcBicycleTotal).UseCells(viewCHN.Itm[EFrm_CHN_INC.NetOwnBicycle].FCol);
			itemRPdAl.FCol.SetRefInfo(viewCHN.Itm[EFrm_CHN_INC.NetOwnBicycle].FCol);
			itemRPdAl.FCol.SetCalcSign(false);
			itemEdRPd.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetPublicOwn].SCol);
			itemEdRPd.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetPublicOwn].FCol);
			itemLoans.SCol.AddRefSum(false, viewCHN.Itm[EFrm_CHN_INC.NetSelfStudy].SCol);
			itemLoans.FCol.AddRefSum(false, viewCHN.Itm[EFrm_CHN_INC.NetSelfStudy].FCol);
			itemEduLoans.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetInsurance].SCol);
			itemEduLoans.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetInsurance].FCol);
			itemRApiPro.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCareeCode].SCol);
			itemRApiPro.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCareeCode].FCol);
			// Only the CCol of AmountDeductAdd accepts a manual value, and no calculation is
			// attached to it here.
			itemDeductAdd.CCol.SetAllowManVal();
			itemEduBounty.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetUnionFees].SCol);
			itemEduBounty.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetUnionFees].FCol);
			itemEduSupport.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCareePen].SCol);
			itemEduSupport.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCareePen].FCol);
			itemEduRefund.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCareeSup].SCol);
			itemEduRefund.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCareeSup].FCol);
			itemRPdEdAll.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCertCost].SCol);
			itemRPdEdAll.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetCertCost].FCol);
			itemJobOther.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetEduAllow].SCol);
			itemJobOther.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetEduAllow].FCol);
			itemJobRefund.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetAllow].SCol);
			itemJobRefund.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetAllow].FCol);
			itemInflation.SCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetOwnUse].SCol);
			itemInflation.FCol.AddRefSum(true, viewCHN.Itm[EFrm_CHN_INC.NetOwnUse].FCol);
			// The ten items from itemLoans through itemInflation feed the total. itemSalary,
			// itemRPdAl, itemEdRPd and itemDeductAdd are left out, so changing them does not move
			// AmountDeduction through this sum.
			itemDeduction.SCol.AddTotSum(itemLoans.SCol, itemEduLoans.SCol, itemRApiPro.SCol, itemEduBounty.SCol, itemEduSupport.SCol, itemEduRefund.SCol, itemRPdEdAll.SCol, itemJobOther.SCol, itemJobRefund.SCol, itemInflation.SCol);
			itemDeduction.FCol.AddTotSum(itemLoans.FCol, itemEduLoans.FCol, itemRApiPro.FCol, itemEduBounty.FCol, itemEduSupport.FCol, itemEduRefund.FCol, itemRPdEdAll.FCol, itemJobOther.FCol, itemJobRefund.FCol, itemInflation.FCol);
			// For each column, reference info points at HFA2's PersonalToTar and get info points
			// at CHN0's NetOwnBefEx.
			itemDeduction.SCol.SetRefInfo(itemHFA.SCol);
			itemDeduction.SCol.SetGetInfo(viewCHN.Itm[EFrm_CHN_INC.NetOwnBefEx].SCol);
			itemDeduction.FCol.SetRefInfo(itemHFA.FCol);
			itemDeduction.FCol.SetGetInfo(viewCHN.Itm[EFrm_CHN_INC.NetOwnBefEx].FCol);
			}

		/// <summary>
		/// Relies on m_frmView from Setup, and puts the first focus on the salary amount's SCol.
		/// </summary>
		public override void InitFocus() => this.SetInitCell(m_frmView.Itm[EFrm_ZHN_HBA.AmountSalary].SCol);

		//操作方法

		public override void RunClear() => this.FrmClear(null);

		//屬性

		public override bool CanClear => false;

		//資訊方法

		public override void EvalData()
			{
			var viewHBA = TaxData.Frm[EDatZHN.HBA2].View[1];

			// Any data in view 1 of HBA2 counts, because the flag simply mirrors the view's own
			// HasData.
			var result = viewHBA.HasData;
			this.HasData = result;
			}

		//XML0119

		public eZH.jobExpensesType GetXml0119(ref List<string> errResult)
			{
			// Returns null when IsFrmData is false. Otherwise it delegates with view index 1 and
			// the HBA2 and ACCC tables, passing errResult by reference.
			return this.IsFrmData ? VM_ZHN_HBA.GetXml0119(ref errResult, this.TaxData, 1, ETblZHN.HBA2, ETblZHN.ACCC) : null;
			}
		}

	//分區 VM_ZHN_WBK
	public class VM_ZHN_WBK : TaxFrmItem
		{
		/// <summary>
		/// Both views are set in Setup, and Init, InitFocus, RunClear, EvalData and GetXml0119 all
		/// read them, so Setup must run first.
		/// </summary>
		private FrmView m_frmView;
		private TblView m_tblView;

		public VM_ZHN_WBK()
			: base(ETaxFrmDisplay.Forms, EFrmZHN.SteWBK)
			{
			}

		//項目方法

		public override void Setup()
			{
			var taxData = this.TaxData;
			var yearVal = taxData.TaxFormYear;

			var taxForm = TaxForm;
			var viewDep = EDatZHN.WBK;

			// Only AmountDeduction gets a data source (DisplayName minus its first two
			// characters); every item here uses the ValFrmTot format.
			m_frmView = taxData.Frm.InitData(viewDep, 1, typeof(EFrm_ZHN_WBK)).Default;
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_WBK.CountTableFurEdu, ECellFmts.ValFrmTot);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_WBK.AmountCost, ECellFmts.ValFrmTot);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_WBK.AmountOthers, ECellFmts.ValFrmTot);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_WBK.PayOnSelfEducation, ECellFmts.ValFrmTot);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_WBK.AmountContribution, ECellFmts.ValFrmTot);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_WBK.AmountMaximum, ECellFmts.ValFrmTot);
			m_frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_WBK.AmountDeduction, ECellFmts.ValFrmTot, null, DisplayName.Substring(2));

			// The table view is set up with TCalc_ZHN_WBK and the PayForOwn and PayForChild
			// columns, whose totals Init and GetXml0119 read through Tot.
			taxData.Tbl.InitData(ETblZHN.KWBK, 1, typeof(ECol_ZHN_WBK), ETblDepth.NO_1To2);
			m_tblView = taxData.Tbl[ETblZHN.KWBK].Default;
			m_tblView.InitView<TCalc_ZHN_WBK>(taxForm, 25, null, 1, ECol_ZHN_WBK.PayForOwn, ECol_ZHN_WBK.PayForChild);
			}

		public override void Init()
			{
			var taxData = this.TaxData;
			// The cap below is looked up with TaxYear, whereas Setup reads TaxFormYear.
			var yearVal = this.TaxData.TaxYear;
			var taxForm = this.TaxForm;
			var prsList = taxData.Prs;
			var viewWBK = taxData.Frm[EDatZHN.WBK].Default;
			var viewHFA = taxData.Frm[EDatZHN.HFA2].Default;

			var itemFurEdu = viewWBK.Itm[EFrm_ZHN_WBK.CountTableFurEdu];
			var itemSelfEducation = viewWBK.Itm[EFrm_ZHN_WBK.PayOnSelfEducation];
			var itemCost = viewWBK.Itm[EFrm_ZHN_WBK.AmountCost];
			var itemContribution = viewWBK.Itm[EFrm_ZHN_WBK.AmountContribution];
			var itemOthers = viewWBK.Itm[EFrm_ZHN_WBK.AmountOthers];
			var itemMaximum = viewWBK.Itm[EFrm_ZHN_WBK.AmountMaximum];
			var itemDeduction = viewWBK.Itm[EFrm_ZHN_WBK.AmountDeduction];
			var itemEmpTablePa = viewHFA.Itm[EFrm_ZHN_HFA.TarGrPaTa];
			var totalForOwn = m_tblView.Tot[ECol_ZHN_WBK.PayForOwn];
			var totalForChild = m_tblView.Tot[ECol_ZHN_WBK.PayForChild];
			var prsForOwnSelf = prsList[EPrsZHN.ContEmpSup].P0Col;
			var prsForOwnChild = prsList[EPrsZHN.ContEmpChi].P0Col;

			// The yearly FurMax value, cast to int, reaches CalcMaxWBK as calcParams[0].
			var dataCap = (int)TaxConstants.GetCommon(ETaxConst.FurMax, yearVal);
			// itemCost is the PayForOwn total less CountTableFurEdu, and itemContribution is the
			// PayForChild total less PayOnSelfEducation. For example, a total of 5000 less 800
			// gives 4200.
			itemCost.CCol.AddTotSum(totalForOwn);
			itemContribution.CCol.AddTotSum(totalForChild);
			itemCost.CCol.SubTotSum(itemFurEdu.CCol);
			itemContribution.CCol.SubTotSum(itemSelfEducation.CCol);
			// Each column is capped separately with the same cap and the same two person cells,
			// and AmountDeduction then adds the two capped results.
			itemOthers.CCol.SetCalcFunc(false, CalcMaxWBK, dataCap).UseCells(itemCost.CCol, prsForOwnSelf, prsForOwnChild);
			itemMaximum.CCol.SetCalcFunc(false, CalcMaxWBK, dataCap).UseCells(itemContribution.CCol, prsForOwnSelf, prsForOwnChild);
			itemDeduction.CCol.AddTotSum(itemOthers.CCol, itemMaximum.CCol);
			// Each capped item receives SetRefInfo twice, once with the SCol and once with the
			// FCol of HFA2's TarGrPaTa.
			itemOthers.CCol.SetRefInfo(itemEmpTablePa.SCol);
			itemOthers.CCol.SetRefInfo(itemEmpTablePa.FCol);
			itemMaximum.CCol.SetRefInfo(itemEmpTablePa.SCol);
			itemMaximum.CCol.SetRefInfo(itemEmpTablePa.FCol);
			}

		/// <summary>
		/// Focus goes to the Remark column of the first table row, so the table view needs at least
		/// one row.
		/// </summary>
		public override void InitFocus() => this.SetInitCell(m_tblView.Row[0].Col[ECol_ZHN_WBK.Remark]);

		//操作方法

		public override void RunClear() => this.FrmClear(m_frmView, m_tblView);

		/// <summary>
		/// Clearing is offered only while EvalData last found data.
		/// </summary>
		public override bool CanClear => this.HasData;

		//資訊方法

		public override void EvalData()
			{
			// Only table rows with data count here; values in the form items alone do not set
			// HasData.
			var result = this.m_tblView.Calc.HasDataRowCount > 0;
			this.HasData = result;
			}

		//XML0119

		public jobOrientedFurtherEducationCostType GetXml0119(ref List<string> errResult)
			{
			// Stays null when there is no form data or when no row qualifies.
			jobOrientedFurtherEducationCostType result = null;
			var taxData = this.TaxData;
			var yearVal = this.TaxData.TaxYear;

			var viewWBK = taxData.Frm[EDatZHN.WBK].Default;

			var aggTableTotalCost = m_tblView.Tot[ECol_ZHN_WBK.PayForOwn];
			var aggTableTotalDeduction = m_tblView.Tot[ECol_ZHN_WBK.PayForChild];
			var itemFurEdu = viewWBK.Itm[EFrm_ZHN_WBK.CountTableFurEdu];
			var itemSelfEducation = viewWBK.Itm[EFrm_ZHN_WBK.PayOnSelfEducation];
			var itemCost = viewWBK.Itm[EFrm_ZHN_WBK.AmountCost];
			var itemContribution = viewWBK.Itm[EFrm_ZHN_WBK.AmountContribution];
			var itemOthers = viewWBK.Itm[EFrm_ZHN_WBK.AmountOthers];
			var itemMaximum = viewWBK.Itm[EFrm_ZHN_WBK.AmountMaximum];
			var itemDeduction = viewWBK.Itm[EFrm_ZHN_WBK.AmountDeduction];

			if (this.IsFrmData)
				{
				var dbView = this.m_tblView;
				var dbLines = dbView.Calc.TblLines;
				TblLine line;
				ITaxCell cellNote, cellPayOwn, cellPayChild;
				var listCost = new List<furtherEducationCostType>();
				furtherEducationCostType xmlCost;
				partnerAmountType xmlPaOwn;

				//接收支出
				for (int i = 0; i < dbLines.Count; i++)
					{
					// Only active lines are examined, and inactive ones contribute neither an
					// entry nor a description.
					line = dbLines[i] as TblLine;
					if (line.IsActive)
						{
						cellNote = line.GetColCell(ECol_ZHN_WBK.Remark, false);
						cellPayOwn = line.GetColCell(ECol_ZHN_WBK.PayForOwn, false);
						cellPayChild = line.GetColCell(ECol_ZHN_WBK.PayForChild, false);
						// Create combines the own and child payment cells. A row is kept if Create
						// returns an object or if its remark is used, so a row with only a remark
						// becomes an entry with a description and no amount.
						xmlPaOwn = partnerAmountType.Create(cellPayOwn, cellPayChild);
						if (xmlPaOwn != null || (cellNote != null && cellNote.IsUsed))
							{
							// The amount is attached only when the combined object reports IsUsed;
							// otherwise it is left null even if Create returned an object.
							xmlCost = new furtherEducationCostType
								{
								description = cellNote?.StringVal,
								amount = xmlPaOwn?.IsUsed == true ? xmlPaOwn : null,
								};
							listCost.Add(xmlCost);
							}
						}
					}
				// The result is only created when at least one row qualified.
				if (listCost.Count > 0)
					{
					// The summary carries the table totals, the two deducted form amounts, the
					// amounts before capping, the capped amounts, the final deduction as an
					// integer string, and TaxYear as the year.
					result = new jobOrientedFurtherEducationCostType();
					result.furtherEducationCost = listCost.ToArray();
					result.furtherEducationTotalCost = partnerAmountType.Create(aggTableTotalCost, aggTableTotalDeduction);
					result.furtherEducationEmployerContribution = partnerAmountType.Create(itemFurEdu.CCol, itemSelfEducation.CCol);
					result.furtherEducationOwnCost = partnerAmountType.Create(itemCost.CCol, itemContribution.CCol);
					result.furtherEducationAllowableDeduction = partnerAmountType.Create(itemOthers.CCol, itemMaximum.CCol);
					result.furtherEducationTotalDeduction = itemDeduction.CCol.GetXmlIntString(false);
					result.year = yearVal.ToString();
					}
				}

			return result;
			}

		//計算函數

		internal static ValInt32 CalcMaxWBK(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
			{
			// Zero is returned unchanged whenever the payment amount is zero or negative.
			var retVal = ValInt32.Zero;

			// Only slots 1 to 3 of calcCells are read, and slot 0 is ignored; the UseCells calls
			// in Init supply the amount cell followed by prsForOwnSelf and prsForOwnChild.
			var paySum = calcCells[1].Int32Val;
			var noPartner = calcCells[2].BooleanVal;
			var monCount = calcCells[3].Int32Val;
			var maxVal = (int)calcParams[0];

			if (paySum > 0)
				{
				// The cap is prorated only when it is positive, the flag is set and the count lies
				// between 1 and 359. For example, a cap of 6000 with a count of 90 gives
				// 6000*90/360 = 1500, with integer division truncating. A count of 0, or of 360 or
				// more, keeps the full cap.
				if (maxVal > 0 && noPartner && monCount > 0 && monCount < 360)
					{
					maxVal = (maxVal * monCount) / 360;
					}

				// The result is the smaller of payment and cap: a payment of 4500 with a cap of
				// 1500 yields 1500, and a cap of 0 yields 0.
				retVal = (ValInt32)Math.Min(paySum, maxVal);
				}

			return retVal;
			}
		}
	}
