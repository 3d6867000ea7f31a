/*
 * Report host control whose view model, derived from DxRptHostVM, supplies the list of report
 * pages by overriding GetPageList. The list holds seven groups made by NewPageGrp, added in the
 * order Payslip, Payment, Declaration, Accounting, Catalog, eMailing, eArchive. Each group holds a
 * Month and a Year DxRptPageVM. Every page item receives this host and the rootPage passed in, and
 * points at LinksSalary.PageRptPayslipMonth with null as its last argument.
 */
using System.Windows.Controls;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.List;
using IxmeFen.XamlLinks;
using IxmeFen.XamlMvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for SalaryReport.xaml
    /// </summary>
    public partial class SalaryReport : UserControl
    {
        public SalaryReport()
        {
            InitializeComponent();
        }
    }

    public class SalaryReportVM : DxRptHostVM
    {
        /// <summary>
        /// Builds and returns a new collection on every call, holding 7 groups with 2 items each,
        /// 14 page items in all.
        /// </summary>
        protected override NotifyUICollection<DxPageVM> GetPageList(DxPageVM rootPage)
        {
            NotifyUICollection<DxPageVM> rs_List_Page = new NotifyUICollection<DxPageVM>(false);
            // ps_Page is reused as a cursor. Each block assigns the group NewPageGrp returns
            // before adding to it, so groups already placed in the list are not touched again.
            DxPageVM ps_Page = null;

            // Groups appear in the returned list in the order they are added here. Within each
            // group, Month comes before Year.
            ps_Page = NewPageGrp("Payslip");
            // Arguments are the host (this), the rootPage given to GetPageList, the caption, the
            // link for the page content, and null. Every Month and Year item in every group passes
            // the same link, so changing what a caption opens means editing the link on that
            // item's line.
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth, null));
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth, null));
            rs_List_Page.Add(ps_Page);

            ps_Page = NewPageGrp("Payment");
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth, null));
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth, null));
            rs_List_Page.Add(ps_Page);

            ps_Page = NewPageGrp("Declaration");
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth, null));
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth, null));
            rs_List_Page.Add(ps_Page);

            ps_Page = NewPageGrp("Accounting");
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth, null));
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth, null));
            rs_List_Page.Add(ps_Page);

            ps_Page = NewPageGrp("Catalog");
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth, null));
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth, null));
            rs_List_Page.Add(ps_Page);

            ps_Page = NewPageGrp("eMailing");
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth, null));
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth, null));
            rs_List_Page.Add(ps_Page);

            ps_Page = NewPageGrp("eArchive");
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth, null));
            ps_Page.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth, null));
            rs_List_Page.Add(ps_Page);

            return rs_List_Page;
        }
    }
}
