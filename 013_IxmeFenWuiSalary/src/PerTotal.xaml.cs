/*
 * The PerTotal control implements IDxMenuBoxCtrl and has no code of its own beyond
 * InitializeComponent. Its view model exposes New, Save, Cancel and Clear commands, where only New
 * can execute, and an EditIsExpanded flag initialised to true.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for PerTotal.xaml
    /// </summary>
    public partial class PerTotal : UserControl, IDxMenuBoxCtrl
    {
        public PerTotal()
        {
            InitializeComponent();
        }
    }

    public class PerTotalVM : ViewModelPage
    {
        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public PerTotalVM()
        {
            // Save, Cancel and Clear get a can-execute predicate that returns false, while
            // CanFormNewCmd below always returns true.
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormSaveCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormCancelCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormClearCmd = new VMCommand(_ => { return; }, _ => { return false; });
        }
        /// <summary>
        /// Defaults to true. Writes go through ViewModelPage's SetPropChanged.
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
