/*
 * Implements the detail page for one person's tax settings and the per-year list of tax returns,
 * letting the user set the current tax year, protect it with a password, and open, archive, export
 * or import a year's form. SetPerson, or InitVMDataAsync once the async init has started, loads
 * the person. ApplyPerson then calls ApplyAssigns, which builds TAXAssign_List from a window of
 * years around fldTAXYEAR and selects TAXAssign_Current through EnsureAssignYear. Edits mark
 * TaxPerson or list entries dirty; PersistChanges copies every list entry back into fldTAXASSIGNS
 * and returns a write request that callers must invoke themselves. OpenTaxForm is the main gate:
 * it checks the password, the year forwarding, the canton, the license and the year limits in
 * turn, then launches the form page. Export and import move a single year's form data through a
 * file, and both build and check a trailing 18-byte header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using IxmeFen.Defines;
using IxmeFen.Localizer;
using IxmeFen.List;
using IxmeFen.License;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Protected;
using IxmeFen.Query;
using IxmeFen.Serializer;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using IxmeFen.XamlLinks;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiTaxation
{
	/////////////////////////////////////////////////////////////////////////////
	public partial class TaxPrsDetailVM : ViewModelPage
	{
		/// <summary>
		/// File extension used both as the save dialog default and in the open dialog's filter and
		/// restriction for exported form data.
		/// </summary>
		private const string cTaxFileSuffix = ".dcxtax";

		// admin password hash (placeholder)
		private static readonly byte[] cAdminPassHash = new byte[] { 0x00 };

		/////////////////////////////////////////////////////////////////////////
		public TaxPrsDetailVM()
		{
			// Marks the VM for asynchronous init, so InitVMDataAsync runs after construction and
			// SetPerson can wait on the AsyncInit state.
			IsVMAsyncInit = true;

			// Commands
			FormTaxOpenCmd     = new VMCommand(ExeFormTaxOpenCmd    , CanFormTaxOpenCmd    );
			ItemTaxArchiveCmd  = new VMCommand(ExeItemTaxArchiveCmd , CanItemTaxArchiveCmd );
			ItemTaxExportCmd   = new VMCommand(ExeItemTaxExportCmd  , CanItemTaxExportCmd  );
			ItemTaxImportCmd   = new VMCommand(ExeItemTaxImportCmd  , CanItemTaxImportCmd  );
			ItemPdfImportCmd   = new VMCommand(ExeItemPdfImportCmd  , CanItemPdfImportCmd  );
			ItemTaxPasswordCmd = new VMCommand(ExeItemTaxPasswordCmd, CanItemTaxPasswordCmd);
			ItemTaxCurrentCmd  = new VMCommand(ExeItemTaxCurrentCmd , CanItemTaxCurrentCmd );

			FormSaveCmd    = new VMCommand(ExeFormSaveCmd   , CanFormSaveCmd   );
			FormCancelCmd  = new VMCommand(ExeFormCancelCmd , CanFormCancelCmd );

			// Starts the AsyncInit cycle; InitVMDataAsync completes it with SignalState(true) once
			// the person has been applied.
			AsyncInit.SignalStart();
		}

		/////////////////////////////////////////////////////////////////////////
		public override async Task<bool> InitVMDataAsync()
		{
			// Only when the base reports that init is needed is the person applied and the
			// AsyncInit state signalled, so anything waiting on AsyncInit stays blocked until
			// then.
			bool _needInit = await base.InitVMDataAsync();

			if (_needInit)
			{
				await ApplyPerson();

				AsyncInit.SignalState(true);
			}

			return _needInit;
		}

		/////////////////////////////////////////////////////////////////////////
		public override bool ShutVMDataSync()
		{
			bool done = base.ShutVMDataSync();

			if (done)
			{
				// Clearing the person also detaches the PropChanged handler from the old
				// TaxPerson, so a shut VM no longer reacts to its edits.
				SetPersonData(null, null);
			}

			return done;
		}

		/////////////////////////////////////////////////////////////////////////
		public override bool CanNavigate()
		{
			// Unsaved edits prompt the user: yes calls PersistChanges, no rebuilds the list
			// through RevertChanges; navigation is never blocked, since true is always returned.
			if (IsDirty)
			{
				if (DxDialog.AskConfirmation("txt_AskSaveChanges"))
				{
					PersistChanges();
				}
				else
				{
					RevertChanges();
				}
			}

			return true;
		}
		
		/////////////////////////////////////////////////////////////////////////
		protected void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// if property is changed that selects or filters tax-forms ...
			switch (e?.PropertyName)
			{
				// Changes to the current, minimum or maximum year alter the year window, so the
				// list is rebuilt without reverting edits.
				case nameof(TaxPrsData.fldTAXYEAR):
				case nameof(TaxPrsData.fldMINYEAR):
				case nameof(TaxPrsData.fldMAXYEAR):
					ApplyAssigns(false);
					break;
			}

			// Runs for every property change, and for the (null, null) refresh call from
			// ApplyPerson, since save and cancel availability depend on IsChanged and IsDirty.
			FormCancelCmd?.FireCanExecuteChanged();
			FormSaveCmd  ?.FireCanExecuteChanged();
		}

		/////////////////////////////////////////////////////////////////////////
		public async Task SetPerson(AdrPrsData adrPrsData, TaxPrsData taxPrsData, bool doOpenTaxForm)
		{
			// The person is stored at once; when the VM is not yet ready, ApplyPerson runs later
			// from InitVMDataAsync instead.
			SetPersonData(adrPrsData, taxPrsData);

			if (IsVMDataReady)
			{
				await ApplyPerson();
			}

			if (doOpenTaxForm)
			{
				// Waits on the AsyncInit state first, so the form is only opened after the person
				// has been applied and the list built.
				await AsyncInit.AwaitState(false, 0);

				if (CanFormTaxOpenCmd(taxPrsData.vrtTAX_YEAR))
				{
					await ExeFormTaxOpenCmd(taxPrsData.vrtTAX_YEAR);
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////
		private Task ApplyPerson()
		{
			if (TaxPerson != null)
			{
				// Resets the dirty flag of the freshly loaded person so that loading alone does
				// not count as an unsaved edit.
				TaxPerson.IsDirty = false;
			}

			ApplyAssigns(false);

			// Null arguments match no case in the switch, so this call only refreshes the save and
			// cancel commands.
			OnEditObj_PropertyChanged(null, null);

			return Task.CompletedTask;
		}

		/////////////////////////////////////////////////////////////////////////
		private void ApplyAssigns(bool revertChanges)
		{
			// Remembers the selected year so that the selection survives the rebuild; 0 means
			// nothing was selected.
			var keepYear = TAXAssign_Current?.EditObj?.fldTAXYEAR ?? 0;

			TAXAssign_Current = null;

			for (int i=0; i < TAXAssign_List.Count; i++)
			{
				// The old item VMs are shut before the list is cleared, so they release their link
				// to the edited objects.
				TAXAssign_List[i].Shut();
			}
			
			// BeginUpdate and EndUpdate bracket the whole rebuild, so bound views see one change
			// instead of one per item.
			TAXAssign_List.BeginUpdate();
			TAXAssign_List.Clear();

			//-----------------------------------------------------------------

			if (TaxPerson != null)
			{
				// generate missing forms...

				if (revertChanges)
				{
					// Revert restores the person's stored values first, so the year window below
					// is computed from the reverted min, max and current years.
					TaxPerson.RevertChanges();

					TAXAssign_List.Clear();
				}

				// calc year-limets from min to max

				var keyDict = new Dict<ETaxFormYear, PrsTaxAssign>();
				var taxAssign = (PrsTaxAssign)null;

				// Unset (0) limits fall back to Tax2010 and Tax2022, and an unset current year
				// falls back to the minimum.
				var minYear = (TaxPerson.fldMINYEAR != 0 ? TaxPerson.fldMINYEAR : ETaxFormYear.Tax2010);
				var maxYear = (TaxPerson.fldMAXYEAR != 0 ? TaxPerson.fldMAXYEAR : ETaxFormYear.Tax2022);
				var validYear = (TaxPerson.fldTAXYEAR != 0 ? TaxPerson.fldTAXYEAR : minYear);

				// The window ends one year past the current tax year, capped by the maximum: with
				// Tax2010 to Tax2022 and fldTAXYEAR 2019, validYear is 2020, so the years 2010 to
				// 2020 are listed.
				validYear += 1;
				maxYear = (maxYear > validYear ? validYear : maxYear);

				for (var year = minYear; year <= maxYear; year++)
				{
					taxAssign = new PrsTaxAssign { fldTAXYEAR = year };

					// Generated placeholder entries are finalized so that they start out unchanged
					// and do not enable Save by themselves.
					taxAssign.FinalizeObjInit();   // a listed year without a return is no change

					keyDict.MapValue(year, taxAssign);
				}

				// Fill in existing tax-forms...

				for (int i=0; i < TaxPerson.fldTAXASSIGNS.Length; i++)
				{
					// Stored assignments replace placeholders of the same year in keyDict; those
					// whose year falls outside the window are mapped but get no list entry.
					taxAssign = TaxPerson.fldTAXASSIGNS[i];

					if (revertChanges)
					{
						taxAssign.RevertChanges();
					}

					keyDict.MapValue(taxAssign.fldTAXYEAR, taxAssign);
				}

				// Use vm-objects for binding...

				for (var year = maxYear; year >= minYear; year--)
				{
					// Iterating from max down to min puts the newest year at the top of the list.
					var taxAssign_VM = new PrsTaxAssign_VM();

					taxAssign = keyDict.GetValue(year);

					taxAssign_VM.Init(taxAssign, TaxPerson);

					TAXAssign_List.Add(taxAssign_VM);
				}
			}

			TAXAssign_List.EndUpdate();

			//-----------------------------------------------------------------

			if (keepYear != 0)
			{
				// Reselects the remembered year; if that year is no longer in the window, the
				// selection stays null.
				EnsureAssignYear(keepYear);
			}
			else if (TaxPerson != null)
			{
				if (TaxPerson.fldTAXYEAR == 0)
				{
					// A person with no current year gets the previous calendar year, as the code
					// treats the enum's numeric value as the year.
					TaxPerson.fldTAXYEAR = (ETaxFormYear)(DateTime.Now.Year - 1);
				}

				EnsureAssignYear(TaxPerson.vrtTAX_YEAR);
			}

		}

		/////////////////////////////////////////////////////////////////////////
		private bool EnsureAssignYear(ETaxFormYear taxYear)
		{
			// Keeps the current selection when it already matches the year; otherwise does a
			// linear search of the list, leaving the old selection in place if no entry matches.
			if (TAXAssign_Current == null || TAXAssign_Current.EditObj.fldTAXYEAR != taxYear)
			{
				if (TAXAssign_List.IsUsed())
				{
				    for (int i=0; i < TAXAssign_List.Count; i++)
					{
						if (TAXAssign_List[i].EditObj.fldTAXYEAR == taxYear)
						{
							TAXAssign_Current = TAXAssign_List[i];
							break;
						}
					}
				}
			}

			// An empty property name notifies listeners that all of TaxPerson's properties may
			// have changed, which refreshes bindings after the selection moves.
			TaxPerson.RaisePropChanged(string.Empty);

			// Callers use the result as a gate: false means the year has no list entry, and the
			// calling command then does nothing.
			return (TAXAssign_Current?.EditObj?.fldTAXYEAR == taxYear);
		}
		
		/////////////////////////////////////////////////////////////////////////
		private void SetPersonData(AdrPrsData adrPerson, TaxPrsData taxPerson)
		{
			// Unsubscribes from the old person before replacing it, so one handler is never
			// attached to two objects or attached twice.
			TaxPerson?.PropChanged.DelHandler(OnEditObj_PropertyChanged);

			AdrPerson = adrPerson;
			TaxPerson = taxPerson;

			if (TaxPerson != null)
			{
				// A stored password forces the private flag on, which is what enables the password
				// command for that person.
				TaxPerson.fldISPRIVATE |= (TaxPerson.fldPASS?.Length > 0);
			}

			TaxPerson?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
		}


		/////////////////////////////////////////////////////////////////////////
		public AdrPrsData AdrPerson
		{
			get => m_adrPerson;
			protected set => SetPropChanged(ref m_adrPerson, value);
		}
		private AdrPrsData m_adrPerson;

		/////////////////////////////////////////////////////////////////////////
		public TaxPrsData TaxPerson
		{
			get => m_taxPerson;
			protected set => SetPropChanged(ref m_taxPerson, value);
		}
		private TaxPrsData m_taxPerson;

		/////////////////////////////////////////////////////////////////////////
		public NotifyUICollection<PrsTaxAssign_VM> TAXAssign_List
		{
			get { return m_taxAssign_List; }
		}
		/// <summary>
		/// Created once and never replaced; ApplyAssigns only clears and refills it, so bindings to
		/// this collection remain valid.
		/// </summary>
		private NotifyUICollection<PrsTaxAssign_VM> m_taxAssign_List = new NotifyUICollection<PrsTaxAssign_VM>();

		/////////////////////////////////////////////////////////////////////////
		public PrsTaxAssign_VM TAXAssign_Current
		{
			get { return m_taxAssign_Current; }
			set {
				// Opening and archiving depend on the selected entry, so both commands are
				// refreshed on every change.
				SetPropChanged(ref m_taxAssign_Current, value);
				
				FormTaxOpenCmd   ?.FireCanExecuteChanged();
				ItemTaxArchiveCmd?.FireCanExecuteChanged();
			}
		}
		private PrsTaxAssign_VM m_taxAssign_Current;


		/////////////////////////////////////////////////////////////////////////
		public bool IsDirty
		{
			get
			{
				// Reports false until the VM is ready and has a person, so CanNavigate and the
				// cancel command do nothing while loading.
				if (!IsVMDataReady || TaxPerson == null) return false;

				bool isDirty = TaxPerson.IsDirty;

				foreach (var taxAssign_VM in TAXAssign_List)
				{
					isDirty |= taxAssign_VM.EditObj.IsDirty;
				}

				return isDirty;
			}
		}
		public bool IsChanged
		{
			get
			{
				if (!IsVMDataReady || TaxPerson == null) return false;

				// Combines the person's own IsChanged with every list entry's; IsChanged enables
				// Save and blocks opening a tax form.
				bool isChanged = TaxPerson.IsChanged;

				foreach (var taxAssign_VM in TAXAssign_List)
				{
					isChanged |= taxAssign_VM.EditObj.IsChanged;
				}

				return isChanged;
			}
		}

		/////////////////////////////////////////////////////////////////////////
		protected void RevertChanges()
		{
			ApplyAssigns(true);
		}

		/////////////////////////////////////////////////////////////////////////
		protected IEntityRequest PersistChanges()
		{
			// The whole list, placeholders included, is written back, so fldTAXASSIGNS ends up
			// holding exactly the years shown in the list.
			var taxPerson = TaxPerson;

			var assignLst = new List<PrsTaxAssign>();

			foreach (var taxAssign_VM in TAXAssign_List)
			{
				// Clears each entry's dirty flag and calls InvalidateBags before it is packed into
				// the write request.
				taxAssign_VM.EditObj.IsDirty = false;
				taxAssign_VM.EditObj.InvalidateBags();

				assignLst.Add(taxAssign_VM.EditObj);
			}

			taxPerson.fldTAXASSIGNS = assignLst.ToArray();

			// Only composes the request; the caller decides whether to wait for it (InvokeResult)
			// or fire it (InvokeForget).
			return EntityRequest
				.Compose()
				.AddEntityWrite(taxPerson);
		}

		/////////////////////////////////////////////////////////////////////////
		private bool CheckPassword()
		{ 
			// ask to enter the tax-password if it is set...

			bool hasAccess = true;

			// Without a stored password, access is granted with no prompt; with one, a cancelled
			// dialog or a null result denies it.
			if (TaxPerson.fldPASS?.Length > 0)
			{
				hasAccess = false;

				var inpArgs = new MsgBoxInput_VM.Params
				{
					WindowTitle  = AdrPerson.vrtDISPLAYNAME,
					InputCaption = "Steuererklärung",
					ShowPassword = true,
					HashPassword = true,
				};
			
				// The dialog hashes the input (HashPassword), so Item3 holds a hash that is
				// compared with the stored fldPASS and not with plain text.
				var result = new MsgBoxInput().ShowModal(inpArgs);

				byte[] enteredPassword = null;

				if (result.Item1 && result.Item3 != null)
				{
					enteredPassword = result.Item3;

					// SequenceEqual needs the same length and the same bytes in order.
					hasAccess = TaxPerson.fldPASS.SequenceEqual(enteredPassword);
					
					// admin-access
					
					if (!hasAccess)
					{
						// When the person's hash does not match, an entered hash equal to
						// cAdminPassHash still grants access.
						hasAccess = cAdminPassHash.SequenceEqual(enteredPassword);
					}
				}
			}

			return hasAccess;
		}

		/////////////////////////////////////////////////////////////////////////
		private async Task<bool> CheckForward(ETaxFormYear taxYear)
		{
		 	// check if previous year tax-data should be forwared

			bool forwardOk = true;

			// Only a move to a later year needs forwarding; opening the current or an earlier year
			// passes straight through.
			if ((int)TaxPerson.fldTAXYEAR < (int)taxYear)
			{
				var prevYear = taxYear - 1;

				// Forwarding is allowed only from the year directly before; any gap shows an error
				// and stops the opening.
				if (TaxPerson.fldTAXYEAR == prevYear)
				{
					var askTitle = $"Ste Datenübertrag: {(int)prevYear} > {(int)taxYear}";

					// check if the year-to-move already has some data

					var qry  = new SearchQuery<TaxFrmData>();
					// Looks for form data that already exists for the target year under this
					// person's RecKEY.
					await qry.SearchRecKey((int)taxYear, TaxPerson.RecKEY);

					if (qry.ObjResult != null)
					{
						var newData = qry.ObjResult;

						forwardOk= DxDialog.AskConfirmation(
							  $"Es wurden bereits vorhandene Daten der Ste {(int)taxYear} gefunden." +
							"\nLetzter Zugriff am " + newData.RecCHANGED +
							$"\n\nMöchten Sie diese Daten weiterverwenden (Ja, empfohlen)?" +
							$"\nMöchten Sie diese mit den Daten der Ste {(int)prevYear} überschreiben (Nein)?"
							, askTitle, new Size(450, 250));

						// Reusing the existing data means the year is switched right away and
						// saved within 5000 ms; in OpenTaxForm, fldTAXYEAR then equals the target,
						// so the forward converter is skipped.
						if (forwardOk)
						{
							//  patch the tax-assign-list to reflect the correct/current year-status before persisting changes

							TaxPerson.fldTAXYEAR = taxYear;

							ApplyAssigns(false);

							// the tax-year should be written imidiately, as to prevent side-effects...

							await PersistChanges().InvokeResult(5000, 0);
						}
						else
						{
							// Answering no to reuse leads to the general conversion confirmation;
							// declining it as well cancels the opening.
							forwardOk = DxDialog.AskConfirmation("txt_AskTaxConvert", askTitle);
						}
					}
					else
					{
						forwardOk = DxDialog.AskConfirmation("txt_AskTaxConvert", askTitle);
					}
				}
				else
				{
					DxDialog.ShowError("Steuerperiode kann nicht übersprungen werden");

					forwardOk = false;
				}
			}

			return forwardOk;
		}

		/////////////////////////////////////////////////////////////////////////
		private async Task OpenTaxForm(ETaxFormYear taxYear)
		{
			// The check order below matters: password, forwarding, selection, canton, prior-year
			// state, license, conversion, then the year limit.
			await AsyncInit.AwaitState(false, 0);

			if (!CheckPassword())
			{
				return;
			}

		 	// check if previous year tax-data should be forwared

			if (await CheckForward(taxYear) == false)
			{
				return;
			}

			// Selects the list entry of the requested year; TAXAssign_Current.EditObj is read
			// right after this and assumes the selection succeeded.
			if (EnsureAssignYear(taxYear) == false)
			{
				return;
			}

			// finally we are ready to create the tax-form...

			var taxYearVal = (int)taxYear;
			// nxtYearVal is the only later year that can be opened; it triggers the forward
			// converter below.
			var curYearVal = (int)TaxPerson.fldTAXYEAR;
			var nxtYearVal = curYearVal+1;

			var taxAssign  = TAXAssign_Current.EditObj;

			// until now the requested year is validated...
		
			// check if tax-form is allowed for the selected canton...

			if (TaxPerson.fldTAXCANTON.NotAnyOf(EAdm1CH.ZH))
			{
				var fmtAccErr = ResText.Current.errTaxFormAccess;
				var txtCanton = ResText.Current.txtCanton;

				DxDialog.ShowInformation($"{fmtAccErr} ({txtCanton})");

				return;
			}

			// check if tax-form is available for previous year...
		
			if (curYearVal < 2019 && taxAssign.fldTAXSTATE != ETaxFormState.Converted)
			{
				// When the current year is before 2019, the selected entry must already be in the
				// Converted state.
				var fmtAccErr = ResText.Current.errTaxFormAccess;

				DxDialog.ShowInformation($"{fmtAccErr} (Vorjahr)");

				return;
			}
			
			// check if the selected year is available in the evaluation period

			var lastYearVal = Date.CurDateOnly.Year;

			// With Y as the current calendar year, only year Y-1 satisfies both bounds, so only
			// that year is checked against the license.
			if (taxYearVal > lastYearVal-2 && taxYearVal < lastYearVal)
			{
				var dataList   = Client.AppClient.Current.GetCachedObjList(EObjEnum.SysLic);
				var licStatus  = Client.AppClient.Current.GetCachedObjList(EObjEnum.TaxPrs);

				var checkError = LicenseMgr.Current.CheckValidTaxLicense(taxYearVal, dataList, licStatus);
				
				if (checkError.IsUsed())
				{
					DxDialog.ShowInformation(checkError);

					return;
				}
			}

			// Opening the year after the current one first copies the catalog data of the current
			// year's entry into the target entry, then runs the converter.
			if (taxYearVal == nxtYearVal)
			{
				// Forward Tax-Status from last year to this year..
				// Fields will be stored in TaxPrsData.fldTAXASSIGNS

				var srcYear = TaxPerson.fldTAXYEAR;

				var srcTaxAssign_VM = TAXAssign_List.Where(
					(x) => x.EditObj.fldTAXYEAR == (srcYear)).FirstOrDefault();

				var dstTaxAssign_VM = TAXAssign_Current;

				if (srcTaxAssign_VM != null && dstTaxAssign_VM != null)
				{
					// get RecKEY of bag items...
					
					dstTaxAssign_VM.EditObj.CopyCatDataFrom(
						srcTaxAssign_VM.EditObj, TaxPerson.fldTAXBFS);

					// Saved without waiting, and only when the copy actually changed the target
					// entry.
					if (dstTaxAssign_VM.EditObj.IsChanged)
					{
						PersistChanges().InvokeForget();
					}
				}

				// issue forward converter..
				
				var conRes = await EntityRequest
					.Compose()
					.AddTaxFrmForward(TaxPerson, taxYearVal)
					.InvokeResult(10000, 100);
				
				// Succeeds only when the converter returns the requested year and
				// TaxPerson.fldTAXYEAR has advanced to it; otherwise the form is not opened.
				if (conRes != taxYearVal || (int)TaxPerson.fldTAXYEAR != nxtYearVal)
				{
					var fmtAccErr = ResText.Current.errTaxFormAccess;
					var fmtCnvErr = ResText.Current.errTaxConvertFail;

					DxDialog.ShowError($"{fmtAccErr}\n{fmtCnvErr}");

					return;
				}
			}

			// Anything more than one year past the current year is refused; after a conversion
			// nxtYearVal is unchanged, so the converted year still passes.
			if (taxYearVal > nxtYearVal)
			{
				var fmtAccErr = ResText.Current.errTaxFormAccess;
				var fmtCnvErr = ResText.Current.errTaxLimitYear;

				DxDialog.ShowInformation($"{fmtAccErr}\n({fmtCnvErr})");

				return;
			}

			//------------------------------------------------------------------

			var taxPageArgs = new DxPageVM($"{TaxPerson.RecKEY}.{taxYearVal}")
			{
				KeyIcon      = "\uF15C",
				TabCaption   = $"[{taxYearVal}] {TaxPerson.vrtADRPRS_KEY}".Trim(),
				TabToolTip   = $"Ste{taxYearVal} {TaxPerson.vrtADRPRS_NAME}",
				CanClose     = true,
				PageUrl      = "/IxvaLin.wpf.tax;component/014/TaxationForm.xaml",
				ItemTintMode = ETabStyle.Success
			};

			// The form page receives the person, its tax data, the selected assignment and the
			// year, in that order.
			var launchArgs = new object[] { AdrPerson, TaxPerson, taxAssign, taxYear };

			await DxShellVM.Root.LaunchMainPage(LinksRoot.Taxation, taxPageArgs, true, launchArgs);
		}

		/////////////////////////////////////////////////////////////////////////
		private EntityQuery<TaxFrmData> ExportQryFrmData { get; set; }

		private string ExportFileName { get; set; }

		private byte[] ExportDataSuffix { get; set; }

		/////////////////////////////////////////////////////////////////////////
		private void DoExportFrmData(PrsTaxAssign prsTaxAssign)
		{
			// Export state is kept in properties because the query answers through the
			// OnExportFrmData callback and not by return value.
			var rawYear = prsTaxAssign.fldTAXYEAR;

			// create data-file-name...

			ExportDataSuffix = new byte[] {
				(byte)TaxPerson.fldTAXCANTON, (byte)TaxPerson.fldFORMTYPE };

			ExportDataSuffix = ExportDataSuffix.MergeWith(
				TaxPerson.RecSTORE.ToByteArray());

			ExportFileName = $"{rawYear}.{TaxPerson.vrtADRPRS_KEY}";


			// The query is asynchronous; OnExportFrmData reads the result and then closes it.
			ExportQryFrmData = new EntityQuery<TaxFrmData>(OnExportFrmData);

			ExportQryFrmData.QueryRecKey((int)rawYear, TaxPerson.RecKEY);
		}
		private void OnExportFrmData(bool isResultList, bool isUpdate)
		{
			// Serializes the functional segment of the form and appends the 18-byte suffix;
			// rawData stays null when no form was found.
			var taxForm = ExportQryFrmData.ObjData as TaxFrmData;

			var rawData = taxForm?.WriteBtonTag(EBtonSegment.Functional);

			rawData = rawData?.MergeWith(ExportDataSuffix);

			var fileName  = ExportFileName;

			// The query and the stored export state are released before the dialog opens, so every
			// callback consumes them exactly once.
			ExportQryFrmData.Close();
			ExportQryFrmData = null;

			ExportFileName   = null;
			ExportDataSuffix = null;

			//-----------------------------------------------------------------
			
			if (rawData?.Length > 64)
			{
				var dlgFileSave = new Microsoft.Win32.SaveFileDialog();

				dlgFileSave.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

				dlgFileSave.FileName   = fileName;
				dlgFileSave.DefaultExt = cTaxFileSuffix;
				dlgFileSave.AddExtension = true;

				dlgFileSave.Filter = $"IxmeFenTAX-Files (*{cTaxFileSuffix})|*{cTaxFileSuffix}|All files (*.*)|*.*";
				dlgFileSave.Title  = $"DordeDor Tax File";

				var wasSelected = dlgFileSave.ShowDialog();

				if (wasSelected is true)
				{
					var enpPath = dlgFileSave.FileName;

					if (enpPath.IsUsed())
					{
						try
						{
							// The file holds the TEA-encrypted bytes as Base64 in ASCII; import
							// reverses these two steps in the opposite order.
							rawData = Encryption.TEAEncryption.Encrypt(rawData, ProtectedKeys.ZipFileKey);

							rawData = System.Text.Encoding.ASCII.GetBytes(
								Convert.ToBase64String(rawData));

							File.WriteAllBytes(enpPath, rawData);

							DxDialog.ShowInformation("Daten (Formular) wurden exportiert.");
						}
						catch (Exception exc)
						{
							DxDialog.ShowException("Export", exc);
						}
					}
				}
			}
			else
			{
				DxDialog.ShowInformation("keine Daten gefunden");
			}
		}

		/////////////////////////////////////////////////////////////////////////
		private async Task DoImportFrmData(PrsTaxAssign prsTaxAssign)
		{
			var enpData = (byte[])null;
			var enpHead = (byte[])null;
			
			var taxForm = new TaxFrmData();
			var fileLen = 0;
			// Length of the trailing header written by export: 1 canton byte, 1 form type byte and
			// a 16-byte Guid.
			var fileSfx = 18;

			var prsCompany = true;

			var dlgFileOpen = new WpfFunc.DlgFileOpen();
			
			dlgFileOpen.RestrictExt(EFileRestr.All, cTaxFileSuffix);

			dlgFileOpen.DefaultExt = cTaxFileSuffix;
			dlgFileOpen.DlgFilter  = $"IxmeFenTAX-Files (*{cTaxFileSuffix})|*{cTaxFileSuffix}|All files (*.*)|*.*";

			var wasSelected = dlgFileOpen.ShowDialog();
			
			if (wasSelected is true)
			{
				enpData = File.ReadAllBytes(dlgFileOpen.FileName);
				fileLen = enpData?.Length ?? 0;

				// Files of 64 bytes or fewer are ignored silently; decoding, decryption or parse
				// errors are shown and stop the import.
				if (fileLen > 64)
				{
					try
					{
						enpData = Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(enpData));
						enpData = Encryption.TEAEncryption.Decrypt(enpData, ProtectedKeys.ZipFileKey);

						//-----------------------------------------------------------------

						fileLen = enpData?.Length ?? 0;
						// Splits the trailing 18 bytes off as the header and parses only the bytes
						// before it as form data.
						enpHead = enpData.Extract(fileLen - fileSfx, fileSfx);
						enpData = enpData.Extract(0, fileLen - fileSfx);

						taxForm.ReadBtonTag(enpData);
					}
					catch (Exception exc)
					{
						DxDialog.ShowException("Import", exc);

						return;
					}

					if (taxForm.fldFRMDATA?.Any() is true)
					{
						// Checks run in this order: form data size at least 128 bytes, canton,
						// form type, year; the first failure shows an error and stops the import.
						if (taxForm.fldFRMDATA?.Length < 128)
						{
							DxDialog.ShowError("Daten ungültig");
						}
						else if (enpHead[0] != (byte)TaxPerson.fldTAXCANTON)
						{
							DxDialog.ShowError("Kanton ungültig");
						}
						else if (enpHead[1] != (byte)TaxPerson.fldFORMTYPE)
						{
							DxDialog.ShowError("Typ ungültig");
						}
						else if (taxForm.fldFRMYEAR != prsTaxAssign.fldTAXYEAR)
						{
							DxDialog.ShowError("Jahr ungültig");
						}
						else
						{
							// A header Guid different from this person's RecSTORE means another
							// database; the user must confirm before going on.
							if (new Guid(enpHead.Extract(2, 16)) != TaxPerson.RecSTORE)
							{
								prsCompany = DxDialog.AskConfirmation("Externer Ursprung der Daten (andere Datenbank)! Trotzdem Weiterfahren?", "Import");
							}

							if (prsCompany)
							{
								// Reassigns the form to this person's store and key, so the
								// written record replaces this person's form of that year.
								taxForm.RecSTORE = TaxPerson.RecSTORE;
								taxForm.RecKEY   = TaxPerson.RecKEY;
								
								taxForm.InvalidateBags();

								//-----------------------------------------------------------------

								await EntityRequest
									.Compose()
									.AddEntityWrite(taxForm)
									.InvokeResult(10000, 1000);
								
								DxDialog.ShowInformation("Daten (Formular) wurden importiert.");
							}
						}
					}
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////
		public async Task ExeFormTaxOpenCmd(object param)
		{
			// takes cmdParam of type: PrsTaxAssign_VM or ETaxFormYear

			var taxYearArg = ETaxFormYear.None;
			
			// Accepts either a raw year or a list item VM; any other parameter leaves None, and
			// nothing is opened.
			if (param is ETaxFormYear rawYear)
			{
				taxYearArg = rawYear;
			}
			else if (param is PrsTaxAssign_VM curAssign)
			{
				taxYearArg = curAssign.EditObj.fldTAXYEAR;
			}
			
			if (taxYearArg != ETaxFormYear.None)
			{
				await OpenTaxForm(taxYearArg);
			}
		}
		
		/////////////////////////////////////////////////////////////////////////
		public virtual bool CanFormTaxOpenCmd(object param)
		{
			// Opening is blocked while there are unsaved changes, since OpenTaxForm may persist or
			// forward data itself.
			if (AdrPerson == null || TaxPerson == null || IsChanged)
			{
				return false;
			}

			// takes cmdParam of type: PrsTaxAssign_VM or ETaxFormYear

			var taxYearArg = ETaxFormYear.None;
			
			if (param is ETaxFormYear rawYear)
			{
				taxYearArg = rawYear;
			}
			else if (param is PrsTaxAssign_VM curAssign)
			{
				taxYearArg = curAssign.EditObj.fldTAXYEAR;
			}

			if (taxYearArg == ETaxFormYear.None)
			{				
				return false;
			}

			var minYear = TaxPerson.fldMINYEAR;
			var maxYear = TaxPerson.fldMAXYEAR;

			// An unset maximum puts no cap on the requested year; the next line still caps it at
			// fldTAXYEAR + 1.
			maxYear = (maxYear != 0 ? maxYear : taxYearArg);
			var extYear = TaxPerson.fldTAXYEAR + 1;

			// Result range: from fldMINYEAR up to min(max, current + 1); with current 2019 and max
			// Tax2022, 2020 is the highest year that can be opened.
			maxYear = (maxYear > extYear ? extYear : maxYear);

			return (taxYearArg >= minYear && taxYearArg <= maxYear);
		}

		/////////////////////////////////////////////////////////////////////////
		public void ExeItemTaxCurrentCmd(object param)
		{
			// takes cmdParam of type: ETaxFormYear

			if (param is ETaxFormYear taxYear)
			{
				// For EAdm1CH.ZH, confirmSet starts false, so the user is asked with a text built
				// by GetConvertInfo; for other cantons the year is set without asking.
				var confirmSet = TaxPerson.fldTAXCANTON.NotAnyOf(EAdm1CH.ZH);

				if (!confirmSet)
				{
					var newYearVal = (int)taxYear;
					var curYearVal = (int)TaxPerson.fldTAXYEAR;
					
					string askText = null;

					// The two branches choose the wording and the years for moving the current
					// year forward or back.
					if (curYearVal < newYearVal)
					{
						askText = GetConvertInfo(
							newYear: newYearVal,
							curYear: newYearVal,
							cnvYear: curYearVal,
							taxYear: newYearVal,
							"nicht", "bereits");
					}
					else
					{
						askText = GetConvertInfo(
							newYear: newYearVal,
							curYear: curYearVal,
							cnvYear: newYearVal,
							taxYear: curYearVal,
							"erneut", "nicht mehr");
					}

					confirmSet = DxDialog.AskConfirmation(askText);
				}

				if (confirmSet)
				{
					// The new current year changes the year window, so the list is rebuilt and the
					// person is saved without waiting.
					TaxPerson.fldTAXYEAR = taxYear;

					ApplyAssigns(false);

					PersistChanges().InvokeForget();
				}
			}
		}

		string GetConvertInfo(int newYear, int curYear, int cnvYear, int taxYear, string verb1, string verb2)
		{
			// Joins the three lines of the confirmation text with the platform newline.
			return string.Join(Environment.NewLine,
				$"Aktuelles Jahr auf {newYear} setzen?",
				$"Beim Öffnen des Ste{curYear} werden allfällige Daten aus Ste{cnvYear} {verb1} übertragen.",
				$"Dies weil das Jahr {taxYear} {verb2} 'aktuell' ist.");
		}

		/////////////////////////////////////////////////////////////////////////
		public virtual bool CanItemTaxCurrentCmd(object param)
		{
			// takes cmdParam of type: ETaxFormYear
			
			var taxYear = (ETaxFormYear)(param ?? ETaxFormYear.None);

			// A null parameter becomes None and disables the command.
			if (taxYear == ETaxFormYear.None || TaxPerson == null)
			{				
				return false;
			}

			var minYear = TaxPerson.fldMINYEAR;
			var maxYear = TaxPerson.fldMAXYEAR;

			maxYear = (maxYear != 0 ? maxYear : taxYear);
			// The current year can move back by at most one: the minimum is raised to fldTAXYEAR -
			// 1; moving forward goes up to the maximum, with no cap when it is unset.
			var limYear = TaxPerson.fldTAXYEAR - 1;

			minYear = minYear < limYear ? limYear : minYear;

			// The current year itself is excluded, so the command always changes something.
			return (taxYear >= minYear &&
					taxYear <= maxYear &&
					taxYear != TaxPerson.fldTAXYEAR);
		}

		/////////////////////////////////////////////////////////////////////////
		public async Task ExeItemTaxArchiveCmd(object param)
		{
			if (param is PrsTaxAssign prsTaxAssign)
			{
				var taxYear = prsTaxAssign.fldTAXYEAR;

				if (EnsureAssignYear(taxYear))
				{
					// The form VM is created without a page, used only for the archive step and
					// then shut.
					var taxForm = new TaxationFormVM();

					taxForm.InitVMData();

					await taxForm.InitTaxYear(
						AdrPerson,
						TaxPerson,
						prsTaxAssign,
						taxYear);

					// Waits until the form view has loaded its data, because the archive step
					// works on that loaded data.
					await taxForm.TaxEditVM.FrmViewVM.AsyncLoad.AwaitState();

					await taxForm.TaxEditVM.ExpViewVM.ArchiveTaxSet();

					taxForm.ShutVMData();
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////
		public virtual bool CanItemTaxArchiveCmd(object param)
		{
			// Archiving needs a Complete entry and no unsaved edits on this page.
			return (param is PrsTaxAssign prsTaxAssign &&
			        prsTaxAssign.fldTAXSTATE == ETaxFormState.Complete && !IsDirty);
		}

		/////////////////////////////////////////////////////////////////////////
		public async Task ExeItemPdfImportCmd(object param)
		{
			var dlgFileOpen = new WpfFunc.DlgFileOpen();
			
			dlgFileOpen.RestrictExt(EFileRestr.OpenFile, ".pdf");

			dlgFileOpen.DefaultExt = ".pdf";
			dlgFileOpen.DlgFilter  = $"All files (*.*)|*.*";
			dlgFileOpen.Multiselect = false;

			var wasSelected = dlgFileOpen.ShowDialog();
			
			if (wasSelected is true)
			{
				var pdfPath = dlgFileOpen.FileName;

				if (File.Exists(pdfPath))
				{
					var rawBytes = File.ReadAllBytes(pdfPath);

					// Checks the file header bytes and not the extension, so a renamed file that
					// is not a PDF is refused.
					if (Document.SysDocHelper.GetFilePrefix(rawBytes) != "%PDF")
					{
						DxDialog.ShowError(pdfPath + " ist keine PDF-Datei.");

						return;
					}

					//-----------------------------------------------------------------

					if (param is PrsTaxAssign prsTaxAssign)
					{
						var taxYear = prsTaxAssign.fldTAXYEAR;

						if (EnsureAssignYear(taxYear))
						{
							var taxForm = new TaxationFormVM();

							taxForm.InitVMData();

							await taxForm.InitTaxYear(
								AdrPerson,
								TaxPerson,
								prsTaxAssign,
								taxYear);
							
							await taxForm.TaxEditVM.FrmViewVM.AsyncLoad.AwaitState();
							
							taxForm.TaxEditVM.ExpViewVM.ImportPdfSet(rawBytes);

							taxForm.ShutVMData();
						}
					}
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////
		public virtual bool CanItemPdfImportCmd(object param)
		{
			// PDF import is offered only for Converted entries and only when nothing on this page
			// is dirty.
			return (param is PrsTaxAssign prsTaxAssign &&
			        prsTaxAssign.fldTAXSTATE == ETaxFormState.Converted && !IsDirty);
		}

		/////////////////////////////////////////////////////////////////////////
		public async Task ExeItemTaxExportCmd(object param)
		{
			if (param is PrsTaxAssign prsTaxAssign)
			{
				var taxYear = prsTaxAssign.fldTAXYEAR;

				if (EnsureAssignYear(taxYear))
				{
					DoExportFrmData(prsTaxAssign);
				}
			}

			await Task.CompletedTask;
		}

		/////////////////////////////////////////////////////////////////////////
		public virtual bool CanItemTaxExportCmd(object param)
		{
			// Export and import are both limited to entries that were not imported and whose state
			// is below Converted.
			return (param is PrsTaxAssign prsTaxAssign &&
					prsTaxAssign.fldTAXIMPORTED == false &&
					prsTaxAssign.fldTAXSTATE < ETaxFormState.Converted);
		}

		/////////////////////////////////////////////////////////////////////////
		public async Task ExeItemTaxImportCmd(object param)
		{
			if (param is PrsTaxAssign prsTaxAssign)
			{
				var taxYear = prsTaxAssign.fldTAXYEAR;

				if (EnsureAssignYear(taxYear))
				{
					await DoImportFrmData(prsTaxAssign);
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////
		public virtual bool CanItemTaxImportCmd(object param)
		{
			return (param is PrsTaxAssign prsTaxAssign &&
					prsTaxAssign.fldTAXIMPORTED == false &&
					prsTaxAssign.fldTAXSTATE < ETaxFormState.Converted);
		}

		/////////////////////////////////////////////////////////////////////////
		public void ExeItemTaxPasswordCmd(object param)
		{
			// Changing or removing the password first requires the current one, or the hash
			// accepted as admin access.
			if (CheckPassword())
			{
				var inpArgs = new MsgBoxInput_VM.Params
				{
					WindowTitle  = AdrPerson.vrtDISPLAYNAME,
					InputCaption = "Steuererklärung",
					ShowPassword = true,
					HashPassword = true,
					MinLenInput  = 3
				};
			
				var result = new MsgBoxInput().ShowModal(inpArgs);

				// Cancelling the dialog or entering nothing removes the password and the private
				// flag; neither change is saved here.
				if (result.Item1 && result.Item3 != null)
				{
					TaxPerson.fldISPRIVATE = true;
					TaxPerson.fldPASS      = result.Item3;
				}
				else
				{
					TaxPerson.fldISPRIVATE = false;
					TaxPerson.fldPASS      = null;
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////
		public virtual bool CanItemTaxPasswordCmd(object param)
		{
			// Enabled only for private persons; a password stored at load time turns the flag on
			// in SetPersonData.
			return TaxPerson?.fldISPRIVATE ?? false;
		}

		/////////////////////////////////////////////////////////////////////////
		protected virtual void ExeFormSaveCmd(object param)
		{
			// Save does not wait for the write; the dirty flags of the entries are already cleared
			// inside PersistChanges.
			PersistChanges().InvokeForget();
		}

		/////////////////////////////////////////////////////////////////////////
		protected virtual bool CanFormSaveCmd(object param)
		{
			// Save uses IsChanged while Cancel uses IsDirty; both are refreshed through
			// OnEditObj_PropertyChanged.
			return IsChanged;
		}

		/////////////////////////////////////////////////////////////////////////
		protected virtual void ExeFormCancelCmd(object param)
		{
			RevertChanges();
		}

		/////////////////////////////////////////////////////////////////////////
		protected virtual bool CanFormCancelCmd(object param)
		{
			// Cancel rebuilds the list with revert, restoring the person and each stored
			// assignment.
			return IsDirty;
		}

		/////////////////////////////////////////////////////////////////////////
		public VMCommand FormTaxOpenCmd { get; private set; }
		public VMCommand ItemTaxCurrentCmd { get; private set; }

		public VMCommand ItemTaxArchiveCmd { get; private set; }
		public VMCommand ItemTaxExportCmd { get; private set; }
		public VMCommand ItemTaxImportCmd { get; private set; }
		public VMCommand ItemPdfImportCmd { get; private set; }
		public VMCommand ItemTaxPasswordCmd { get; private set; }
		
		public VMCommand FormSaveCmd { get; private set; }
		public VMCommand FormCancelCmd { get; private set; }
	}

	/////////////////////////////////////////////////////////////////////////
	// eof
}
