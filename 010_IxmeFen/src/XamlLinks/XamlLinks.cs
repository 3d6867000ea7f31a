namespace IxmeFen.XamlLinks
{
    /// <summary>
    /// The modules' first pages. Links are pack URIs relative to the application, as
    /// Application.LoadComponent takes them. The shell opens each module's tab with its first page
    /// under this key, and LaunchMainPage adds a page to the tab of the module named here.
    /// </summary>
    public static class LinksRoot
    {
        public const string Contact = ContactLinks.Component + "/src/WuiContact/ContactView.xaml";
        public const string Salary = "/IxmeFen.WuiSalary;component/src/EmployeeView.xaml";
        public const string Taxation = TaxationLinks.Component + "/014/TaxationView.xaml";
    }

    /// <summary>Pages of the contact/system module (012) that several modules' catalogs show.</summary>
    public static class SharedLinks
    {
        public const string PageSysOrgList = ContactLinks.Component + "/src/WuiSystem/SysOrgList.xaml";
        public const string PageSysUsrList = ContactLinks.Component + "/src/WuiSystem/SysUsrList.xaml";
    }

    /// <summary>Pages of the contact module (assembly IxmeFen.WuiContact).</summary>
    public static class ContactLinks
    {
        public const string Component = "/IxmeFen.WuiContact;component";
        public const string PageAdrSettings = Component + "/src/WuiContact/AdrSettings.xaml";
        public const string PagePrjFltList = Component + "/src/WuiContact/PrjFltList.xaml";
    }

    /// <summary>Pages of the salary module (assembly IxmeFen.WuiSalary): its catalog's and reports' pages, and the messaging page.</summary>
    public static class LinksSalary
    {
        public const string Component = "/IxmeFen.WuiSalary;component/src/";
        public const string PageSalAdrEdit = Component + "saladredit.xaml";
        public const string PageSalDptList = Component + "saldptlist.xaml";
        public const string PageSalGrpList = Component + "salgrplist.xaml";
        public const string PageSalUntList = Component + "SalUntList.xaml";
        public const string PageSalPayList = Component + "SalPayList.xaml";
        public const string PageSalLngList = Component + "sallnglist.xaml";
        public const string PageSalSettings = Component + "SalSettings.xaml";
        public const string PageInstitutionAHV = Component + "SalAhvList.xaml";
        public const string PageInstitutionFAK = Component + "SalFakList.xaml";
        public const string PageInstitutionUVG = Component + "SalUvgList.xaml";
        public const string PageInstitutionUVZ = Component + "SalUvzList.xaml";
        public const string PageInstitutionKVG = Component + "SalKvgList.xaml";
        public const string PageInstitutionBVG = Component + "SalBvgList.xaml";
        public const string PageInstitutionQST = Component + "SalQstList.xaml";
        public const string PageStatementNLA = Component + "SalNlaList.xaml";
        public const string PageStatementLSE = Component + "SalLseList.xaml";
        public const string PageStatementBST = Component + "SalBstList.xaml";
        public const string PageStatementELM = Component + "SalElmList.xaml";
        public const string PartSalaryRow = Component + "SalRowList.xaml";
        public const string PartSalaryTbl = Component + "SalTblList.xaml";
        public const string PartSalaryEqp = Component + "SalEqpList.xaml";
        public const string PageRptPayslipMonth = Component + "PayslipMonthRpt.xaml";
        public const string PageSalaryMessaging = Component + "SalaryMessaging.xaml";
    }

    /// <summary>Pages of the taxation module (014, compiled into IxvaLin.wpf.tax under 014/).</summary>
    public static class TaxationLinks
    {
        public const string Component = "/IxvaLin.wpf.tax;component";
        public const string PageTaxSettings = Component + "/014/TaxSettings.xaml";
    }

    /// <summary>
    /// Pages of the finance module, which is not in the parts: the salary catalog lists them, and
    /// with no page they open nothing.
    /// </summary>
    public static class FinanceLinks
    {
        public const string PageFinAccList = null;
        public const string PageFinCsbList = null;
        public const string PageFinVatList = null;
    }
}
