/*
 * Keeps a list of (link type, contact) pairs built from the person's two parallel arrays,
 * vrtLNKITEMS and vrtLNKTYPES. The list resolves each linked key through the contact list. Delete
 * removes one index from both arrays and rebuilds. Revert restores the link arrays and rebuilds.
 * Save first sends the relations, only when they changed, then runs the base save.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// The relations tab: the person's links (vrtLNKITEMS with their vrtLNKTYPES) with the
    /// related contacts of the contact list; save sends the changed links.
    /// </summary>
    public class AdrPrsRelationVM : ViewModelPrsBaseEdit
    {
        private IObjList m_adrPrsList;

        public AdrPrsRelationVM()
        {
            ItemDelCmd = new VMCommand(ExeItemDelCmd, p => p is KeyValuePair<EAdrLnkType, AdrPrsData>);
        }

        public NotifyUICollection<KeyValuePair<EAdrLnkType, AdrPrsData>> RelationList { get; } = new(false);
        public VMCommand ItemDelCmd { get; private set; }

        /// <summary>
        /// A null person yields false here, so only the base state counts.
        /// </summary>
        public override bool IsDirty => base.IsDirty || AdrPerson?.LinkItemHasChanged() == true;
        public override bool IsChanged => base.IsChanged || AdrPerson?.LinkItemHasChanged() == true;

        public async Task SetPerson(AdrPrsData adrPerson, IObjList adrPrsList)
        {
            // Stored before SetPersonData because ApplyPerson looks up the related contacts in
            // this list.
            m_adrPrsList = adrPrsList;
            SetPersonData(adrPerson);
            if (IsVMDataReady)
                await ApplyPerson();
        }

        protected override Task ApplyPerson()
        {
            RelationList.BeginUpdate(false);
            RelationList.Clear();
            // With no person, the lifted comparison against a null length is false, so the list
            // stays empty. The two arrays are read at the same index, so they must have the same
            // length.
            for (int i = 0; i < AdrPerson?.vrtLNKITEMS.Length; i++)
                RelationList.Add(new(AdrPerson.vrtLNKTYPES[i], m_adrPrsList?.GetObjDataByKey<AdrPrsData>(AdrPerson.vrtLNKITEMS[i])));
            RelationList.EndUpdate();
            return Task.CompletedTask;
        }

        protected override void RevertChanges()
        {
            base.RevertChanges();
            AdrPerson?.UpdateLinkItems();
            ApplyPerson();
        }

        protected override void PersistChanges()
        {
            if (AdrPerson?.LinkItemHasChanged() == true)
                EntityRequest.Compose().AddAdrRelations(AdrPerson.RecGUID, AdrPerson.vrtLNKITEMS, AdrPerson.vrtLNKTYPES).InvokeForget();
            base.PersistChanges();
        }

        private void ExeItemDelCmd(object param)
        {
            // KeyValuePair compares by value, so a pair with the same type and contact matches. If
            // the pair is not found, nothing changes.
            int idx = RelationList.IndexOf((KeyValuePair<EAdrLnkType, AdrPrsData>)param);
            if (idx < 0)
                return;
            // The same index leaves both arrays, which keeps each item paired with its type.
            AdrPerson.vrtLNKITEMS = AdrPerson.vrtLNKITEMS.DelIndexValue(idx);
            AdrPerson.vrtLNKTYPES = AdrPerson.vrtLNKTYPES.DelIndexValue(idx);
            ApplyPerson();
            // Routes the deletion through the same handler as a field edit of the person.
            OnEditObj_PropertyChanged(null, null);
        }
    }
}
