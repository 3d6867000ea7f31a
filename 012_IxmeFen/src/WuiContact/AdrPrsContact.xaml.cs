/*
 * Main-data tab of the contact editor. AdrPrsContactVM wraps an AdrPrsEditVM set to the MainData
 * view and forwards initialisation, shutdown, navigation checks, the person and the save and
 * cancel commands to it. It also adds commands to create and remove a contact. Creating runs a
 * modal contact browser and records the new record's Guid in AdrPrsCreationGuid, which
 * ContactViewVM reads to select that row once it appears in the list; SetPerson clears the Guid
 * again.
 */
using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;
using IxmeFen.WuiRemoval;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// AdrPrsContact.xaml 的互動邏輯
    /// </summary>
    public partial class AdrPrsContact : UserControl, IDxMenuBoxCtrl
    {
        public AdrPrsContact()
        {
            InitializeComponent();
        }
    }

    //--------------------------------------------------------------

    public class AdrPrsContactVM : ViewModelPage
    {
        #region Properties and Constructors

        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public VMCommand FormSaveCmd => PrsEditVM.FormSaveCmd;
        public VMCommand FormCancelCmd => PrsEditVM.FormCancelCmd;

        /// <summary>
        /// Guid.Empty means no creation is pending; ExeFormNewCmd sets it and SetPerson resets it.
        /// </summary>
        public Guid AdrPrsCreationGuid { get; internal set; }
        private AdrPrsEditVM m_prsEditVM = new AdrPrsEditVM() { ContactEditView = EContactView.MainData };
        public AdrPrsContactVM()
        {
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormClearCmd = new VMCommand(ExeFormClearCmd, CanFormClearCmd);
        }

        public override bool InitVMDataSync()
        {
            // The inner editor is initialised only when the base initialisation succeeds;
            // ShutVMDataSync mirrors this for shutdown.
            bool bInit = base.InitVMDataSync();
            if (bInit == true)
            {
                PrsEditVM.InitVMDataSync();
            }
            return bInit;
        }

        public override bool ShutVMDataSync()
        {
            bool bShut = base.ShutVMDataSync();
            if (bShut == true)
            {
                PrsEditVM.ShutVMDataSync();
            }
            return bShut;
        }

        public override bool CanNavigate()
        {
            return PrsEditVM.CanNavigate();
        }

        public async Task SetPerson(AdrPrsData adrPrsData)
        {
            // Selecting any person ends the pending creation, so later list changes no longer
            // select the created row.
            AdrPrsCreationGuid = Guid.Empty;
            await PrsEditVM.SetPerson(adrPrsData);
        }

        public AdrPrsEditVM PrsEditVM
        {
            get => m_prsEditVM;
            private set => SetPropChanged(ref m_prsEditVM, value);
        }
        #endregion //Properties and Constructors

        #region FormNew

        public virtual void ExeFormNewCmd(object param)
        {
            var browserVM = new ContactBrowserVM(false, EContactView.None, true, EContactView.MainData, "Kunden");
            var retVal  = new ContactBrowser().ShowModal(new object[] { browserVM });
            // Item1 is the dialog result. Item2 may be a Guid or an AdrPrsData, and both resolve
            // to a record Guid; any other value leaves the pending Guid unchanged.
            if (retVal.Item1 == true)
            {
                switch (retVal.Item2)
                {
                    case Guid guid:
                        AdrPrsCreationGuid = guid;
                        break;                    
                    case AdrPrsData adrData:
                        AdrPrsCreationGuid = adrData.RecGUID;
                        break;
                }
            }
        }

        public virtual bool CanFormNewCmd(object param) { return true; }

        #endregion // FormNew

        #region FormClear

        public virtual void ExeFormClearCmd(object param)
        {
            var removalVM = new Removal.RemovalQueryVM<AdrPrsData>(PrsEditVM.AdrPerson);
            new RemovalBrowser().ShowModal(removalVM);
        }
        /// <summary>
        /// Removal needs a loaded person, because the removal dialog works on that record.
        /// </summary>
        public virtual bool CanFormClearCmd(object param) => PrsEditVM.AdrPerson != null;
        #endregion // FormClear

    }

} //namespace IxmeFen.WuiContact
