using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// View model for the person view of a tax year: mirrors the open task item, drives the
    /// document tab and its blink, and hands form jumps to the form view.
    /// </summary>
    public class PrsViewVM : ViewModelPage
    {
        private TaxEditVM m_taxEditVM;
        private bool m_noSimulation = true;
        private bool m_noRaiseCmd;
        private bool m_isBlinkRootBorder;
        private bool m_isBlinkDocBorder;
        private bool m_isBlinkErrBorder;
        private ETaxPrsViewTab m_viewTab;
        private ITaxTaskItem m_taxTskCurrent;

        #region Constructors

        public PrsViewVM()
        {
            FormCloseCmd = new VMCommand(ExeFormCloseCmd, CanFormCloseCmd);
            SetSimulationCmd = new VMCommand(ExeSetSimulationCmd, CanSetSimulationCmd);
            DocMissingSelCmd = new VMCommand(ExeDocMissingSelCmd, CanDocMissingSelCmd);
            DocMissingDelCmd = new VMCommand(ExeDocMissingDelCmd, CanDocMissingDelCmd);
        }

        public override bool InitVMDataSync()
        {
            return base.InitVMDataSync();
        }
        public override bool ShutVMDataSync()
        {
            bool isShut = base.ShutVMDataSync();
            if (isShut)
            {
                ShutTaxYear();
            }
            return isShut;
        }

        /// <summary>
        /// Must run before the task handlers or PrsTaxAssign are used; it replaces any earlier
        /// TaxData callbacks, so only the last initialized view model receives them.
        /// </summary>
        public void InitTaxYear(TaxEditVM taxEditVM)
        {
            m_taxEditVM = taxEditVM;

            TaxData.OnTaskItemCreate = OnTaskItemCreate;
            TaxData.OnTaskItemChanged = OnTaskItemChanged;

            // Paired with ShutTaxYear; calling InitTaxYear twice without shutting adds the handler
            // twice and marks the person dirty twice per change.
            PrsTaxAssign.PropertyChanged += OnPrsTaxAssign_PropertyChanged;
        }
        public void ShutTaxYear()
        {
            PrsTaxAssign.PropertyChanged -= OnPrsTaxAssign_PropertyChanged;
        }

        /// <summary>
        /// Any change on the assignment marks the person data dirty so it gets stored with the
        /// return.
        /// </summary>
        void OnPrsTaxAssign_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TaxData?.SetPersonDirty();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the TaxData.
        /// </summary>
        public TaxData TaxData => m_taxEditVM?.TaxData;

        /// <summary>
        /// Gets the FrmViewVM.
        /// </summary>
        public FrmViewVM FrmViewVM => m_taxEditVM?.FrmViewVM;

        /// <summary>
        /// Gets the ExpViewVM.
        /// </summary>
        public ExpViewVM ExpViewVM => m_taxEditVM?.ExpViewVM;

        /// <summary>
        /// Gets the TaxPrsData.
        /// </summary>
        public TaxPrsData TaxPrsData => m_taxEditVM?.TaxPrsData;

        /// <summary>
        /// Gets the PrsTaxAssign.
        /// </summary>
        public PrsTaxAssign PrsTaxAssign => TaxData?.PrsTaxAssign;

        /// <summary>
        /// Gets a value indicating whether the FrmView shall be visible.
        /// </summary>
        public bool IsFrmDisplay => TaxData?.IsFrmDisplay ?? true;

        /// <summary>
        /// Gets a value indicating whether the PdfView shall be visible.
        /// </summary>
        public bool IsPdfDisplay => TaxData?.IsPdfDisplay ?? false;

        /// <summary>
        /// Gets a value indicating whether Root border shall blink.
        /// </summary>
        public bool IsBlinkRootBorder
        {
            get => m_isBlinkRootBorder;
            set => SetPropChanged(ref m_isBlinkRootBorder, value);
        }
        /// <summary>
        /// Gets a value indicating whether Doc border shall blink.
        /// </summary>
        public bool IsBlinkDocBorder
        {
            get => m_isBlinkDocBorder;
            set => SetPropChanged(ref m_isBlinkDocBorder, value);
        }
        /// <summary>
        /// Gets a value indicating whether Error border shall blink.
        /// </summary>
        public bool IsBlinkErrBorder
        {
            get => m_isBlinkErrBorder;
            set => SetPropChanged(ref m_isBlinkErrBorder, value);
        }

        /// <summary>
        /// Gets a value indicating whether Simulation is possible.
        /// </summary>
        public bool NoSimulation
        {
            get => m_noSimulation;
            // The callback runs only when the value actually changes, so simulation is switched on
            // once, when this flips from true to false.
            private set => SetPropChanged(ref m_noSimulation, value, () => TaxData.IsSimulation = true);
        }
        /// <summary>
        /// Gets a value indicating which ViewTab shall selected.
        /// </summary>
        public ETaxPrsViewTab ViewTab
        {
            get => m_viewTab;
            set => SetPropChanged(ref m_viewTab, value);
        }
        /// <summary>
        /// Gets the current TaxTaskItem.
        /// </summary>
        public ITaxTaskItem TaxTskCurrent
        {
            get => m_taxTskCurrent;
            set => SetPropChanged(ref m_taxTskCurrent, value, () => OnTaxTskCurrentChanged(value));
        }
        /// <summary>
        /// Skipped while m_noRaiseCmd is set, so a selection pushed from the model does not jump
        /// the form back to the cell it came from.
        /// </summary>
        private void OnTaxTskCurrentChanged(ITaxTaskItem taxTaskItem)
        {
            if (!m_noRaiseCmd)
            {
                if (taxTaskItem is ITxJump taxItemJump)
                    FrmViewVM.ExeTaxFormJumpCmd(taxItemJump).FireForget();
            }
        }

        #endregion
        #region TaskItem Handler

        /// <summary>
        /// Shows the task item dialog; returns null when it is cancelled, otherwise the new item
        /// marked as created.
        /// </summary>
        ITaxTaskItem OnTaskItemCreate(ITaxCell taxCell, DependencyObject hostControl)
        {
            TaxTaskItem taxTaskItem = new TaxTaskItem(taxCell);
            if (new TaxTaskItemBrowser().ShowModal(taxTaskItem).Item1)
            {
                taxTaskItem.IsCreated = true;
                // Only the first created item turns the info toggle on; focus is restored after
                // the UI settles so the dialog does not leave the cell without focus.
                if (!m_taxEditVM.IsInfoToggle && hostControl != null)
                {
                    var curScope = FocusManager.GetFocusScope(hostControl);
                    var curFocus = FocusManager.GetFocusedElement(hostControl);
                    m_taxEditVM.IsInfoToggle = true;

                    Dispatcher.InvokeForgetOnContextIdle(() =>
                    {
                        FocusManager.SetFocusedElement(curScope, curFocus);
                        taxCell.RequestCellFocus();
                    });
                }
                return taxTaskItem;
            }
            return null;
        }
        void OnTaskItemChanged(ITaxTaskItem taskItem, int count, bool docBlink)
        {
            // Compared before the assignment, since afterwards the two are always equal.
            bool raiseMerge = (TaxTskCurrent != taskItem);
            m_noRaiseCmd = true;

            TaxTskCurrent = taskItem;

            m_noRaiseCmd = false;
            // A count of -1 or less means the task count is left unchanged.
            if (count > -1)
                PrsTaxAssign.fldTSK_COUNT = count;
            if (raiseMerge)
                m_taxEditVM.DocViewVM.DocMergeFieldVM.RaiseHasChanged();

            if (docBlink && ViewTab != ETaxPrsViewTab.Documents)
            {
                // Setting true then false in a row raises two change notifications, which is what
                // triggers the blink; the tab switch happens first so the blink is seen on the
                // documents tab.
                ViewTab = ETaxPrsViewTab.Documents;
                IsBlinkDocBorder = true;
                IsBlinkDocBorder = false;
            }
        }

        #endregion

        #region Execute Commands

        /// <summary>
        /// Gets a Command for Form Close.
        /// </summary>
        public VMCommand FormCloseCmd { get; private set; }
        void ExeFormCloseCmd(object param)
        {
            m_taxEditVM.CloseTaxYear();
        }
        /// <summary>
        /// Determines whether the Form Close command can be executed.
        /// </summary>
        public bool CanFormCloseCmd(object param)
        {
            return TaxData?.IsReady ?? false;
        }

        /// <summary>
        /// Gets a Command for Set Simulation.
        /// </summary>
        public VMCommand SetSimulationCmd { get; private set; }
        void ExeSetSimulationCmd(object param)
        {
            NoSimulation = false;
        }
        /// <summary>
        /// Determines whether the Set Simulation command can be executed.
        /// </summary>
        public bool CanSetSimulationCmd(object param)
        {
            return NoSimulation;
        }
        /// <summary>
        /// Gets a Command for DocMissingSel.
        /// </summary>
        public VMCommand DocMissingSelCmd { get; private set; }
        void ExeDocMissingSelCmd(object param)
        {
            // Re-sends the current item so the form jumps to it again even though the selection
            // did not change.
            OnTaxTskCurrentChanged(TaxTskCurrent);
        }
        /// <summary>
        /// Determines whether the DocMissingSel command can be executed.
        /// </summary>
        public bool CanDocMissingSelCmd(object param)
        {
            return !TaxData.IsSimulation && TaxTskCurrent != null;
        }
        /// <summary>
        /// Gets a Command for DocMissingDel.
        /// </summary>
        public VMCommand DocMissingDelCmd { get; private set; }
        void ExeDocMissingDelCmd(object param)
        {
            if (TaxTskCurrent != null)
            {
                // Items bound to a cell are removed by toggling the cell, others straight from the
                // tax data.
                if (TaxTskCurrent.GetCellResult() is ITaxCell taxCell)
                    taxCell.ToggleTaskItem(null);
                else
                    TaxData.RemoveTaskItem(TaxTskCurrent);
            }
        }
        /// <summary>
        /// Determines whether the DocMissingDel command can be executed.
        /// </summary>
        public bool CanDocMissingDelCmd(object param)
        {
            return !TaxData.IsSimulation && TaxTskCurrent != null;
        }

        #endregion
    }
}
