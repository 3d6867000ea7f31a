using System.ComponentModel;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.XamlControls;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// A page of a person's editor: the person (AdrPerson), the values the page shows of it
    /// (ApplyPerson, the choices of ApplyChoices), and its save and cancel commands, which write
    /// (PersistChanges) or put back (RevertChanges) what the page edits.
    /// </summary>
    public abstract class ViewModelPrsBaseEdit : ViewModelPage
    {
        private AdrPrsData m_adrPerson;

        protected ViewModelPrsBaseEdit()
        {
            IsVMAsyncInit = true;
            FormSaveCmd = new VMCommand(ExeFormSaveCmd, CanFormSaveCmd);
            FormCancelCmd = new VMCommand(ExeFormCancelCmd, CanFormCancelCmd);
        }

        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }

        public AdrPrsData AdrPerson
        {
            get { return m_adrPerson; }
            private set { SetPropChanged(ref m_adrPerson, value); }
        }

        /// <summary>The page's values are edited (here: the person's).</summary>
        public virtual bool IsDirty => AdrPerson?.IsDirty == true;
        /// <summary>The page holds values to save: changed and without an error.</summary>
        public virtual bool IsChanged => AdrPerson?.IsChanged == true && !AdrPerson.IsError;

        /// <summary>Takes the person; its changes refresh the commands.</summary>
        protected virtual void SetPersonData(AdrPrsData adrPrsData)
        {
            AdrPerson?.PropChanged.DelHandler(OnEditObj_PropertyChanged);
            AdrPerson = adrPrsData;
            AdrPerson?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
        }

        /// <summary>Shows the person's values on the page.</summary>
        protected virtual Task ApplyPerson()
        {
            return Task.CompletedTask;
        }

        /// <summary>Fills the page's choice lists (objList: the list that changed; null: all).</summary>
        protected virtual void ApplyChoices(IObjList objList = null)
        {
        }

        protected virtual void RevertChanges()
        {
            AdrPerson?.RevertChanges();
        }

        protected virtual void PersistChanges()
        {
            if (!IsChanged)
                return;
            AdrPerson.IsDirty = false;
            AdrPerson.InvalidateBags();
            EntityRequest.Compose().AddEntityWrite(AdrPerson, false).InvokeForget();
        }

        /// <summary>An edit may change whether the page can be saved or cancelled.</summary>
        protected virtual void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FormSaveCmd?.FireCanExecuteChanged();
            FormCancelCmd?.FireCanExecuteChanged();
        }

        /// <summary>Pending edits are saved or put back, as the user answers.</summary>
        public override bool CanNavigate()
        {
            if (IsDirty)
            {
                if (IsChanged && DxDialog.AskConfirmation("txt_AskSaveChanges"))
                    PersistChanges();
                else
                    RevertChanges();
            }
            return true;
        }

        protected virtual void ExeFormSaveCmd(object param) => PersistChanges();
        protected virtual bool CanFormSaveCmd(object param) => IsChanged;
        protected virtual void ExeFormCancelCmd(object param) => RevertChanges();
        protected virtual bool CanFormCancelCmd(object param) => IsDirty;
    }
}
