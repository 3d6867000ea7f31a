/*
 * Control and view model pair in which the control implements IDxMenuBoxCtrl and adds no code
 * beyond loading its XAML. The view model holds two bindable flags, both written through
 * ViewModelPage's SetPropChanged: EditIsExpanded starts true and ShowSubPayslips starts false. It
 * also has four form commands, of which only New can execute.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for PerPayslip.xaml
    /// </summary>
    public partial class PerPayslip : UserControl, IDxMenuBoxCtrl
    {
        public PerPayslip()
        {
            InitializeComponent();
        }
    }

    public class PerPayslipVM : ViewModelPage
    {
        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public PerPayslipVM()
        {
            // Save, Cancel and Clear receive a can-execute predicate that returns false, so any
            // control bound to them reports them as unable to run.
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormSaveCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormCancelCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormClearCmd = new VMCommand(_ => { return; }, _ => { return false; });
        }
        private bool m_editIsExpanded = true;
        public bool EditIsExpanded
        {
            get { return m_editIsExpanded; }
            set { SetPropChanged(ref m_editIsExpanded, value); }
        }
        /// <summary>
        /// Defaults to false, unlike EditIsExpanded above, which defaults to true. A view bound to
        /// it starts in the false state until the setter is called.
        /// </summary>
        private bool m_showSubPayslips = false;
        public bool ShowSubPayslips
        {
            get { return m_showSubPayslips; }
            set { SetPropChanged(ref m_showSubPayslips, value); }
        }
        private void ExeFormNewCmd(object? param)
        { }
        private bool CanFormNewCmd(object? param)
        { return true; }
    }
}
