/*
 * Defines the view model and the windows of the form-mail dialog. InjectVMData receives an
 * argument array and builds the DocMailVM content model from a DocViewVM, an optional check flag
 * and an optional mail list. It then raises a change notification so bindings pick the model up,
 * and ShutVMDataSync later shuts that model down. The cancel command closes the window, and
 * ExpMailBrowser reuses the same window with a fixed width.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using IxmeFen.IniData;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfGridCtrl;
using IxmeFen.WuiTaxation;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;
using IxmeFen.Defines;

namespace IxmeFen.Config
{
    /// <summary>
    /// Controller für die Ansicht des Form-Mail-Dialogs.
    /// </summary>
    public class DocMailBrowserVM : VMChildWnd
    {
        #region ---------- Commands ----------

        /// <summary>
        /// Command zum Schliessen des ChildWnd.
        /// </summary>
        public VMCommand BrowserCancelCmd { get; private set; }

        #endregion ---------- Commands ----------

        #region ---------- Properties ----------

        /// <summary>
        /// VM für den Form-Mail-Inhalt.
        /// </summary>
        public DocMailVM DocMailVM { get; private set; }

        /// <summary>
        /// Aktuelle Anzeige FrmMailView od. FrmExportView
        /// </summary>
        public EFrmDisplay CurFormView { get { return EFrmDisplay.FrmExportView; } }

        #endregion ---------- Properties ----------

        /// <summary>
        /// VM für das Form-Mail-'Browserfenster'.
        /// </summary>
        public DocMailBrowserVM()
            : base()
        {
            // The command ignores its parameter and closes the child window through CloseCancel.
            BrowserCancelCmd = new VMCommand((p) => this.CloseCancel());

            HasShortClose = false;
        }

        #region ---------- Interface IDxVMData ----------

        /// <inheritdoc/>
        public override bool InitVMDataSync()
        {
            return base.InitVMDataSync();
        }

        /// <inheritdoc/>
        public override bool ShutVMDataSync()
        {
            bool isError = base.ShutVMDataSync();

            // DocMailVM is shut down only when the base shutdown returns true; if InjectVMData
            // never created it, the null-conditional call skips it.
            if (isError)
                DocMailVM?.ShutVMData();

            return isError;
        }

        #endregion ---------- Interface IDxVMData ----------

        #region ---------- Interface IDxWinDialog ----------

        /// <inheritdoc/>
        public override Task InjectVMData(object[] vmData)
        {
            bool doCheck = false;
            string[] iniMails = null;

            // Element 0 must be a DocViewVM; a null array or an element of another type leaves
            // DocMailVM untouched, and the method still returns a completed task.
            DocViewVM docViewVM = vmData?[0] as DocViewVM;

            if (docViewVM != null)
            {
                // Element 1 is cast straight to bool and element 2 to string[], so they must hold
                // those types; with a one-element array doCheck stays false and iniMails stays
                // null.
                if (vmData.Length > 1)
                    doCheck = (bool)vmData[1];
                if (vmData.Length > 2)
                    iniMails = (string[])vmData[2];
                DocMailVM = new DocMailVM(this, docViewVM, doCheck, iniMails);
                // DocMailVM has a plain private setter that raises no notification, so the change
                // is announced here for views bound to it.
                base.RaisePropChanged(nameof(DocMailVM));
            }
            return Task.CompletedTask;
        }
        #endregion ---------- Interface IDxWinDialog ----------
    }

    /// <summary>
    /// Das XChild-Fenster mit der Browserliste.
    /// </summary>
    public partial class DocMailBrowser : DxChildWnd
    {
        #region ---------- Constructors ----------

        private static readonly Type ThisType = typeof(DocMailBrowser);

        /// <summary>
        /// Erzeugt einen DocMailBrowser.
        /// </summary>
        public DocMailBrowser()
            : base()
        {
            InitializeComponent();
        }

        #endregion ---------- Constructors ----------
    }
    public class ExpMailBrowser : DocMailBrowser
    {
        private static readonly Type ThisType = typeof(ExpMailBrowser);

        /// <summary>
        /// Erzeugt einen ExpMailBrowser.
        /// </summary>
        public ExpMailBrowser()
            : base()
        {
            // Only the width differs from DocMailBrowser; it is set after the base constructor has
            // loaded the XAML, so it overrides any width given there.
            this.Width = 1086;
        }
    }
}
