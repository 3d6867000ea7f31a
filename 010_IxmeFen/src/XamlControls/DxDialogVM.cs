using IxmeFen.Mvvm;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// Daten für Information bzw. Bestätigung.
    /// </summary>
    public class DxDialogVM : VMChildWnd
    {
        private string? m_msgCaption;
        private string? m_msgDescription;
        private bool    m_isProgressActive;

        /// <summary>
        /// Befehl Bestätigung.
        /// </summary>
        public VMCommand DlgConfirmCmd { get; private set; }

        /// <summary>
        /// Befehl Abbruch.
        /// </summary>
        public VMCommand DlgCancelCmd { get; private set; }

        /// <summary>
        /// Button links-Text
        /// </summary>
        public string? BtnLeftLabel { get; set; }
        /// <summary>
        /// Button rechts-Text 
        /// </summary>
        public string? BtnRightLabel { get; set; }
        /// <summary>
        /// Button rechts lassen
        /// </summary>
        public bool BtnRightVisible { get; set; }


        /// <summary>
        /// Erzeugt eine neue Instanz von DxDialogVM mit Standardwerte.
        /// </summary>
        public DxDialogVM()
        {
            DlgConfirmCmd   = new VMCommand(ExeDlgConfirmCmd);
            // Cancel closes without setting IsDialogResult, while confirm sets it to true first.
            DlgCancelCmd    = new VMCommand((p) => { CloseCancel(); });

            HasShortClose   = true;
        }

        /// <summary>
        /// Führt den Befehl DlgConfirmCmd aus.
        /// </summary>
        private void ExeDlgConfirmCmd(object? param)
        {
            // The result is set before closing so that the caller reading the dialog result gets
            // true.
            IsDialogResult = true;
            CloseAction();
        }

        /// <summary>
        /// Setzt der Caption-Text im VM.
        /// </summary>
        public void SetTitle(string msgTitle, bool resResolve = false)
        {
            // With resource lookup on, the key is tried first; a null result falls back to the
            // literal title. A new title replaces the one shown.
            MsgCaption = (resResolve ? Localizer.ResText.Current.GetTxtKey(msgTitle) : null) ?? msgTitle;
        }

        /// <summary>
        /// Setzt der Body-Text im VM.
        /// </summary>
        public void SetBody(string msgBody, bool resResolve = false)
        {
            // As for the caption: the looked-up text, else the text given, replaces the body shown.
            MsgDescription = (resResolve ? Localizer.ResText.Current.GetTxtKey(msgBody) : null) ?? msgBody;
        }        

        /// <summary>
        /// Caption-Text.
        /// </summary>
        public string? MsgCaption
        {
            get { return m_msgCaption; }
            set { SetPropChanged(ref m_msgCaption, value); }
        }

        /// <summary>
        /// Body-Text.
        /// </summary>
        public string? MsgDescription
        {
            get { return m_msgDescription; }
            set { SetPropChanged(ref m_msgDescription, value); }
        }

        /// <summary>
        /// Zeigt wartet Animation.
        /// </summary>
        public bool IsProgressActive
        {
            get { return m_isProgressActive; }
            set { SetPropChanged(ref m_isProgressActive, value); }
        }

    }
}
