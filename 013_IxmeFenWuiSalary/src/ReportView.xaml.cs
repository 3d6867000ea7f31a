/*
 * Report viewer control whose view model derives from DxContentVM. Its single command,
 * RptCloseCmd, closes the module by calling CloseModule(false).
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : UserControl
    {
        public ReportView()
        {
            InitializeComponent();
        }
    }

    public class ReportViewVM : DxContentVM
    {
        public VMCommand RptCloseCmd { get; private set; }
        public ReportViewVM()
        {
            RptCloseCmd = new VMCommand(ExeRptCloseCmd, CanRptCloseCmd);
        }
        /// <summary>
        /// Both data-sync overrides only return the base result, so their behaviour is exactly that
        /// of DxContentVM.
        /// </summary>
        public override bool InitVMDataSync()
        {
            return base.InitVMDataSync();
        }
        public override bool ShutVMDataSync()
        {
            return base.ShutVMDataSync();
        }
        /// <summary>
        /// Because the constructor builds RptCloseCmd from this virtual method, a derived view
        /// model's override is the one the command calls. The same holds for CanRptCloseCmd.
        /// </summary>
        public virtual void ExeRptCloseCmd(object? param)
        {
            CloseModule(false);
        }
        public virtual bool CanRptCloseCmd(object? param)
        {
            return true;
        }
    }
}
