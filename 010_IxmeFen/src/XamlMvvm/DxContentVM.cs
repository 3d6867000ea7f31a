using System;
using System.Threading.Tasks;
using IxmeFen.List;
using IxmeFen.Mvvm;

namespace IxmeFen.XamlMvvm
{
    /// <summary>Tint of a page tab.</summary>
    public enum ETabStyle
    {
        None,
        Success,
    }

    /// <summary>
    /// A page the shell shows in a tab: its key, tab texts and url, and the pages grouped below it
    /// (a catalog or report group).
    /// </summary>
    public class DxPageVM : VMBase
    {
        public DxPageVM(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public string KeyIcon { get; set; }
        public string TabCaption { get; set; }
        public string TabToolTip { get; set; }
        public bool CanClose { get; set; }
        public string PageUrl { get; set; }
        public ETabStyle ItemTintMode { get; set; }
        public NotifyUICollection<DxPageVM> PageItems { get; } = new NotifyUICollection<DxPageVM>(false);
    }

    /// <summary>
    /// View-model of a module the shell hosts in a page: the shell sets PageVM and CloseAction,
    /// passes the module's parameters to ActivateModule and asks QueryCanClose before it closes it.
    /// </summary>
    public class DxContentVM : VMBase
    {
        public DxPageVM PageVM { get; set; }

        /// <summary>Closes the module's page; the flag tells the shell whether the module has already agreed (QueryCanClose).</summary>
        public Action<bool> CloseAction { get; set; }

        public virtual Task ActivateModule(object[] modParams)
        {
            return Task.CompletedTask;
        }

        public virtual Task<bool> QueryCanClose(bool shutDown)
        {
            return Task.FromResult(true);
        }

        public void CloseModule(bool isQueried)
        {
            CloseAction?.Invoke(isQueried);
        }
    }

    /// <summary>
    /// A module that shows a tree of pages: groups (NewPageGrp) holding the pages that
    /// GetPageList builds below the module's own page, built when the module's data is set up.
    /// </summary>
    public abstract class DxPageHostVM : DxContentVM
    {
        protected DxPageHostVM()
        {
            OpenPageCmd = new VMCommand(p => DxShellVM.Root.LaunchHostPage((DxHostPageVM)p).FireForget(true, x => XamlControls.DxDialog.ShowError(x.GetDescription())),
                p => p is DxHostPageVM { PageUrl: not null });
        }

        public NotifyUICollection<DxPageVM> PageList { get; private set; }

        /// <summary>Opens the chosen page of PageList (a DxHostPageVM with a url) through the shell.</summary>
        public VMCommand OpenPageCmd { get; }

        protected abstract NotifyUICollection<DxPageVM> GetPageList(DxPageVM rootPage);

        protected DxPageVM NewPageGrp(string caption)
        {
            return new DxPageVM(caption) { TabCaption = caption };
        }

        protected override bool InnerInitVMData()
        {
            bool rslt = base.InnerInitVMData();
            if (rslt) { PageList = GetPageList(PageVM); RaisePropChanged(nameof(PageList)); }
            return rslt;
        }
    }

    /// <summary>The catalog module: its pages are DxCatPageVM.</summary>
    public abstract class DxCatHostVM : DxPageHostVM
    {
    }

    /// <summary>The report module: its pages are DxRptPageVM.</summary>
    public abstract class DxRptHostVM : DxPageHostVM
    {
    }

    /// <summary>
    /// A page of a page host: its caption (a text key or an enum member), the url of the page and
    /// the parameter the page is opened with; the key joins the url and the caption.
    /// </summary>
    public class DxHostPageVM : DxPageVM
    {
        public DxHostPageVM(DxPageHostVM hostVM, DxPageVM rootPage, object caption, string pageUrl, object pageParam)
            : base($"{pageUrl}|{caption}")
        {
            HostVM = hostVM;
            RootPage = rootPage;
            TabCaption = caption?.ToString();
            PageUrl = pageUrl;
            PageParam = pageParam;
        }

        public DxPageHostVM HostVM { get; private set; }
        public DxPageVM RootPage { get; private set; }
        public object PageParam { get; private set; }
    }

    public class DxCatPageVM : DxHostPageVM
    {
        public DxCatPageVM(DxCatHostVM hostVM, DxPageVM rootPage, object caption, string pageUrl, object pageParam = null)
            : base(hostVM, rootPage, caption, pageUrl, pageParam)
        {
        }
    }

    public class DxRptPageVM : DxHostPageVM
    {
        public DxRptPageVM(DxRptHostVM hostVM, DxPageVM rootPage, object caption, string pageUrl, object pageParam = null)
            : base(hostVM, rootPage, caption, pageUrl, pageParam)
        {
        }
    }
}
