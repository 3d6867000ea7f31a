/*
 * Edits one contact person record (AdrPrsData) in a page view model, mirroring its message,
 * telephone and location assignment arrays into three UI collections of per-item view models.
 * SetPerson and SetPersonData attach a record and move the property-change subscription to it;
 * once the page data is ready, ApplyPerson rebuilds the collections and clears the dirty flag.
 * Item commands change a collection and then call the matching Sync method, which writes the kept
 * items back into the person's array, so the record stays what Save and Cancel act on. Save
 * composes an entity write request, Cancel reverts the record and rebuilds the lists, and
 * CanNavigate offers either before leaving. Visibility and scope properties derive from
 * ContactEditView and the person's entity value.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.XamlControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace IxmeFen.WuiContact
{
/// <summary>
/// Hooks the person record into the ViewModelPage lifecycle through the InitVMDataSync,
/// ShutVMDataSync and CanNavigate overrides and the IsVMDataReady flag.
/// </summary>
public class AdrPrsEditVM : ViewModelPage
	{
	//--------------------------------------------------------------------------
	public AdrPrsEditVM()
		{
		// Each filter compares one field with Equal; employer lookups use not deleted, active and
		// vrtISLEGAL true.
		this.BrowseFilterEmployer = new IObjFilter[3];
		this.BrowseFilterEmployer[0] = QueryHelper.CreateQueryFilter(typeof(AdrPrsData)	, false, ERecordFld.fldDELETED, EFilterCriteria.Equal, false);
		this.BrowseFilterEmployer[1] = QueryHelper.CreateQueryFilter(typeof(AdrPrsData)	, false, ERecordFld.fldACTIVE, EFilterCriteria.Equal, true);
		this.BrowseFilterEmployer[2] = QueryHelper.CreateQueryFilter(typeof(AdrPrsData)	, false, AdrPrsData.EField.vrtISLEGAL, EFilterCriteria.Equal, true);
		// Spouse lookups share the first two filters but require vrtISHUMAN instead of vrtISLEGAL.
		this.BrowseFilterSpouse = new IObjFilter[3];
		this.BrowseFilterSpouse[0] = QueryHelper.CreateQueryFilter(typeof(AdrPrsData)	, false, ERecordFld.fldDELETED, EFilterCriteria.Equal, false);
		this.BrowseFilterSpouse[1] = QueryHelper.CreateQueryFilter(typeof(AdrPrsData)	, false, ERecordFld.fldACTIVE, EFilterCriteria.Equal, true);
		this.BrowseFilterSpouse[2] = QueryHelper.CreateQueryFilter(typeof(AdrPrsData)	, false, AdrPrsData.EField.vrtISHUMAN, EFilterCriteria.Equal, true);

		// Save and Cancel availability come from IsChanged and IsDirty, and
		// OnEditObj_PropertyChanged re-queries both after every change.
		FormSaveCmd = new VMCommand(ExeFormSaveCmd, CanFormSaveCmd);
		FormCancelCmd = new VMCommand(ExeFormCancelCmd, CanFormCancelCmd);

		// Each assignment kind gets five commands: new, toggle edit, delete, end editing and make
		// default; the Def commands are always enabled, and their handlers ignore any parameter
		// that is not the matching item view model.
		ItemMSGNewCmd = new VMCommand(ExeItemMSGNewCmd, CanItemMSGNewCmd);
		ItemMSGEdtCmd = new VMCommand(ExeItemMSGEdtCmd, CanItemMSGEdtCmd);
		ItemMSGDelCmd = new VMCommand(ExeItemMSGDelCmd, CanItemMSGDelCmd);
		ItemMSGEndCmd = new VMCommand(ExeItemMSGEndCmd, CanItemMSGEndCmd);
		ItemMSGDefCmd = new VMCommand(ExeItemMSGDefCmd, param => true);

		ItemTELNewCmd = new VMCommand(ExeItemTELNewCmd, CanItemTELNewCmd);
		ItemTELEdtCmd = new VMCommand(ExeItemTELEdtCmd, CanItemTELEdtCmd);
		ItemTELDelCmd = new VMCommand(ExeItemTELDelCmd, CanItemTELDelCmd);
		ItemTELEndCmd = new VMCommand(ExeItemTELEndCmd, CanItemTELEndCmd);
		ItemTELDefCmd = new VMCommand(ExeItemTELDefCmd, param => true);

		ItemLOCNewCmd = new VMCommand(ExeItemLOCNewCmd, CanItemLOCNewCmd);
		ItemLOCEdtCmd = new VMCommand(ExeItemLOCEdtCmd, CanItemLOCEdtCmd);
		ItemLOCDelCmd = new VMCommand(ExeItemLOCDelCmd, CanItemLOCDelCmd);
		ItemLOCEndCmd = new VMCommand(ExeItemLOCEndCmd, CanItemLOCEndCmd);
		ItemLOCDefCmd = new VMCommand(ExeItemLOCDefCmd, param => true);
		}
	//--------------------------------------------------------------------------
	public override bool InitVMDataSync()
		{
		// A person set before the data was ready was only stored by SetPerson; it is applied here,
		// and only when the base initialisation succeeded.
		bool done = base.InitVMDataSync();
		if (done)
			ApplyPerson();
		return done;
		}
	//--------------------------------------------------------------------------
	public override bool ShutVMDataSync()
		{
		// Passing null detaches OnEditObj_PropertyChanged, so the old record no longer calls into
		// this view model.
		bool done = base.ShutVMDataSync();
		if (done)
			SetPersonData(null);
		return done;
		}
	//--------------------------------------------------------------------------
	public override bool CanNavigate()
		{
		// IsDirty is false while the data is not ready or no person is set, so no question is
		// asked then; navigation is never blocked, and a chosen save is started without awaiting
		// it.
		if (IsDirty)
			{
			bool save = DxDialog.AskConfirmation("txt_AskSaveChanges");
			if (save)
				PersistChanges().InvokeForget();
			else
				RevertChanges();
			}
		return true;
		}
	//--------------------------------------------------------------------------
	protected void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		// Internal callers pass null arguments, so no case matches and only the command refresh
		// below runs.
		switch (e?.PropertyName)
			{
			// The show properties compare fldENTITY with Admin, so all three are re-raised when it
			// changes.
			case "fldENTITY":
				RaisePropChanged(nameof(vrtSHOW_TELMSG));
				RaisePropChanged(nameof(vrtSHOW_LOC));
				RaisePropChanged(nameof(vrtSHOW_CDS));
				break;
			case "fldSCOPE":
				RaisePropChanged(nameof(vrtSCOPE));
				break;
			case "vrtLNKEMPLOY":
				RaisePropChanged(nameof(vrtEDIT_EMPLOYER));
				break;
			case "vrtLNKSPOUSE":
				RaisePropChanged(nameof(vrtEDIT_SPOUSE));
				break;
			}
		// Runs for every change, matched or not, so Save and Cancel follow the record's state.
		FormCancelCmd?.FireCanExecuteChanged();
		FormSaveCmd?.FireCanExecuteChanged();
		}
	//--------------------------------------------------------------------------
	public async Task SetPerson(AdrPrsData adrPerson)
		{
		// The record is stored and subscribed at once; the lists are rebuilt only when data is
		// ready, otherwise InitVMDataSync does it later.
		SetPersonData(adrPerson);
		if (IsVMDataReady)
			await ApplyPerson();
		}
	//--------------------------------------------------------------------------
	private Task ApplyPerson()
		{
		// Rebuilds without reverting; clearing IsDirty afterwards makes a freshly loaded person
		// count as clean, so Cancel starts disabled.
		ApplyAssigns(false);
		if (AdrPerson != null)
			AdrPerson.IsDirty = false;
		RaisePropChanged(nameof(vrtSCOPE));
		RaisePropChanged(nameof(vrtEDIT_SPOUSE));
		RaisePropChanged(nameof(vrtEDIT_EMPLOYER));
		OnEditObj_PropertyChanged(null, null);
		return Task.CompletedTask;
		}
	//--------------------------------------------------------------------------
	private void ApplyAssigns(bool revertChanges)
		{
		// Clears and refills all three lists between BeginUpdate and EndUpdate; each item view
		// model is given the matching Sync method as its callback.
		MSGAssign_List.BeginUpdate(false);
		TELAssign_List.BeginUpdate(false);
		LOCAssign_List.BeginUpdate(false);
		MSGAssign_List.Clear();
		TELAssign_List.Clear();
		LOCAssign_List.Clear();
		if (AdrPerson != null)
			{
			// The null-conditional Length test is false for a null array, so a missing array just
			// leaves that list empty.
			if (AdrPerson.fldMSGASSIGNS?.Length > 0)
				{
				foreach (AdrMsgAssign rdMA in AdrPerson.fldMSGASSIGNS)
					{
					// True only when called from RevertChanges, so each item's own edits are
					// undone before it is wrapped again.
					if (revertChanges) rdMA.RevertChanges();
					MSGAssign_List.Add(new AdrMsgAssign_VM(rdMA, SyncAssignsMsg));
					}
				}
			if (AdrPerson.fldTELASSIGNS?.Length > 0)
				{
				foreach (AdrTelAssign rdTA in AdrPerson.fldTELASSIGNS)
					{
					if (revertChanges) rdTA.RevertChanges();
					TELAssign_List.Add(new AdrTelAssign_VM(rdTA, SyncAssignsTel));
					}
				}
			if (AdrPerson.fldLOCASSIGNS?.Length > 0)
				{
				foreach (AdrLocAssign rdLA in AdrPerson.fldLOCASSIGNS)
					{
					if (revertChanges) rdLA.RevertChanges();
					LOCAssign_List.Add(new AdrLocAssign_VM(rdLA, SyncAssignsLoc));
					}
				}
			}
		MSGAssign_List.EndUpdate();
		TELAssign_List.EndUpdate();
		LOCAssign_List.EndUpdate();
		}
	//--------------------------------------------------------------------------
	private void SyncAssignsMsg()
		{
		// An item is kept when it is being edited, has an address, or has a category other than
		// None. Example: three rows, one blank and not editing, gives two kept items; the array
		// length 3 differs from 2, so the array is replaced.
		if (AdrPerson != null)
			{
			List<AdrMsgAssign> lstMSG = new List<AdrMsgAssign>();
			bool isDirty = false;
			foreach (AdrMsgAssign_VM vcMSG in MSGAssign_List)
				{
				if (vcMSG.fldEDITING || vcMSG.EditObj.fldADDRESS.IsUsed() || vcMSG.EditObj.fldMSGCAT != EMsgCat.None)
					{
					isDirty |= vcMSG.EditObj.IsDirty;
					lstMSG.Add(vcMSG.EditObj);
					}
				}
			// The array is rewritten only if a kept item is dirty or the count differs, which is
			// why the Def commands set IsDirty before syncing a reorder.
			if (isDirty || AdrPerson.fldMSGASSIGNS.Length != lstMSG.Count)
				AdrPerson.fldMSGASSIGNS	= lstMSG.ToArray();
			}
		}
	//--------------------------------------------------------------------------
	private void SyncAssignsTel()
		{
		if (AdrPerson != null)
			{
			List<AdrTelAssign> lstTEL = new List<AdrTelAssign>();
			bool isDirty = false;
			foreach (AdrTelAssign_VM vcTEL in TELAssign_List)
				{
				// Same keep rule as messages; the dirty test here reads the item view model's
				// IsDirty.
				if (vcTEL.fldEDITING || vcTEL.EditObj.fldADDRESS.IsUsed() || vcTEL.EditObj.fldTELCAT != ETelCat.None)
					{
					isDirty |= vcTEL.IsDirty;
					lstTEL.Add(vcTEL.EditObj);
					}
				}
			if (isDirty || AdrPerson.fldTELASSIGNS.Length != lstTEL.Count)
				AdrPerson.fldTELASSIGNS = lstTEL.ToArray();
			}
		}
	//--------------------------------------------------------------------------
	private void SyncAssignsLoc()
		{
		if (AdrPerson != null)
			{
			List<AdrLocAssign> lstLOC = new List<AdrLocAssign>();
			bool isDirty = false;
			foreach (AdrLocAssign_VM vcLOC in LOCAssign_List)
				{
				// Locations are kept by vrtLOC_PLACE instead of an address, plus editing state or
				// category.
				if (vcLOC.fldEDITING || vcLOC.EditObj.vrtLOC_PLACE.IsUsed() || vcLOC.EditObj.fldLOCCAT != ELocCat.None)
					{
					isDirty |= vcLOC.EditObj.IsDirty;
					lstLOC.Add(vcLOC.EditObj);
					}
				}
			if (isDirty || AdrPerson.fldLOCASSIGNS.Length != lstLOC.Count)
				AdrPerson.fldLOCASSIGNS = lstLOC.ToArray();
			}
		}
	//--------------------------------------------------------------------------
	private void SetPersonData(AdrPrsData adrPerson)
		{
		// The handler is removed from the old record before the swap and added to the new one
		// after it.
		if (AdrPerson != null)
			AdrPerson.PropChanged.DelHandler(OnEditObj_PropertyChanged);

		AdrPerson = adrPerson;

		if (AdrPerson != null)
			{
			// UpdateLinkItems runs before the handler is attached, so changes it makes are not
			// relayed through OnEditObj_PropertyChanged.
			AdrPerson.UpdateLinkItems();
			AdrPerson.PropChanged.AddHandler(OnEditObj_PropertyChanged);
			}
		}
	//--------------------------------------------------------------------------
	public AdrPrsData AdrPerson
		{
		get { return m_adrPerson; }
		private set { SetPropChanged(ref m_adrPerson, value, null); }
		}
	public NotifyUICollection<AdrMsgAssign_VM> MSGAssign_List { get { return m_MSGAssign_List; } }
	public NotifyUICollection<AdrTelAssign_VM> TELAssign_List { get { return m_TELAssign_List; } }
	public NotifyUICollection<AdrLocAssign_VM> LOCAssign_List { get { return m_LOCAssign_List; } }
	private AdrPrsData m_adrPerson;
	private NotifyUICollection<AdrMsgAssign_VM> m_MSGAssign_List = new NotifyUICollection<AdrMsgAssign_VM>(false);
	private NotifyUICollection<AdrTelAssign_VM> m_TELAssign_List = new NotifyUICollection<AdrTelAssign_VM>(false);
	private NotifyUICollection<AdrLocAssign_VM> m_LOCAssign_List = new NotifyUICollection<AdrLocAssign_VM>(false);
	//--------------------------------------------------------------------------
	public bool IsDirty
		{
		get 
			{
			if (!IsVMDataReady) return false; // prevent auto-forms before contact edit
			if (AdrPerson == null) return false; // prevent persist before contact set
			return AdrPerson.IsDirty; 
			}
		}
	public bool IsChanged
		{
		get 
			{
			if (!IsVMDataReady) return false; // prevent auto-forms before contact edit
			if (AdrPerson == null) return false; // prevent persist before contact set
			// A changed person still reports false while any location assignment has IsError.
			// Example: a changed person with two locations, one in error, gives false and Save
			// stays disabled.
			bool isChanged = AdrPerson.IsChanged;
			if (isChanged)
				{
				foreach (AdrLocAssign loc in AdrPerson.fldLOCASSIGNS)
					isChanged &= !loc.IsError;
				}
			return isChanged;
			}
		}
	//--------------------------------------------------------------------------
	public bool IsPersonValid()
		{
		// Valid needs a person with no HasErrors, a used key, and a used legal name or last name.
		// Example: key and last name set, legal name empty, gives true.
		bool valid = false;
		AdrPrsData person = AdrPerson;
		if (person != null && !person.HasErrors)
			{
			valid = true;
			// person has to be valid
			valid &= person.fldKEY.IsUsed();
			valid &= person.fldLEGALNAME.IsUsed() || person.fldLASTNAME.IsUsed();
			}
		return valid;
		}
	//--------------------------------------------------------------------------
	public void RevertChanges()
		{
		// Requires a person, as it is dereferenced without a check; the handler is detached around
		// UpdateLinkItems, then the lists are rebuilt with every item reverted.
		AdrPerson.RevertChanges();
		AdrPerson.PropChanged.DelHandler(OnEditObj_PropertyChanged);
		AdrPerson.UpdateLinkItems();
		AdrPerson.PropChanged.AddHandler(OnEditObj_PropertyChanged);
		ApplyAssigns(true);
		}
	//--------------------------------------------------------------------------
	public IEntityRequest PersistChanges()
		{
		AdrPrsData person = AdrPerson;
		// The link state is read before the item and person flags below are reset.
		bool hasLinks = person.LinkItemHasChanged();
		// Every assignment and the person are marked clean and their bags invalidated before the
		// request is built, so IsDirty is false at once and Cancel disables.
		foreach (AdrMsgAssign rdMA in person.fldMSGASSIGNS)
			{
			rdMA.IsDirty = false;
			rdMA.InvalidateBags(); 
			}
		foreach (AdrTelAssign rdTA in person.fldTELASSIGNS)
			{
			rdTA.IsDirty = false;
			rdTA.InvalidateBags(); 
			}
		foreach (AdrLocAssign rdLA in person.fldLOCASSIGNS)
			{
			rdLA.IsDirty = false;
			rdLA.InvalidateBags(); 
			}
		person.IsDirty = false;
		person.InvalidateBags();

		// The request is only composed here; relations are added only when links changed, and
		// callers run it with InvokeForget.
		IEntityRequest req = EntityRequest.Compose().AddEntityWrite(person);
		
		if (hasLinks) 
			req.AddAdrRelations(AdrPerson.RecGUID, AdrPerson.vrtLNKITEMS, AdrPerson.vrtLNKTYPES);

		return req;
		}
	//--------------------------------------------------------------------------
	public bool vrtSHOW_COMPANY
		{
		// The company, employer and spouse flags depend only on ContactEditView; employer is
		// hidden in Partner and Organisat views.
		get { return ContactEditView != EContactView.Organisat; }
		}
	public bool vrtSHOW_EMPLOYER
		{
		get { return ContactEditView.NotAnyOf(EContactView.Partner, EContactView.Organisat); }
		}
	public bool vrtSHOW_SPOUSE
		{
		// Spouse shows in Browser, Partner and Organisat; only Browser also allows browsing for
		// one.
		get { return ContactEditView.IsAnyOf(EContactView.Browser, EContactView.Partner, EContactView.Organisat); }
		}
	public bool vrtBROWSE_SPOUSE
		{
		get { return ContactEditView.IsAnyOf(EContactView.Browser); }
		}
	public bool vrtEDIT_EMPLOYER
		{
		// Comparing with true maps a missing person to false.
		get { return AdrPerson?.prpEMPLOY_CANEDIT == true; }
		}
	public bool vrtEDIT_SPOUSE
		{
		get { return AdrPerson?.prpSPOUSE_CANEDIT == true; }
		}
	public bool vrtEDITABLE_SCOPE
		{
		get { return ContactEditView == EContactView.Browser; }
		}
	public EAdrScope vrtSCOPE
		{
		get
			{
			// A missing person gives 0; SingleTab adds SeparateItems and Organisat adds
			// OrgItemsOfMeOnly, other views pass the stored value through. Example: stored 0 in
			// Organisat view returns OrgItemsOfMeOnly.
			EAdrScope scope = AdrPerson?.fldSCOPE ?? 0;
			switch (ContactEditView)
				{
				case EContactView.SingleTab:
					scope |= EAdrScope.SeparateItems;
					break;
				case EContactView.Organisat:
					scope |= EAdrScope.OrgItemsOfMeOnly;
					break;
				}
			return scope;
			}
		// Without a person the value is dropped; other views store it unchanged.
		set
			{
			if (AdrPerson != null)
				{
				EAdrScope fld = value;
				EAdrScope row = AdrPerson.fldSCOPE;
				// In Browser view both flags are copied from the stored value, whatever was bound.
				// Example: stored with OrgItemsOfMeOnly, new value without it, keeps it.
				if (ContactEditView == EContactView.Browser)
					{
					// protect fields of other contact tabs
					if (row.HasFlag(EAdrScope.EmpItemsOfCompanyOnly))
						fld |= EAdrScope.EmpItemsOfCompanyOnly;
					else
						fld &= ~EAdrScope.EmpItemsOfCompanyOnly;
					if (row.HasFlag(EAdrScope.OrgItemsOfMeOnly))
						fld |= EAdrScope.OrgItemsOfMeOnly;
					else
						fld &= ~EAdrScope.OrgItemsOfMeOnly;
					}
				AdrPerson.fldSCOPE = fld;
				}
			}
		}
	public EAdrSex vrtSEXMAX
		{
		get
			{
			// This is the highest entity value offered for each view, with Admin as the default.
			switch(ContactEditView)
				{
				case EContactView.Partner:
					return EAdrSex.Group;
				case EContactView.Organisat:
					return EAdrSex.Legal;
				default:
					return EAdrSex.Admin;
				}
			}
		}
	//--------------------------------------------------------------------------
	public bool vrtSHOW_TELMSG
		{
		get
			{
			// Telephone and message sections hide only for an Admin entity; with no person they
			// show.
			AdrPrsData adr = AdrPerson;
			return adr == null
				|| adr.fldENTITY != EAdrSex.Admin;
			}
		}
	public bool vrtSHOW_LOC
		{
		get
			{
			// Locations and the CDS section also need vrtHIDE_DETAILS to be false.
			return !vrtHIDE_DETAILS
				&& (AdrPerson == null
				 || AdrPerson.fldENTITY != EAdrSex.Admin);
			}
		}
	public bool vrtSHOW_CDS
		{
		get
			{
			return !vrtHIDE_DETAILS
				&& (AdrPerson == null
				 || AdrPerson.fldENTITY != EAdrSex.Admin);
			}
		}
	/// <summary>
	/// Raises no notification itself; vrtSHOW_LOC and vrtSHOW_CDS are re-raised only when fldENTITY
	/// changes.
	/// </summary>
	public bool vrtHIDE_DETAILS { get; set; }
	//--------------------------------------------------------------------------
	public IObjFilter[] BrowseFilterEmployer { get; private set; }
	public IObjFilter[] BrowseFilterSpouse { get; private set; }
	/// <summary>
	/// Drives every show flag, vrtSEXMAX, vrtEDITABLE_SCOPE and the scope rules.
	/// </summary>
	public EContactView ContactEditView { get; set; }
	//--------------------------------------------------------------------------
	public VMCommand FormSaveCmd { get; private set; }
	public VMCommand FormCancelCmd { get; private set; }
	public VMCommand ItemMSGNewCmd { get; private set; }
	public VMCommand ItemMSGEdtCmd { get; private set; }
	public VMCommand ItemMSGDelCmd { get; private set; }
	public VMCommand ItemMSGEndCmd { get; private set; }
	public VMCommand ItemMSGDefCmd { get; private set; }
	public VMCommand ItemTELNewCmd { get; private set; }
	public VMCommand ItemTELEdtCmd { get; private set; }
	public VMCommand ItemTELDelCmd { get; private set; }
	public VMCommand ItemTELEndCmd { get; private set; }
	public VMCommand ItemTELDefCmd { get; private set; }
	public VMCommand ItemLOCNewCmd { get; private set; }
	public VMCommand ItemLOCEdtCmd { get; private set; }
	public VMCommand ItemLOCDelCmd { get; private set; }
	public VMCommand ItemLOCEndCmd { get; private set; }
	public VMCommand ItemLOCDefCmd { get; private set; }
	protected virtual void ExeFormSaveCmd(object param)
		{
		// The request is started without awaiting; the flags were already cleared inside
		// PersistChanges.
		PersistChanges().InvokeForget();
		}
	protected virtual bool CanFormSaveCmd(object param)
		{
		return IsChanged;
		}
	protected virtual void ExeFormCancelCmd(object param)
		{
		RevertChanges();
		}
	protected virtual bool CanFormCancelCmd(object param)
		{
		return IsDirty;
		}
	//--------------------------------------------------------------------------
	protected virtual void ExeItemMSGNewCmd(object param)
		{
		// The new record is added to the person, wrapped with a third argument of true, appended,
		// and then the keep rule in SyncAssignsMsg applies to it like any other item.
		AdrMsgAssign rdNew = AdrPerson.AddMsgItem(null);
		AdrMsgAssign_VM vcNew = new AdrMsgAssign_VM(rdNew, SyncAssignsMsg, true);
		MSGAssign_List.Add(vcNew);
		SyncAssignsMsg();
		// Null arguments only refresh Save and Cancel.
		OnEditObj_PropertyChanged(null, null);
		}
	protected virtual bool CanItemMSGNewCmd(object param) { return true; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemMSGEdtCmd(object param)
		{
		AdrMsgAssign_VM vcMA = param as AdrMsgAssign_VM;
		if (vcMA != null)
			vcMA.fldEDITING = !vcMA.fldEDITING;
		}
	protected virtual bool CanItemMSGEdtCmd(object param) { return param is AdrMsgAssign_VM; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemMSGDelCmd(object param)
		{
		// Declining does not remove the item; it ends its editing instead.
		if (DxDialog.AskConfirmation("txt_AskRemoveItem") == false)
			{
			ExeItemMSGEndCmd(param);
			return;
			}
		AdrMsgAssign_VM vcMA = param as AdrMsgAssign_VM;
		if (vcMA != null)
			MSGAssign_List.Remove(vcMA);
		SyncAssignsMsg();
		OnEditObj_PropertyChanged(null, null);
		}
	protected virtual bool CanItemMSGDelCmd(object param) { return param is AdrMsgAssign_VM; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemMSGEndCmd(object param)
		{
		// Accepts an item view model or a raw record; a record is matched by RecKEY to the first
		// list entry with that key, and no match does nothing.
		AdrMsgAssign_VM vcMA = param as AdrMsgAssign_VM;
		if (vcMA != null)
			{
			vcMA.fldEDITING = false;
			return;
			}

		AdrMsgAssign rdMA = param as AdrMsgAssign;
		if (rdMA != null)
			{
			for (int i = 0; i < MSGAssign_List.Count; i++)
				{
				if (MSGAssign_List[i].EditObj.RecKEY == rdMA.RecKEY)
					{
					MSGAssign_List[i].fldEDITING = false;
					return;
					}
				}
			}
		}
	protected virtual bool CanItemMSGEndCmd(object param)
		{
		AdrMsgAssign_VM vcMA = param as AdrMsgAssign_VM;
		// A view model is enabled only while editing; a raw record is always enabled.
		if (vcMA != null) return vcMA.fldEDITING;
		if (param is AdrMsgAssign) return true;
		return false;
		}
	//--------------------------------------------------------------------------
	protected virtual void ExeItemMSGDefCmd(object param)
		{
		AdrMsgAssign_VM vcMSG = param as AdrMsgAssign_VM;
		if (vcMSG != null)
			{
			// Index 0 or not found (-1) does nothing. Example: the item at index 2 of three moves
			// to 0, and setting IsDirty makes the sync rewrite the array although the count is
			// unchanged.
			int iDef = MSGAssign_List.IndexOf(vcMSG);
			if (iDef > 0)
				{
				MSGAssign_List.Move(iDef, 0);
				vcMSG.EditObj.IsDirty = true;
				SyncAssignsMsg();
				}
			}
		}
	//--------------------------------------------------------------------------
	protected virtual void ExeItemTELNewCmd(object param)
		{
		// Same flow as a new message item, using AddTelItem and SyncAssignsTel.
		AdrTelAssign rdNew = AdrPerson.AddTelItem(null);
		AdrTelAssign_VM vcNew = new AdrTelAssign_VM(rdNew, SyncAssignsTel, true);
		TELAssign_List.Add(vcNew);
		SyncAssignsTel();
		OnEditObj_PropertyChanged(null, null);
		}
	protected virtual bool CanItemTELNewCmd(object param) { return true; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemTELEdtCmd(object param)
		{
		AdrTelAssign_VM vcTA = param as AdrTelAssign_VM;
		if (vcTA != null)
			vcTA.fldEDITING = !vcTA.fldEDITING;
		}
	protected virtual bool CanItemTELEdtCmd(object param) { return param is AdrTelAssign_VM; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemTELDelCmd(object param)
		{
		// Declining ends editing of the telephone item instead of removing it.
		if (DxDialog.AskConfirmation("txt_AskRemoveItem") == false)
			{
			ExeItemTELEndCmd(param);
			return;
			}
		AdrTelAssign_VM vcTA = param as AdrTelAssign_VM;
		if (vcTA != null)
			TELAssign_List.Remove(vcTA);
		SyncAssignsTel();
		OnEditObj_PropertyChanged(null, null);
		}
	protected virtual bool CanItemTELDelCmd(object param) { return param is AdrTelAssign_VM; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemTELEndCmd(object param)
		{
		AdrTelAssign_VM vcTA = param as AdrTelAssign_VM;
		if (vcTA != null)
			{
			vcTA.fldEDITING = false;
			return;
			}

		// Raw records are matched to list entries by RecKEY.
		AdrTelAssign rdTA = param as AdrTelAssign;
		if (rdTA != null)
			{
			for (int i = 0; i < TELAssign_List.Count; i++)
				{
				if (TELAssign_List[i].EditObj.RecKEY == rdTA.RecKEY)
					{
					TELAssign_List[i].fldEDITING = false;
					return;
					}
				}
			}
		}
	protected virtual bool CanItemTELEndCmd(object param)
		{
		AdrTelAssign_VM vcTA = param as AdrTelAssign_VM;
		if (vcTA != null) return vcTA.fldEDITING;
		if (param is AdrTelAssign) return true;
		return false;
		}
	//--------------------------------------------------------------------------
	protected virtual void ExeItemTELDefCmd(object param)
		{
		AdrTelAssign_VM vcTEL = param as AdrTelAssign_VM;
		if (vcTEL != null)
			{
			// Moving an item to index 0 makes it first; IsDirty forces the array rewrite.
			int iDef = TELAssign_List.IndexOf(vcTEL);
			if (iDef > 0)
				{
				TELAssign_List.Move(iDef, 0);
				vcTEL.EditObj.IsDirty = true;
				SyncAssignsTel();
				}
			}
		}
	//--------------------------------------------------------------------------
	protected virtual void ExeItemLOCNewCmd(object param)
		{
		// Same flow as the other new commands, using AddLocItem and SyncAssignsLoc.
		AdrLocAssign rdNew = AdrPerson.AddLocItem(null);
		AdrLocAssign_VM vcNew = new AdrLocAssign_VM(rdNew, SyncAssignsLoc, true);
		LOCAssign_List.Add(vcNew);
		SyncAssignsLoc();
		OnEditObj_PropertyChanged(null, null);
		}
	protected virtual bool CanItemLOCNewCmd(object param) { return true; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemLOCEdtCmd(object param)
		{
		AdrLocAssign_VM vcLA = param as AdrLocAssign_VM;
		if (vcLA != null)
			vcLA.fldEDITING = !vcLA.fldEDITING;
		}
	protected virtual bool CanItemLOCEdtCmd(object param) { return param is AdrLocAssign_VM; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemLOCDelCmd(object param)
		{
		// Declining ends editing of the location item instead of removing it.
		if (DxDialog.AskConfirmation("txt_AskRemoveItem") == false)
			{
			ExeItemLOCEndCmd(param);
			return;
			}
		AdrLocAssign_VM vcLA = param as AdrLocAssign_VM;
		if (vcLA != null)
			LOCAssign_List.Remove(vcLA);
		SyncAssignsLoc();
		OnEditObj_PropertyChanged(null, null);
		}
	protected virtual bool CanItemLOCDelCmd(object param) { return param is AdrLocAssign_VM; }
	//--------------------------------------------------------------------------
	protected virtual void ExeItemLOCEndCmd(object param)
		{
		AdrLocAssign_VM vcLA = param as AdrLocAssign_VM;
		if (vcLA != null)
			{
			vcLA.fldEDITING = false;
			return;
			}

		// Raw records are matched to list entries by RecKEY; no match does nothing.
		AdrLocAssign rdLA = param as AdrLocAssign;
		if (rdLA != null)
			{
			for (int i = 0; i < LOCAssign_List.Count; i++)
				{
				if (LOCAssign_List[i].EditObj.RecKEY == rdLA.RecKEY)
					{
					LOCAssign_List[i].fldEDITING = false;
					return;
					}
				}
			}
		}
	protected virtual bool CanItemLOCEndCmd(object param)
		{
		AdrLocAssign_VM vcLA = param as AdrLocAssign_VM;
		if (vcLA != null) return vcLA.fldEDITING;
		if (param is AdrLocAssign) return true;
		return false;
		}
	//--------------------------------------------------------------------------
	protected virtual void ExeItemLOCDefCmd(object param)
		{
		AdrLocAssign_VM vcLOC = param as AdrLocAssign_VM;
		if (vcLOC != null)
			{
			// Index 0 or -1 leaves the order unchanged; otherwise the item moves first and is
			// marked dirty so SyncAssignsLoc rewrites the array.
			int iDef = LOCAssign_List.IndexOf(vcLOC);
			if (iDef > 0)
				{
				LOCAssign_List.Move(iDef, 0);
				vcLOC.EditObj.IsDirty = true;
				SyncAssignsLoc();
				}
			}
		}
	//--------------------------------------------------------------------------
	}
}
