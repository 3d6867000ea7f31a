/*
 * The PerPeriod control implements IDxMenuBoxCtrl and does nothing beyond loading its XAML. Its
 * view model offers the same four form commands as the other salary pages, with only New able to
 * run, plus an EditIsExpanded flag that starts true.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for PerPeriod.xaml
    /// </summary>
    public partial class PerPeriod : UserControl, IDxMenuBoxCtrl
    {
        public PerPeriod()
        {
            InitializeComponent();
        }
    }

    public class PerPeriodVM : ViewModelPage
    {
        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public PerPeriodVM()
        {
            // The first argument is the execute action and the second the can-execute test. The
            // three lambda commands that follow answer false to that test.
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormSaveCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormCancelCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormClearCmd = new VMCommand(_ => { return; }, _ => { return false; });
        }
        /// <summary>
        /// Starts expanded, so the view's initial state is true. Changes go through SetPropChanged
        /// from the ViewModelPage base class.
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
