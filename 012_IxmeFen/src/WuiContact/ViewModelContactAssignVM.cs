/*
 * Generic base for contact tabs that edit one array of assignment records on a person. ApplyPerson
 * builds one row view model per array entry and subscribes to each entry's PropChanged. The new
 * and delete commands replace SourceModels with a new array and add or remove the matching row.
 * Revert undoes each entry and then rebuilds the rows. Save clears the dirty state of the entries
 * and of SourcePersist, then writes SourcePersist in one request. Derived classes supply the array
 * and the record to write.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// A contact tab that edits one assignment array of the person (SourceModels), one row view
    /// model per entry; save writes the record that holds the array (SourcePersist).
    /// </summary>
    public abstract class ViewModelContactAssignVM<TModel, TAssignVM> : ViewModelPrsBaseEdit
        where TModel : ObjData<TModel>, new()
        where TAssignVM : ChoiceModel_VM<TModel>, new()
    {
        protected ViewModelContactAssignVM()
        {
            // Enabled only while a person is set; ApplyPerson re-raises CanExecuteChanged so the
            // button follows a person change.
            ItemNewCmd = new VMCommand(ExeItemNewCmd, p => AdrPerson != null);
            ItemDelCmd = new VMCommand(ExeItemDelCmd, p => p is TAssignVM);
        }

        public NotifyUICollection<TAssignVM> AssignList { get; } = new NotifyUICollection<TAssignVM>(false);
        public VMCommand ItemNewCmd { get; private set; }
        public VMCommand ItemDelCmd { get; private set; }

        protected abstract TModel[] SourceModels { get; set; }
        protected abstract IObjData SourcePersist { get; }

        protected virtual TAssignVM CreateAssignVM(TModel objModel)
        {
            var assignVM = new TAssignVM();
            assignVM.Init(objModel);
            return assignVM;
        }

        /// <summary>An entry edited in the grid is put back on the person, which makes the person changed.</summary>
        void OnAssign_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is TModel { IsDirty: true } && SourceModels != null)
                SourceModels = [.. SourceModels];
        }

        public async Task SetPerson(AdrPrsData adrPerson)
        {
            SetPersonData(adrPerson);
            if (IsVMDataReady)
                await ApplyPerson();
        }

        protected override Task ApplyPerson()
        {
            AssignList.BeginUpdate(false);
            AssignList.Clear();
            // A null array gives an empty list.
            foreach (var objModel in SourceModels ?? [])
            {
                // Removing before adding leaves exactly one handler per entry, even when
                // ApplyPerson runs again over the same entries.
                objModel.PropChanged.DelHandler(OnAssign_PropertyChanged);
                objModel.PropChanged.AddHandler(OnAssign_PropertyChanged);
                AssignList.Add(CreateAssignVM(objModel));
            }
            AssignList.EndUpdate();
            ItemNewCmd.FireCanExecuteChanged();
            return Task.CompletedTask;
        }

        protected override void RevertChanges()
        {
            base.RevertChanges();
            foreach (var objModel in SourceModels ?? [])
                objModel.RevertChanges();
            ApplyPerson();
        }

        protected override void PersistChanges()
        {
            // With nothing changed, nothing is written and the entries keep their state.
            if (!IsChanged)
                return;
            foreach (var objModel in SourceModels ?? [])
            {
                // Entries are marked clean before the write, so they stop counting as changes once
                // the request is started.
                objModel.IsDirty = false;
                objModel.InvalidateBags();
            }
            SourcePersist.IsDirty = false;
            SourcePersist.InvalidateBags();
            EntityRequest.Compose().AddEntityWrite(SourcePersist, false).InvokeForget();
        }

        protected virtual void ExeItemNewCmd(object param)
        {
            var objModel = new TModel();
            // The key comes from GetFirstValidKey over the keys of the existing entries; a null
            // array passes an empty key list.
            objModel.RecKEY = (SourceModels ?? []).Select(itm => itm.RecKEY).ToArray().GetFirstValidKey();
            objModel.FinalizeObjInit();
            objModel.PropChanged.AddHandler(OnAssign_PropertyChanged);
            // Appended at the end, so the rows and the array stay in the same order.
            SourceModels = [.. SourceModels ?? [], objModel];
            AssignList.Add(CreateAssignVM(objModel));
        }

        protected virtual void ExeItemDelCmd(object param)
        {
            // Remove returns false for a row not in the list, and then the array is left
            // untouched.
            if (param is TAssignVM assignVM && AssignList.Remove(assignVM))
                SourceModels = SourceModels.Where(itm => !ReferenceEquals(itm, assignVM.EditObj)).ToArray();
        }
    }
}
