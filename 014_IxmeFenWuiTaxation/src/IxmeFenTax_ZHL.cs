/*
 * Four tax form view models bind form items and calculation tables from the shared TaxData into
 * screen views, one type per form. Each fills its view fields in Setup, and Init, InitFocus,
 * RunClear and EvalData then read those fields, so Setup must run first. EvalData sets HasData
 * from whether the table calculations hold data, and CanClear and RunClear use it to clear forms.
 * Only the first form links cells to each other in Init, and the last also writes a derived count
 * back into a form cell.
 */
using System;
using System.Linq;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation;

	/// <summary>
	/// Form item with a fixed form block FBT_01 to FBT_07, six addition tables and one calculation
	/// table whose totals feed that block.
	/// </summary>
	public class VM_ZHL_FBT : TaxFrmItem
	{
		/// <summary>
		/// Both views are set in Setup and read by Init, InitFocus and EvalData.
		/// </summary>
		private FrmView m_frmView;
		private TblView m_tblView;
		public VM_ZHL_FBT():
			base(ETaxFrmDisplay.Tax, EFrmZHL.SteFBT)
		{
		}
		public override void Setup()
		{
			TaxData oTaxData = TaxData;
			short iYear = (short)TaxData.TaxFormYear;
			object oTaxForm = TaxForm;
			//BetrG
			m_frmView = oTaxData.Frm.InitData(EDatZHL.FBet_BetrG, 1, new Type[]{typeof(EFrm_CHL_FBT)}).Default;
			m_frmView.InitItm<ValInt32>(oTaxForm, EFrm_CHL_FBT.FBT_01, ECellFmts.Tax, null, null);
			m_frmView.InitItm<ValInt32>(oTaxForm, EFrm_CHL_FBT.FBT_02, ECellFmts.Tax, null, null);
			m_frmView.InitItm<ValInt32>(oTaxForm, EFrm_CHL_FBT.FBT_03, ECellFmts.Tax, null, null);
			m_frmView.InitItm<ValInt32>(oTaxForm, EFrm_CHL_FBT.FBT_04, ECellFmts.Tax, null, null);
			m_frmView.InitItm<ValInt32>(oTaxForm, EFrm_CHL_FBT.FBT_05, ECellFmts.Tax, null, null);
			m_frmView.InitItm<ValDblK1>(oTaxForm, EFrm_CHL_FBT.FBT_06, ECellFmts.Perc, null, null);
			m_frmView.InitItm<ValInt32>(oTaxForm, EFrm_CHL_FBT.FBT_07, ECellFmts.Perc, null, null);
			//Hinzurechnung nach Doppelbuchstaben a+i, b+j
            object[] eAddCols = new object[]
            {
                ECol_CHL_FBK.FBK_1_01, ECol_CHL_FBK.FBK_1_02, ECol_CHL_FBK.FBK_1_03, ECol_CHL_FBK.FBK_1_04, ECol_CHL_FBK.FBK_1_05, ECol_CHL_FBK.FBK_1_06, ECol_CHL_FBK.FBK_1_07, ECol_CHL_FBK.FBK_1_08,
                ECol_CHL_FBK.FBK_2_01, ECol_CHL_FBK.FBK_2_02, ECol_CHL_FBK.FBK_2_03, ECol_CHL_FBK.FBK_2_04, ECol_CHL_FBK.FBK_2_05
            };
			// The addition table gets six views, and each is bound to a form counted down from
			// SteBK1: i = 0 gives SteBK1, and i = 5 gives SteBK1 - 5. Each view uses the same
			// thirteen columns from eAddCols.
			oTaxData.Tbl.InitData(ETblZHL.FBT_Addition, 6, typeof(ECol_CHL_FBK), ETblDepth.Full);
			for(int i=0; i<6; i++)
			{ oTaxData.Tbl[ETblZHL.FBT_Addition].View[i].InitView<TCalc_ZHL_FBK>(EFrmZHL.SteBK1 - i, 4, null, 0, eAddCols); }
			m_tblView = oTaxData.Tbl.InitData(ETblZHL.FBT_Calc, 1, typeof(ECol_CHL_FBT), ETblDepth.Default).Default;
			// One view over the calculation table whose totals FBT_12, FBT_24 and FBT_25 are kept.
			// Init reads the FBT_24 and FBT_25 totals.
			m_tblView.InitView<TCalc_ZHL_FBT>(oTaxForm, 6, null, 1, new object[]{ECol_CHL_FBT.FBT_12,ECol_CHL_FBT.FBT_24,ECol_CHL_FBT.FBT_25});
		}
		public override void Init()
		{
			TaxData oTaxData = TaxData;
			short iYear = (short)TaxData.TaxFormYear;
			object oTaxForm = TaxForm;
            FrmView oFrmBET = m_frmView;
            FrmView oFrmHSE = oTaxData.Frm[EDatZHL.LPR_HSE].Default;
            FrmItm oBetBetrG = oFrmBET.Itm[EFrm_CHL_FBT.FBT_03];
            FrmItm oBetAnBet = oFrmBET.Itm[EFrm_CHL_FBT.FBT_04];
            FrmItm oBetDiff = oFrmBET.Itm[EFrm_CHL_FBT.FBT_05];
            FrmItm oBetPerc = oFrmBET.Itm[EFrm_CHL_FBT.FBT_06];
            FrmItm oBetPers = oFrmBET.Itm[EFrm_CHL_FBT.FBT_07];
            ITaxCell oTotAnz = m_tblView.Tot[ECol_CHL_FBT.FBT_24];
            ITaxCell oTotRel = m_tblView.Tot[ECol_CHL_FBT.FBT_25];
            FrmItm oLprVzBet = oFrmHSE.Itm[EFrm_ZHL_HSE.LPR_35];
            /*Betrieb*/
            oBetBetrG.CCol.AddTotSum(oTotAnz);
            oBetAnBet.CCol.AddTotSum(oTotRel);
            // FBT_05 is FBT_03 minus FBT_04. For example, totals of 500 and 120 give 380.
            oBetDiff.CCol.AddTotSum(oBetBetrG.CCol);
            oBetDiff.CCol.SubTotSum(oBetAnBet.CCol);
            // Both the S and the F column of FBT_07 refer to item LPR_35 of the LPR_HSE form, so
            // their values come from there and are not entered here.
            oBetPers.SCol.SetRefVal(true, oLprVzBet.SCol);
            oBetPers.FCol.SetRefVal(true, oLprVzBet.FCol);
            // FBT_06 is divided from the FBT_05 difference and the FBT_07 column with the factor
            // 100, once for S and once for F. Each result is bounded to 0 to 100.
            oBetPerc.SCol.SetMinMax(ValDblK1.Zero, (ValDblK1)100.0, true);
            oBetPerc.SCol.SetDivVal(false, oBetDiff.CCol, oBetPers.SCol, 100.0M);
            oBetPerc.FCol.SetMinMax(ValDblK1.Zero, (ValDblK1)100.0, true);
            oBetPerc.FCol.SetDivVal(false, oBetDiff.CCol, oBetPers.FCol, 100.0M);
        }
		public override void InitFocus()
		{	SetInitCell(m_tblView.Row[0].Col[ECol_CHL_FBT.FBT_11]);	}
		public override void RunClear()
		{	FrmClear(null);	}
		/// <summary>
		/// This form never offers clearing, whatever HasData says.
		/// </summary>
		public override bool CanClear
		{get {	return false;		}}
		public override void EvalData()
		{
			HasData = m_tblView.Calc.HasData;
		}
	}

	public class VM_ZHL_DAA : TaxFrmItem
	{
		private FrmView m_frmView;
		private TblView m_tblView;
		/// <summary>
		/// Command that carries the prior-year input values forward into the depreciation table
		/// lines.
		/// </summary>
		public VMCommand AmortForwardCmd { get; private set; }
		public VM_ZHL_DAA():
			base(ETaxFrmDisplay.Rights, EFrmZHL.DatDAA)
		{
			IsFormOutput = false;
			// The command is built here, so it exists before Setup.
			this.AmortForwardCmd = new VMCommand(this.ExeAmortForwardCmd, this.CanAmortForwardCmd);
		}
		public override void Setup()
		{
			TaxData oTaxData = TaxData;
			short iYear = (short)TaxData.TaxYear;
			object oTaxForm = TaxForm;
			m_frmView = oTaxData.Frm.InitData(EDatZHL.AAB, 1, new Type[]{typeof(EFrm_CHL_AAB)}).Default;
			m_tblView = oTaxData.Tbl.InitData(ETblZHL.DepAAB, 1, typeof(ECol_CHL_AAB), ETblDepth.Default).Default;
			// One view with the AAB_12, AAB_17 and AAB_19 totals. The three 8s add up to the 24
			// passed before them.
			m_tblView.InitView<TCalc_ZHL_AAB>(oTaxForm, 24, new int[]{8,8,8}, 1, new object[]{ECol_CHL_AAB.AAB_12,ECol_CHL_AAB.AAB_17,ECol_CHL_AAB.AAB_19});
		}
		public override void Init()
		{
		}
		public override void InitFocus()
		{	SetInitCell(m_tblView.Page[0].Row[0].Col[ECol_CHL_AAB.AAB_11]);	}
		public override void RunClear()
		{	FrmClear(new object[]{m_frmView, m_tblView});	}
		public override bool CanClear
		{get {	return HasData;		}}
		public override void EvalData()
		{
			HasData = m_tblView.Calc.HasData;
		}
		public void ExeAmortForwardCmd(object param)
		{
			if (DxDialog.AskConfirmation("Alle Eingangswerte auf Vorjahreswert setzen?", "Abschreibungen"))
			{
				// Lines are copied into an array before the loop, and only active lines are
				// forwarded. Nothing changes when the user declines.
				ITblLine[] tblLns = m_tblView.Calc.TblLines.ToArray();
				for (int i=0; i<tblLns.Length; i++)
				{	if (tblLns[i].IsActive)	((tblLns[i] as TLine_CHL_AAB)).Forward(false);	}
			}
		}
		/// <summary>
		/// Always true, so the command is always enabled.
		/// </summary>
		public bool CanAmortForwardCmd(object param)
		{	return true;	}
	}

	public class VM_ZHL_DAR : TaxFrmItem
	{
		/// <summary>
		/// Indexes into m_tblView: cARA for the ARA table, cARP for the ARP table.
		/// </summary>
		private const int cARA = 0;
		private const int cARP = 1;
		private FrmView m_frmView;
		private TblView[] m_tblView;
		public VM_ZHL_DAR():
			base(ETaxFrmDisplay.Depsits, EFrmZHL.DatDAR)
		{
			IsFormOutput = false;
		}
		public override void Setup()
		{
			TaxData oTaxData = TaxData;
			short iYear = (short)TaxData.TaxFormYear;
			object oTaxForm = TaxForm;
			m_frmView = oTaxData.Frm.InitData(EDatZHL.ARB, 1, new Type[]{typeof(EFrm_CHL_ARB)}).Default;
			m_tblView = new TblView[2];
			m_tblView[cARA] = oTaxData.Tbl.InitData(ETblZHL.DepARA, 1, typeof(ECol_CHL_ARA), ETblDepth.Default).Default;
			m_tblView[cARP] = oTaxData.Tbl.InitData(ETblZHL.DepARP, 1, typeof(ECol_CHL_ARP), ETblDepth.Default).Default;
			m_tblView[cARA].InitView<TCalc_ZHL_ARA>(oTaxForm, 12, new int[]{4,4,4}, 1, new object[]{ECol_CHL_ARA.ARA_14});
			m_tblView[cARP].InitView<TCalc_ZHL_ARP>(oTaxForm, 24, new int[]{8,8,8}, 1, new object[]{ECol_CHL_ARP.ARP_13});
		}
		public override void Init()
		{
		}
		public override void InitFocus()
		{	SetInitCell(m_tblView[cARA].Page[0].Row[0].Col[ECol_CHL_ARA.ARA_11]);	}
		public override void RunClear()
		{	FrmClear(new object[]{m_frmView, m_tblView[cARA], m_tblView[cARP]});	}
		public override bool CanClear
		{get {	return HasData;		}}
		public override void EvalData()
		{
			// The form counts as having data if either table has data. CanClear then allows
			// clearing both tables and the form.
			HasData = (m_tblView[cARA].Calc.HasData || m_tblView[cARP].Calc.HasData);
		}
	}

	public class VM_ZHL_DVR : TaxFrmItem
	{
		private FrmView m_frmView;
		private TblView m_tblView;
		/// <summary>
		/// Calculated column of form item AVR_01. EvalData writes the counted persons into it.
		/// </summary>
		private ITaxCell m_numPrs;
		public VM_ZHL_DVR():
			base(ETaxFrmDisplay.Credits, EFrmZHL.DatDZR)
		{
			IsFormOutput = false;
		}
		public override void Setup()
		{
			TaxData oTaxData = TaxData;
			short iYear = (short)TaxData.TaxFormYear;
			object oTaxForm = TaxForm;
			m_frmView = oTaxData.Frm.InitData(EDatZHL.DIR, 1, new Type[]{typeof(EFrm_CHL_AVR)}).Default;
			m_numPrs = m_frmView.InitItm<ValByte>(oTaxForm, EFrm_CHL_AVR.AVR_01, ECellFmts.Tax, null, null).CCol;
			m_tblView = oTaxData.Tbl.InitData(ETblZHL.DIR, 1, typeof(ECol_CHL_AVR), ETblDepth.Default).Default;
			m_tblView.InitView<TCalc_ZHL_AVR>(oTaxForm, 16, null, 1, new object[]{ECol_CHL_AVR.AVR_11,ECol_CHL_AVR.AVR_18});
		}
		public override void Init()
		{
		}
		public override void InitFocus()
		{	SetInitCell(m_tblView.Row[0].Col[ECol_CHL_AVR.AVR_11]);	}
		public override void RunClear()
		{	FrmClear(new object[]{m_frmView, m_tblView});	}
		public override bool CanClear
		{get {	return HasData;		}}
		public override void EvalData()
		{
			HasData = m_tblView.Calc.HasData;
			int iPrs = 0;
			ITblLine oLine = null;
			// Counts active lines whose AVR_18 cell exists and is greater than 0. Inactive lines
			// are skipped whatever they hold.
			for (int i=0; i<m_tblView.Calc.TblLines.Count; i++)
			{
				oLine = m_tblView.Calc.TblLines[i];
				if (oLine.IsActive)
				{
					ITaxCell oRel = oLine.GetColCell(ECol_CHL_AVR.AVR_18, false);
					if (oRel != null && oRel.Int32Val > 0)
					{	iPrs++;	}
				}
			}
			// For example, active lines with AVR_18 values 2, 0 and 5 store 2. With no lines the
			// count is 0.
			m_numPrs.SetObjVal(iPrs);
		}
	}
