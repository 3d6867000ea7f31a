/*
 * Builds the shell window, opens the modules' tabs and pages, and runs page commands from Ctrl
 * shortcuts. The constructor sets a new DxShellVM as data context and sizes the window from
 * CfgAppCustom. OpenModules awaits OpenModule for each module in turn, so tabs and pages are added
 * one at a time. OnPreviewKeyDown searches the view models on the focused element's path, then the
 * current page's, for the first enabled VMCommand that carries the pressed key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using IxmeFen.Config;
using IxmeFen.Localizer;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;
using IxmeFen.XamlLinks;
using IxmeFen.XamlMvvm;

namespace IxmeFen.AppClient;

/// <summary>
/// The main window: the shell's module tabs; Ctrl with a key runs the command of the focused page
/// whose ShortCtrlKey it is.
/// </summary>
public partial class MainWindow : DxWindow
{
    const string cSalaryComponent = "/IxmeFen.WuiSalary;component";

    public MainWindow()
    {
        InitializeComponent();
        DataContext = new DxShellVM();
        CanWindowClose = DxShellVM.Root.QueryCanClose;
        Width = CfgAppCustom.Current.AppWidth;
        Height = CfgAppCustom.Current.AppHeight;
        MinWidth = CfgAppCustom.Current.AppMinWidth;
        MinHeight = CfgAppCustom.Current.AppMinHeight;
    }

    /// <summary>Opens the contact, salary and taxation modules, each in its tab with its pages.</summary>
    public async Task OpenModules()
    {
        var txt = ResText.Current;
        await OpenModule(LinksRoot.Contact, txt.txtContacts,
            (LinksRoot.Contact, txt.txtContacts), (ContactLinks.Component + "/src/WuiContact/contactcatalog.xaml", txt.txtCatalog));
        await OpenModule(LinksRoot.Salary, txt.txtSalary,
            (LinksRoot.Salary, txt.txtEmployees), (cSalaryComponent + "/src/SalaryCatalog.xaml", txt.txtCatalog),
            (cSalaryComponent + "/src/SalaryPayroll.xaml", txt.txtPayroll), (cSalaryComponent + "/src/SalaryTimenote.xaml", txt.txtTimenote),
            (cSalaryComponent + "/src/SalaryReport.xaml", txt.txtReports), (LinksSalary.PageSalaryMessaging, txt.txtMessaging));
        await OpenModule(LinksRoot.Taxation, txt.txtTaxation,
            (LinksRoot.Taxation, txt.txtTaxation), (TaxationLinks.Component + "/014/TaxationCatalog.xaml", txt.txtCatalog));
    }

    /// <summary>A page that cannot be opened is reported and the others still open.</summary>
    static async Task OpenModule(string rootLink, string caption, params (string Url, string Caption)[] pages)
    {
        DxShellVM.Root.AddMainTab(rootLink, new WxTabInfo(caption, null, EDCxMod.None));
        foreach (var page in pages)
        {
            try
            {
                // The flag is true only for the first page of each module here, since every list
                // passed in starts with its own root link, e.g. LinksRoot.Salary.
                await DxShellVM.Root.LaunchMainPage(rootLink, new DxPageVM(page.Url) { TabCaption = page.Caption, PageUrl = page.Url }, page.Url == rootLink, [null]);
            }
            catch (Exception ex)
            {
                // The error is caught per page, so a failing page does not stop the pages after
                // it; the message puts the URL on its first line.
                DxDialog.ShowError($"{page.Url}\n{ex.GetDescription()}");
            }
        }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
        // Equality, not a flag test, so Ctrl with Shift or Alt is not handled here.
        if (Keyboard.Modifiers == ModifierKeys.Control)
        {
            var key = e.Key == Key.System ? e.SystemKey : e.Key;
            var vmList = new List<object>();
            // The walk ends at the first source or parent that is not a FrameworkElement.
            for (var elem = e.OriginalSource as FrameworkElement; elem != null; elem = VisualTreeHelper.GetParent(elem) as FrameworkElement)
                vmList.Add(elem.DataContext);
            // The current page's view model comes last, so view models nearer the focused element
            // win.
            vmList.Add(DxShellVM.Root.CurrentTab?.CurrentPage?.ContentVM);
            // Distinct stops a view model shared by nested elements from being searched more than
            // once; only properties declared exactly as VMCommand are taken.
            var cmd = vmList.Where(vm => vm != null).Distinct()
                .SelectMany(vm => vm.GetType().GetProperties().Where(p => p.PropertyType == typeof(VMCommand)).Select(p => p.GetValue(vm) as VMCommand))
                .FirstOrDefault(c => c != null && c.ShortCtrlKey == key && c.CanExecute(null));
            if (cmd != null)
            {
                cmd.Execute(null);
                // Marking the key handled keeps it from the focused control.
                e.Handled = true;
            }
        }
        base.OnPreviewKeyDown(e);
    }
}
