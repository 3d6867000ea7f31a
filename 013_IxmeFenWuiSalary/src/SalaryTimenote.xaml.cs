/*
 * Timenote control and its DxContentVM view model. The view model exposes YearLessCmd and
 * YearMoreCmd, built from the execute and can-execute handlers on Globals.Salary, the same ones
 * SalaryPayrollVM uses.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for SalaryTimenote.xaml
    /// </summary>
    public partial class SalaryTimenote : UserControl
    {
        public SalaryTimenote()
        {
            InitializeComponent();
        }
    }

    public class SalaryTimenoteVM : DxContentVM
    {
        public VMCommand YearLessCmd { get; private set; }
        public VMCommand YearMoreCmd { get; private set; }
        public SalaryTimenoteVM()
        {
            // The handlers are read from Globals.Salary when this constructor runs, and each
            // command keeps the delegate created at that point.
            YearLessCmd = new VMCommand(Globals.Salary.ExeYearLessCmd, Globals.Salary.CanYearLessCmd);
            YearMoreCmd = new VMCommand(Globals.Salary.ExeYearMoreCmd, Globals.Salary.CanYearMoreCmd);
        }
    }
}
