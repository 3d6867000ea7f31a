/*
 * Shows confirmation, information, error and exception messages in a DxDialog. AskConfirmation
 * fills a DxDialogVM with localized Yes/No buttons and returns the dialog result. The other
 * helpers run synchronously on the UI dispatcher and pass a title key or literal with the body to
 * ShowDlgModal, which resolves both through resources and shows an OK button. A non-default size
 * overrides the window's width and height in every variant.
 */
using IxmeFen.WpfFunc;
using System;
using System.Windows;
using System.Windows.Threading;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// Information bzw. Bestätigung.
    /// </summary>
    public partial class DxDialog : DxChildWnd
    {
        /// <summary>
        /// Erzeugt eine neue Instanz von DxDialog.
        /// </summary>
        public DxDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fragt nach Bestätigung des Anwender.
        /// </summary>
        public static bool AskConfirmation(string msgBody, string? msgCaption = null, Size wndSize = default)
        {
            // The body may be a resource key; when the lookup gives null, the text is used as
            // given.
            msgBody     = Localizer.ResText.Current.GetTxtKey(msgBody) ?? msgBody;
            string mBoxCaption = msgCaption ?? Localizer.ResText.Current.txtConfirmation;
            string mBoxOk = Localizer.ResText.Current.txtBtnYes;
            string mBoxCancel = Localizer.ResText.Current.txtBtnNo;

            DxDialogVM vm = new()
            {
                MsgCaption = mBoxCaption,
                MsgDescription = msgBody,
                BtnLeftLabel = mBoxOk,
                BtnRightLabel = mBoxCancel,
                BtnRightVisible = true,
            };

            // Width and height are set only for a non-default size; default is 0 x 0, so a zero
            // size keeps the window's own size.
            DxDialog dia = new();
            if (wndSize != default)
            {
                dia.Width = wndSize.Width;
                dia.Height = wndSize.Height;
            }

            (bool dlgResult, _, _) = dia.ShowModal(vm);

            // Only the first element of the tuple ShowModal returns is used as the answer.
            return dlgResult;

        }

        /// <summary>
        /// Anzeige Information.
        /// </summary>
        public static void ShowInformation(string msgBody, Size wndSize = default)
        {
            // Invoke runs the dialog synchronously on the dispatcher from UIHelper; when it
            // supplies none, the null-conditional call shows nothing.
            UIHelper.GetDispatcher()?.Invoke(() =>
            {
                // "txt_Information" is passed as the title and resolved through resources in
                // ShowDlgModal.
                ShowDlgModal("txt_Information", msgBody, wndSize);
            });
        }

        /// <summary>
        /// Anzeige Information.
        /// </summary>
        public static void ShowInformation(string msgTitle, string msgBody, Size wndSize = default)
        {
            UIHelper.GetDispatcher()?.Invoke(() =>
            {
                ShowDlgModal(msgTitle, msgBody, wndSize);
            });
        }

        /// <summary>
        /// Anzeige Fehlermeldung.
        /// </summary>
        public static void ShowError(string msgBody, Size wndSize = default)
        {
            UIHelper.GetDispatcher()?.Invoke(() =>
            {
                ShowDlgModal("txt_Error", msgBody, wndSize);
            });
        }

        /// <summary>
        /// Anzeige Exception.
        /// </summary>
        public static void ShowException(string msgTitle, Exception ex, Size wndSize = default)
        {
            UIHelper.GetDispatcher()?.Invoke(() =>
            {
                // The title and the exception description are joined by a newline into the body,
                // and the window caption is the error text.
                ShowDlgModal("txt_Error", StringExt.JoinWith("\n", msgTitle, ex.GetDescription()), wndSize);
            });
        }

        /// <summary>
        /// Zeigt der DlgComponModal an.
        /// </summary>
        private static void ShowDlgModal(string msgTitle, string msgBody, Size wndSize = default)
        {
            DxDialogVM dlgVM = new();
            dlgVM.SetTitle(msgTitle, true);
            dlgVM.SetBody(msgBody, true);

            // Only the left button is labelled, with a literal "OK" that is not looked up; the
            // right button keeps the view model's default hidden state.
            dlgVM.BtnLeftLabel = "OK";

            DxDialog dia = new();
            if (wndSize != default)
            {
                dia.Width = wndSize.Width;
                dia.Height = wndSize.Height;
            }

            dia.ShowModal(dlgVM);
        }

        /// <summary>
        /// Zeigt der DlgComponModeless an.
        /// </summary>
        public static void ShowDlgModeless(DxDialogVM dlgVM, Size wndSize = default)
        {
            // Unlike the other helpers, this one does not switch dispatcher and runs on the
            // caller's thread.
            DxDialog dia = new();
            if (wndSize != default)
            {
                dia.Width = wndSize.Width;
                dia.Height = wndSize.Height;
            }

            dia.ShowModeless(dlgVM);
        }
    }
}
