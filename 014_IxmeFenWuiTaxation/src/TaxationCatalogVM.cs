/*
 * View model for the taxation catalog. After the base host initializes, it sets the module brush,
 * and it supplies one settings group holding three catalog pages.
 */
using IxmeFen.List;
using IxmeFen.WpfControls;
using IxmeFen.XamlLinks;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiTaxation
{
    public class TaxationCatalogVM : DxCatHostVM
    {
        /// <summary>The taxation module's color.</summary>
        public System.Windows.Media.Brush ModuleColor { get; private set; }

        public override bool InitVMDataSync()
        {
            bool result = base.InitVMDataSync();
            // The brush is set only when base initialization succeeds; otherwise ModuleColor stays
            // null.
            if (result)
            {
                ModuleColor = "#ff568847".ToBrush();
            }
            return result;
        }

        protected override NotifyUICollection<DxPageVM> GetPageList(DxPageVM rootPage)
        {
            NotifyUICollection<DxPageVM> pageList = new NotifyUICollection<DxPageVM>(false);
            DxPageVM pageGrp = null;

            // Each page entry pairs a text key with the link it opens, and the group joins the
            // list only after its pages are added.
            pageGrp = NewPageGrp("txt_Settings");
            pageGrp.PageItems.Add(new DxCatPageVM(this, rootPage, "txt_Companies", SharedLinks.PageSysOrgList));
            pageGrp.PageItems.Add(new DxCatPageVM(this, rootPage, "txt_Users", SharedLinks.PageSysUsrList));
            pageGrp.PageItems.Add(new DxCatPageVM(this, rootPage, "txt_Common", TaxationLinks.PageTaxSettings));
            pageList.Add(pageGrp);

            return pageList;
        }
    }
}
