using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using IxmeFen.List;
using IxmeFen.Mvvm;

namespace IxmeFen.XamlMvvm
{
    /// <summary>
    /// A tab of the shell: its page (texts, url), the view loaded from the url and the module the
    /// view shows. A module's main tab shows the tab host (WxTabInfo.PageUrl, its DataContext the
    /// tab) with the module's pages in Pages.
    /// </summary>
    public class DxShellTab : VMBase
    {
        public DxShellTab(DxPageVM pageVM)
        {
            PageVM = pageVM;
        }

        public DxPageVM PageVM { get; }
        public FrameworkElement View { get; set; }
        /// <summary>The view's model: a module (DxContentVM) or a page part (ViewModelPage, e.g. a settings page).</summary>
        public VMBase ContentVM { get; set; }
        public NotifyUICollection<DxShellTab> Pages { get; } = new();

        DxShellTab m_currentPage;
        public DxShellTab CurrentPage
        {
            get => m_currentPage;
            set => SetPropChanged(ref m_currentPage, value);
        }
    }

    /// <summary>
    /// The shell of the desktop client (the main window's DataContext): one main tab per module,
    /// each opening pages by their url, and the help.
    /// </summary>
    public class DxShellVM : VMBase
    {
        public static DxShellVM Root { get; private set; }

        public NotifyUICollection<DxShellTab> MainTabs { get; } = new();

        DxShellTab m_currentTab;
        public DxShellTab CurrentTab
        {
            get => m_currentTab;
            set => SetPropChanged(ref m_currentTab, value);
        }

        /// <summary>Opens the help the parameter names (an address or a file) with the system's program for it.</summary>
        public VMCommand HlpLaunchCmd { get; }

        public DxShellVM()
        {
            Root = this;
            HlpLaunchCmd = new VMCommand(p => Process.Start(new ProcessStartInfo(p.ToString()) { UseShellExecute = true }), p => p != null);
        }

        /// <summary>Adds the main tab of the module whose root link is given.</summary>
        public DxShellTab AddMainTab(string rootLink, WxTabInfo tabInfo)
        {
            var mainTab = new DxShellTab(new DxPageVM(rootLink) { KeyIcon = tabInfo.KeyIcon, TabCaption = tabInfo.KeyTitle, CanClose = tabInfo.CanClose, PageUrl = tabInfo.PageUrl });
            mainTab.View = LoadView(tabInfo.PageUrl);
            mainTab.View.DataContext = mainTab;
            MainTabs.Add(mainTab);
            CurrentTab ??= mainTab;
            return mainTab;
        }

        /// <summary>
        /// Opens a page in the main tab of the module rootLink, or finds it open there by its key,
        /// and hands its module the parameters (ActivateModule); isActivate shows it. A view that
        /// brings no view-model gets the class named as the view with "VM" appended. A page part
        /// (ViewModelPage) gets its page and is asked (CanNavigate) before it closes. The view is
        /// bound to its view-model once the module has its parameters (its commands read them).
        /// </summary>
        public async Task LaunchMainPage(string rootLink, DxPageVM pageVM, bool isActivate, object[] modParams)
        {
            var mainTab = MainTabs.First(t => t.PageVM.Key == rootLink);
            var page = mainTab.Pages.FirstOrDefault(p => p.PageVM.Key == pageVM.Key);
            if (page == null)
            {
                page = new DxShellTab(pageVM) { View = LoadView(pageVM.PageUrl) };
                var viewType = page.View.GetType();
                page.ContentVM = page.View.DataContext as VMBase
                    ?? (VMBase)Activator.CreateInstance(viewType.Assembly.GetType(viewType.FullName + "VM", true));
                if (page.ContentVM is DxContentVM contentVM)
                {
                    contentVM.PageVM = pageVM;
                    contentVM.CloseAction = isQueried => ClosePage(mainTab, page, isQueried).FireForget();
                }
                else
                    ((ViewModelPage)page.ContentVM).SetPageVM(pageVM);
                mainTab.Pages.Add(page);
                if (page.ContentVM.IsVMAsyncInit)
                    await page.ContentVM.InitVMDataAsync();
                else
                    page.ContentVM.InitVMDataSync();
            }
            if (page.ContentVM is DxContentVM moduleVM)
                await moduleVM.ActivateModule(modParams);
            page.View.DataContext = page.ContentVM;
            if (isActivate)
            {
                mainTab.CurrentPage = page;
                CurrentTab = mainTab;
            }
        }

        /// <summary>
        /// Opens a page of a page host (catalog, reports) in the main tab that holds the host's
        /// page, handing the page's parameter to its module.
        /// </summary>
        public Task LaunchHostPage(DxHostPageVM hostPage)
        {
            var mainTab = MainTabs.First(t => t.Pages.Any(p => p.PageVM == hostPage.RootPage));
            return LaunchMainPage(mainTab.PageVM.Key, hostPage, true, [hostPage.PageParam]);
        }

        async Task ClosePage(DxShellTab mainTab, DxShellTab page, bool isQueried)
        {
            if (!isQueried && !await QueryCanClose(page.ContentVM, false))
                return;
            page.ContentVM.ShutVMData(false);
            mainTab.Pages.Remove(page);
        }

        /// <summary>Asks every open module before the program ends (DxWindow.CanWindowClose); false keeps it.</summary>
        public async Task<bool> QueryCanClose()
        {
            foreach (var page in MainTabs.SelectMany(t => t.Pages))
            {
                if (!await QueryCanClose(page.ContentVM, true))
                    return false;
            }
            return true;
        }

        static Task<bool> QueryCanClose(VMBase contentVM, bool shutDown)
        {
            return contentVM is DxContentVM moduleVM ? moduleVM.QueryCanClose(shutDown) : Task.FromResult(((ViewModelPage)contentVM).CanNavigate());
        }

        static FrameworkElement LoadView(string pageUrl)
        {
            return (FrameworkElement)Application.LoadComponent(new Uri(pageUrl, UriKind.Relative));
        }
    }
}
