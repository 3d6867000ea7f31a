using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Documents;
using IxmeFen.Config;
using IxmeFen.Mvvm;
using IxmeFen.WpfOutput;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Content of the mail dialog (DocMailBrowser): a mail to the client with the current letter's
    /// text (merge fields filled) as body and, from the output tab, the exported PDF files as
    /// attachments (with doCheck each can be left out). Sending writes the mail as an unsent
    /// message (.eml) and opens it in the system's mail program, which sends it.
    /// </summary>
    public class DocMailVM : ViewModelPage
    {
        private readonly DocMailBrowserVM m_browserVM;
        private string m_mailFrom, m_mailTo, m_mailCc, m_mailSubject, m_mailBody;

        public DocMailVM(DocMailBrowserVM browserVM, DocViewVM docViewVM, bool doCheck, string[] iniMails)
        {
            m_browserVM = browserVM;
            IsCheckAttachments = doCheck;

            // The addresses the form hands in: the client's, the advisor's and the clerk's.
            string[] inputMails = docViewVM.TaxExportInfo?.InputMails ?? new string[3];
            m_mailTo = inputMails.ElementAtOrDefault(0);
            m_mailFrom = inputMails.ElementAtOrDefault(1) ?? inputMails.ElementAtOrDefault(2);
            m_mailCc = inputMails.ElementAtOrDefault(2) != m_mailFrom ? inputMails.ElementAtOrDefault(2) : null;

            TaxDocItem taxDoc = docViewVM.TaxDocCurrent;
            m_mailSubject = taxDoc?.DocTitle.IsUsed() == true ? taxDoc.DocTitle : $"Steuererklärung {docViewVM.TaxData?.TaxYear}";
            m_mailBody = GetDocText(docViewVM, taxDoc?.DocXamlContent);

            Attachments = (iniMails ?? Array.Empty<string>()).Where(File.Exists).Select(path => new DocMailAttachment(path)).ToArray();
            SendMailCmd = new VMCommand(ExeSendMailCmd, CanSendMailCmd);
        }

        public VMCommand SendMailCmd { get; private set; }
        /// <summary>The attachments show a check box each (from the output tab).</summary>
        public bool IsCheckAttachments { get; }
        public DocMailAttachment[] Attachments { get; }
        public string MailFrom { get => m_mailFrom; set => SetPropChanged(ref m_mailFrom, value); }
        public string MailTo { get => m_mailTo; set => SetPropChanged(ref m_mailTo, value); }
        public string MailCc { get => m_mailCc; set => SetPropChanged(ref m_mailCc, value); }
        public string MailSubject { get => m_mailSubject; set => SetPropChanged(ref m_mailSubject, value); }
        public string MailBody { get => m_mailBody; set => SetPropChanged(ref m_mailBody, value); }

        /// <summary>The letter's plain text with its merge fields filled; empty without a letter.</summary>
        internal static string GetDocText(IDxMergeAccessor mergeAccessor, string docXaml)
        {
            if (!docXaml.IsUsed())
                return string.Empty;
            FlowDocument flowDoc = RtfOutput.GetFlowDoc(mergeAccessor, DxRichText.PrepareDocOutput(docXaml), true);
            return flowDoc is null ? string.Empty : new TextRange(flowDoc.ContentStart, flowDoc.ContentEnd).Text.Trim();
        }

        /// <summary>The mail as an unsent message file in the folder (the .eml the mail program opens).</summary>
        internal string WriteMessage(string folder)
        {
            using var message = new MailMessage(MailFrom, MailTo) { Subject = MailSubject ?? string.Empty, Body = MailBody ?? string.Empty };
            if (MailCc.IsValidEmail())
                message.CC.Add(MailCc);
            foreach (var attachment in Attachments.Where(a => a.IsChecked))
                message.Attachments.Add(new Attachment(attachment.FilePath));
            message.Headers.Add("X-Unsent", "1");

            Directory.CreateDirectory(folder);
            var before = Directory.GetFiles(folder, "*.eml");
            using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder })
                client.Send(message);
            return Directory.GetFiles(folder, "*.eml").Except(before).FirstOrDefault();
        }

        private void ExeSendMailCmd(object param)
        {
            try
            {
                string emlPath = WriteMessage(Path.Combine(Path.GetTempPath(), "IxmeFenMail"));
                Process.Start(new ProcessStartInfo(emlPath) { UseShellExecute = true });
                m_browserVM?.CloseCancel();
            }
            catch (Exception ex)
            {
                DxDialog.ShowException("E-Mail", ex);
            }
        }

        private bool CanSendMailCmd(object param)
        {
            return MailTo.IsValidEmail() && MailFrom.IsValidEmail();
        }
    }

    /// <summary>A file that goes with the mail (IsChecked), named by its file name.</summary>
    public class DocMailAttachment : PropNotify
    {
        private bool m_isChecked = true;

        public DocMailAttachment(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }
        public string FileName => Path.GetFileName(FilePath);
        public bool IsChecked { get => m_isChecked; set => SetPropChanged(ref m_isChecked, value); }
    }
}
