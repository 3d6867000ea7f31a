/*
 * A plain UserControl that only loads its XAML, with a view model carrying four form commands and
 * an EditIsExpanded flag. New is the only command whose can-execute test returns true. The flag
 * defaults to true and is set through the base-class helper SetPropChanged.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for PerSalRowType.xaml
    /// </summary>
    public partial class PerSalRowType : UserControl
    {
        public PerSalRowType()
        {
            InitializeComponent();
        }
    }

    public class PerSalRowTypeVM : ViewModelPage
    {
        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public PerSalRowTypeVM()
        {
            // New uses the two private methods at the end of the class. Save, Cancel and Clear are
            // built from inline lambdas whose predicate answers false.
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormSaveCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormCancelCmd = new VMCommand(_ => { return; }, _ => { return false; });
            FormClearCmd = new VMCommand(_ => { return; }, _ => { return false; });
        }
        /// <summary>
        /// Initial value true. The property setter routes every write through SetPropChanged
        /// instead of touching this field directly.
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
