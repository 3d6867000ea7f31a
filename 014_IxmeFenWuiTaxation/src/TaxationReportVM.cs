/*
 * Report host view model that lists two page groups, Declarations and Due Dates, each with a Month
 * entry and a Year entry.
 */
using IxmeFen.List;
using IxmeFen.WpfControls;
using IxmeFen.XamlLinks;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiTaxation
{
    public class TaxationReportVM : DxRptHostVM
    {
        protected override NotifyUICollection<DxPageVM> GetPageList(DxPageVM rootPage)
        {
            NotifyUICollection<DxPageVM> pageList = new NotifyUICollection<DxPageVM>(false);
            DxPageVM pageGrp = null;
            // All four entries use LinksSalary.PageRptPayslipMonth as their link, so they differ
            // only in group and title. Each group is filled before it is added to the list.
            pageGrp = NewPageGrp("Declarations");
            pageGrp.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth));
            pageGrp.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth));
            pageList.Add(pageGrp);
            pageGrp = NewPageGrp("Due Dates");
            pageGrp.PageItems.Add(new DxRptPageVM(this, rootPage, "Month", LinksSalary.PageRptPayslipMonth));
            pageGrp.PageItems.Add(new DxRptPageVM(this, rootPage, "Year", LinksSalary.PageRptPayslipMonth));
            pageList.Add(pageGrp);
            return pageList;
        }
    }
}
