/*
 * Dialog view model that lists the stored images of one owner and returns the one the user picks.
 * InitVMDataSync opens an EntityQuery whose callback refills SysImgList. InjectVMData sets the
 * owner filter and runs the query, and ShutVMDataSync or CloseCancel closes it again. Choosing an
 * image hands SysImgCurrent back as ResultData. The create command picks a file and opens
 * ImgAppendBrowser for it with this query's id.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Localizer;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System;
using System.IO;
using System.Threading.Tasks;

namespace IxmeFen.WuiSystem
{
    public class ImgSelectBrowserVM : VMChildWnd
    {
        #region Construction

        // ImgSelectBrowserVM
        public ImgSelectBrowserVM()
        {
            BrowserCreateCmd = new VMCommand(ExeBrowserCreateCmd, CanBrowserCreateCmd);
            BrowserChooseCmd = new VMCommand((p) => { CloseResult(); }, (p) => { return ValidResult(); });
            BrowserCancelCmd = new VMCommand((p) => { CloseCancel(); }, null);

            HasShortClose = false;
        }

        #endregion

        #region VMType<ObjChildWnd> Overrides

        // InitVMDataSync
        public override bool InitVMDataSync()
        {
            bool okQuery = base.InitVMDataSync();
            if (okQuery)
            {
                // The query exists only after a successful base InitVMDataSync. InjectVMData,
                // CloseCancel and AddImage all dereference it with !, so this method must run
                // before any of them.
                QuerySysImgData = new EntityQuery<SysImgData>(OnQuerySysImgData);
            }

            return okQuery;
        }

        // ShutVMDataSync
        public override bool ShutVMDataSync()
        {
            bool okQuery = base.ShutVMDataSync();
            if (okQuery)
            {
                QuerySysImgData!.Close();
            }

            return okQuery;
        }

        // InjectVMData
        public override Task InjectVMData(Object[] vmData)
        {
            // The query runs whenever vmData is not null, even when it has no entries. The tag is
            // the owner Guid in the N format, which is 32 hex digits without hyphens. A second
            // entry that is not a Guid keeps the current FilterOwner.
            if (vmData != null)
            {
                if (vmData.Length > 0)
                {
                    string? title = vmData?[0] as string;
                }
                if (vmData.Length > 1)
                {
                    if (vmData[1] is Guid owner)
                    {
                        FilterOwner = owner;
                    }
                }

                QuerySysImgData!.QueryTagIdx(FilterOwner.ToString("N"));
            }

            return Task.CompletedTask;
        }

        // ValidResult
        public override bool ValidResult()
        {
            return SysImgCurrent != null;
        }

        // CloseResult
        public override bool CloseResult()
        {
            // Without a selection, nothing is set and the window stays open; the method then
            // returns whatever IsDialogResult already held.
            if (ValidResult())
            {
                this.IsDialogResult = true;
                this.ResultData = SysImgCurrent;
                CloseAction();
            }

            return this.IsDialogResult;
        }

        // CloseCancel
        public override bool CloseCancel()
        {
            QuerySysImgData!.Close();
            CloseAction();
            return true;
        }

        #endregion

        #region EntityQuery<SysImgData

        // EntityQuery<SysImgData
        private EntityQuery<SysImgData>? QuerySysImgData
        {
            get;
            set;
        }

        // SysImgList
        public NotifyUICollection<SysImgData> SysImgList
        {
            get;
            set;
        } = new NotifyUICollection<SysImgData>(false);

        // FilterOwner
        private Guid FilterOwner
        {
            get;
            set;
        }

        private void OnQuerySysImgData(bool isResultList, bool isUpdate)
        {
            // isUpdate is passed through to FillObjList, which fills SysImgList from the query's
            // current ObjList. SysImgList is created once by its property initializer, so the same
            // collection instance is refilled each time.
            DxCollectionHelper.FillObjList<SysImgData, string>(SysImgList, EObjEnum.SysImgData, isUpdate, QuerySysImgData!.ObjList);
        }

        private SysImgData? m_sysImgCurrent;
        public SysImgData? SysImgCurrent
        {
            get { return m_sysImgCurrent; }
            set { SetPropChanged(ref m_sysImgCurrent, value, null); }
        }

        #endregion

        #region Commands

        public VMCommand BrowserChooseCmd
        {
            get;
            private set;
        }


        public VMCommand BrowserCreateCmd
        {
            get;
            private set;
        }

        private void ExeBrowserCreateCmd(Object? param)
        {
            DlgFileOpen dlgOpen = new();
            dlgOpen.RestrictExt(EImageSize.Size100K, new[] { ".jpg", ".png" });
            dlgOpen.DefaultExt = ".jpg";
            dlgOpen.DlgFilter = "All files (*.*)|*.*";

            if (dlgOpen.ShowDialog() == true)
            {
                string file_name = dlgOpen.FileName!;
                if (File.Exists(file_name))
                {
                    FileInfo file_info = new(file_name);
                    // The size limit is 100*1024 = 102400 bytes: a file of exactly 102400 bytes is
                    // accepted, while one of 102401 bytes shows the error. A chosen path that no
                    // longer exists is ignored without a message.
                    if (file_info.Length > 100*1024)
                    {
                        DxDialog.ShowError(ResText.Current.errFileExceeds + " 100KB");
                    }
                    else
                    {
                        AddImage(file_name);
                    }
                }
            }
        }

        private bool CanBrowserCreateCmd(Object? param)
        {
            return true;
        }

        public VMCommand BrowserCancelCmd
        {
            get;
            private set;
        }

        /// <summary>
        /// Each file opens its own modal ImgAppendBrowser. The arguments follow the order in which
        /// ImgAppendBrowserVM.InjectVMData reads them: query id, owner, file name. The only caller
        /// passes one name, so the loop runs once; a null array makes it run zero times.
        /// </summary>
        private void AddImage(params string?[]? fileNames)
        {
            for (int fileIndex = 0; fileIndex < fileNames?.Length; fileIndex++)
            {
                ImgAppendBrowser browser = new ImgAppendBrowser();
                browser.ShowModal(QuerySysImgData!.QueryId, FilterOwner, fileNames[fileIndex]);
            }
        }

        #endregion
    }
}
