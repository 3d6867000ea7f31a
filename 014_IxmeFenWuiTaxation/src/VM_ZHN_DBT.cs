/*
 * Keeps a list of entries with an account number, a Darlehen amount and a ZinsBetrag amount, split
 * into a summary table, a form view and a derived list view, and exports that list as XML. Setup
 * must run before Init, because Init reads the form, summary and list views that Setup stores in
 * fields. Init registers ViewDbtCalcTrigger on the list and links the summary table, the
 * SchuldLst_Morg table and other forms' cells to it. The trigger rebuilds the list from the
 * referenced tables, recalculates its totals and re-evaluates every form. MoveMorgage copies the
 * current summary line into a line of a selected Liegenschaften entry's ZfpgBelast table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
// Framework ext
using IxmeFen;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;
// IxmeFen project
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using IxmeFen.Value;
using IxmeFen.eZH;
using IxmeFen.Mvvm;
namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_DBT : TaxFrmItem
	{
		/// <summary>
		/// Form view holding the Schuld_F3 and ZinsB_F5 items; its values come from the summary
		/// table's grand totals.
		/// </summary>
		private IxmeFen.WpfTax.FrmView m_frmView;
		/// <summary>
		/// Summary table at Total depth; its grand totals feed the form items and the other forms'
		/// reference cells.
		/// </summary>
		private IxmeFen.WpfTax.TblView m_tblViewP;
		/// <summary>
		/// Derived list at DataRow depth that ViewDbtCalcTrigger rebuilds from its referenced
		/// tables; GetXml0119 exports it.
		/// </summary>
		private IxmeFen.WpfTax.TblView m_lstView;
		/// <summary>
		/// Stored by Init; its calc is registered as a trigger reference of the list.
		/// </summary>
		private IxmeFen.WpfTax.TblView m_lstMorg;
		public IxmeFen.Mvvm.VMCommand CmdMoveMorgage { get; private set; }
		/// <summary>
		/// Form output is switched off, and the command's availability depends on the summary table
		/// having an active current line.
		/// </summary>
		public VM_ZHN_DBT() : base(IxmeFen.TaxDefines.ETaxFrmDisplay.TblFrmSum, IxmeFen.TaxDefines.EFrmZHN.DatDBT)
        {
			IsFormOutput = false;
			CmdMoveMorgage = new IxmeFen.Mvvm.VMCommand(ExeCmdMoveMorgage, CanCmdMoveMorgage);
        }
		public override void Setup()
		{
			IxmeFen.WpfTax.TaxData taxData = TaxData;
			short taxYear = (short)taxData.TaxYear;
			dynamic taxForm = TaxForm;
			m_frmView = 
				taxData.Frm.InitData(IxmeFen.TaxDefines.EDatZHN.DatZeAbzug,             1,
					typeof(IxmeFen.TaxDefines.EFrm_CHN_DBT)).Default;
			// Drops the first two characters of DisplayName, so a name shorter than two characters
			// makes Substring throw.
			string pageRef = DisplayName.Substring(2);
            m_frmView.
				InitItm<ValInt32>(taxForm, IxmeFen.TaxDefines.EFrm_CHN_DBT.Schuld_F3, IxmeFen.WpfTax.ECellFmts.Int32Val,
				null, pageRef);
            m_frmView.
				InitItm<ValInt32>(taxForm, IxmeFen.TaxDefines.EFrm_CHN_DBT.ZinsB_F5, IxmeFen.WpfTax.ECellFmts.Int32Val,
				null, pageRef);
            // The summary table and the list use the same column enum but different depths: Total
            // here, DataRow for the list.
            m_tblViewP =
				taxData.Tbl.InitData(IxmeFen.TaxDefines.ETblZHN.Schulden_T02,            1,
					typeof(IxmeFen.TaxDefines.ECol_CHN_DBT), IxmeFen.WpfTax.ETblDepth.Total).Default;
            m_lstView =
				taxData.Tbl.InitData(IxmeFen.TaxDefines.ETblZHN.SchuldLst,                1,
					typeof(IxmeFen.TaxDefines.ECol_CHN_DBT), IxmeFen.WpfTax.ETblDepth.DataRow).Default;		
			m_tblViewP.
				InitView<TCalc_ZHN_DBT>(taxForm, 29, null, 1,
                    IxmeFen.TaxDefines.ECol_CHN_DBT.Kontonr,
                      IxmeFen.TaxDefines.ECol_CHN_DBT.Darlehen,
                      IxmeFen.TaxDefines.ECol_CHN_DBT.ZinsBetrag);
			// Unlike the summary view, which passes null, the list passes an explicit array of
			// seven int values.
			m_lstView.
				InitView<TCalc_ZHN_DBT>(taxForm, 203,
					new int[] { 29, 29, 29, 29, 29, 29, 29 }, 1,
                    IxmeFen.TaxDefines.ECol_CHN_DBT.Kontonr,
                    IxmeFen.TaxDefines.ECol_CHN_DBT.Darlehen,
                    IxmeFen.TaxDefines.ECol_CHN_DBT.ZinsBetrag);
		}
		public override void Init()
		{
			IxmeFen.WpfTax.TaxData taxData = TaxData;
			var taxYear = taxData.TaxFormYear;            
			dynamic taxForm = TaxForm;
            IxmeFen.WpfTax.FrmView frm_ZHN_DBT = m_frmView;
			IxmeFen.WpfTax.FrmView frm_ZHN_HFA = taxData.Frm[IxmeFen.TaxDefines.EDatZHN.HausFremA_F6].Default;
			IxmeFen.WpfTax.FrmView frm_ZHN_HFV = taxData.Frm[IxmeFen.TaxDefines.EDatZHN.HausFremV_F7].Default;
            IxmeFen.WpfTax.FrmItm itmHausF_A = frm_ZHN_HFA.Itm[IxmeFen.TaxDefines.EFrm_ZHN_HFA.AnteilNenner_F3];
			IxmeFen.WpfTax.FrmItm itmHausF_V = frm_ZHN_HFV.Itm[IxmeFen.TaxDefines.EFrm_ZHN_HFV.HausftmVermZw_F15];
			IxmeFen.WpfTax.FrmItm itmDarlehen = frm_ZHN_DBT.Itm[IxmeFen.TaxDefines.EFrm_CHN_DBT.Schuld_F3];
			IxmeFen.WpfTax.FrmItm itmZinsBetrag = frm_ZHN_DBT.Itm[IxmeFen.TaxDefines.EFrm_CHN_DBT.ZinsB_F5];
            IxmeFen.WpfTax.ITaxCell cellGDarlehen =
				m_tblViewP.GTot[IxmeFen.TaxDefines.ECol_CHN_DBT.Darlehen];
			IxmeFen.WpfTax.ITaxCell cellGZinsBetrag =
				m_tblViewP.GTot[IxmeFen.TaxDefines.ECol_CHN_DBT.ZinsBetrag];
            // Trigger registriern
			m_lstView.Calc.AddTrigger((int)IxmeFen.WpfTax.ETrigger.User3, ViewDbtCalcTrigger);
			m_lstMorg = taxData.Tbl[IxmeFen.TaxDefines.ETblZHN.SchuldLst_Morg].Default;
			// Registers the calcs of the SchuldLst_Morg table and the summary table with the
			// list's calc.
			m_lstView.Calc.AddTriggerRef(m_lstMorg.Calc);
			m_lstView.Calc.AddTriggerRef(m_tblViewP.Calc);
			// The two form items take their sums from the summary table's grand totals, so they
			// follow every total change.
			itmDarlehen.CCol.AddRefSum(false,
				m_tblViewP.GTot[IxmeFen.TaxDefines.ECol_CHN_DBT.Darlehen]);
			itmZinsBetrag.CCol.AddRefSum(false,
				m_tblViewP.GTot[IxmeFen.TaxDefines.ECol_CHN_DBT.ZinsBetrag]);
			// Reference Cells
			cellGZinsBetrag.SetRefInfo(
				itmHausF_A.SCol);
			cellGDarlehen.SetRefInfo(
				itmHausF_V.SCol);
		}
		public override void InitFocus()
		{
			SetInitCell(
				m_tblViewP.Row[0].Col[IxmeFen.TaxDefines.ECol_CHN_DBT.Kontonr]);
		}
		public override void RunClear()
		{
			FrmClear(m_frmView, m_tblViewP);
		}
		public override bool CanClear
		{
			// Clearing is offered only while the summary table has at least one data row.
			get { return m_tblViewP.Calc.HasDataRowCount > 0; }
		}
		public override Task OnDataLoaded()
		{
			// Stops the trigger queue, then runs the rebuild directly and returns its task to the
			// caller.
			m_lstView.Calc.TriggerQueue.Stop();
			return ViewDbtCalcTrigger(m_lstView.Calc);
		}
		public override void EvalData()
		{
			// Data counts as present if there are data rows or a total for the current PageIndex.
			bool _hasData = m_tblViewP.Calc.HasDataRowCount > 0;
			_hasData = _hasData || m_tblViewP.Calc.GetHasTotal(PageIndex);
			HasData = _hasData;
		}
		public override void ExitFrmDisplay()
		{
			m_lstView.Calc.TriggerQueue.Stop();
			ViewDbtCalcTrigger(m_lstView.Calc).FireForget();
		}
		private async Task ViewDbtCalcTrigger(IxmeFen.WpfTax.ITblCalc taxTable)
		{
			// While TaxData is suspended, returns a completed task and leaves the list unchanged.
			if (TaxData.IsSuspended)
			{ return; }
			await Task.Run(() =>
			{
				TaxData.CheckTaxLock();
				// ExitDbtLock is called only on the path where the lock was entered.
				if (TaxData.EnterDbtLock())
				{
					IxmeFen.WpfTax.ITblCalc viewLst = m_lstView.Calc;
					int rowC = 0;
					bool _hasBlank = false;
                    bool _hasData = false;
                    viewLst.BeginUpdate(false);
					for (int _t = 0; _t < taxTable.ListTableRefs.Count; _t++)
					{
                        // Flags reset for each source table, so each table adds at most one blank
                        // line after each run of data lines, and blank lines before its first data
                        // line are skipped. For lines [data, empty, empty, data]: data, first
                        // empty and data are attached, and the second empty is skipped.
                        _hasBlank = false;
                        _hasData = false;
                        foreach (var viewLine in taxTable.ListTableRefs[_t].TblLines)
                        {
                            if (viewLine.IsActive && viewLine.HasData)
                            {
                                _hasData = true;
                                _hasBlank = false;
                                // AttachViewLine takes rowC by ref, so rowC tracks how many list
                                // rows have been filled.
                                viewLst.AttachViewLine(ref rowC, viewLine);
                            }
                            else if ((!_hasBlank) & _hasData)
                            {
                                _hasBlank = true;
                                viewLst.AttachViewLine(ref rowC, viewLine);
                            }                            
                        }                            
					}
					// Passes the number of rows attached in this pass, then recalculates the
					// totals before EndUpdate.
					viewLst.CleanUpViewRows(rowC);					
					viewLst.ManualRecalcTots();
					viewLst.EndUpdate();
					TaxData.ExitDbtLock();
					// Runs after the lock is released and re-evaluates every form's HasData, this
					// one included.
					foreach (var taxForm in TaxData.DictTaxFrm.ValueList)
					{
						((TaxFrmItem)taxForm).EvalData();
					}
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			});
		}
		private void MoveMorgage()
		{
			// Liegenschaften
			IxmeFen.WpfTax.ITblLine lineIn = m_tblViewP.Calc.CurrentLine;
			List<string> strG = new List<string>();
			List<int> rowG = new List<int>();
			string strAdd = null;
			IxmeFen.List.NotifyUICollection<IxmeFen.WpfTax.ITblLine> listMorg = TaxData.Tbl[ETblZHN.Liegenschaften].Default.Calc.TblLines;
			IxmeFen.WpfTax.TLine_CHN_EST morgLine = null;
			char c = '\0';
			string s = null;
			string str = null;
			string? colValLand = lineIn.GetColCell(ECol_CHN_DBT.Kontonr)?.StringVal;
			int colValDarlehen = lineIn.GetColCell(ECol_CHN_DBT.Darlehen)?.Int32Val ?? 0;
            int colValZins = lineIn.GetColCell(ECol_CHN_DBT.ZinsBetrag)?.Int32Val ?? 0;
            // A current line with a blank account number and zero amounts ends the method before
            // the dialog opens.
            if (StringExt.IsBlank(colValLand) && colValDarlehen == 0 && colValZins == 0)
            {
                return;
            }
			// Builds parallel lists: strG holds "code<TAB>country<TAB>address" for each active
			// Liegenschaften line with data, and rowG holds that line's DatRow at the same index.
			for (int i = 0; i < listMorg.Count; i++)
			{
				morgLine = listMorg[i] as IxmeFen.WpfTax.TLine_CHN_EST;
				if (morgLine.IsActive && morgLine.HasData)
				{
					// Uses the first character of the code, or '?' when the code is null.
					c = morgLine.CellCode.StringVal?[0] ?? '?';
					s = morgLine.CellCtryCode.StringVal;
					str = morgLine.GetColValCell(ECol_CHN_EST.AdresseTxt).StringVal?.Trim();
					strAdd = $"{c}\t{s}\t{str}";
					strG.Add(strAdd);
					rowG.Add(morgLine.DatRow);
				}
			}
			var (boolResult, value, key) =
				(new MsgBoxSelect()).ShowModal("Liegenschaft", strG);
			if (boolResult)
			{
				string val = ((KeyValuePair<Guid, string>)value).Value;
				// IndexOf returns the first match, so two entries with identical text both map to
				// the first row.
				int idx = strG.IndexOf(val);
				if (idx > -1)
				{
					// The selected DatRow picks which ZfpgBelast view receives the copy.
					int dr = rowG[idx];
					IxmeFen.List.NotifyUICollection<IxmeFen.WpfTax.ITblLine> listZusB =
						TaxData.Tbl[ETblZHN.ZfpgBelast].View[dr].Calc.TblLines;
					IxmeFen.WpfTax.TblLine belastLine = null;
					IxmeFen.WpfTax.TblLine viewline = null;
					// Picks the first line that is inactive or has no data; if every line has
					// data, nothing is copied.
					for (int j = 0; j < listZusB.Count; j++)
					{
						belastLine = listZusB[j] as IxmeFen.WpfTax.TblLine;
						if ((belastLine.IsActive == false) || (belastLine.HasData == false))
						{
							viewline = belastLine;
							break;
						}
					}
					if (viewline is not null)
					{
						try
						{
							if (viewline.IsActive == false)
							{
								viewline.InitLine();
							}
							// Only a non-blank account number and non-zero amounts are written, so
							// other cells of a reused line keep their values.
							if (StringExt.IsUsed(colValLand))
							{
								viewline.GetColCell(ECol_CHN_DBT.Kontonr, true).SetObjVal(colValLand);
							}
							if (colValDarlehen != 0)
							{
								viewline.GetColCell(ECol_CHN_DBT.Darlehen, true).SetObjVal(colValDarlehen);
							}
							if(colValZins != 0)
							{
								viewline.GetColCell(ECol_CHN_DBT.ZinsBetrag, true).SetObjVal(colValZins);
							}
							// The source line is shut only after all writes succeed; if a write
							// throws, the source line stays.
							lineIn.ShutLine();
						}
						catch { }
					}
				}
			}
		}
		private void ExeCmdMoveMorgage(object param)
		{
			MoveMorgage();
		}
		public bool CanCmdMoveMorgage(object param)
		{
            return m_tblViewP.Calc.CurrentLine?.IsActive ?? false;
        }
		/// <summary>
		/// Returns null when the list has no data rows or when Create returns null for every active
		/// line.
		/// </summary>
		public eZH.listOfLiabilitiesType GetXml0119(ref List<string> errResult)
		{
			eZH.listOfLiabilitiesType result = null;
			var taxData = TaxData;
			short taxYear = (short)taxData.TaxYear;
			IxmeFen.WpfTax.ITaxCell cellGDarlehen =
				m_lstView.GTot[IxmeFen.TaxDefines.ECol_CHN_DBT.Darlehen];
			IxmeFen.WpfTax.ITaxCell cellGZinsBetrag =
				m_lstView.GTot[IxmeFen.TaxDefines.ECol_CHN_DBT.ZinsBetrag];
			if (m_lstView.Calc.HasDataRowCount > 0)
			{
                IxmeFen.List.NotifyUICollection<IxmeFen.WpfTax.ITblLine> listDbt = m_lstView.Calc.TblLines;
				IxmeFen.WpfTax.ITblLine dbtLine = null;
				List<eZH.liabilitiesListingType> xmlList =
					new List<eZH.liabilitiesListingType>();
                for (int k = 0; k < listDbt.Count; k++)
                {
                    dbtLine = listDbt[k] as IxmeFen.WpfTax.TblLine;
                    if (dbtLine.IsActive)
                    {
                        var xmlDbt = eZH.liabilitiesListingType.Create(dbtLine);
                        if (xmlDbt is not null)
                        {
                            xmlList.Add(xmlDbt);
                        }
                    }
                }
				if (xmlList.Count > 0)
				{
					result = new eZH.listOfLiabilitiesType();
					result.privateLiabilities = xmlList.ToArray();
					// The totals are taken from the list's own grand totals, not from the summary
					// table's.
					result.totalPrivateLiabilities = cellGDarlehen.GetXmlIntString(false);
					result.totalPrivateLiabilitiesInterest = cellGZinsBetrag.GetXmlIntString(false);
				}
            }
			return result;
		}
    }
}
