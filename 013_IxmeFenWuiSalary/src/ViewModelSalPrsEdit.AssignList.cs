using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Messaging;

namespace IxmeFen.WuiSalary
{
	public abstract partial class ViewModelSalPrsEditAssign<TModel, TAssignVM>
	{
		/// <summary>
		/// Builds one assignment view-model per source model (reverted first where asked); the edit
		/// item becomes the first one.
		/// </summary>
		protected virtual void ApplyAssigns(bool revertChanges = false)
		{
			OBJAssign_Edit = null;
			OBJAssign_List.BeginUpdate(false);
			OBJAssign_List.Clear();
			for (int i = 0; i < (SourceModels?.Length ?? 0); i++)
				Append_OBJAssign_VM(i, revertChanges);
			OBJAssign_List.EndUpdate();
			OBJAssign_Edit = OBJAssign_List.FirstOrDefault();
			OnEditObj_PropertyChanged(null, null);
		}
	}

	public abstract partial class ViewModelSalPrsEditView<TModel, TAssignVM, TSortType>
	{
		/// <summary>
		/// Shows the person's records of the source list (those the filter gives the person's key,
		/// not deleted) and the new ones not yet written, in the sort order; a record keeps its
		/// view-model, and so its edits, across rebuilds.
		/// </summary>
		protected void ApplyAssigns()
		{
			Guid editGuid = OBJAssign_Edit?.EditObj?.RecGUID ?? Guid.Empty;
			var assigns = new List<TAssignVM>();
			if (m_srcList != null && AdrPerson != null)
			{
				foreach (TModel dao in m_srcList.GetObjDataItems<TModel>(true))
				{
					if (FilterExpression != null && FilterExpression(dao) != AdrPerson.RecKEY)
						continue;
					if (!m_srcAssigns.TryGetValue(dao.RecGUID, out TAssignVM assignVM))
						m_srcAssigns[dao.RecGUID] = assignVM = CreateAssignVM(dao);
					assigns.Add(assignVM);
				}
			}
			assigns.AddRange(m_srcAssigns.ValueList.Where(itm => itm.EditObj.RecKEY == 0 && !itm.EditObj.RecDEL && !assigns.Contains(itm)));
			if (SortExpression != null)
				assigns = assigns.OrderBy(SortExpression).ToList();

			OBJAssign_Edit = null;
			OBJAssign_List.BeginUpdate(false);
			OBJAssign_List.Clear();
			foreach (TAssignVM assignVM in assigns)
				OBJAssign_List.Add(assignVM);
			OBJAssign_List.EndUpdate();
			OBJAssign_Edit = OBJAssign_List.FirstOrDefault(itm => itm.EditObj.RecGUID == editGuid) ?? OBJAssign_List.FirstOrDefault();
		}

		protected virtual void ExeItemOBJNewCmd(object param)
		{
			TModel dao = AppClient.Current.CreateObjItem<TModel>(SrcObjInfo != null && SrcObjInfo.IsRecView && SalPrsData != null ? SalPrsData.RecVIEW : 0);
			dao.FinalizeObjInit();
			dao.IsDirty = true;
			TAssignVM assignVM = CreateAssignVM(dao);
			m_srcAssigns[dao.RecGUID] = assignVM;
			OBJAssign_List.Add(assignVM);
			OBJAssign_Edit = assignVM;
		}

		/// <summary>The edit item is marked deleted; it is written with the next save.</summary>
		protected virtual void ExeItemOBJDelCmd(object param)
		{
			if (OBJAssign_Edit == null)
				return;
			TAssignVM assignVM = OBJAssign_Edit;
			assignVM.EditObj.RecDEL = true;
			assignVM.EditObj.IsDirty = true;
			OBJAssign_List.Remove(assignVM);
			OBJAssign_Edit = OBJAssign_List.FirstOrDefault();
			OnEditObj_PropertyChanged(null, null);
		}

		/// <summary>Edits are put back, new records that were never written leave.</summary>
		protected override void RevertChanges()
		{
			foreach (TAssignVM assignVM in m_srcAssigns.ValueList.ToList())
			{
				if (assignVM.EditObj.RecKEY == 0)
					m_srcAssigns.Remove(assignVM.EditObj.RecGUID);
				else if (assignVM.IsDirty)
					assignVM.RevertChanges();
			}
			ApplyAssigns();
			OnEditObj_PropertyChanged(null, null);
		}

		/// <summary>The changed records (a deleted one with its delete mark) go in one request.</summary>
		protected override void PersistChanges()
		{
			if (!IsChanged)
				return;
			IEntityRequest entityRequest = EntityRequest.Compose();
			foreach (TAssignVM assignVM in m_srcAssigns.ValueList.Where(itm => itm.IsDirty).ToList())
			{
				if (assignVM.EditObj.RecDEL && assignVM.EditObj.RecKEY == 0)
				{
					m_srcAssigns.Remove(assignVM.EditObj.RecGUID);
					continue;
				}
				assignVM.EditObj.IsDirty = false;
				assignVM.EditObj.InvalidateBags();
				entityRequest.AddEntityWrite(assignVM.EditObj, false);
			}
			entityRequest.InvokeForget();
			OnEditObj_PropertyChanged(null, null);
		}
	}
}
