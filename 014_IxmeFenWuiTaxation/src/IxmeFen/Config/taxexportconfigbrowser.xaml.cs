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

namespace IxmeFen.Config
{
    /// <summary>
    /// Controller für die Ansicht des Export-Configuration-Dialogs.
    /// </summary>
    public class TaxExportConfigBrowserVM : VMChildWnd
    {
        #region ---------- Commands ----------

        /// <summary>
        /// Command zum Schliessen des ChildWnd.
        /// </summary>
        public VMCommand BrowserCancelCmd { get; private set; }

        #endregion ---------- Commands ----------

        #region ---------- Properties ----------

        /// <summary>
        /// Zugriff auf properties der Konfig.
        /// </summary>
        public CfgTaxExportInfo TaxExportInfo { get { return CfgTaxCustom.Current.ExportInfo; } }

        #endregion ---------- Properties ----------

        /// <summary>
        /// VM für das Konfigurations-Datenexport-'Browserfenster'.
        /// </summary>
        public TaxExportConfigBrowserVM()
            : base()
        {
            // Cancel closes the window the same way as the window's own cancel path.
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
            // The name is kept, but the value comes from the base shutdown; settings are saved
            // only when it returns true.
            bool isError = base.ShutVMDataSync();

            if (isError)
                CfgTaxCustom.Current.PersistSettings();

            return isError;
        }

        #endregion ---------- Interface IDxVMData ----------
    }

    /// <summary>
    /// Das XChild-Fenster mit Configuration für den Export.
    /// </summary>
    public partial class TaxExportConfigBrowser : DxChildWnd
    {
        /// <summary>
        /// Erzeugt einen TaxExportConfigBrowser.
        /// </summary>
        public TaxExportConfigBrowser()
            : base()
        {
            InitializeComponent();
        }
    }
}
