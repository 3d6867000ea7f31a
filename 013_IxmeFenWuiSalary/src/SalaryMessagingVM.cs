/*
 * View model for a salary messaging page. The year commands delegate to Globals.Salary, and the
 * transmit command runs a test sequence against the salary declaration service through
 * Transmitter50. SendELMData sets up certificates and asks for a salary declaration XML and a
 * monthly total XML. It then opens a modeless progress dialog and runs ping, interoperability
 * check, salary declaration and monthly declaration in that fixed order. Each step appends to one
 * shared StringBuilder and pushes the whole text into the dialog body, so the dialog shows a
 * growing log. Both declaration steps poll the job status, then list plausibility warnings, infos
 * and per-scheme working states.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.NetElm.Service;
using Wcf.SalaryDeclarationService;
using www.swissdec.ch.schema.common._20200220.Common1;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System.Windows;
using System.ComponentModel;
using System.Xml;
using System.Text;
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Markup;
using IxmeFen.XamlMvvm;
using IxmeFen.Messaging;
using IxmeFen.List;
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;
using System.Windows;
using System.ComponentModel;

using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Xsl;
using IxmeFen.NetElm.Service;

namespace IxmeFen.WuiSalary
{
	public class SalaryMessagingVM : DxContentVM
	{
		private VMCommand yearLessCmd;
		public VMCommand YearLessCmd
		{
			get { return yearLessCmd; }
			private set { yearLessCmd = value; }
		}

        private VMCommand yearMoreCmd;
		public VMCommand YearMoreCmd
		{
			get { return yearMoreCmd; }
			private set { yearMoreCmd = value; }
		}

        private VMCommand elmTransmitCmd;
		public VMCommand ELMTransmitCmd
		{
			get { return elmTransmitCmd; }
			private set { elmTransmitCmd = value; }
		}

		/// <summary>
		/// Set to true just before the service calls start and back to false once they end, whether
		/// they succeeded or threw.
		/// </summary>
		public bool IsElmProcessing { get; private set; }

		public SalaryMessagingVM()
		{
            YearLessCmd = new VMCommand(Globals.Salary.ExeYearLessCmd, Globals.Salary.CanYearLessCmd);
            YearMoreCmd = new VMCommand(Globals.Salary.ExeYearMoreCmd, Globals.Salary.CanYearMoreCmd);

            ELMTransmitCmd = new VMCommand(ExeELMTransmitCmd, CanELMTransmitCmd);
        }

#region Test ELM
        /// <summary>
        /// Setup errors end the run before any file dialog opens; a cancelled file dialog, or a file
        /// that does not load (reported like a setup error), ends it before the progress dialog appears.
        /// </summary>
        private async Task SendELMData()
		{
			Transmitter50 svcElm;
			try
			{
				svcElm = new Transmitter50();
				svcElm.ClientCertificate = ELMCert.GetCert("test-client.p12", "<client-cert-password>");
				svcElm.ServerCertificate = ELMCert.GetCert("refapps2.crt");
				svcElm.UidCertificate = null;
			}
			catch (Exception exc)
			{
				DxDialog.ShowException("ELM", exc);
				return;
			}

			DlgFileOpen dlgOpen = new DlgFileOpen();
			XmlDocument xmlDocSalary = new XmlDocument();
			XmlDocument xmlDocMonth  = new XmlDocument();

			dlgOpen.RestrictExt(EDlgFilePathAccess.PathProtected, ".xml")
								.SetFilters("All files (*.*)|*.*");
			bool? dlgRes =    dlgOpen.SetDefaultExt("DeclareSalary.xml")
								.ShowDialog();
			if (dlgRes == true)
			{
				try
				{
					xmlDocSalary.Load(dlgOpen.FileName);
				}
				catch (Exception exc)
				{
					DxDialog.ShowException("ELM", exc);
					return;
				}
			}
			else return;

			// The same dialog object is reused, and only the default name changes, so the
			// restriction and filter set above apply to both picks.
			dlgRes =    dlgOpen.SetDefaultExt("DeclareMonthTotal.xml")
								.ShowDialog();
			if (dlgRes == true)
			{
				try
				{
					xmlDocMonth.Load(dlgOpen.FileName);
				}
				catch (Exception exc)
				{
					DxDialog.ShowException("ELM", exc);
					return;
				}
			}
			else return;

			// The dialog is modeless so the awaited steps below can keep rewriting its body while
			// it stays open.
			DxDialogVM dlgVM = new DxDialogVM();
			dlgVM.SetTitle("ELM Transmitter Test", false);
			dlgVM.BtnLeftLabel = "OK";
			dlgVM.IsProgressActive = true;
			DxDialog.ShowDlgModeless(dlgVM, new Size(360, 600));

			IsElmProcessing = true;
			try
            {
				Utils50.CreateUserAgent();

				string newLine = Environment.NewLine;
				StringBuilder msgList = new StringBuilder();
				dlgVM.SetBody(msgList.ToString(), false);
				// The service calls are synchronous, so the short awaited delays here and in each
				// step are the points where the UI thread can repaint the dialog.
				await Task.Delay(100);

				// A step that throws skips every later step. The catch below replaces the whole
				// body with the exception description, so the log gathered so far is no longer
				// shown.
				await SendPing(svcElm, dlgVM, msgList);
				await SendInterop(svcElm, dlgVM, msgList);
				await SendDeclareSalary(svcElm, dlgVM, msgList, xmlDocSalary);
				await SendDeclareMonth(svcElm, dlgVM, msgList, xmlDocMonth);
			}
			catch (Exception exc)
			{
				dlgVM.SetBody(exc.GetDescription(), false);
			}
			finally
			{
				// The progress indicator is switched off in finally, so it stops on failure too.
				dlgVM.IsProgressActive = false;
			}
			IsElmProcessing = false;

			// The task completes only after the user closes the dialog, which is what
			// ExeELMTransmitCmd awaits.
			await dlgVM.WaitForClosed();
		}

		private async Task SendPing(Transmitter50 svcElm, DxDialogVM dlgVM, StringBuilder msgList)
		{
			string newLine = Environment.NewLine;
			PingRequest pingReq = new PingRequest(Utils50.CreateUserAgent(), DateTime.Now, "tester");
			PingResponse pingRes = svcElm.Ping(pingReq);
			// A null response prints an empty timestamp instead of throwing.
			msgList.Append($"ping > {pingRes?.SystemDateTime.ToUniversalTime()}{newLine}");
			dlgVM.SetBody(msgList.ToString(), false);
			await Task.Delay(50);
		}

		private async Task SendInterop(Transmitter50 svcElm, DxDialogVM dlgVM, StringBuilder msgList)
		{
			string newLine = Environment.NewLine;
			CheckInteroperabilityRequest interopReq = new CheckInteroperabilityRequest(Utils50.CreateUserAgent(), "ÄËÖÜÁÉÓÚÀÈÒÙÂÊÔÛ", 999000000000.00M, 10.50M, DateTime.Now, "tester");
			CheckInteroperabilityResponse interopRes = svcElm.CheckInteroperability(interopReq);
			msgList.Append($"test interop{newLine} > {interopRes?.SystemDateTime.ToUniversalTime()}{newLine}");
			dlgVM.SetBody(msgList.ToString(), false);
			await Task.Delay(50);
		}

		private async Task SendDeclareSalary(Transmitter50 svcElm, DxDialogVM dlgVM, StringBuilder msgList, XmlDocument xmlDocSalary)
		{
			string newLine = Environment.NewLine;

			// The request object is obtained from the XML document the user picked first.
			DeclareSalaryRequest declareSalReq = svcElm.SvcUtils.GetType<DeclareSalaryRequest>(xmlDocSalary);
			DeclareSalaryResponse declareSalRes = svcElm.DeclareSalary(declareSalReq);
			msgList.Append($"declare salary");
			msgList.Append($" > JobKey {declareSalRes?.JobKey}{newLine}");
			dlgVM.SetBody(msgList.ToString(), false);

			// Unlike the log line above, this reads JobKey without a null check. A null response
			// throws here, which ends the run through the catch in SendELMData.
			GetStatusFromDeclareSalaryRequest statusRequest = new GetStatusFromDeclareSalaryRequest(Utils50.CreateRequestContext("Muster AG"), declareSalRes.JobKey);
			int statusCount = 0;
			GetStatusFromDeclareSalaryResponse statusResponse;
			// There are at most ten status queries, each unfinished one followed by a 2 s wait. A
			// job that never finishes is reported as failed after ten queries, about 20 s. A job
			// finished on the first query breaks out with no wait.
			do
			{
				statusResponse = svcElm.GetStatusFromDeclareSalary(statusRequest);
				if (statusResponse.JobFinished) break;
				statusCount++;
				msgList.Append($" > wait for finish{newLine}");
				dlgVM.SetBody(msgList.ToString(), false);
				await Task.Delay(2000);
			} while (statusCount < 10);
			if (statusResponse.JobFinished)
			{
				msgList.Append($" > success{newLine} > Declaration ID = {statusResponse.ResponseContext.DeclarationID}{newLine}");
				// If the plausibility item is another type, only the success line and declaration
				// ID are logged.
				PlausibleNotificationsType notifyStates = statusResponse.PlausibilityState.Item as PlausibleNotificationsType;
				if (notifyStates != null) GetResponseResult(notifyStates, msgList);
			}
			else msgList.Append($" > failed{newLine} > Declaration ID = {statusResponse.ResponseContext.DeclarationID}{newLine}");
			dlgVM.SetBody(msgList.ToString(), false);
		}

		/// <summary>
		/// Same pattern as SendDeclareSalary (job key, polling, reporting), but it uses the monthly
		/// total request and reads PlausibilityStateMonthTotal.
		/// </summary>
		private async Task SendDeclareMonth(Transmitter50 svcElm, DxDialogVM dlgVM, StringBuilder msgList, XmlDocument xmlDocMonth)
		{
			string newLine = Environment.NewLine;

			DeclareMonthTotalRequest declareMonthReq = svcElm.SvcUtils.GetType<DeclareMonthTotalRequest>(xmlDocMonth);
			DeclareMonthTotalResponse declareMonthRes = svcElm.DeclareMonthTotal(declareMonthReq);
			msgList.Append($"declare monthly");
			msgList.Append($" > JobKey {declareMonthRes?.JobKey}{newLine}");
			dlgVM.SetBody(msgList.ToString(), false);

			GetStatusFromDeclareMonthTotalRequest statusRequest = new GetStatusFromDeclareMonthTotalRequest(Utils50.CreateRequestContext("Muster AG"), declareMonthRes.JobKey);
			int statusCount = 0;
			GetStatusFromDeclareMonthTotalResponse statusResponse;
			do
			{
				statusResponse = svcElm.GetStatusFromDeclareMonthTotal(statusRequest);
				if (statusResponse.JobFinished) break;
				statusCount++;
				msgList.Append($" > wait for finish{newLine}");
				dlgVM.SetBody(msgList.ToString(), false);
				await Task.Delay(2000);
			} while (statusCount < 10);
			if (statusResponse.JobFinished)
			{
				msgList.Append($" > success{newLine} > Declaration ID = {statusResponse.ResponseContext.DeclarationID}{newLine}");
				PlausibleNotificationsType notifyStates = statusResponse.PlausibilityStateMonthTotal.Item as PlausibleNotificationsType;
				if (notifyStates != null) GetResponseResult(notifyStates, msgList);
			}
			else msgList.Append($" > failed{newLine} > Declaration ID = {statusResponse.ResponseContext.DeclarationID}{newLine}");
			dlgVM.SetBody(msgList.ToString(), false);
		}

		/// <summary>
		/// Appends all warnings, then all infos, then the working state of each scheme in a fixed
		/// order, each as its own " &gt; " line.
		/// </summary>
		private void GetResponseResult(PlausibleNotificationsType notifyStates, StringBuilder msgList)
		{
			string newLine = Environment.NewLine;
			if (notifyStates != null)
			{
				if (notifyStates.Warning != null)
				{
					foreach (NotificationType item in notifyStates.Warning)
						msgList.Append($" > warning: {item.DescriptionCode}: {item.Description}{newLine}");
				}
				if (notifyStates.Info != null)
				{
					foreach (NotificationType item in notifyStates.Info)
						msgList.Append($" > info: {item.DescriptionCode}: {item.Description}{newLine}");
				}
				JobStateType jobState = notifyStates.JobState;

				if (jobState != null)
				{
					// A scheme the job does not address has no list.
					foreach (WorkingStateMultiType item in jobState.AHVAVS ?? [])      GetWorkingState("AHV", item, msgList);
					foreach (WorkingStateMultiType item in jobState.BVGLPP ?? [])      GetWorkingState("BVG", item, msgList);
					foreach (WorkingStateMultiType item in jobState.FAKCAF ?? [])      GetWorkingState("FAK", item, msgList);
					foreach (WorkingStateMultiType item in jobState.KTGAMC ?? [])      GetWorkingState("KTG", item, msgList);
					foreach (WorkingStateMultiType item in jobState.UVGLAA ?? [])      GetWorkingState("UVG", item, msgList);
					foreach (WorkingStateMultiType item in jobState.UVGZLAAC ?? [])    GetWorkingState("UVZ", item, msgList);
				}
			}
		}

		/// <summary>
		/// Writes one line per scheme entry. The (n) counter runs on from the year items into the
		/// month items; for example, two years and one month are numbered (1), (2), then (3).
		/// </summary>
		public void GetWorkingState(string sheme, WorkingStateMultiType workState, StringBuilder msgList)
		{
			string newLine = Environment.NewLine;
			if (workState != null)
			{
				msgList.Append($" > state {sheme}:");
				int count = 1;
				if (workState.DataYear != null)
				{
					msgList.Append($" Year:");
					foreach (DataYearType item in workState.DataYear)
					{
						msgList.Append($" ({count++}) {item.Year}/{item.NbBill}");
						foreach (NotificationType notify in item.Notification ?? [])
						{
							msgList.Append($",  {notify.DescriptionCode}: {notify.Description}");
						}
					}
				}
				if (workState.DataMonth != null)
				{
					msgList.Append($" Month:");
					foreach (DataMonthType item in workState.DataMonth)
					{
						// Each month item is logged by the MonthNr of its notification data,
						// followed by that month's notifications.
						msgList.Append($" ({count++}) {item.NotificationData.MonthNr}");
						foreach (NotificationType notify in item.Notification ?? [])
						{
							msgList.Append($",  {notify.DescriptionCode}: {notify.Description}");
						}
					}
				}
				msgList.Append($"{newLine}");
			}
		}
		#endregion


        /// <summary>
        /// The command handler awaits the full test run, including the user closing the result
        /// dialog.
        /// </summary>
        private async void ExeELMTransmitCmd(object param)
        {
			await SendELMData();
        }

		/// <summary>
		/// Transmission is always allowed.
		/// </summary>
		private bool CanELMTransmitCmd(object param)
		{
			return true;
		}
    }

	public partial class SalaryMessaging : UserControl
	{
		/// <summary>
		/// Only loads the XAML-declared layout.
		/// </summary>
		public SalaryMessaging()
		{
			InitializeComponent();
		}
	}
}
