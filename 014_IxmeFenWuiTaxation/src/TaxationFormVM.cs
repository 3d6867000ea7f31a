using System.Threading.Tasks;
using System.Windows.Input;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// View model of the tax year form; closing is allowed only once the tax year has been shut.
	/// </summary>
	public class TaxationFormVM: DxContentVM
	{
		/// <summary>
		/// Set once the year shut succeeds, so later close requests do not shut it a second time.
		/// </summary>
		private bool m_hasShut;

		public VMCommand FormCloseCmd { get; private set; }
		public VMCommand InfoToggleCmd { get; private set; }

		public TaxEditVM TaxEditVM { get; private set; }

		public TaxationFormVM(): base()
        {
			this.m_hasShut = false;
			// Lets the edit view model close the module through the same shut-then-close path as
			// the close command.
			this.TaxEditVM = new TaxEditVM(new System.Action(CloseTaxYear));
			this.FormCloseCmd = new VMCommand(ExeFormCloseCmd, CanFormCloseCmd, null);
			this.InfoToggleCmd = new VMCommand(ExeInfoToggleCmd, CanInfoToggleCmd, null) {
				ShortCtrlKey = Key.F10
			};
		}

		public override bool InitVMDataSync()
		{
			bool xOk = base.InitVMDataSync();

			if (xOk)
				this.TaxEditVM.InitVMData(true);
			return xOk;
		}

		public override bool ShutVMDataSync()
		{
			bool xOk = base.ShutVMDataSync();

			if (xOk)
				this.TaxEditVM.ShutVMData(false);
			return xOk;
		}

		/// <summary>
		/// Activate module by passing module init parameters, requesting view and open view-form
		/// </summary>
		public async override Task ActivateModule(object[] modParams)
		{
			// Parameters must come in this order: person, tax person, assignment and form year;
			// the fourth is unboxed and throws if it is missing or of the wrong type.
			await InitTaxYear(modParams[0] as AdrPrsData, modParams[1] as TaxPrsData, modParams[2] as PrsTaxAssign,
				(ETaxFormYear) modParams[3]);
		}

		/// <summary>
		/// Query whether the form can close: shut current tax year
		/// </summary>
		public override Task<bool> QueryCanClose(bool shutDown)
		{
			//--- process shutting year values
			return Task.FromResult(ShutTaxYear(true));
		}


		public async Task InitTaxYear(AdrPrsData adrPrsData, TaxPrsData taxPrsData, PrsTaxAssign prsTaxAssign,
			ETaxFormYear taxFormYear)
		{
			// Once a tax year is loaded, later activations are ignored, so the first person and
			// year stay in place.
			if (this.TaxEditVM.TaxPrsData != null)
				return;

			//--- display tax year and calculate or display results
			await this.TaxEditVM.InitTaxYear(adrPrsData, taxPrsData, prsTaxAssign, taxFormYear);
		}

		/// <summary>
		/// Shut tax year only if it has not been shut yet
		/// </summary>
		private bool ShutTaxYear(bool shutDown)
		{
			// A null edit model counts as shut, so closing is never blocked by it.
			if (!this.m_hasShut)
				this.m_hasShut = this.TaxEditVM?.ShutTaxYear(shutDown) ?? true;

			// Request can close delayed for display of valid information until period set to read-only
			if (!this.m_hasShut) {
				// On a failed shut, the info panel is shown and the border blink is switched on
				// and off to draw the user's eye, and the close is refused.
				this.TaxEditVM.IsInfoToggle = true;
				this.TaxEditVM.PrsViewVM.IsBlinkRootBorder = true;
				this.TaxEditVM.PrsViewVM.IsBlinkRootBorder = false;
			}
			return this.m_hasShut;
		}

		/// <summary>
		/// Shut TaxYear and from shut return for close and close module
		/// </summary>
		public void CloseTaxYear()
		{
			// Closing by request shuts the year with the shutdown flag set, while the close
			// command passes false.
			TryCloseTaxYear(true);
		}

		private void TryCloseTaxYear(bool shutYear)
		{
			// If TaxForm can close and can also Shut Tax-Year, close tax-year
			if (ShutTaxYear(shutYear))
				base.CloseModule(true);
		}

		private void ExeFormCloseCmd(object param)
		{
			TryCloseTaxYear(false);
		}

		public bool CanFormCloseCmd(object param)
		{
			// Close and the info toggle stay disabled until the tax data exists and reports ready.
			return this.TaxEditVM.TaxData?.IsReady ?? false;
		}


		private void ExeInfoToggleCmd(object param)
		{
			this.TaxEditVM.IsInfoToggle = !this.TaxEditVM.IsInfoToggle;
		}

		public bool CanInfoToggleCmd(object param)
		{
			return this.TaxEditVM.TaxData?.IsReady ?? false;
		}
    }
}
