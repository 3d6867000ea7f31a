/*
 * Dialog view model that adds one image file to the stored images. InjectVMData receives a query
 * id, an owner id and a file name, and prepares a new SysImgData named after the file. The create
 * command then reads the file, copies its bytes to the record's cache path and sends an image
 * write request. The cancel command closes the dialog without writing anything.
 */
using System;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.ImgBitmap;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Query;
using System.Threading.Tasks;
using System.IO;

namespace IxmeFen.WuiSystem
{
    public class ImgAppendBrowserVM : VMChildWnd
    {
        #region Construction

        // ImgAppendBrowserVM
        public ImgAppendBrowserVM()
        {
            BrowserCreateCmd = new VMCommand(ExeBrowserCreateCmd, CanBrowserCreateCmd);
            BrowserCancelCmd = new VMCommand
            (
                (p) => { CloseCancel(); },
                null
            );

            HasShortClose = true;
        }

        #endregion

        #region Data Access

        public override Task InjectVMData(object[] vmData)
        {
            // The vmData entries are read by position: 0 is the query id, 1 the owner id and 2 the
            // file name. An entry of the wrong type leaves the matching field unchanged.
            if (vmData?[0] is Guid queryId)
            {
                m_queryId = queryId;
            }
            if (vmData?[1] is Guid ownerId)
            {
                m_ownerId = ownerId;
            }

            string? fileName = vmData?[2] as string;
            if (fileName != null)
            {
                FileName = fileName;
            }

            // The record is created only when a file name is present, and that record is what
            // enables the create command. Example: FileName C:\img\logo.png gives fldIMGNAME logo.
            if (FileName.IsUsed())
            {
                EditObj = AppClient.Current.CreateObjItem<SysImgData>(0);
                EditObj.FinalizeObjInit();

                EditObj.fldOWNER = m_ownerId;
                EditObj.fldIMGNAME = Path.GetFileNameWithoutExtension(FileName);
            }

            return Task.CompletedTask;
        }
        #endregion

        #region Public Properties

        private Guid m_queryId = Guid.Empty;
        private Guid m_ownerId = Guid.Empty;

        private string m_fileName;

        private SysImgData? editObj = null;

        public string FileName
        {
            get { return m_fileName; }
            set { SetPropChanged(ref m_fileName, value, null); }
        }

        public SysImgData? EditObj
        {
            get { return editObj; }
            set { SetPropChanged(ref editObj, value, null); }
        }

        #endregion

        #region Dialog Button Commands

        public VMCommand BrowserCreateCmd
        {
            get;
            private set;
        }

        private void ExeBrowserCreateCmd(Object? param)
        {
            // If reading the file yields null, nothing is written and the dialog stays open. The
            // cache copy is written before the request is composed. The request is started without
            // awaiting its result, so the window closes at once.
            byte[]? bytesAppend = ImageHelper.BytesFromFile(FileName);
            if (bytesAppend != null)
            {
                Directory.CreateDirectory(EditObj!.CacheFolder);
                File.WriteAllBytes(EditObj!.CachePath, bytesAppend);

                EntityRequest.Compose().AddImageWrite(EditObj!, m_queryId, bytesAppend).InvokeForget();
                CloseAction();
            }
        }

        public bool CanBrowserCreateCmd(Object? param)
        {
            // If InjectVMData received no file name, EditObj is null here and the command stays disabled.
            return EditObj != null && EditObj.IsValid && EditObj.fldIMGNAME.IsUsed();
        }

        public VMCommand BrowserCancelCmd
        {
            get;
            private set;
        }
        #endregion
    }
}
