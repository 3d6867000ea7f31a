/*
 * Supplies the page tree for the contact catalog. ContactCatalogVM derives from DxCatHostVM and
 * overrides GetPageList to return one Settings group holding four pages, each bound to a page
 * constant from SharedLinks or ContactLinks.
 */
using System.Windows;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.XamlMvvm;
using IxmeFen.XamlLinks;
using IxmeFen.XamlControls;
using IxmeFen.WuiSystem;

namespace IxmeFen.WuiContact
{
    public class ContactCatalogVM : DxCatHostVM
    {
        #region Construction
        
        // ContactCatalogVM
        public ContactCatalogVM() : base()
        {
        }
        
        #endregion

        #region Construction

        // GetPageList
        protected override NotifyUICollection<DxPageVM> GetPageList(DxPageVM rootPage)
        {
            // Each call builds a fresh list, so nothing carries over between calls. Every page
            // receives this host and the rootPage passed in, and the pages are added in a fixed
            // order: companies, users, project filter, common.
            NotifyUICollection<DxPageVM> pageList = new(false);
            DxPageVM pageRoot = null!;

            // There is a single Settings group containing Companies, Users, Project Filter and Common pages.
            pageRoot = NewPageGrp("txt_Settings");
            pageRoot.PageItems.Add(new DxCatPageVM(this, rootPage, "txt_Companies", SharedLinks.PageSysOrgList, null));
            pageRoot.PageItems.Add(new DxCatPageVM(this, rootPage, "txt_Users", SharedLinks.PageSysUsrList, null));
            pageRoot.PageItems.Add(new DxCatPageVM(this, rootPage, "txt_PrjFilter", ContactLinks.PagePrjFltList, null));
            pageRoot.PageItems.Add(new DxCatPageVM(this, rootPage, "txt_Common", ContactLinks.PageAdrSettings, null));
            pageList.Add(pageRoot);

            return pageList;
        }
        
        #endregion
    }
}
