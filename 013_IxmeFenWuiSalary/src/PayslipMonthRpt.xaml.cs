/*
 * Code-behind for the PayslipMonthRpt control and its view model. The control only loads its XAML,
 * and the view model exposes four form commands for the view to bind, of which only FormNewCmd can
 * ever report that it may execute.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for PayslipMonthRpt.xaml
    /// </summary>
    public partial class PayslipMonthRpt : UserControl
    {
        public PayslipMonthRpt()
        {
            InitializeComponent();
        }
    }

    public class PayslipMonthRpt_VM : ViewModelPage
    {
        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        /// <summary>
        /// Each VMCommand takes an execute action first and a can-execute predicate second. The
        /// Save, Cancel and Clear predicates return false, so a control bound to those commands
        /// cannot run them.
        /// </summary>
        public PayslipMonthRpt_VM()
        {
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormSaveCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormCancelCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormClearCmd = new VMCommand(_ => { return; }, _ => { return false; });
        }
        private void ExeFormNewCmd(object? param)
        { }
        private bool CanFormNewCmd(object? param)
        { return true; }
    }
}
