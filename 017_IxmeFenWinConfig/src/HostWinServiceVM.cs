using System.ComponentModel;

namespace IxmeFen.WinConfig
{
    /// <summary>
    /// Base of the config tool's host view models: the app server's settings (CfgValue), the WSS
    /// port switches and the transport options that follow from them. A change of a setting
    /// refreshes every binding, so the options derived from the role follow it.
    /// </summary>
    public abstract class HostWinServiceVM : Mvvm.VMBase
    {
        Config.CfgAppServer m_cfgValue;
        bool m_allowPortWssInternal;
        bool m_allowPortWssExternal;

        public Config.CfgAppServer CfgValue
        {
            get { return m_cfgValue; }
            protected set { SetPropChanged(ref m_cfgValue, value); }
        }
        public bool AllowPortWssInternal
        {
            get { return m_allowPortWssInternal; }
            set { SetPropChanged(ref m_allowPortWssInternal, value, () => RaisePropChanged(nameof(AllowServerCert), nameof(AllowClientCerts))); }
        }
        public bool AllowPortWssExternal
        {
            get { return m_allowPortWssExternal; }
            set { SetPropChanged(ref m_allowPortWssExternal, value, () => RaisePropChanged(nameof(AllowServerCert), nameof(AllowClientCerts))); }
        }

        public virtual bool AllowServerCert { get; set; }
        public virtual bool AllowClientCerts { get; set; }
        public virtual bool AllowProxies => false;

        protected void OnCfgValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropChanged(string.Empty);
        }
    }
}
