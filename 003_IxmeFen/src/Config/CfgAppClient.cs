/*
 * Client settings: diagnostics switches, a list of known user identities, update and message text,
 * and the server address and store id. ReadFieldValues fills each group from its own INI section,
 * and WriteFieldValues rebuilds all of them. BaseConfig calls both when loading, persisting or
 * tracking changes, and Current holds a shared instance.
 */
#region Using Directives

using System.Linq;
using System.Runtime.CompilerServices;

using IxmeFen.Defines;
using IxmeFen.IniData;
using IxmeFen.Logging;
using IxmeFen.List;
using IxmeFen.Mvvm;

#endregion // Using Directives

namespace IxmeFen.Config
{
  public class CfgAppClient : BaseConfig
  {
    public static CfgAppClient Current { get; set; }
    public NotifyCollection<CfgUserInfo> ListUser { get; } = new();

    public CfgAppClient(IDxIniStore iniStore) : base(iniStore) { }

    #region Private variables

    const string cDIAGNOSTICS =   "Diagnostics";
    const string cINFORMATION =   "Information";
    const string cIDENTITIES =    "Identities";
    const string cSERVER =        "Server";
    const string cITEM =          "item";

    bool m_hasWssDiag;
    int m_portWssDiag;
    bool m_enableLogFile;
    string m_updInfo;
    string m_msgInfo;
    string m_srvAddress = "127.0.0.1:9100";
    Guid m_storeGuid;

    #endregion // Private variables

    #region public Properties

    public bool HasWssDiag
    {
      get { return m_hasWssDiag; }
      set { SetPropChanged(ref m_hasWssDiag, value); }
    }
    public int PortWssDiag
    {
      get { return m_portWssDiag; }
      set { SetPropChanged(ref m_portWssDiag, value); }
    }
    public bool EnableLogFile
    {
      get { return m_enableLogFile; }
      set { SetPropChanged(ref m_enableLogFile, value); }
    }
    public string UpdInfo
    {
      get { return m_updInfo; }
      set { SetPropChanged(ref m_updInfo, value); }
    }
    public string MsgInfo
    {
      get { return m_msgInfo; }
      set { SetPropChanged(ref m_msgInfo, value); }
    }

    /// <summary>The app server the client logs in to ("host:port") and the store it opens there.</summary>
    public string SrvAddress
    {
      get { return m_srvAddress; }
      set { SetPropChanged(ref m_srvAddress, value); }
    }
    public Guid StoreGuid
    {
      get { return m_storeGuid; }
      set { SetPropChanged(ref m_storeGuid, value); }
    }

    #endregion // public Properties

    protected override IDxIniData ReadFieldValues(string iniValue)
    {
      var iniData = CfgIniStore.GetIniData(iniValue);
      IDxIniSection iniSection = null;

      // A missing key falls back to false or 0, but a missing section leaves these properties at
      // their current values, since DefaultFieldValues sets nothing.
      if ((iniSection = iniData.IniSections.GetValue(cDIAGNOSTICS)) is not null)
      {
        HasWssDiag = iniSection.GetValue(nameof(HasWssDiag))?.ToBool() ?? false;
        PortWssDiag = iniSection.GetValue(nameof(PortWssDiag))?.ToInteger() ?? 0;
        EnableLogFile = iniSection.GetValue(nameof(EnableLogFile))?.ToBool() ?? false;
      }

      // The user list is cleared and refilled on every read, even when the Identities section is
      // absent, so such a file yields an empty list; entries keep their order within the section.
      ListUser.BeginUpdate(false);
      ListUser.Clear();

      if ((iniSection = iniData.IniSections.GetValue(cIDENTITIES)) is not null)
      {
        foreach (var iniEntry in iniSection.IniEntries.ValueList)
        {
          ListUser.Add(new CfgUserInfo(iniEntry));
        }
      }
      ListUser.EndUpdate();

      if ((iniSection = iniData.IniSections.GetValue(cINFORMATION)) is not null)
      {
        UpdInfo = iniSection.GetValue(nameof(UpdInfo));
        MsgInfo = iniSection.GetValue(nameof(MsgInfo));
      }

      if ((iniSection = iniData.IniSections.GetValue(cSERVER)) is not null)
      {
        SrvAddress = iniSection.GetValue(nameof(SrvAddress));
        StoreGuid = iniSection.GetValue(nameof(StoreGuid)).ToGuid();
      }
      return iniData;
    }
    protected override IDxIniData WriteFieldValues()
    {
      var iniData = new DxIniData();
      IDxIniSection iniSection = null;
      int nI = 0;

      iniSection = iniData.AddSection(cDIAGNOSTICS);
      iniSection.AddValue(nameof(HasWssDiag), HasWssDiag.ToNumString());
      iniSection.AddValue(nameof(PortWssDiag), PortWssDiag.ToString());
      iniSection.AddValue(nameof(EnableLogFile), EnableLogFile.ToNumString());

      // The Identities section is left out when the list is empty. Users are written newest login
      // first under keys item1, item2 and so on, so a key marks a position, not a particular user.
      if (ListUser.Count > 0)
      {
        iniSection = iniData.AddSection(cIDENTITIES);

        nI = 0;
        foreach (var item in ListUser.OrderByDescending(x => x.LastLogin))
        {
          iniSection.AddValue($"{cITEM}{++nI}", item.GetRawString());
        }
      }

      iniSection = iniData.AddSection(cINFORMATION);
      iniSection.AddValue(nameof(UpdInfo), UpdInfo);
      iniSection.AddValue(nameof(MsgInfo), MsgInfo);

      iniSection = iniData.AddSection(cSERVER);
      iniSection.AddValue(nameof(SrvAddress), SrvAddress);
      // Written with the "N" format, 32 hex digits without hyphens or braces.
      iniSection.AddValue(nameof(StoreGuid), StoreGuid.ToString("N"));

      return iniData;
    }
    /// <summary>
    /// Empty: the field initialisers are the only defaults, so BaseConfig's reset before a read
    /// changes no property here.
    /// </summary>
    protected override void DefaultFieldValues()
    {
    }
  }
}
