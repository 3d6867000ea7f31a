/*
 * Builds a tax form view and wires its calculations. Its rows hold previous, current and total
 * income and costs, and eight yearly columns track each year's result and how earlier losses are
 * set against the current result. Setup creates the view and registers the items, and Init must
 * follow it because it reads the items and the two fields Setup fills. Init links the sum rows,
 * attaches calculation functions to the loss columns, and hooks the work end date so that a change
 * relabels the form through InitFrmDefaults. The S and F columns of each loss item are calculated
 * separately by the same functions from shared C result cells. ApplyDataForwarded rolls the form
 * one year on, and ShutDown removes the handler Init added.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using IxmeFen.Events;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHL_INC:TaxFrmItem
	{
		/// <summary>
		/// Default view created in Setup. Every other member reads its items through it, so it
		/// stays null until Setup has run.
		/// </summary>
		private FrmView m_frmView;
		/// <summary>
		/// C column cell of the work end date item. Init subscribes to its value changes and
		/// ShutDown unsubscribes. InitFrmDefaults reads the date from it and falls back to year end
		/// while it is null.
		/// </summary>
		private ITaxCell m_bizDteEnd;

		/// <summary>
		/// Passes the display and data keys to the base class and switches IsFormOutput off for
		/// this form.
		/// </summary>
		public VM_ZHL_INC():base(ETaxFrmDisplay.frm_ZHL_INC, EFrmZHL.DatINC)
		{
			this.IsFormOutput=false;
		}
		/// <summary>
		/// Sets ten column labels: the current year, seven previous years and two further ones.
		/// InitFrmDefaults later hands these to TaxHelper.AdjustLegYearLabels. No jump targets are
		/// defined, so FormJumps ends up as an empty array.
		/// </summary>
		public override void InitLabels()
		{
			var arrFormLabels=new List<string>();
			var arrFormJump=new List<object>();

			arrFormLabels.Add("cur");
			arrFormLabels.Add("pre1");
			arrFormLabels.Add("pre2");
			arrFormLabels.Add("pre3");
			arrFormLabels.Add("pre4");
			arrFormLabels.Add("pre5");
			arrFormLabels.Add("pre6");
			arrFormLabels.Add("pre7");
			arrFormLabels.Add("ret1");
			arrFormLabels.Add("ret2");

			this.FormLabels=arrFormLabels.ToArray();
			this.FormJumps=arrFormJump.ToArray();
		}
		public override void Setup()
		{
			object zhl=this.TaxForm;

			// Drops the first two characters of the display name, so DisplayName must be at least
			// two characters long or Substring throws. The remainder is passed to many of the
			// items below.
			string strLabel=this.DisplayName.Substring(2);

			// Creates the data set with one instance laid out by the EFrm_CHL_INC keys and keeps
			// its default view. Init and ApplyDataForwarded look items up by the keys registered
			// below, so a key removed here must be removed there as well.
			this.m_frmView=this.TaxData.Frm.InitData(EDatZHL.ZHL, 1, new Type[]{typeof(EFrm_CHL_INC)}).Default;

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Header_1_Tax_Year, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValDateOnly>(zhl, EFrm_CHL_INC._Header_2_Leg_Year, ECellFmts.std, null, strLabel);

			//
			//# Work end date for the legislation-year labels:
			//
			this.m_bizDteEnd=this.m_frmView.InitItm<ValDateOnly>(zhl, EFrm_CHL_INC._Header_4_Work_End_Date, ECellFmts.std, null, strLabel).CCol;

			m_frmView.InitItm<ValBool>(zhl, EFrm_CHL_INC._Header_6_Leg_Year_Difference, ECellFmts.std, null, null);

			m_frmView.InitItm<string>(zhl, EFrm_CHL_INC._Row000_Box_E_Description, ECellFmts.std, null, null);
			m_frmView.InitItm<string>(zhl, EFrm_CHL_INC._Row101_3_Ln_Box_E_Description, ECellFmts.std, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Box_E2_1_Director_Sal_And_Fee, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Box_E2_2_Employee_Salaries, ECellFmts.std, null, strLabel);

			// The previous, current and total rows form a grid. Init makes each total the sum of
			// its previous and current rows, and ApplyDataForwarded copies the totals into the
			// previous rows.
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row009_Prev_Other_Income, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row010_Prev_Other_Costs, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row011_Prev_Depreciation, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row012_Prev_Net_Result, ECellFmts.std, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row013_Cur_Other_Income, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row014_Cur_Other_Costs, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row015_Cur_Depreciation, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row016_Cur_Net_Result, ECellFmts.std, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row017_Tot_Other_Income, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row018_Tot_Other_Costs, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row019_Tot_Depreciation, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row020_Tot_Net_Result, ECellFmts.std, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Row021_Profit_Loss_Projected, ECellFmts.std, null, strLabel);

			// Each year has four items in this fixed order: result, losses used before, losses
			// used here and losses remaining after. The Get...Items helpers and the itmRemAfter
			// array in Init rely on index k meaning the same year everywhere, with 0 for the
			// current year and 7 for the oldest.
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col022_Result_Cur, ECellFmts.std, null, strLabel);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col023_Cur_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col024_Cur_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col025_Cur_Losses_Rem_After, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col026_Result_Prev_1_Yr, ECellFmts.std, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col027_Prev_1_Yr_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col028_Prev_1_Yr_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col029_Prev_1_Yr_Losses_Rem_After, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col030_Result_Prev_2_Yrs, ECellFmts.std, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col031_Prev_2_Yrs_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col032_Prev_2_Yrs_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col033_Prev_2_Yrs_Losses_Rem_After, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col034_Result_Prev_3_Yrs, ECellFmts.std, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col035_Prev_3_Yrs_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col036_Prev_3_Yrs_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col037_Prev_3_Yrs_Losses_Rem_After, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col038_Result_Prev_4_Yrs, ECellFmts.std, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col039_Prev_4_Yrs_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col040_Prev_4_Yrs_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col041_Prev_4_Yrs_Losses_Rem_After, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col042_Result_Prev_5_Yrs, ECellFmts.std, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col043_Prev_5_Yrs_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col044_Prev_5_Yrs_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col045_Prev_5_Yrs_Losses_Rem_After, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col046_Result_Prev_6_Yrs, ECellFmts.std, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col047_Prev_6_Yrs_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col048_Prev_6_Yrs_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col049_Prev_6_Yrs_Losses_Rem_After, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col050_Result_Prev_7_Yrs, ECellFmts.std, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col051_Prev_7_Yrs_Losses_Used_Before, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col052_Prev_7_Yrs_Losses_Used_Here, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col053_Prev_7_Yrs_Losses_Rem_After, ECellFmts.loss, null, null);

			// The losses total, the three column sums and the credits item are all calculated in
			// Init rather than entered.
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col054_Losses_Total, ECellFmts.std, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col055_Losses_Used_Before_Sum, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col056_Losses_Used_Here_Sum, ECellFmts.loss, null, null);
			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col057_Losses_Rem_After_Sum, ECellFmts.loss, null, null);

			m_frmView.InitItm<ValInt32>(zhl, EFrm_CHL_INC._Col058_Present_Legislation_Credits, ECellFmts.loss, null, strLabel);
		}
		/// <summary>
		/// Connects items through sum relations and calculation functions, then records references
		/// to cells of the HSE and HSK views and subscribes to the work end date. It reads
		/// m_frmView and m_bizDteEnd, so Setup must have run first.
		/// </summary>
		public override void Init()
		{
			TaxData taxData=this.TaxData;

			FrmView frmView=this.m_frmView;
			// Default views of two other data sets of the same tax data. Their items are used
			// below only as targets of SetRefInfo.
			FrmView frmHSE=taxData.Frm[EDatZHL.HSE].Default;
			FrmView frmHSK=taxData.Frm[EDatZHL.HSK].Default;

			FrmItm itmLegYear=frmView.Itm[EFrm_CHL_INC._Header_2_Leg_Year]!;

			FrmItm itmDirSal=frmView.Itm[EFrm_CHL_INC._Box_E2_1_Director_Sal_And_Fee]!;
			FrmItm itmEmpSal=frmView.Itm[EFrm_CHL_INC._Box_E2_2_Employee_Salaries]!;

			FrmItm itmPrevOther=frmView.Itm[EFrm_CHL_INC._Row009_Prev_Other_Income]!;
			FrmItm itmPrevCosts=frmView.Itm[EFrm_CHL_INC._Row010_Prev_Other_Costs]!;
			FrmItm itmPrevDepr=frmView.Itm[EFrm_CHL_INC._Row011_Prev_Depreciation]!;
			FrmItm itmPrevNet=frmView.Itm[EFrm_CHL_INC._Row012_Prev_Net_Result]!;

			FrmItm itmCurOther=frmView.Itm[EFrm_CHL_INC._Row013_Cur_Other_Income]!;
			FrmItm itmCurCosts=frmView.Itm[EFrm_CHL_INC._Row014_Cur_Other_Costs]!;
			FrmItm itmCurDepr=frmView.Itm[EFrm_CHL_INC._Row015_Cur_Depreciation]!;
			FrmItm itmCurNet=frmView.Itm[EFrm_CHL_INC._Row016_Cur_Net_Result]!;

			FrmItm itmTotOther=frmView.Itm[EFrm_CHL_INC._Row017_Tot_Other_Income]!;
			FrmItm itmTotCosts=frmView.Itm[EFrm_CHL_INC._Row018_Tot_Other_Costs]!;
			FrmItm itmTotDepr=frmView.Itm[EFrm_CHL_INC._Row019_Tot_Depreciation]!;
			FrmItm itmTotNet=frmView.Itm[EFrm_CHL_INC._Row020_Tot_Net_Result]!;

			// These three arrays and itmRemAfter are aligned by year, index 0 current and 7
			// oldest. The parameter layout and the loops below depend on that alignment.
			FrmItm[] itmResult=this.GetResultItems(frmView);
			FrmItm[] itmUsedBefore=this.GetUsedBeforeItems(frmView);
			FrmItm[] itmUsedHere=this.GetUsedHereItems(frmView);

			FrmItm[] itmRemAfter=
			{
				frmView.Itm[EFrm_CHL_INC._Col025_Cur_Losses_Rem_After]!,
				frmView.Itm[EFrm_CHL_INC._Col029_Prev_1_Yr_Losses_Rem_After]!,
				frmView.Itm[EFrm_CHL_INC._Col033_Prev_2_Yrs_Losses_Rem_After]!,
				frmView.Itm[EFrm_CHL_INC._Col037_Prev_3_Yrs_Losses_Rem_After]!,
				frmView.Itm[EFrm_CHL_INC._Col041_Prev_4_Yrs_Losses_Rem_After]!,
				frmView.Itm[EFrm_CHL_INC._Col045_Prev_5_Yrs_Losses_Rem_After]!,
				frmView.Itm[EFrm_CHL_INC._Col049_Prev_6_Yrs_Losses_Rem_After]!,
				frmView.Itm[EFrm_CHL_INC._Col053_Prev_7_Yrs_Losses_Rem_After]!
			};

			FrmItm itmLossTotal=frmView.Itm[EFrm_CHL_INC._Col054_Losses_Total]!;
			FrmItm itmUsedBeforeSum=frmView.Itm[EFrm_CHL_INC._Col055_Losses_Used_Before_Sum]!;
			FrmItm itmUsedHereSum=frmView.Itm[EFrm_CHL_INC._Col056_Losses_Used_Here_Sum]!;
			FrmItm itmRemAfterSum=frmView.Itm[EFrm_CHL_INC._Col057_Losses_Rem_After_Sum]!;
			FrmItm itmPresCredits=frmView.Itm[EFrm_CHL_INC._Col058_Present_Legislation_Credits]!;

			FrmItm itmHseSie=frmHSE.Itm[EFrm_ZHL_HSE._1_L_SIE]!;
			FrmItm itmHseCosts=frmHSE.Itm[EFrm_ZHL_HSE._33_costs_allocated_after_the_application_of_legislation]!;

			FrmItm itmHskProceeds=frmHSK.Itm[EFrm_ZHL_HSK._1_proceeds_from_taxable_activity]!;
			FrmItm itmHskOtherIncome=frmHSK.Itm[EFrm_ZHL_HSK._2_other_income]!;
			FrmItm itmHskDirSal=frmHSK.Itm[EFrm_ZHL_HSK._5_director_sa_and_fees]!;
			FrmItm itmHskEmpSal=frmHSK.Itm[EFrm_ZHL_HSK._6_employee_sa]!;
			FrmItm itmHskOtherCosts=frmHSK.Itm[EFrm_ZHL_HSK._7_other_costs]!;
			FrmItm itmHskDepr=frmHSK.Itm[EFrm_ZHL_HSK._8_depreciation]!;

			// The current net result is the current result minus the five cells listed. For
			// example, 10000 less 3000, 2000, 500, 1000 and 700 gives 2800.
			itmCurNet.CCol.AddTotSum(itmResult[0].CCol);
			itmCurNet.CCol.SubTotSum(itmDirSal.CCol,itmEmpSal.CCol,itmCurOther.CCol,itmCurCosts.CCol,itmCurDepr.CCol);

			// Each total is previous plus current. For example, previous depreciation 400 and
			// current depreciation 700 give a total of 1100.
			itmTotOther.CCol.AddTotSum(itmPrevOther.CCol,itmCurOther.CCol);
			itmTotCosts.CCol.AddTotSum(itmPrevCosts.CCol,itmCurCosts.CCol);
			itmTotDepr.CCol.AddTotSum(itmPrevDepr.CCol,itmCurDepr.CCol);
			itmTotNet.CCol.AddTotSum(itmPrevNet.CCol,itmCurNet.CCol);

			// Parameters: the yearly results, then the losses used before, then the losses used here:
			var arrParamsS=new object[24];
			// Both arrays use 24 slots in three blocks of eight, each indexed by year: 0 to 7 hold
			// the result cells, 8 to 15 the losses used before, and 16 to 23 the losses used here.
			// The S array takes S columns and the F array F columns, and both share the same C
			// result cells.
			var arrParamsF=new object[24];

			for (int k=0; k<8; k++)
			{
				arrParamsS[k]=arrParamsF[k]=itmResult[k].CCol;
				arrParamsS[k+8]=itmUsedBefore[k].SCol;
				arrParamsF[k+8]=itmUsedBefore[k].FCol;
				arrParamsS[k+16]=itmUsedHere[k].SCol;
				arrParamsF[k+16]=itmUsedHere[k].FCol;
			}

			// The order given to UseCells fixes the calcCells positions from 1 on: 1 is the
			// current result, 2 the losses total, 3 the used-before sum and 4 the used-here sum.
			// CalcAssignValue reads positions 1 and 2, plus the key at position 0.
			var arrCellsS=new ITaxCell[]
			{
				itmResult[0].CCol, itmLossTotal.CCol, itmUsedBeforeSum.SCol, itmUsedHereSum.SCol
			};

			var arrCellsF=new ITaxCell[]
			{
				itmResult[0].CCol, itmLossTotal.CCol, itmUsedBeforeSum.FCol, itmUsedHereSum.FCol
			};

			// Every used-here cell gets the same function and parameters. CalcAssignValue tells
			// the years apart by the key at calcCells[0].
			for (int k=0; k<8; k++)
			{
				itmUsedHere[k].SCol.SetCalcFunc(false,this.CalcAssignValue,arrParamsS).UseCells(arrCellsS);
			}

			for (int k=0; k<8; k++)
			{
				itmUsedHere[k].FCol.SetCalcFunc(false,this.CalcAssignValue,arrParamsF).UseCells(arrCellsF);
			}

			for (int k=0; k<8; k++)
			{
				// Each year's remaining loss comes from its own result, used-before and used-here
				// cells, which become calcCells 1 to 3 of CalcDeductRemaining.
				itmRemAfter[k].SCol.SetCalcFunc(false,this.CalcDeductRemaining)
					.UseCells
					(
						itmResult[k].CCol,
						itmUsedBefore[k].SCol,
						itmUsedHere[k].SCol
					);
			}

			for (int k=0; k<8; k++)
			{
				itmRemAfter[k].FCol.SetCalcFunc(false,this.CalcDeductRemaining)
					.UseCells
					(
						itmResult[k].CCol,
						itmUsedBefore[k].FCol,
						itmUsedHere[k].FCol
					);
			}

			// Gives the sum of all negative yearly results, current year included, as a positive
			// number.
			itmLossTotal.CCol.SetCalcFunc(false,this.CalcProfitVertical).UseCells
			(
				itmResult.Select(itm=>itm.CCol).ToArray()
			);

			// False makes CalcDeductVertical add all eight cells, so this sum and the used-here
			// sum cover every year.
			itmUsedBeforeSum.SCol.SetCalcFunc(false,this.CalcDeductVertical,false).UseCells
			(
				itmUsedBefore.Select(itm=>itm.SCol).ToArray()
			);

			itmUsedHereSum.SCol.SetCalcFunc(false,this.CalcDeductVertical,false).UseCells
			(
				itmUsedHere.Select(itm=>itm.SCol).ToArray()
			);

			// True leaves out the eighth cell, which holds the oldest year's remaining loss.
			// CalcPeriodTotal adds that cell back separately.
			itmRemAfterSum.SCol.SetCalcFunc(false,this.CalcDeductVertical,true).UseCells
			(
				itmRemAfter.Select(itm=>itm.SCol).ToArray()
			);

			itmUsedBeforeSum.FCol.SetCalcFunc(false,this.CalcDeductVertical,false).UseCells
			(
				itmUsedBefore.Select(itm=>itm.FCol).ToArray()
			);

			itmUsedHereSum.FCol.SetCalcFunc(false,this.CalcDeductVertical,false).UseCells
			(
				itmUsedHere.Select(itm=>itm.FCol).ToArray()
			);

			itmRemAfterSum.FCol.SetCalcFunc(false,this.CalcDeductVertical,true).UseCells
			(
				itmRemAfter.Select(itm=>itm.FCol).ToArray()
			);

			// These cells become CalcPeriodTotal positions 1 to 4: the used-here sum, the
			// remaining sum without the oldest year, the oldest year's remaining loss and the
			// current year's remaining loss.
			itmPresCredits.SCol.SetCalcFunc(false,this.CalcPeriodTotal).UseCells
			(
				itmUsedHereSum.SCol,
				itmRemAfterSum.SCol,
				itmRemAfter[7].SCol,
				itmRemAfter[0].SCol
			);
			itmPresCredits.FCol.SetCalcFunc(false,this.CalcPeriodTotal).UseCells
			(
				itmUsedHereSum.FCol,
				itmRemAfterSum.FCol,
				itmRemAfter[7].FCol,
				itmRemAfter[0].FCol
			);

			// Records reference links. The legislation year points to its own cell, the current
			// result to the HSE SIE item and the HSK proceeds, the current rows and salaries to
			// their HSK items, and the credits to HSE item 33.
			itmLegYear.CCol.SetRefInfo(itmLegYear.CCol);

			itmResult[0].CCol.SetRefInfo(itmHseSie.SCol);
			itmResult[0].CCol.SetRefInfo(itmHseSie.FCol);
			itmResult[0].CCol.SetRefInfo(itmHskProceeds.CCol);

			itmCurOther.CCol.SetRefInfo(itmHskOtherIncome.CCol);
			itmDirSal.CCol.SetRefInfo(itmHskDirSal.CCol);
			itmEmpSal.CCol.SetRefInfo(itmHskEmpSal.CCol);
			itmCurCosts.CCol.SetRefInfo(itmHskOtherCosts.CCol);
			itmCurDepr.CCol.SetRefInfo(itmHskDepr.CCol);

			itmPresCredits.SCol.SetRefInfo(itmHseCosts.SCol);
			itmPresCredits.FCol.SetRefInfo(itmHseCosts.FCol);

			((INotifyValueChanged)this.m_bizDteEnd).ValueChanged.AddHandler(this.OnDateValueChanged);
		}
		/// <summary>
		/// Puts the initial focus on the tax year header cell.
		/// </summary>
		public override void InitFocus()
		{
			ITaxCell itaxCell0=this.m_frmView.Itm[EFrm_CHL_INC._Header_1_Tax_Year]!.CCol;

			SetInitCell(itaxCell0);
		}
		/// <summary>
		/// Clears all items of the view. The null argument is passed through to FrmClear as it
		/// stands.
		/// </summary>
		public override void RunClear()
		{
			FrmClear(this.m_frmView, null);
		}
		/// <summary>
		/// Follows HasData, which changes only when EvalData runs.
		/// </summary>
		public override bool CanClear =>this.HasData;
		/// <summary>
		/// Must pair with the AddHandler call in Init, removing the same OnDateValueChanged
		/// delegate from the work end date cell.
		/// </summary>
		public override void ShutDown()
		{
			((INotifyValueChanged)this.m_bizDteEnd).ValueChanged.DelHandler(this.OnDateValueChanged);
		}
		/// <summary>
		/// Rolls the form one year on. It moves the dates, turns totals into previous-period
		/// values, clears current entries, and shifts results and used losses one year older before
		/// the base class runs.
		/// </summary>
		public override void ApplyDataForwarded()
		{
			FrmView arf=this.m_frmView;

			FrmItm itmLegYear=arf.Itm[EFrm_CHL_INC._Header_2_Leg_Year]!;
			FrmItm itmWorkEnd=arf.Itm[EFrm_CHL_INC._Header_4_Work_End_Date]!;

			// Both dates are read before either is written, so each shift uses its own original
			// value.
			DateOnly dteStart=itmLegYear.CCol.DateOnlyVal;
			DateOnly dteEnd=itmWorkEnd.CCol.DateOnlyVal;

			// Move both set dates on by one year:

			if (dteStart.Year>2000)
			{
				// Only dates later than year 2000 are moved, so a date in 2000 or earlier, such as
				// DateOnly.MinValue, is left as it is. For example, 30 June 2023 becomes 30 June
				// 2024.
				itmLegYear.CCol.SetObjVal(dteStart.AddYears(1));
			}
			if (dteEnd.Year>2000)
			{
				itmWorkEnd.CCol.SetObjVal(dteEnd.AddYears(1));
			}

			FrmItm itmDirSal=arf.Itm[EFrm_CHL_INC._Box_E2_1_Director_Sal_And_Fee]!;
			FrmItm itmEmpSal=arf.Itm[EFrm_CHL_INC._Box_E2_2_Employee_Salaries]!;

			FrmItm itmPrevOther=arf.Itm[EFrm_CHL_INC._Row009_Prev_Other_Income]!;
			FrmItm itmPrevCosts=arf.Itm[EFrm_CHL_INC._Row010_Prev_Other_Costs]!;
			FrmItm itmPrevDepr=arf.Itm[EFrm_CHL_INC._Row011_Prev_Depreciation]!;
			FrmItm itmPrevNet=arf.Itm[EFrm_CHL_INC._Row012_Prev_Net_Result]!;

			FrmItm itmCurOther=arf.Itm[EFrm_CHL_INC._Row013_Cur_Other_Income]!;
			FrmItm itmCurCosts=arf.Itm[EFrm_CHL_INC._Row014_Cur_Other_Costs]!;
			FrmItm itmCurDepr=arf.Itm[EFrm_CHL_INC._Row015_Cur_Depreciation]!;
			FrmItm itmCurNet=arf.Itm[EFrm_CHL_INC._Row016_Cur_Net_Result]!;

			FrmItm itmTotOther=arf.Itm[EFrm_CHL_INC._Row017_Tot_Other_Income]!;
			FrmItm itmTotCosts=arf.Itm[EFrm_CHL_INC._Row018_Tot_Other_Costs]!;
			FrmItm itmTotDepr=arf.Itm[EFrm_CHL_INC._Row019_Tot_Depreciation]!;
			FrmItm itmTotNet=arf.Itm[EFrm_CHL_INC._Row020_Tot_Net_Result]!;

			// The totals are read before any cell is cleared and then become the previous values.
			// For example, total other income 1500 becomes previous other income 1500.
			IVal x1=itmTotOther.CCol.GetTaxVal();
			IVal x2=itmTotCosts.CCol.GetTaxVal();
			IVal x3=itmTotDepr.CCol.GetTaxVal();
			IVal x4=itmTotNet.CCol.GetTaxVal();

			itmPrevOther.CCol.SetTaxVal(x1);
			itmPrevCosts.CCol.SetTaxVal(x2);
			itmPrevDepr.CCol.SetTaxVal(x3);
			itmPrevNet.CCol.SetTaxVal(x4);

			itmDirSal.CCol.ClearValue();
			itmEmpSal.CCol.ClearValue();
			itmCurOther.CCol.ClearValue();
			itmCurCosts.CCol.ClearValue();
			itmCurDepr.CCol.ClearValue();
			itmCurNet.CCol.ClearValue();

			FrmItm[] itmResult=this.GetResultItems(arf);
			FrmItm[] itmUsedBefore=this.GetUsedBeforeItems(arf);
			FrmItm[] itmUsedHere=this.GetUsedHereItems(arf);

			// Values are gathered into arrays before any cell is written. Writing in place from
			// index 1 upward would overwrite result[1] before it could be read for result[2]. Each
			// array is indexed by the destination year, and its low slots stay unset.
			var arrValuesC002=new IVal[8];
			var arrValuesC004=new ValInt32[8];
			var arrValuesC005=new ValInt32[8];

			// The result of year k-1 moves to year k, so the old result at index 7 is dropped.
			for (int k=1; k<8; k++)
			{
				arrValuesC002[k]=itmResult[k-1].CCol.GetTaxVal();
			}

			// A year's new used-before value is the old used-before plus used-here of the year one
			// step newer, so losses already taken stay counted. For example, 100 used before and
			// 250 used here become 350 used before. F and S are summed separately in the two
			// loops.
			for (int k=2; k<8; k++)
			{
				arrValuesC004[k]=(ValInt32)( itmUsedBefore[k-1].FCol.Int32Val+itmUsedHere[k-1].FCol.Int32Val );
			}

			for (int k=2; k<8; k++)
			{
				arrValuesC005[k]=(ValInt32)( itmUsedBefore[k-1].SCol.Int32Val+itmUsedHere[k-1].SCol.Int32Val );
			}

			// The current result is emptied only after its value has been captured for year 1.
			itmResult[0].CCol.ClearValue();

			for (int k=1; k<8; k++)
			{
				itmResult[k].CCol.SetTaxVal(arrValuesC002[k]);
			}

			// The year that was current becomes year 1 and starts with no losses used before.
			// Index 0's used-before cells are not touched here.
			itmUsedBefore[1].FCol.ClearValue();
			itmUsedBefore[1].SCol.ClearValue();

			for (int k=2; k<8; k++)
			{
				itmUsedBefore[k].FCol.SetTaxVal(arrValuesC004[k]);
			}

			for (int k=2; k<8; k++)
			{
				itmUsedBefore[k].SCol.SetTaxVal(arrValuesC005[k]);
			}

			// The base class runs only after all cells of this form have been moved.
			base.ApplyDataForwarded();
		}
		/// <summary>
		/// Works out the end date used to relabel the year columns, then raises a change for
		/// FormLabels so bindings read the array again. It also runs from OnDateValueChanged and
		/// tolerates a null m_bizDteEnd before Setup.
		/// </summary>
		public override void InitFrmDefaults()
		{
			// The default is 31 December of the tax year.
			var dteDef=new DateOnly(this.TaxData.TaxYear, 12, 31);
			var dteEnd=this.m_bizDteEnd?.DateOnlyVal??dteDef;

			// Adjust the legislation-year labels,...
			// ...using the work end date or the year end by default:

			dteEnd=(dteEnd>DateOnly.MinValue)? dteEnd : dteDef;

			// This is true only when a real work end date differs from year end. With tax year
			// 2023, a work end of 30 September 2023 gives true, while an empty date falls back to
			// 31 December 2023 and gives false.
			bool isAdjusted=(dteEnd!=dteDef);

			TaxHelper.AdjustLegYearLabels(dteEnd, isAdjusted, this.FormLabels);

			this.RaisePropChanged(nameof(this.FormLabels));
		}
		/// <summary>
		/// Copies the view's data state into HasData, which CanClear reads.
		/// </summary>
		public override void EvalData()
		{
			bool hasData=this.m_frmView.HasData;

			this.HasData=hasData;
		}
		/// <summary>
		/// Subscribed in Init, so every change of the work end date reruns InitFrmDefaults.
		/// </summary>
		private void OnDateValueChanged(object? sender, ValueChangedArgs e)
		{
			this.InitFrmDefaults();
		}

		/// <summary>
		/// Returns the result items with the current year first, then previous years 1 to 7. Each
		/// call builds a new array.
		/// </summary>
		private FrmItm[] GetResultItems(FrmView frmView)
		{
			return new FrmItm[]
			{
				frmView.Itm[EFrm_CHL_INC._Col022_Result_Cur]!,
				frmView.Itm[EFrm_CHL_INC._Col026_Result_Prev_1_Yr]!,
				frmView.Itm[EFrm_CHL_INC._Col030_Result_Prev_2_Yrs]!,
				frmView.Itm[EFrm_CHL_INC._Col034_Result_Prev_3_Yrs]!,
				frmView.Itm[EFrm_CHL_INC._Col038_Result_Prev_4_Yrs]!,
				frmView.Itm[EFrm_CHL_INC._Col042_Result_Prev_5_Yrs]!,
				frmView.Itm[EFrm_CHL_INC._Col046_Result_Prev_6_Yrs]!,
				frmView.Itm[EFrm_CHL_INC._Col050_Result_Prev_7_Yrs]!
			};
		}

		/// <summary>
		/// Returns the losses-used-before items in the same year order as GetResultItems.
		/// </summary>
		private FrmItm[] GetUsedBeforeItems(FrmView frmView)
		{
			return new FrmItm[]
			{
				frmView.Itm[EFrm_CHL_INC._Col023_Cur_Losses_Used_Before]!,
				frmView.Itm[EFrm_CHL_INC._Col027_Prev_1_Yr_Losses_Used_Before]!,
				frmView.Itm[EFrm_CHL_INC._Col031_Prev_2_Yrs_Losses_Used_Before]!,
				frmView.Itm[EFrm_CHL_INC._Col035_Prev_3_Yrs_Losses_Used_Before]!,
				frmView.Itm[EFrm_CHL_INC._Col039_Prev_4_Yrs_Losses_Used_Before]!,
				frmView.Itm[EFrm_CHL_INC._Col043_Prev_5_Yrs_Losses_Used_Before]!,
				frmView.Itm[EFrm_CHL_INC._Col047_Prev_6_Yrs_Losses_Used_Before]!,
				frmView.Itm[EFrm_CHL_INC._Col051_Prev_7_Yrs_Losses_Used_Before]!
			};
		}

		/// <summary>
		/// Returns the losses-used-here items in the same year order. Their keys are the ones
		/// CalcAssignValue switches on.
		/// </summary>
		private FrmItm[] GetUsedHereItems(FrmView frmView)
		{
			return new FrmItm[]
			{
				frmView.Itm[EFrm_CHL_INC._Col024_Cur_Losses_Used_Here]!,
				frmView.Itm[EFrm_CHL_INC._Col028_Prev_1_Yr_Losses_Used_Here]!,
				frmView.Itm[EFrm_CHL_INC._Col032_Prev_2_Yrs_Losses_Used_Here]!,
				frmView.Itm[EFrm_CHL_INC._Col036_Prev_3_Yrs_Losses_Used_Here]!,
				frmView.Itm[EFrm_CHL_INC._Col040_Prev_4_Yrs_Losses_Used_Here]!,
				frmView.Itm[EFrm_CHL_INC._Col044_Prev_5_Yrs_Losses_Used_Here]!,
				frmView.Itm[EFrm_CHL_INC._Col048_Prev_6_Yrs_Losses_Used_Here]!,
				frmView.Itm[EFrm_CHL_INC._Col052_Prev_7_Yrs_Losses_Used_Here]!
			};
		}

		/// <summary>
		/// Gives the part of year colL's loss that is set against the current result, oldest years
		/// first. Take a current result of 1000 and a positive losses total. Year 7 has -300 with
		/// nothing used before: this gives min(1000, 300) = 300. Year 6 has -500 with 100 used
		/// before: 1000 - 300 = 700 is left, giving min(700, 400) = 400. Year 5 has -800: only 300
		/// is left, giving 300. Year 4 then gets 0.
		/// </summary>
		public ValInt32 CalcAssignValue(ValInt32 curValue, object?[]? calcParams, ITaxCell[]? calcCells)
		{
			var retValue=ValInt32.Zero;

			int valueL=calcCells![1].Int32Val;
			int valueR=calcCells[2].Int32Val;

			// Returns zero unless both the current result and the losses total are positive.
			if (valueL>0&&valueR>0)
			{
				int colL=0;

				// The key of the cell being calculated picks the year. The current year's key
				// matches no case, so colL stays 0 and the result is zero.
				switch ((EFrm_CHL_INC)calcCells[0]!.TaxKey)
				{
					case EFrm_CHL_INC._Col028_Prev_1_Yr_Losses_Used_Here:
						colL=1;
						break;
					case EFrm_CHL_INC._Col032_Prev_2_Yrs_Losses_Used_Here:
						colL=2;
						break;
					case EFrm_CHL_INC._Col036_Prev_3_Yrs_Losses_Used_Here:
						colL=3;
						break;
					case EFrm_CHL_INC._Col040_Prev_4_Yrs_Losses_Used_Here:
						colL=4;
						break;
					case EFrm_CHL_INC._Col044_Prev_5_Yrs_Losses_Used_Here:
						colL=5;
						break;
					case EFrm_CHL_INC._Col048_Prev_6_Yrs_Losses_Used_Here:
						colL=6;
						break;
					case EFrm_CHL_INC._Col052_Prev_7_Yrs_Losses_Used_Here:
						colL=7;
						break;
				}

				if (colL>0)
				{
					// The year's result comes from parameter slot colL, and only a negative result
					// counts as a loss.
					int valueL2=(calcParams![colL] as ITaxCell)!.Int32Val;

					if (valueL2<0)
					{
						valueL2*=-1;

						int avalue_L=valueL;

						int ivalue_Prev_Excs_Brkt=(calcParams[colL+8] as ITaxCell)!.Int32Val;

						// Subtracts what the older years (k greater than colL) already take
						// through slots 16 to 23, so older losses are used up first.
						for (int k=7; k>colL; k--)
						{
							avalue_L-=(calcParams[k+16] as ITaxCell)!.Int32Val;
						}

						if (avalue_L>0)
						{
							// Takes the smaller of the result still available and the loss not yet
							// used in earlier periods.
							int gvalue_MinVal=Math.Min(avalue_L, valueL2-ivalue_Prev_Excs_Brkt);

							retValue=(ValInt32)gvalue_MinVal;
						}
					}
				}
			}

			return retValue;
		}

		/// <summary>
		/// Returns the loss still open for one year: the negated result minus losses used before
		/// and used here, floored at 0. A result of -500 with 100 used before and 250 used here
		/// gives 150. A result of 0 or more gives 0.
		/// </summary>
		public ValInt32 CalcDeductRemaining(ValInt32 curValue, object?[]? calcParams, ITaxCell[]? calcCells)
		{
			var retValue=ValInt32.Zero;

			int svalue_Value_L=calcCells![1].Int32Val;

			if (svalue_Value_L<0)
			{
				svalue_Value_L*=-1;

				int svalue_Value_M=calcCells[2].Int32Val;
				int svalue_Value_R=calcCells[3].Int32Val;

				retValue=(ValInt32)Math.Max(svalue_Value_L-svalue_Value_M-svalue_Value_R, 0);
			}

			return retValue;
		}

		/// <summary>
		/// Adds only negative results and negates the sum. Results of 1000, -300, 200 and -500 give
		/// 800.
		/// </summary>
		public ValInt32 CalcProfitVertical(ValInt32 curValue, object?[]? calcParams, ITaxCell[]? calcCells)
		{
			var retValue=ValInt32.Zero;
			int svalue_Valueone=0;

			svalue_Valueone+=Math.Min(0, calcCells![1].Int32Val);
			svalue_Valueone+=Math.Min(0, calcCells![2].Int32Val);
			svalue_Valueone+=Math.Min(0, calcCells![3].Int32Val);
			svalue_Valueone+=Math.Min(0, calcCells![4].Int32Val);
			svalue_Valueone+=Math.Min(0, calcCells![5].Int32Val);
			svalue_Valueone+=Math.Min(0, calcCells![6].Int32Val);
			svalue_Valueone+=Math.Min(0, calcCells![7].Int32Val);
			svalue_Valueone+=Math.Min(0, calcCells![8].Int32Val);
			
			retValue=(ValInt32)(svalue_Valueone * -1);

			return retValue;
		}

		/// <summary>
		/// Adds the positive parts of the cells. calcParams[0] set to true leaves out the eighth
		/// cell. With cells 50, 0, 120, -10, 0, 0, 0 and 30, this gives 200 when the flag is false
		/// and 170 when it is true.
		/// </summary>
		public ValInt32 CalcDeductVertical(ValInt32 curValue, object?[]? calcParams, ITaxCell[]? calcCells)
		{
			var retValue=ValInt32.Zero;
			int svalue_Valone=0;
			bool flag=(bool)calcParams![0]!;

			svalue_Valone+=Math.Max(0, calcCells![1].Int32Val);
			svalue_Valone+=Math.Max(0, calcCells![2].Int32Val);
			svalue_Valone+=Math.Max(0, calcCells![3].Int32Val);
			svalue_Valone+=Math.Max(0, calcCells![4].Int32Val);
			svalue_Valone+=Math.Max(0, calcCells![5].Int32Val);
			svalue_Valone+=Math.Max(0, calcCells![6].Int32Val);
			svalue_Valone+=Math.Max(0, calcCells![7].Int32Val);

			if (!flag)
			{
				svalue_Valone+=Math.Max(0, calcCells![8].Int32Val);
			}
			
			retValue=(ValInt32)svalue_Valone;
			
			return retValue;
		}
		/// <summary>
		/// Computes used here plus the remaining losses of previous years 1 to 7. It adds the
		/// oldest year's remainder back to a remaining sum that excludes it, then removes the
		/// current year's remainder. Used here 700 with remainders of 200 current, 100 year 1 and
		/// 50 year 7 gives 700 + 300 + 50 - 200 = 850.
		/// </summary>
		public ValInt32 CalcPeriodTotal(ValInt32 curValue, object?[]? calcParams, ITaxCell[]? calcCells)
		{
			var retValue=ValInt32.Zero;

			int valueone=0;

			valueone+=calcCells![1].Int32Val;
			valueone+=calcCells![2].Int32Val;
			valueone+=Math.Max(0, calcCells![3].Int32Val);
			valueone-=calcCells![4].Int32Val;
			
			retValue=(ValInt32)valueone;

			return retValue;
		}
	}
}
