/*
 * Builds the navigation tree for the salary catalog host. GetPageList creates seven groups in a
 * fixed order, each made by NewPageGrp from a text key. Each group is filled with DxCatPageVM
 * entries, and every entry pairs a label with a link target from LinksSalary, SharedLinks or
 * FinanceLinks. In the row-definition, table and equipment groups, every entry shares one link and
 * passes an enum value as an extra argument. That way a single part serves several entries.
 */
using IxmeFen.XamlMvvm;
using IxmeFen.XamlLinks;
using IxmeFen.List;
using System.Runtime.CompilerServices;
using IxmeFen.Defines;
using Microsoft.VisualBasic;
using System.Text.Json;
using System.Xaml;
using System.Text.Json.Serialization;

#pragma warning disable CA1806, CS8601

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Supplies its page list to DxCatHostVM by overriding GetPageList; it has no state of its own.
    /// </summary>
    public class SalaryCatalogVM : DxCatHostVM
    {
 
        #region Methods

        /// <summary>
        /// Every DxCatPageVM receives this host and the same rootPage unchanged. A fresh collection
        /// is built on each call.
        /// </summary>
        protected override NotifyUICollection<DxPageVM> GetPageList(DxPageVM rootPage)
        {
            var		ret		    = new NotifyUICollection<DxPageVM>();
            // The null! initialiser only satisfies nullable checks; every use follows a NewPageGrp
            // assignment.
            DxPageVM pageGrp    = null!;


            /* ------------------------------------------------------------------ */
            pageGrp = this.NewPageGrp("txt_Settings");

                // Labels mix txt_ prefixed keys with fixed literal strings; the group names always
                // use txt_ keys.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Contact",			LinksSalary.PageSalAdrEdit));

                // Users is the only Settings entry whose link comes from SharedLinks rather than
                // LinksSalary.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Users",            SharedLinks.PageSysUsrList));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Departments",      LinksSalary.PageSalDptList));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Groups",           LinksSalary.PageSalGrpList));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Units",            LinksSalary.PageSalUntList));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Payment",          LinksSalary.PageSalPayList));


                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Languages",        LinksSalary.PageSalLngList));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_Common",           LinksSalary.PageSalSettings));
            // A group is added to ret only after it is filled, and the order of these Add calls is
            // the order of groups in the returned list.
            ret.Add(pageGrp);
                

            /* ------------------------------------------------------------------ */
            pageGrp = this.NewPageGrp("txt_Institution");
                // Institution entries use short fixed labels, and each has its own distinct page
                // link.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"AHV",	                LinksSalary.PageInstitutionAHV));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"FAK",	                LinksSalary.PageInstitutionFAK));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"UVG",	                LinksSalary.PageInstitutionUVG));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"UVZ",	                LinksSalary.PageInstitutionUVZ));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"KVG",	                LinksSalary.PageInstitutionKVG));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"BVG",	                LinksSalary.PageInstitutionBVG));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"QST",	                LinksSalary.PageInstitutionQST));
            ret.Add(pageGrp);
                

            /* ------------------------------------------------------------------ */
            pageGrp = this.NewPageGrp("txt_Statement");
                // Statement entries use fixed German labels, each with its own page link.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Lohnausweis",		    LinksSalary.PageStatementNLA));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Lohnstruktur",		    LinksSalary.PageStatementLSE));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Beschäftigung",		LinksSalary.PageStatementBST));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"ELM-Meldung",	        LinksSalary.PageStatementELM));
            ret.Add(pageGrp);
                

            /* ------------------------------------------------------------------ */
            pageGrp = this.NewPageGrp("txt_RowDef");
                // All eight row entries share LinksSalary.PartSalaryRow, and only the ESalRowType
                // argument tells them apart. Supporting another row type therefore needs another
                // entry here.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Einkünfte",            LinksSalary.PartSalaryRow,ESalRowType.Income));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Abzüge",               LinksSalary.PartSalaryRow,ESalRowType.Deduct));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Spesen",               LinksSalary.PartSalaryRow,ESalRowType.Expense));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Firma",                LinksSalary.PartSalaryRow,ESalRowType.Company));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Konto",                LinksSalary.PartSalaryRow,ESalRowType.Account));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Zeit",                 LinksSalary.PartSalaryRow,ESalRowType.Time));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Total",	            LinksSalary.PartSalaryRow,ESalRowType.Total));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"Summen",	            LinksSalary.PartSalaryRow,ESalRowType.Summary));
            ret.Add(pageGrp);


            /* ------------------------------------------------------------------ */
            pageGrp = this.NewPageGrp("txt_Tables");
                // Here the ESalTblType value goes both into the label position and into the extra
                // argument, so the same enum value names and selects the table.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,ESalTblType.Simple,   LinksSalary.PartSalaryTbl,ESalTblType.Simple));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,ESalTblType.Normal,   LinksSalary.PartSalaryTbl,ESalTblType.Normal));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,ESalTblType.Extended,   LinksSalary.PartSalaryTbl,ESalTblType.Extended));
            ret.Add(pageGrp);
                

            /* ------------------------------------------------------------------ */
            pageGrp = this.NewPageGrp("txt_Equipment");
                // The same pattern applies with ESalEqpType, but only Vehicle, Key and Tool1 are
                // listed.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,ESalEqpType.Vehicle,     LinksSalary.PartSalaryEqp,ESalEqpType.Vehicle));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,ESalEqpType.Key,    LinksSalary.PartSalaryEqp,ESalEqpType.Key));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,ESalEqpType.Tool1,    LinksSalary.PartSalaryEqp,ESalEqpType.Tool1));
            ret.Add(pageGrp);


            /* ------------------------------------------------------------------ */
            pageGrp = this.NewPageGrp("txt_Accounting");
                // The accounting group points at FinanceLinks pages rather than salary links.
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_AccList",	        FinanceLinks.PageFinAccList));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_CostCenters",	    FinanceLinks.PageFinCsbList));
                pageGrp.PageItems.Add(new DxCatPageVM(this,rootPage,"txt_VatList",	        FinanceLinks.PageFinVatList));
            ret.Add(pageGrp);

 
 			// The returned collection holds the seven groups in the order they were added.
 			return	ret;
        }

 
        #endregion
    }
}
