/*
 * Composite editor for one contact. ContactEditVM owns five tab view models, starts and stops them
 * with itself, and allows navigation only when every tab allows it. SetPerson stores the person,
 * its spouse and the full person list. When the editor's data is ready, it passes these to each
 * tab, and each tab takes only the parts it uses.
 */
using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiContact
{    
    /// <summary>
    /// ContactEdit.xaml 的互動邏輯
    /// </summary>
    public partial class ContactEdit : UserControl
    {
        public ContactEdit()
        {
            InitializeComponent();
        }
    }

    public class ContactEditVM : ViewModelPage
    {
        #region Members and Constructors

        public AdrPrsContactVM PrsContactVM { get; } = new AdrPrsContactVM();
        public AdrPrsDetailVM PrsDetailVM { get; } = new AdrPrsDetailVM();
        public AdrPrsRelationVM PrsRelationVM { get; } = new AdrPrsRelationVM();
        public AdrPrjDebitVM PrjDebitVM { get; } = new AdrPrjDebitVM();
        public AdrPrjCreditVM PrjCreditVM { get; } = new AdrPrjCreditVM();

        public AdrPrsData AdrPrsData { get; private set; }
        public AdrPrsData AdrSpouse { get; private set; }
        public IObjList AdrPrsList { get; private set; }

        #endregion //Members and Constructors

        #region Functions

        /// <summary>
        /// The tabs' view models are set up and shut down with the editor; nothing else starts
        /// them, and a tab that is not set up only stores the person it is given.
        /// </summary>
        public override bool InitVMDataSync()
        {
            bool bInit = base.InitVMDataSync();
            if (bInit == true)
            {
                foreach (var tabVM in TabViewModels)
                    tabVM.InitVMData(false);
            }
            return bInit;
        }

        public override bool ShutVMDataSync()
        {
            bool bShut = base.ShutVMDataSync();
            if (bShut == true)
            {
                foreach (var tabVM in TabViewModels)
                    tabVM.ShutVMData(false);
            }
            return bShut;
        }

        /// <summary>
        /// A new array is built on each access, listing the tabs in the order they are initialised
        /// and shut down.
        /// </summary>
        private ViewModelPage[] TabViewModels => [PrsContactVM, PrsDetailVM, PrsRelationVM, PrjDebitVM, PrjCreditVM];

        public override bool CanNavigate()
        {
            bool bCan = true;
            // With no person loaded, navigation is always allowed. Otherwise the && chain stops at
            // the first tab that returns false, so later tabs are not asked.
            if (AdrPrsData != null)
            {
                bCan = bCan && PrsContactVM.CanNavigate();
                bCan = bCan && PrsDetailVM.CanNavigate();
                bCan = bCan && PrsRelationVM.CanNavigate();
                bCan = bCan && PrjDebitVM.CanNavigate();
                bCan = bCan && PrjCreditVM.CanNavigate();
            }
            return bCan;
        }

        public async Task SetPerson(AdrPrsData adrPrsData, AdrPrsData adrSpouse, IObjList adrPrsList)
        {
            AdrPrsData  = adrPrsData;
            AdrSpouse   = adrSpouse;
            AdrPrsList  = adrPrsList;
            // Before the editor's data is ready the values are only stored, and the tabs keep
            // their previous person until UpdateViewModels runs.
            if (IsVMDataReady)
                await UpdateViewModels();
        }

        internal Task UpdateViewModels()
        {
            // All five SetPerson calls start when the arguments are evaluated, before
            // TaskList.Until receives their tasks. The detail tab also gets the spouse, and the
            // relation tab gets the person list.
            return TaskList.Until(
                PrsContactVM.SetPerson(AdrPrsData),
                PrsDetailVM.SetPerson(AdrPrsData, AdrSpouse),
                PrsRelationVM.SetPerson(AdrPrsData, AdrPrsList),
                PrjDebitVM.SetPerson(AdrPrsData),
                PrjCreditVM.SetPerson(AdrPrsData)
                );
        }

        #endregion //Functions
    } // class ContactEditVM
    
} //namespace IxmeFen.WuiContact
