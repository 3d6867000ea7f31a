/*
 * View model for a child window that lists the tax print output configurations and edits the one
 * selected. On init it fills a localized list of the ETaxPrintInfo values and normalizes every
 * module's print settings against its printer's capabilities. Selecting CurrentConfig loads the
 * matching entry from CfgTaxCustom.Current.PrintInfo by enum index into TaxPrintInfo, which the
 * view binds to. On shutdown the settings are normalized again and persisted.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Localizer;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls;
using IxmeFen.WpfPrint;
using System;
using System.Windows;

namespace IxmeFen.Config
{
    public class TaxOutputConfigBrowserVM : VMChildWnd
    {
        ETaxPrintInfo m_currentConfig;
        CfgTaxPrintInfo m_taxPrintConfigVM;

        // Constructor
        public TaxOutputConfigBrowserVM()
        {
            this.BrowserCancelCmd = new VMCommand((p) => { this.CloseCancel(); });
            // The command parameter comes from the binding, and only a CfgTaxPrintInfo parameter
            // has any effect.
            this.SetWatermarkCopyCmd = new VMCommand((p) => { this.ApplyWatermarkCopy(p); });
            this.HasShortClose = false;
        }

        public VMCommand BrowserCancelCmd { get; private set; }
        public VMCommand SetWatermarkCopyCmd { get; private set; }

        public override bool InitVMDataSync()
        {
            bool e = base.InitVMDataSync();
            if (e)
            {
                // The list and defaults are loaded only when base initialization succeeded.
                this.GetListConfig();
                this.CheckDefaults();
            }
            return e;
        }

        /// <summary>
        /// Final closing of settings
        /// </summary>
        public override bool ShutVMDataSync()
        {
            bool e = base.ShutVMDataSync();
            if (e)
            {
                // Defaults are re-checked before persisting, so a printer chosen during editing is
                // reconciled with its duplex, A3 and colour support before saving.
                this.CheckDefaults();
                CfgTaxCustom.Current.PersistSettings();
            }
            return e;
        }

        public void CheckDefaults()
        {
            // Default Printers
            for (ETaxPrintInfo cfg = ETaxPrintInfo.TAXMOD_1; cfg < ETaxPrintInfo._Count; ++cfg)
            {
                // PrintInfo is indexed by the enum's integer value, so it must hold at least
                // _Count entries. Values below TAXMOD_1 are not normalized here.
                CfgTaxPrintInfo item = CfgTaxCustom.Current.PrintInfo[(int)cfg];
                PrinterInfo info = PrinterMgr.Current.GetPrinterByName(item.Printer);
                // If no printer matches the stored name, null capabilities are passed.
                if (info != null)
                    item.CheckDefaults(info.HasDuplex, info.HasA3Tray, info.HasColor);
                else
                    item.CheckDefaults(null, null, null);
            }
        }

        public NotifyUICollection<IEnumListItem> ListConfig { get { return m_listConfig; } }
        NotifyUICollection<IEnumListItem> m_listConfig = new NotifyUICollection<IEnumListItem>(false);

        void GetListConfig()
        {
            Type enumType = typeof(ETaxPrintInfo);
            // m_listConfig is refilled in place by ref, so existing bindings to ListConfig stay
            // valid.
            DxEnumHelper.GetEnumDataCollection<EnumListItem>(enumType, Enum.ToObject(enumType, 0), null, null,
                                                                    ref m_listConfig, false, false, true, false);
            // Captions are replaced with localized text keyed by the enum type name.
            ResTextExt.ApplyEnumCaptions(ResText.Current, enumType.Name, m_listConfig);
        }

        public ETaxPrintInfo CurrentConfig
        {
            get { return m_currentConfig; }
            set
            {
                // Base has no print configuration of its own, so the editor is cleared rather than
                // indexed.
                this.SetPropChanged(ref m_currentConfig, value, null, "CurrentConfig");
                if (m_currentConfig == ETaxPrintInfo.Base)
                    this.TaxPrintInfo = null;
                else
                {
                    this.TaxPrintInfo = CfgTaxCustom.Current.PrintInfo[(int)m_currentConfig];
                    // Margins are recalculated on each selection. The null-conditional guards an
                    // empty array slot.
                    this.TaxPrintInfo?.UpdateMargins();
                }
            }
        }

        public CfgTaxPrintInfo TaxPrintInfo
        {
            get { return m_taxPrintConfigVM; }
            set
            {
                this.SetPropChanged(ref m_taxPrintConfigVM, value, null, "TaxPrintInfo");
            }
        }

        private void ApplyWatermarkCopy(object param)
        {
            if (param is CfgTaxPrintInfo printInfo)
                printInfo.ApplyWatermarkCopy();
        }
    }
}
