/*
 * A WPF user control whose code-behind only loads its XAML, paired with a view model for the view
 * to bind. The view model offers New, Save, Cancel and Clear commands and an EditIsExpanded flag.
 * Only the New command reports that it can execute.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for PerPayment.xaml
    /// </summary>
    public partial class PerPayment : UserControl
    {
        public PerPayment()
        {
            InitializeComponent();
        }
    }

    public class PerPaymentVM : ViewModelPage
    {
        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public PerPaymentVM()
        {
            // New is wired to the private pair below, whose predicate always answers true. Save,
            // Cancel and Clear get predicates that answer false.
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormSaveCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormCancelCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormClearCmd = new VMCommand(_ => { return; }, _ => { return false; });
        }
        /// <summary>
        /// Backing field for EditIsExpanded, which starts true. The setter writes it through
        /// ViewModelPage's SetPropChanged rather than assigning it directly.
        /// </summary>
        private bool m_editIsExpanded = true;
        public bool EditIsExpanded
        {
            get { return m_editIsExpanded; }
            set { SetPropChanged(ref m_editIsExpanded, value); }
        }
        private void ExeFormNewCmd(object? param)
        { }
        private bool CanFormNewCmd(object? param)
        { return true; }
    }
}
