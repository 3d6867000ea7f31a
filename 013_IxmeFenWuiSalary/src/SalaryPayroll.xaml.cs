/*
 * Payroll control plus a DxContentVM view model that defines no year-stepping logic itself.
 * YearLessCmd and YearMoreCmd wrap the execute and can-execute handlers taken from Globals.Salary
 * when the view model is constructed.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for SalaryPayroll.xaml
    /// </summary>
    public partial class SalaryPayroll : UserControl
    {
        public SalaryPayroll()
        {
            InitializeComponent();
        }
    }

    public class SalaryPayrollVM : DxContentVM
    {
        public VMCommand YearLessCmd { get; private set; }
        public VMCommand YearMoreCmd { get; private set; }
        public SalaryPayrollVM()
        {
            // SalaryTimenoteVM wires these same Globals.Salary handlers, so editing them changes
            // both views.
            YearLessCmd = new VMCommand(Globals.Salary.ExeYearLessCmd, Globals.Salary.CanYearLessCmd);
            YearMoreCmd = new VMCommand(Globals.Salary.ExeYearMoreCmd, Globals.Salary.CanYearMoreCmd);
        }
    }
}
