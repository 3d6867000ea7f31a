/*
 * View model for a tax person's contact page that wraps an AdrPrsEditVM set to the PersonTax
 * contact view and hands most work to it. Init and shutdown run the base logic first and call the
 * inner editor only when that succeeds, and navigation permission comes entirely from the editor.
 * SetPerson loads an address person into the editor and then stores the tax person. Save and
 * cancel are the editor's own commands. New and clear open modal dialogs, and the new wizard
 * records the Guid of the chosen or created contact in AdrPrsCreationGuid.
 */
using System.Threading.Tasks;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.WpfFunc;
using IxmeFen.WuiContact;
using IxmeFen.Removal;
using IxmeFen.WuiRemoval;
using System;
using IxmeFen.XamlControls;
using IxmeFen.Defines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxPrsContact.xaml
    /// </summary>
    public class TaxPrsContactVM : ViewModelPage
    {
        #region EditHeaderVM implementation

        private TaxPrsData m_taxPerson;

        #region Constructor

        public TaxPrsContactVM()
        {
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormClearCmd = new VMCommand(ExeFormClearCmd, CanFormClearCmd);
        }
        public override bool InitVMDataSync()
        {
            bool isInit = base.InitVMDataSync();
            if (isInit)
                PrsEditVM.InitVMDataSync();
            return isInit;
        }
        public override bool ShutVMDataSync()
        {
            bool isShut = base.ShutVMDataSync();
            if (isShut)
                PrsEditVM.ShutVMDataSync();
            return isShut;
        }
        public override bool CanNavigate()
        {
            return PrsEditVM.CanNavigate();
        }

        public async Task SetPerson(AdrPrsData adrPrsData, TaxPrsData taxPrsData)
        {
            // Reset before the awaited load so that a Guid left by an earlier wizard run is not
            // kept for the new person.
            AdrPrsCreationGuid = Guid.Empty;
            await PrsEditVM.SetPerson(adrPrsData);
            // Set only after the editor has finished loading, so the TaxPerson change notification
            // arrives once the editor already holds the new address person.
            TaxPerson = taxPrsData;
        }

        #endregion
        #region EditHeader Properties

        private AdrPrsEditVM m_prsEditVM = new AdrPrsEditVM() { ContactEditView = EContactView.PersonTax };

        public AdrPrsEditVM PrsEditVM
        {
            get => m_prsEditVM;
            private set => SetPropChanged(ref m_prsEditVM, value);
        }
        public VMCommand FormSaveCmd => PrsEditVM.FormSaveCmd;
        public VMCommand FormCancelCmd => PrsEditVM.FormCancelCmd;

        public TaxPrsData TaxPerson
        {
            get => m_taxPerson;
            protected set => SetPropChanged(ref m_taxPerson, value);
        }

        #endregion
        #endregion
        #region VMCommand implementation

        #region New command

        public VMCommand FormNewCmd { get; private set; }
        public void ExeFormNewCmd(object param)
        {
            TaxContactWizardVM vmWizard = new TaxContactWizardVM();
            vmWizard.CurrentAdrRow = PrsEditVM.AdrPerson;
            // Matches the modal result tuple: it continues only when the first element is true,
            // binds the second element, and ignores the third.
            if (((DxChildWnd)new TaxContactWizard()).ShowModal(vmWizard) is (true, var rfObj, _))
            {
                // A Guid result is used as is, an AdrPrsData result gives its RecGUID, and any
                // other object leaves AdrPrsCreationGuid unchanged.
                if (rfObj is Guid vhGuid)
                    AdrPrsCreationGuid = vhGuid;
                else if (rfObj is AdrPrsData adrPrsData)
                    AdrPrsCreationGuid = adrPrsData.RecGUID;
            }
        }
        public bool CanFormNewCmd(object param)
        {
            return true;
        }
        public Guid AdrPrsCreationGuid { get; internal set; }

        #endregion
        #region Clear command

        public VMCommand FormClearCmd { get; private set; }

        public void ExeFormClearCmd(object param)
        {
            RemovalQueryVM<TaxPrsData> RemovalVM = new RemovalQueryVM<TaxPrsData>(TaxPerson);
            ((DxChildWnd)new RemovalBrowser()).ShowModal(RemovalVM);
        }
        public bool CanFormClearCmd(object param)
        {
            // Clearing needs a tax person because that object is passed to the removal query.
            return TaxPerson != null;
        }

        #endregion
        #endregion
    }
}
