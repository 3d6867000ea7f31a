/*
 * Base view models for editing a person's salary-related sub-records. ViewModelSalPrsEdit holds
 * the person, salary and family records given to SetPerson. The Assign variant edits a source
 * array of models as a list of choice view models and finds dirtiness by comparing that list with
 * the array. It writes the array back through one composed entity request, which can also attach
 * the family and salary records to the person. The View variant reads a cached object list
 * instead, calls ApplyAssigns on its change events and takes dirtiness from its tracked assignment
 * view models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.List;
using IxmeFen.Client;
using IxmeFen.Messaging;

using autMdl = IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
	public abstract class ViewModelSalPrsEdit : ViewModelPrsBaseEdit
	{
		private autMdl.AdrFamData m_adrFamData;

		protected ViewModelSalPrsEdit()
		{
		}

		/// <summary>
		/// All three records are stored first. ApplyPerson and the property-change call run only
		/// once the view model's data is ready; before that, storing them is all that happens.
		/// </summary>
		public async Task SetPerson(autMdl.AdrPrsData adrPrsData, autMdl.SalPrsData salPrsData, autMdl.AdrFamData adrFamData)
		{
			base.SetPersonData(adrPrsData);
			SalPrsData = salPrsData;
			AdrFamData = adrFamData;
			if (IsVMDataReady)
			{
				await ApplyPerson();
				// The null sender and args stand for a general change. ViewModelSalPrsEditView's
				// override skips its sort check when e is null.
				OnEditObj_PropertyChanged(null, null);
			}
		}

		public autMdl.AdrFamData AdrFamData
		{
			get { return m_adrFamData; }
			private set { SetPropChanged(ref m_adrFamData, value); }
		}

		/// <summary>A changed choice list (the year's models) refills the choices taken from it.</summary>
		protected void OnChoiceList_ObjChanged(object sender, ObjChangedArgs e)
		{
			Dispatcher.Invoke(() => ApplyChoices(sender as IObjList));
		}

		private autMdl.SalPrsData m_salPrsData;
		public autMdl.SalPrsData SalPrsData
		{
			get { return m_salPrsData; }
			protected set { SetPropChanged(ref m_salPrsData, value); }
		}
	}

	public abstract partial class ViewModelSalPrsEditAssign<TModel, TAssignVM> : ViewModelSalPrsEdit
		where TModel : IObjData, new()
		where TAssignVM : ChoiceModel_VM<TModel>, new()
	{
		public VMCommand ItemOBJNewCmd { get; private set; }
		public VMCommand ItemOBJDelCmd { get; private set; }

		protected abstract TModel[] SourceModels { get; set; }
		protected abstract IObjData SourcePersist { get; }
		protected bool IsCheckAdrPrsSource { get; set; }
		protected bool IsCheckAdrFamSource { get; set; }
		protected bool IsCheckSalPrsSource { get; set; }

		public ViewModelSalPrsEditAssign()
		{
			ItemOBJNewCmd = new VMCommand(ExeItemOBJNewCmd, CanItemOBJNewCmd);
			ItemOBJDelCmd = new VMCommand(ExeItemOBJDelCmd, CanItemOBJDelCmd);
		}

		protected override Task ApplyPerson()
		{
			// Builds the list from the source models without reverting them. RevertChanges builds
			// the same list with the revert flag set.
			ApplyAssigns(false);
			return Task.CompletedTask;
		}

		private NotifyUICollection<TAssignVM> m_objAssign_List = new NotifyUICollection<TAssignVM>(false);
		public NotifyUICollection<TAssignVM> OBJAssign_List { get { return m_objAssign_List; } }

		private TAssignVM m_objAssign_Edit = null;
		public TAssignVM OBJAssign_Edit
		{
			get { return m_objAssign_Edit; }
			set
			{
				// The outgoing item gets ApplyCurrent_OBJAssign_Edit(..., false) and the incoming
				// one gets (..., true) while the field still holds the outgoing item. Either of
				// them may be null, so overrides must allow for that.
				if (m_objAssign_Edit is PropNotify)
					((PropNotify)m_objAssign_Edit).PropChanged.DelHandler(new PropertyChangedEventHandler(OnEditObj_PropertyChanged));

				ApplyCurrent_OBJAssign_Edit(m_objAssign_Edit, false);
				ApplyCurrent_OBJAssign_Edit(value, true);
				SetPropChanged(ref m_objAssign_Edit, value);

				if (m_objAssign_Edit is PropNotify)
					((PropNotify)m_objAssign_Edit).PropChanged.AddHandler(new PropertyChangedEventHandler(OnEditObj_PropertyChanged));
			}
		}

		protected virtual void ApplyCurrent_OBJAssign_Edit(TAssignVM curAssignVM, bool beforeCurrent) { }

		private TAssignVM Append_OBJAssign_VM(int itmIndex, bool revertChanges)
		{
			TModel dao = default(TModel);
			TAssignVM assignVM = default(TAssignVM);
			// A negative index creates a fresh model with key 0. Any other index reuses that
			// SourceModels entry and first reverts its changes if asked. Both kinds are appended
			// to OBJAssign_List.
			if (itmIndex < 0)
			{
				dao = AppClient.Current.CreateObjItem<TModel>(0);
				dao.FinalizeObjInit();
			}
			else
			{
				dao = SourceModels[itmIndex];
				if (revertChanges)
					dao.RevertChanges();
				dao.FinalizeObjInit();
			}

			assignVM = CreateAssignVM(dao);
			OBJAssign_List.Add(assignVM);

			return assignVM;
		}

		protected virtual TAssignVM CreateAssignVM(TModel objModel)
		{
			TAssignVM assignVM = new TAssignVM();
			assignVM.Init(objModel);
			return assignVM;
		}

		public override bool IsDirty
		{
			// A null source counts as length 0. For example, three source models with two list
			// items after a delete is dirty even if no item changed.
			get { return OBJAssign_List.Count != ((SourceModels != null) ? SourceModels.Length : 0) || OBJAssign_List.Where(itm => itm.EditObj.IsDirty).FirstOrDefault() != null; }
		}

		public override bool IsChanged
		{
			// A change is only offered when no item's model reports IsError.
			get { return IsDirty && OBJAssign_List.Where(itm => itm.EditObj.IsError).FirstOrDefault() == null; }
		}

		protected override void RevertChanges()
		{
			ApplyAssigns(true);
		}

		protected override void PersistChanges()
		{
			// The source array is written first and the owner attachments follow, all in one
			// request that is started without being awaited.
			IEntityRequest entityRequest = EntityRequest.Compose();
			AttachSrcEntity(entityRequest);
			if (IsCheckAdrFamSource)
				AttachAdrFamOwner(entityRequest);
			if (IsCheckSalPrsSource)
				AttachSalPrsOwner(entityRequest);
			entityRequest.InvokeForget();
		}

		protected virtual void AttachSrcEntity(IEntityRequest entityRequest)
		{
			if (SourcePersist != null)
			{
				// SourceModels is replaced by the list's models before the write, so later IsDirty
				// checks compare against the saved set.
				SourceModels = GetModelArray();
				SourcePersist.IsDirty = false;
				SourcePersist.InvalidateBags();
				entityRequest.AddEntityWrite(SourcePersist, false);
			}
		}

		protected virtual TModel[] GetModelArray()
		{
			List<TModel> retValue = new List<TModel>();
			foreach (TAssignVM assignVM in OBJAssign_List)
			{
				// Each model's dirty flag is cleared as it is collected, so after saving IsDirty
				// is false until the next edit.
				assignVM.EditObj.IsDirty = false;
				assignVM.EditObj.InvalidateBags();
				retValue.Add(assignVM.EditObj);
			}
			return retValue.ToArray();
		}

		protected virtual void AttachAdrFamOwner(IEntityRequest entityRequest)
		{
			// The family record is attached to the person only while its keyADRPRS is still 0 and
			// a person exists; the field index tells which field links it.
			if (AdrFamData.keyADRPRS == 0 && AdrPerson != null)
				entityRequest.AddQueryAction(EEntityCmdType.AttChild, AdrPerson, AdrFamData, new int[] { autMdl.AdrFamData.EField.keyADRPRS.ToInt32() });
		}

		protected virtual void AttachSalPrsOwner(IEntityRequest entityRequest)
		{
			if (SalPrsData.keyADRPRS == 0 && AdrPerson != null)
				entityRequest.AddQueryAction(EEntityCmdType.AttChild, AdrPerson, SalPrsData, new int[] { autMdl.SalPrsData.EField.keyADRPRS.ToInt32() });
		}

		#region Command Section 
		protected virtual void ExeItemOBJNewCmd(object param)
		{
			// The new item becomes the edited one and is marked dirty, so the fresh, unsaved model
			// counts as an edit.
			OBJAssign_Edit = Append_OBJAssign_VM(-1, false);
			OBJAssign_Edit.EditObj.IsDirty = true;
		}

		protected virtual bool CanItemOBJNewCmd(object param)
		{
			bool retValue = true;
			// Each check flag requires its record. For example, with IsCheckAdrFamSource set and
			// AdrFamData null, the new command is disabled.
			retValue &= (!IsCheckAdrFamSource) || (AdrFamData != null);
			retValue &= (!IsCheckAdrPrsSource) || (AdrPerson != null);
			retValue &= (!IsCheckSalPrsSource) || (SalPrsData != null);
			return retValue;
		}

		protected virtual void ExeItemOBJDelCmd(object param)
		{
			// The item leaves only the list. SourceModels keeps it until the next persist, and the
			// count difference makes IsDirty true.
			if (OBJAssign_Edit != null)
				OBJAssign_List.Remove(OBJAssign_Edit);
		}

		protected virtual bool CanItemOBJDelCmd(object param)
		{
			return OBJAssign_Edit != null;
		}
		#endregion Command Section 
	}

	public abstract partial class ViewModelSalPrsEditView<TModel, TAssignVM, TSortType> : ViewModelSalPrsEdit
		where TModel : IObjData, new()
		where TAssignVM : ChoiceModel_VM<TModel>, new()
	{
		public VMCommand ItemOBJNewCmd { get; private set; }
		public VMCommand ItemOBJDelCmd { get; private set; }

		protected bool IsCheckAdrPrsSource { get; set; }
		protected bool IsCheckAdrFamSource { get; set; }
		protected bool IsCheckSalPrsSource { get; set; }

		protected IObjInfo SrcObjInfo { get; set; }
		protected string SortPropertyName { get; set; }
		protected Func<TAssignVM, TSortType> SortExpression { get; set; }
		protected Func<TModel, int> FilterExpression { get; set; }

		private IObjList m_srcList;
		private DictGuidOf<TAssignVM> m_srcAssigns = new DictGuidOf<TAssignVM>();
		private bool m_isSubscribed = false;

		public ViewModelSalPrsEditView()
		{
			ItemOBJNewCmd = new VMCommand(ExeItemOBJNewCmd, CanItemOBJNewCmd);
			ItemOBJDelCmd = new VMCommand(ExeItemOBJDelCmd, CanItemOBJDelCmd);
		}

		protected override void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnEditObj_PropertyChanged(sender, e);
			// A change of the sort property reorders the list. The null args from SetPerson skip
			// this check.
			if (SortPropertyName.IsUsed() && e != null && e.PropertyName == SortPropertyName)
				ApplyAssigns();
		}

		private void OnSrcList_ObjChanged(object sender, ObjChangedArgs e)
		{
			TModel dao = default(TModel);
			bool isUpdate = false;
			// The first tracked row that passes the filter (no filter, or a FilterExpression
			// result equal to the person's RecKEY) ends the scan and causes one ApplyAssigns.
			foreach (ObjTrack objTrack in e.RowEditTrackList)
			{
				dao = (TModel)objTrack.ObjData;
				if (dao != null)
				{
					if (FilterExpression == null || FilterExpression(dao) == AdrPerson.RecKEY)
					{
						isUpdate = true;
						break;
					}
				}
			}
			if (isUpdate)
				Dispatcher.Invoke(() => {
					ApplyAssigns();

				});
		}

		protected override async Task ApplyPerson()
		{
			if (SalPrsData != null && SrcObjInfo != null)
			{
				// A list with IsRecView is loaded for the salary record's RecVIEW, and any other
				// list for view 0. The list's cache is awaited before use.
				int objView = SrcObjInfo.IsRecView ? SalPrsData.RecVIEW : 0;
				m_srcList = AppClient.Current.GetCachedObjList(SrcObjInfo.ObjEnum, objView);
				await m_srcList.CacheReady();
			}
			// m_isSubscribed makes sure the change handler is added once, however often
			// ApplyPerson runs.
			if (m_srcList != null && !m_isSubscribed)
			{
				m_isSubscribed = true;
				if (m_srcList != null) m_srcList.ObjChanged.AddHandler(new EventHandler<ObjChangedArgs>(OnSrcList_ObjChanged));
			}
			// When SalPrsData or SrcObjInfo is null, a list loaded by an earlier call is still
			// used here.
			if (m_srcList != null)
				ApplyAssigns();
		}

		#region OBJAssign_List Properties
		private NotifyUICollection<TAssignVM> m_objAssign_List = new NotifyUICollection<TAssignVM>(false);
		public NotifyUICollection<TAssignVM> OBJAssign_List { get { return m_objAssign_List; } }

		private TAssignVM m_objAssign_Edit = null;
		public TAssignVM OBJAssign_Edit
		{
			get { return m_objAssign_Edit; }
			set
			{
				if (m_objAssign_Edit is PropNotify)
					((PropNotify)m_objAssign_Edit).PropChanged.DelHandler(new PropertyChangedEventHandler(OnEditObj_PropertyChanged));

				ApplyCurrent_OBJAssign_Edit(m_objAssign_Edit, false);
				ApplyCurrent_OBJAssign_Edit(value, true);
				SetPropChanged(ref m_objAssign_Edit, value);

				if (m_objAssign_Edit is PropNotify)
					((PropNotify)m_objAssign_Edit).PropChanged.AddHandler(new PropertyChangedEventHandler(OnEditObj_PropertyChanged));
			}
		}
		#endregion OBJAssign_List Properties
		protected virtual void ApplyCurrent_OBJAssign_Edit(TAssignVM curAssignVM, bool beforeCurrent) { }

		protected virtual TAssignVM CreateAssignVM(TModel objModel)
		{
			TAssignVM assignVM = new TAssignVM();
			assignVM.Init(objModel);
			return assignVM;
		}

		public override bool IsDirty
		{
			// Dirtiness here comes from the m_srcAssigns values, not from OBJAssign_List.
			get { return m_srcAssigns.ValueList.Where(itm => itm.IsDirty).FirstOrDefault() != null; }
		}

		public override bool IsChanged
		{
			get { return IsDirty && m_srcAssigns.ValueList.Where(itm => itm.IsError).FirstOrDefault() == null; }
		}

		#region Command Section 
		protected virtual bool CanItemOBJNewCmd(object param)
		{
			// The same gating as in the Assign variant: each check flag requires its record before
			// new is enabled.
			bool retValue = true;
			retValue &= (!IsCheckAdrFamSource) || (AdrFamData != null);
			retValue &= (!IsCheckAdrPrsSource) || (AdrPerson != null);
			retValue &= (!IsCheckSalPrsSource) || (SalPrsData != null);
			return retValue;
		}

		protected virtual bool CanItemOBJDelCmd(object param)
		{
			return OBJAssign_Edit != null;
		}
		#endregion Command Section 
	}
}
