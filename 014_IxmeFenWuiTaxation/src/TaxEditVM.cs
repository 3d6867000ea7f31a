/*
 * Hosts the five tab view models of one tax-year editing page and feeds them from four entity
 * queries. InitTaxYear builds the shared TaxData, starts the queries keyed on the person record
 * and form year, then hands itself to every tab. Each query callback pushes its results into the
 * matching tab without awaiting. ShutTaxYear closes the queries, then the tabs, then TaxData, but
 * only when forced or when the assignment's tax state has reached Workday. InitTaxYear must run
 * before ShutTaxYear, since the query fields and PrsTaxAssign are set only there.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
	public class TaxEditVM : ViewModelPage {

		/// <summary>
		/// Assigned only in InitTaxYear; until then these fields are null despite the
		/// null-forgiving initializer.
		/// </summary>
		private EntityQuery<TaxFrmData> m_qryFrmData = null!;
		private EntityQuery<TaxDocData> m_qryDocTemplate = null!;
		private EntityQuery<TaxDocData> m_qryDocPerson = null!;
		private EntityQuery<SysDocData> m_qryUsrData = null!;

		public VMCommand TaxGoMissingCmd { get; private set; }
		public VMCommand TaxGoCommentCmd { get; private set; }

		public Action CloseAction { get; private set; }

		public TaxData? TaxData { get; private set; }
		
		public PrsViewVM PrsViewVM { get; private set; }	// Aktuell-Tab
		public FrmViewVM FrmViewVM { get; private set; }	// Formulare-Tab
		public DocViewVM DocViewVM { get; private set; }	// Belege-Tab
		public UsrViewVM UsrViewVM { get; private set; }	// Angaben-Tab
		public ExpViewVM ExpViewVM { get; private set; }	// Export-Tab

		public TaxPrsData? TaxPrsData => TaxData?.TaxPrsData;
		public PrsTaxAssign? PrsTaxAssign => TaxData?.PrsTaxAssign;
		public ETaxFormYear TaxFormYear => TaxData?.TaxFormYear ?? ETaxFormYear.Invalid;

		//	Bit aus Setup-Datei: "je nach Steuerfall Steuererklärung (false) oder Steuerinformation (true)" 
		private bool m_isInfoToggle = CfgAppCustom.Current.TaxIsInfoToggle;

		public TaxEditVM(Action closeAction) {
			CloseAction = closeAction;
			PrsViewVM = new PrsViewVM();
			FrmViewVM = new FrmViewVM();
			DocViewVM = new DocViewVM();
			UsrViewVM = new UsrViewVM();
			ExpViewVM = new ExpViewVM();
			TaxGoMissingCmd = new VMCommand(ExeTaxGoMissingCmd, CanTaxGoMissingCmd);
			TaxGoCommentCmd = new VMCommand(ExeTaxGoCommentCmd, CanTaxGoCommentCmd);
		}

		/// <summary>
		/// Tabs are initialised only when the base page reports ready, and the base result is
		/// returned unchanged.
		/// </summary>
		public override bool InitVMDataSync() {
			bool isReady = base.InitVMDataSync();
			if (isReady) {
				PrsViewVM.InitVMData(/*isCtrlInitFirst:*/ false);
				FrmViewVM.InitVMData(/*isCtrlInitFirst:*/ true);
				DocViewVM.InitVMData(/*isCtrlInitFirst:*/ true);
				UsrViewVM.InitVMData(/*isCtrlInitFirst:*/ true);
				ExpViewVM.InitVMData(/*isCtrlInitFirst:*/ true);
			}
			return isReady;
		}
		public override bool ShutVMDataSync() {
			bool isReady = base.ShutVMDataSync();
			if (isReady) {
				PrsViewVM.ShutVMData(/*isCtrlShutLast:*/ false);
				FrmViewVM.ShutVMData(/*isCtrlShutLast:*/ false);
				DocViewVM.ShutVMData(/*isCtrlShutLast:*/ false);
				UsrViewVM.ShutVMData(/*isCtrlShutLast:*/ false);
				ExpViewVM.ShutVMData(/*isCtrlShutLast:*/ false);
			}
			return isReady;
		}

		/// <summary>
		/// Runs once per instance: a second call while TaxData is set breaks into an attached
		/// debugger and returns without starting new queries.
		/// </summary>
		internal async Task InitTaxYear(AdrPrsData adrPrsData,TaxPrsData taxPrsData,PrsTaxAssign prsTaxAssign,ETaxFormYear taxFormYear) {
			if (TaxData != null) {
				Debugger.Break();
				return;
			}
			TaxData = new TaxData(adrPrsData,taxPrsData, prsTaxAssign, taxFormYear);

			m_qryFrmData = new EntityQuery<TaxFrmData>(OnQueryFrmData);
			m_qryDocTemplate = new EntityQuery<TaxDocData>(OnQueryDocTemplate);
			m_qryDocPerson = new EntityQuery<TaxDocData>(OnQueryDocPerson);
			m_qryUsrData = new EntityQuery<SysDocData>(OnQueryUsrData);

			// Form data is keyed by the year as an integer together with the person's record key.
			m_qryFrmData.QueryRecKey((int)taxFormYear,taxPrsData.RecKEY);
			// Template documents use the negated keyFORMORG, so a value of 12 queries key -12.
			m_qryDocTemplate.QueryRecKey((int)taxPrsData.keyFORMORG * -1);
			m_qryDocPerson.QueryRecKey(taxPrsData.RecKEY);
			// Two tags are looked up: the person GUID in "N" format (32 hex digits, no hyphens)
			// joined by a bar to the form year number, and the same GUID with 0 in place of the
			// year.
			m_qryUsrData.QueryTagIdx(new string[] {
									$"{taxPrsData.RecGUID.ToString("N")}|{((int)taxFormYear)}",
									$"{taxPrsData.RecGUID.ToString("N")}|0" });

			// Each tab receives this page and can reach TaxData through it, which is why TaxData
			// is assigned first.
			PrsViewVM.InitTaxYear(this);
			FrmViewVM.InitTaxYear(this);
			DocViewVM.InitTaxYear(this);
			UsrViewVM.InitTaxYear(this);
			ExpViewVM.InitTaxYear(this);

			TaxData.UsrDataQueryId = m_qryUsrData.QueryId;

			// Nothing above is awaited, so the returned task is already complete.
			await Task.CompletedTask;
		}
		internal bool ShutTaxYear(bool shutDown) {
			// With shutDown false and a tax state below Workday nothing is closed and false is
			// returned, leaving queries and tabs open.
			bool isShut = shutDown || PrsTaxAssign!.fldTAXSTATE >= ETaxFormState.Workday;
			if (isShut) {
				m_qryFrmData.Close();
				m_qryDocTemplate.Close();
				m_qryDocPerson.Close();
				m_qryUsrData.Close();

				PrsViewVM.ShutTaxYear();
				FrmViewVM.ShutTaxYear();
				DocViewVM.ShutTaxYear();
				UsrViewVM.ShutTaxYear();
				ExpViewVM.ShutTaxYear();

				// TaxData stays assigned after shutdown, so InitTaxYear still refuses a second run
				// on this instance.
				TaxData!.ShutDown();
			}
			return isShut;
		}
		public void CloseTaxYear() {
			CloseAction();
		}

		/// <summary>
		/// Turning the checkbox on also writes the setting to the config, and the current tab moves
		/// to its base view.
		/// </summary>
		public void ShowXmlErrors(bool doBlink) {
			IsInfoToggle = true;	//Checkbox
			PrsViewVM.ViewTab = ETaxPrsViewTab.Base;
			if (doBlink) {
				PrsViewVM.IsBlinkErrBorder = true;
				PrsViewVM.IsBlinkErrBorder = false;
			}
		}

		/// <summary>
		/// Results are applied through FireForget without awaiting; only the user-data callback
		/// uses a flag, forwarding isUpdate.
		/// </summary>
		private void OnQueryFrmData(bool isResultList,bool isUpdate) {
			TaskExt.FireForget(FrmViewVM.ApplyTaxFrmData(m_qryFrmData.ObjData));
		}
		private void OnQueryDocTemplate(bool isResultList,bool isUpdate) {
			TaskExt.FireForget(DocViewVM.ApplyDocTemplate(m_qryDocTemplate.ObjData));
		}
		private void OnQueryDocPerson(bool isResultList,bool isUpdate) {
			TaskExt.FireForget(DocViewVM.ApplyDocPerson(m_qryDocPerson.ObjData));
		}
		/// <summary>
		/// Uses the result list rather than the single object, unlike the other three callbacks.
		/// </summary>
		private void OnQueryUsrData(bool isResultList,bool isUpdate) {
			TaskExt.FireForget(UsrViewVM.ApplyDocuments(m_qryUsrData.ObjList!,isUpdate));
		}

		/// <summary>
		/// Starts from the setup value read when the page is created; the callback passed to
		/// SetPropChanged writes the new value back to CfgAppCustom.Current.
		/// </summary>
		public bool IsInfoToggle {
			get => m_isInfoToggle;
			set => SetPropChanged(ref m_isInfoToggle, value, () => {
				CfgAppCustom.Current.TaxIsInfoToggle = value;
			});
		}

		private void ExeTaxGoMissingCmd(object param) {
		}
		private bool CanTaxGoMissingCmd(object param) {
			return true;
		}
		private void ExeTaxGoCommentCmd(object param) {
		}
		private bool CanTaxGoCommentCmd(object param) {
			return true;
		}
	}
}
