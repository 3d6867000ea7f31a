/*
 * Edits a person address record and an optional spouse record, and gives a view save and cancel
 * commands for them. SetPerson swaps both records and moves the property-changed handler from the
 * old objects to the new ones, so every edit re-evaluates whether the commands are enabled.
 * IsDirty drives cancel and the navigation prompt. IsChanged also requires each record that is
 * present to be changed and error-free before save is enabled. PersistChanges clears the dirty
 * flags and builds an entity request of writes and relation updates, which save and navigation
 * hand to InvokeForget.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;

using IxmeFen.Messaging;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.Mvvm;
using IxmeFen.Model;

namespace IxmeFen.WuiContact
{
    public class AdrPrsDetailVM : ViewModelPage
    {
        private AdrPrsData m_adrPerson;
        private AdrPrsData m_adrSpouse;

        /// <summary>
        /// property changed command for prop 'FormSaveCmd'
        /// </summary>
        public VMCommand FormSaveCmd { get; private set; }
        /// <summary>
        /// property changed command for prop 'FormCancelCmd'
        /// </summary>
        public VMCommand FormCancelCmd { get; private set; }
        public AdrPrsDetailVM()
        {
            FormSaveCmd = new VMCommand(ExeFormSaveCmd, CanFormSaveCmd);
            FormCancelCmd = new VMCommand(ExeFormCancelCmd, CanFormCancelCmd);
        }

        /// <summary>
        /// True only when the base data is ready and at least one present record is dirty; a null
        /// record counts as clean.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return IsVMDataReady
                    && ((AdrPerson?.IsDirty ?? false)
                        || (AdrSpouse?.IsDirty ?? false));
            }
        }
        public bool IsChanged
        {
            get
            {
                bool res = IsVMDataReady;
                if (res)
                {
                    // Since && binds tighter than ||, a missing record passes, but a present one
                    // must be both changed and error-free; e.g. a valid edited person with an
                    // unchanged spouse still disables save.
                    bool personOk = AdrPerson == null || AdrPerson.IsChanged && !AdrPerson.IsError;
                    bool spouseOk = AdrSpouse == null || AdrSpouse.IsChanged && !AdrSpouse.IsError;
                    res &= personOk;
                    res &= spouseOk;
                    // Passing the checks is not enough: some record must also be dirty.
                    res = res && ((AdrPerson?.IsDirty ?? false)
                        || (AdrSpouse?.IsDirty ?? false));
                }
                return res;
            }
        }

        public AdrPrsData AdrPerson
        {
            get => m_adrPerson;
            protected set => SetPropChanged(ref m_adrPerson, value);
        }
        public AdrPrsData AdrSpouse
        {
            get => m_adrSpouse;
            protected set => SetPropChanged(ref m_adrSpouse, value);
        }

        /// <summary>
        /// The records are detached only when the base shutdown reports success.
        /// </summary>
        public override bool ShutVMDataSync()
        {
            bool res = base.ShutVMDataSync();
            if (res)
            {
                SetPersonData(null, null);
            }
            return res;
        }
        /// <summary>
        /// Never blocks navigation; when there are dirty edits, the confirmation chooses between
        /// starting a save and reverting.
        /// </summary>
        public override bool CanNavigate()
        {
            if (IsDirty)
            {
                if (DxDialog.AskConfirmation("txt_AskSaveChanges"))
                {
                    PersistChanges().InvokeForget();
                }
                else
                {
                    RevertChanges();
                }
            }

            return true;
        }

        /// <summary>
        /// Sender and arguments are ignored, so ApplyPerson can call this with nulls just to
        /// refresh the commands' enabled state.
        /// </summary>
        protected void OnEditObj_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            FormCancelCmd?.FireCanExecuteChanged();
            FormSaveCmd?.FireCanExecuteChanged();
        }
        protected virtual void ExeFormSaveCmd(object param)
        {            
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

        public async Task SetPerson(AdrPrsData adrPerson, AdrPrsData adrSpouse)
        {
            SetPersonData(adrPerson, adrSpouse);
            // If the data isn't ready yet, the records are attached but ApplyPerson is skipped.
            if (IsVMDataReady)
            {
                await ApplyPerson();             
            }
        }
        protected Task ApplyPerson()
        {
            ApplyAssigns(false);
            // Only the person's dirty flag is reset here, so the newly loaded person doesn't count
            // as an edit.
            if (AdrPerson != null)
            {
                AdrPerson.IsDirty = false;
            }
            OnEditObj_PropertyChanged(null, null);
            return Task.CompletedTask;
        } 
        private void ApplyAssigns(bool revertChanges)
        {
            
        } 
        /// <summary>
        /// Detaches the handler from the old records before replacing them, so they stop notifying
        /// this VM; passing nulls only detaches.
        /// </summary>
        private void SetPersonData(AdrPrsData adrPerson,
            AdrPrsData adrSpouse)
        {
            AdrPerson?.PropChanged.DelHandler((OnEditObj_PropertyChanged));
            AdrSpouse?.PropChanged.DelHandler((OnEditObj_PropertyChanged));

            AdrPerson = adrPerson;
            AdrSpouse = adrSpouse;

            AdrPerson?.PropChanged.AddHandler((OnEditObj_PropertyChanged));
            AdrSpouse?.PropChanged.AddHandler((OnEditObj_PropertyChanged));
        } 
        protected void RevertChanges()
        {
            AdrPerson?.RevertChanges();  
            AdrSpouse?.RevertChanges();
        }

        protected IEntityRequest PersistChanges()
        {
            // Assumes a person is set, since AdrPerson is dereferenced here and below without a
            // null check.
            bool oMainLnk = AdrPerson.LinkItemHasChanged();

            // The change flags are read before the dirty flags are cleared and the bags
            // invalidated.
            bool oMainChg = AdrPerson?.IsChanged ?? false;
            bool oSpouseChg = AdrSpouse?.IsChanged ?? false;

            AdrPerson.IsDirty = false;
            AdrPerson.InvalidateBags();

            if (AdrSpouse != null)
            {
                AdrSpouse.IsDirty = false;
                AdrSpouse.InvalidateBags();
            }

            // Only changed records are written, and relations are updated only when the person's
            // link items changed; e.g. if only the spouse changed, the request holds one write.
            IEntityRequest rqp = EntityRequest.Compose();
            if (oMainChg)
            {
                rqp.AddEntityWrite(AdrPerson, false);
            }
            if (oSpouseChg)
            {
                rqp.AddEntityWrite(AdrSpouse, false);
            }
            if (oMainLnk)
            {
                rqp.AddAdrRelations(AdrPerson.RecGUID, AdrPerson.vrtLNKITEMS,
                    AdrPerson.vrtLNKTYPES);
            }
            // The request is only built here; callers pass it to InvokeForget.
            return rqp;     
        }
     }
}
