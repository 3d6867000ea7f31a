/*
 * Holds the app server settings as change-notifying properties and converts them to and from the
 * ini sections Server, Sts, Sms, DataStore and Connections. InitConfig records RunningIIS and then
 * passes the file name and location to InitFileConfig. The overrides ReadFieldValues,
 * WriteFieldValues and DefaultFieldValues supply the conversion between ini data and properties.
 * Store folders stay raw strings, while connections are parsed into CfgConnection objects and
 * turned back into strings when written. Credential values are looked up through CfgVault.Current
 * on demand.
 */
using System;
using System.Linq;

using IxmeFen.Constants;
using IxmeFen.Defines;
using IxmeFen.IniData;
using IxmeFen.List;

namespace IxmeFen.Config
{
  /// <summary>
  /// Settings of the app server (IxmeFenCfg.AppServer.ini in the program data folder): its role
  /// and ports, the data store folders, the token service and SMS access, and the servers it
  /// connects to as a service. Secrets stand in CfgVault; the settings hold their keys.
  /// </summary>
  public class CfgAppServer : BaseConfig
  {
    /// <summary>
    /// Process-wide instance over a DxIniFile store, filled through InitConfig.
    /// </summary>
    public static CfgAppServer Current { get; } = new(new DxIniFile());

    public CfgAppServer(IDxIniStore iniStore) : base(iniStore) { }

    /// <summary>Reads the settings once; runningIIS tells that the server is hosted by IIS.</summary>
    public bool InitConfig(bool runningIIS)
    {
      // RunningIIS is set before InitFileConfig is called, so it already holds while that call
      // runs.
      RunningIIS = runningIIS;
      return InitFileConfig(ConfigConstants.cAppServerIni, ECfgLocation.ProgData, false);
    }

    #region Private variables

    /// <summary>
    /// These are the ini section names. cITEM prefixes the numbered keys item1, item2 and so on of
    /// the DataStore and Connections sections.
    /// </summary>
    const string cSERVER =      "Server";
    const string cSTS =         "Sts";
    const string cSMS =         "Sms";
    const string cDATASTORE =   "DataStore";
    const string cCONNECTIONS = "Connections";
    const string cITEM =        "item";
    /// <summary>
    /// Used for PortSysApi when the Server section has no such key. It is also the field's start
    /// value and the value DefaultFieldValues restores.
    /// </summary>
    const int cDefPortSysApi =  9101;

    Guid m_serverId;
    EServerRole m_serverRole;
    bool m_isDataStore, m_isDatabase, m_isQueryEngine;
    int m_portSysApi = cDefPortSysApi, m_portWsData, m_portWsDiag;
    string[] m_dataStoreFolders = [];
    bool m_stsActive, m_enableSms;
    string m_stsIdentityMail, m_svcCredentials, m_smsEndpoint;
    Guid m_stsCredentials, m_smsApiUsr, m_smsApiPwd;

    #endregion // Private variables

    #region public Properties

    public bool RunningIIS { get; private set; }

    /// <summary>
    /// Every setter goes through SetPropChanged. The ini keys are these property names taken
    /// through nameof, so renaming a property changes the key it reads and writes.
    /// </summary>
    public Guid ServerId { get => m_serverId; set => SetPropChanged(ref m_serverId, value); }
    public EServerRole ServerRole { get => m_serverRole; set => SetPropChanged(ref m_serverRole, value); }
    public bool IsDataStore { get => m_isDataStore; set => SetPropChanged(ref m_isDataStore, value); }
    public bool IsDatabase { get => m_isDatabase; set => SetPropChanged(ref m_isDatabase, value); }
    public bool IsQueryEngine { get => m_isQueryEngine; set => SetPropChanged(ref m_isQueryEngine, value); }
    public int PortSysApi { get => m_portSysApi; set => SetPropChanged(ref m_portSysApi, value); }
    public int PortWsData { get => m_portWsData; set => SetPropChanged(ref m_portWsData, value); }
    public int PortWsDiag { get => m_portWsDiag; set => SetPropChanged(ref m_portWsDiag, value); }
    /// <summary>One entry per store folder set: "FolderGuid;StoreFolder;MirrorFolder;CheckAccess;BackupFolder;BackupUsrKey".</summary>
    public string[] DataStoreFolders { get => m_dataStoreFolders; set => SetPropChanged(ref m_dataStoreFolders, value); }

    public bool StsActive { get => m_stsActive; set => SetPropChanged(ref m_stsActive, value); }
    public string StsIdentityMail { get => m_stsIdentityMail; set => SetPropChanged(ref m_stsIdentityMail, value); }
    public Guid StsCredentials { get => m_stsCredentials; set => SetPropChanged(ref m_stsCredentials, value); }
    /// <summary>
    /// This and the other Val properties resolve their Guid key through CfgVault.Current on every
    /// read, and nothing resolved is kept in this class.
    /// </summary>
    public byte[] StsCredentialsVal => CfgVault.Current.GetCypherValue(StsCredentials);
    /// <summary>The credentials a service session signs in with.</summary>
    public string SvcCredentials { get => m_svcCredentials; set => SetPropChanged(ref m_svcCredentials, value); }

    public bool EnableSms { get => m_enableSms; set => SetPropChanged(ref m_enableSms, value); }
    public string SmsEndpoint { get => m_smsEndpoint; set => SetPropChanged(ref m_smsEndpoint, value); }
    public Guid SmsApiUsr { get => m_smsApiUsr; set => SetPropChanged(ref m_smsApiUsr, value); }
    public Guid SmsApiPwd { get => m_smsApiPwd; set => SetPropChanged(ref m_smsApiPwd, value); }
    public byte[] SmsApiUsrVal => CfgVault.Current.GetCypherValue(SmsApiUsr);
    public byte[] SmsApiPwdVal => CfgVault.Current.GetCypherValue(SmsApiPwd);

    public NotifyCollection<CfgConnection> ServiceConnections { get; } = new();

    #endregion // public Properties

    /// <summary>
    /// Fills the properties from the ini text section by section. A missing Server, Sts or Sms
    /// section leaves its properties as they were. A missing key inside a present section gives
    /// false, 0, EServerRole.None, or 9101 for PortSysApi.
    /// </summary>
    protected override IDxIniData ReadFieldValues(string iniValue)
    {
      var iniData = CfgIniStore.GetIniData(iniValue);
      IDxIniSection iniSection = null;

      if ((iniSection = iniData.IniSections.GetValue(cSERVER)) is not null)
      {
        ServerId = iniSection.GetValue(nameof(ServerId)).ToGuid();
        ServerRole = iniSection.GetValue(nameof(ServerRole))?.ToEnum<EServerRole>() ?? EServerRole.None;
        IsDataStore = iniSection.GetValue(nameof(IsDataStore))?.ToBool() ?? false;
        IsDatabase = iniSection.GetValue(nameof(IsDatabase))?.ToBool() ?? false;
        IsQueryEngine = iniSection.GetValue(nameof(IsQueryEngine))?.ToBool() ?? false;
        PortSysApi = iniSection.GetValue(nameof(PortSysApi))?.ToInteger() ?? cDefPortSysApi;
        PortWsData = iniSection.GetValue(nameof(PortWsData))?.ToInteger() ?? 0;
        PortWsDiag = iniSection.GetValue(nameof(PortWsDiag))?.ToInteger() ?? 0;
      }
      if ((iniSection = iniData.IniSections.GetValue(cSTS)) is not null)
      {
        StsActive = iniSection.GetValue(nameof(StsActive))?.ToBool() ?? false;
        StsIdentityMail = iniSection.GetValue(nameof(StsIdentityMail));
        StsCredentials = iniSection.GetValue(nameof(StsCredentials)).ToGuid();
        SvcCredentials = iniSection.GetValue(nameof(SvcCredentials));
      }
      if ((iniSection = iniData.IniSections.GetValue(cSMS)) is not null)
      {
        EnableSms = iniSection.GetValue(nameof(EnableSms))?.ToBool() ?? false;
        SmsEndpoint = iniSection.GetValue(nameof(SmsEndpoint));
        SmsApiUsr = iniSection.GetValue(nameof(SmsApiUsr)).ToGuid();
        SmsApiPwd = iniSection.GetValue(nameof(SmsApiPwd)).ToGuid();
      }

      // Store folders are taken in entry order, whatever their keys are. Without the section the
      // array becomes empty.
      DataStoreFolders = iniData.IniSections.GetValue(cDATASTORE)?.IniEntries.Values.Select(x => x.IniValue.TxtValue).ToArray() ?? [];

      // Connections are always rebuilt: cleared and refilled between BeginUpdate and EndUpdate,
      // with each entry parsed by CfgConnection's string constructor. Without the section the
      // collection ends empty.
      ServiceConnections.BeginUpdate(false);
      ServiceConnections.Clear();
      foreach (var iniEntry in iniData.IniSections.GetValue(cCONNECTIONS)?.IniEntries.ValueList ?? [])
        ServiceConnections.Add(new CfgConnection(iniEntry.IniValue.TxtValue));
      ServiceConnections.EndUpdate();

      return iniData;
    }
    /// <summary>
    /// Writes all five sections every time, even empty ones, mirroring ReadFieldValues: Guids in
    /// "N" form (32 hex digits, no hyphens), ServerRole as its number, and bools through
    /// ToNumString.
    /// </summary>
    protected override IDxIniData WriteFieldValues()
    {
      var iniData = new DxIniData();
      IDxIniSection iniSection = null;

      iniSection = iniData.AddSection(cSERVER);
      iniSection.AddValue(nameof(ServerId), ServerId.ToString("N"));
      iniSection.AddValue(nameof(ServerRole), ((int)ServerRole).ToString());
      iniSection.AddValue(nameof(IsDataStore), IsDataStore.ToNumString());
      iniSection.AddValue(nameof(IsDatabase), IsDatabase.ToNumString());
      iniSection.AddValue(nameof(IsQueryEngine), IsQueryEngine.ToNumString());
      iniSection.AddValue(nameof(PortSysApi), PortSysApi.ToString());
      iniSection.AddValue(nameof(PortWsData), PortWsData.ToString());
      iniSection.AddValue(nameof(PortWsDiag), PortWsDiag.ToString());

      iniSection = iniData.AddSection(cSTS);
      iniSection.AddValue(nameof(StsActive), StsActive.ToNumString());
      iniSection.AddValue(nameof(StsIdentityMail), StsIdentityMail);
      iniSection.AddValue(nameof(StsCredentials), StsCredentials.ToString("N"));
      iniSection.AddValue(nameof(SvcCredentials), SvcCredentials);

      iniSection = iniData.AddSection(cSMS);
      iniSection.AddValue(nameof(EnableSms), EnableSms.ToNumString());
      iniSection.AddValue(nameof(SmsEndpoint), SmsEndpoint);
      iniSection.AddValue(nameof(SmsApiUsr), SmsApiUsr.ToString("N"));
      iniSection.AddValue(nameof(SmsApiPwd), SmsApiPwd.ToString("N"));

      iniSection = iniData.AddSection(cDATASTORE);
      // Keys are renumbered from 1, so two folders become item1 and item2 whatever keys they were
      // read from.
      for (int nI = 0; nI < DataStoreFolders.Length; nI++)
        iniSection.AddValue($"{cITEM}{nI + 1}", DataStoreFolders[nI]);

      iniSection = iniData.AddSection(cCONNECTIONS);
      // Each connection is written through GetRawString, the form its string constructor reads
      // back.
      for (int nI = 0; nI < ServiceConnections.Count; nI++)
        iniSection.AddValue($"{cITEM}{nI + 1}", ServiceConnections[nI].GetRawString());

      return iniData;
    }
    /// <summary>
    /// Resets only the system port, the folder list and the connections. All other properties keep
    /// their values.
    /// </summary>
    protected override void DefaultFieldValues()
    {
      PortSysApi = cDefPortSysApi;
      DataStoreFolders = [];
      ServiceConnections.Clear();
    }
  }
}
