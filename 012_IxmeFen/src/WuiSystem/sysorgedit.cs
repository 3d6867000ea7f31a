// Description:
//		View-Model Mandanten-Editor

using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

using IxmeFen;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Client;
using IxmeFen.WuiContact;

namespace IxmeFen.WuiSystem
{
	/// <summary>
	/// Wraps one bank assignment for inline editing. Leaving edit mode calls the update action so
	/// the owner can copy the change back.
	/// </summary>
	public class FinBanAssign_VM : ChoiceModel_VM<FinBanAssign>
	{
		private System.Action m_updateAction;
		private bool m_fldEDITING;

		public FinBanAssign_VM(FinBanAssign editObj, System.Action updateAction, bool editable)
		{
			// Init must run first, since EditObj is read right after it. A currency of None is
			// defaulted to CHF.
			Init(editObj);

			if (EditObj.fldFCISO == ECurrency.None)
				EditObj.fldFCISO = ECurrency.CHF;

			m_updateAction = updateAction;
			// Set on the field directly, so construction neither finalises the object nor calls
			// the update action.
			m_fldEDITING = editable;
		}

		public bool fldEDITING
		{
			get { return m_fldEDITING; }
			set
			{
				// Reacts only to a real change. Entering edit mode finalises the object's init;
				// leaving it calls the update action.
				if (SetPropChanged(ref m_fldEDITING, value))
					{
					if (m_fldEDITING == true)
						{
						EditObj.FinalizeObjInit();
						}
					else
						m_updateAction();
					}
			}
		}
	}
}

namespace IxmeFen.WuiSystem
{
	public class SysOrgEditVM : ViewModelObjEdit<SysOrgData>
	{
		/// <summary>
		/// Holds one wrapper per entry of EditObj.fldBANASSIGNS and is rebuilt by ApplyAssigns.
		/// </summary>
		private NotifyUICollection<FinBanAssign_VM> m_banAssign_List = new NotifyUICollection<FinBanAssign_VM>(false);

		#region Commands Groupe-CRUD ---------------------------------------

		public VMCommand ItemBANNewCmd { get; private set; }
		public VMCommand ItemBANEdtCmd { get; private set; }
		public VMCommand ItemBANDelCmd { get; private set; }
		public VMCommand DlgPaperWorkCmd { get; private set; }
		public VMCommand ContactBrowseCmd { get; private set; }

		#endregion

		#region BrowseQueryFilter ------------------------------------------

		public IObjFilter[] BrowseFilterContact { get; private set; }

		/// <summary>The contacts BrowseFilterContact admits, for the organisation's contact (keyADRPRS).</summary>
		public IEnumerable<AdrPrsData> ContactChoices => AppClient.Current.GetCachedObjList(EObjEnum.AdrPerson)
			?.GetObjDataItems<AdrPrsData>().Where(prs => BrowseFilterContact.All(flt => flt.IsMatch(prs)));

		#endregion


		#region VM-Initialising --------------------------------------------

		public SysOrgEditVM()
		{
			ItemBANNewCmd = new VMCommand(ExeItemBANNewCmd, CanItemBANNewCmd);
			ItemBANEdtCmd = new VMCommand(ExeItemBANEdtCmd, CanItemBANEdtCmd);
			ItemBANDelCmd = new VMCommand(ExeItemBANDelCmd, CanItemBANDelCmd);
			DlgPaperWorkCmd = new VMCommand(ExeDlgPaperWorkCmd, CanDlgPaperWorkCmd);
			ContactBrowseCmd = new VMCommand(ExeContactBrowseCmd, CanContactBrowseCmd);

			// ContactChoices requires all three filters to match: not deleted, RecINF true and
			// vrtISADMIN true.
			BrowseFilterContact = new IObjFilter[]
			{
				QueryHelper.CreateQueryFilter(typeof(AdrPrsData), false, ERecordFld.RecDEL, EFilterCriteria.IsEqual, false),
				QueryHelper.CreateQueryFilter(typeof(AdrPrsData), false, ERecordFld.RecINF, EFilterCriteria.IsEqual, true),
				QueryHelper.CreateQueryFilter(typeof(AdrPrsData), false, AdrPrsData.EField.vrtISADMIN, EFilterCriteria.IsEqual, true)
			};
		}

		#endregion

		#region Publics -----------------------------------------------------

		/// <summary>
		/// A new value rebuilds the bank list from its stored assignments without reverting
		/// anything.
		/// </summary>
		public override void SetEditValue(SysOrgData newValue)
		{
			base.SetEditValue(newValue);
			ApplyAssigns(false);
		}
		/// <summary>
		/// The list is cleared even with no EditObj, so rows of a previous object don't remain.
		/// Reverting before reading fldBANASSIGNS makes the rebuilt rows show the reverted values.
		/// Every row starts out of edit mode.
		/// </summary>
		private void ApplyAssigns(bool revertChanges)
		{
			BANAssign_List.BeginUpdate(false);
			BANAssign_List.Clear();
			if (EditObj != null)
				{
				if (revertChanges)
					EditObj.RevertChanges();

				if (EditObj.fldBANASSIGNS.Length > 0)
					{
					foreach (var itm in EditObj.fldBANASSIGNS)
						BANAssign_List.Add(new FinBanAssign_VM(itm, SyncAssignsBan, false));
					}
				}
			BANAssign_List.EndUpdate();
		}
		/// <summary>
		/// Copies the rows back into EditObj.fldBANASSIGNS, skipping rows whose fldKEY isn't used
		/// yet. The array is replaced only if a kept row is dirty or the count differs. E.g.
		/// removing one of three keyed rows gives 2 against 3 and triggers a write, while an
		/// unchanged list leaves the array alone.
		/// </summary>
		private void SyncAssignsBan()
		{
			if (EditObj != null)
				{
				var newList = new List<FinBanAssign>();
				bool isDirty = false;

				foreach (var itm in BANAssign_List)
					{
					if (itm.EditObj.fldKEY.IsUsed())
						{
						isDirty = isDirty || itm.EditObj.IsDirty;
						newList.Add(itm.EditObj);
						}
					}
				if (isDirty == true || EditObj.fldBANASSIGNS.Length != newList.Count)
					{
					EditObj.fldBANASSIGNS = newList.ToArray();
					}
				}
		}

		public NotifyUICollection<FinBanAssign_VM> BANAssign_List
		{
			get { return m_banAssign_List; }
		}

		/// <summary>
		/// False until the VM data is ready and an EditObj is set.
		/// </summary>
		public override bool IsDirty
		{
			get { return IsVMDataReady && EditObj != null ? EditObj.IsDirty : false; }
		}

		public override bool IsChanged
		{
			get { return IsVMDataReady && EditObj != null ? EditObj.IsChanged : false; }
		}

		/// <summary>
		/// Reverts EditObj and rebuilds the rows from the reverted assignments.
		/// </summary>
		public override void CancelModel()
		{
			ApplyAssigns(true);
		}

		/// <summary>
		/// EditObj must be set. The dirty flags on each assignment and on the organisation are
		/// cleared and their bags invalidated before the write request is sent.
		/// </summary>
		public override void SaveModel()
		{
			foreach (var banAss in EditObj.fldBANASSIGNS)
				{
				banAss.IsDirty = false;
				banAss.InvalidateBags();
				}

			EditObj.IsDirty = false;
			EditObj.InvalidateBags();
			EntityRequest.Compose().AddEntityWrite(EditObj).InvokeForget();
		}

		/// <summary>
		/// Marks the record deleted and writes it. Records with a RecKEY of 0 or less are skipped,
		/// and so is a null EditObj.
		/// </summary>
		public override void DeleteModel()
		{
			if (EditObj?.RecKEY > 0)
				{
				EditObj.RecDEL = true;
				EditObj.InvalidateBags();
				EntityRequest.Compose().AddEntityWrite(EditObj).InvokeForget();
				}
		}

		#endregion

		#region Commands Groupe-Kontoverbindung -----------------------------

		/// <summary>
		/// The new assignment gets a key chosen from the RecKEYs already in the list and starts in
		/// edit mode. It is finalised here because the constructor doesn't do that for an editable
		/// start. The sync copies it only once its fldKEY is used.
		/// </summary>
		protected virtual void ExeItemBANNewCmd(object param)
		{
			var keyUsed = BANAssign_List.Select(itm => itm.EditObj.RecKEY).ToArray();
			var editObj = new FinBanAssign_VM(new FinBanAssign(), SyncAssignsBan, true);
			editObj.EditObj.RecKEY = keyUsed.GetFirstValidKey();
			editObj.EditObj.FinalizeObjInit();

			BANAssign_List.Add(editObj);
			SyncAssignsBan();
		}
		protected virtual bool CanItemBANNewCmd(object param)
		{
			return true;
		}

		/// <summary>
		/// Toggles edit mode; switching it off runs SyncAssignsBan through the fldEDITING setter.
		/// </summary>
		protected virtual void ExeItemBANEdtCmd(object param)
		{
			var editObj = param as FinBanAssign_VM;
			if (editObj != null)
				{
				editObj.fldEDITING = !editObj.fldEDITING;
				}
		}
		protected virtual bool CanItemBANEdtCmd(object param)
		{
			return param is FinBanAssign_VM;
		}

		/// <summary>
		/// The sync runs even if nothing was removed. After a removal the count differs, so the
		/// array is rewritten.
		/// </summary>
		protected virtual void ExeItemBANDelCmd(object param)
		{
			var editObj = param as FinBanAssign_VM;
			if (editObj != null)
				{
				BANAssign_List.Remove(editObj);
				}
			SyncAssignsBan();
		}
		protected virtual bool CanItemBANDelCmd(object param)
		{
			return param is FinBanAssign_VM;
		}

		#endregion

		#region Command showPaperWorkWindow ---------------------------------

		protected virtual void ExeDlgPaperWorkCmd(object param)
		{
			// Opens the paperwork dialog modally, passing this organisation.
			new PaperworkBrowser().ShowModal(new System.Windows.Thickness(6, 64, 12, 70), EditObj);
		}
		protected virtual bool CanDlgPaperWorkCmd(object param)
		{
			return true;
		}

		#endregion

		#region Command Kontakt ---------------------------------------------

		protected virtual void ExeContactBrowseCmd(object param)
		{
			// The browser's Officer view writes the chosen person with the Admin scope, so it is
			// among the contacts BrowseFilterContact admits; its result is the person's GUID.
			var browserVM = new ContactBrowserVM(true, EContactView.Officer, false, EContactView.Officer, "Kontakt");
			// The organisation's contact changes only if the dialog was confirmed, returned a
			// Guid, and that Guid matches a cached contact admitted by the filters; otherwise
			// nothing happens.
			var (isChosen, result, _) = new ContactBrowser().ShowModal(browserVM);
			var contact = isChosen && result is System.Guid prsGuid ? ContactChoices?.FirstOrDefault(prs => prs.RecGUID == prsGuid) : null;
			if (contact != null)
				{
				// ContactChoices is announced as changed before keyADRPRS is set, so bindings
				// re-read the list that holds the chosen contact.
				RaisePropChanged(nameof(ContactChoices));
				EditObj.keyADRPRS = contact.RecKEY;
				}
		}
		protected virtual bool CanContactBrowseCmd(object param)
		{
			return EditObj != null;
		}

		#endregion
	}
}
