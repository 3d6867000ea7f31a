using System;

using IxmeFen.Config;
using IxmeFen.Constants;
using IxmeFen.Defines;
using IxmeFen.Encryption;
using IxmeFen.List;

namespace IxmeFen.IniData
{
  /// <summary>
  /// Secrets by key (IxmeFenKey.CfgVault.ini in the program data folder), each stored encrypted
  /// with the data store key; other settings keep only the key.
  /// </summary>
  public class CfgVault : BaseConfig
  {
    const string cVAULT = "Vault";

    static CfgVault s_current;
    /// <summary>Read from its file on first use.</summary>
    public static CfgVault Current
    {
      get
      {
        if (s_current == null)
        {
          s_current = new CfgVault(new DxIniFile());
          s_current.InitFileConfig(ConfigConstants.cCfgVaultIni, ECfgLocation.ProgData, false);
        }
        return s_current;
      }
    }

    readonly DictGuidOf<string> m_cypherValues = new();

    public CfgVault(IDxIniStore iniStore) : base(iniStore) { }

    /// <summary>Keeps the value under the key, or under a new key where it is empty; persisting is left to the caller.</summary>
    public Guid SetCypherValue(Guid cypherKey, byte[] value)
    {
      if (cypherKey == Guid.Empty)
        cypherKey = Guid.NewGuid();
      m_cypherValues.MapValue(cypherKey, TEAEncryption.EncryptToString(value));
      return cypherKey;
    }

    /// <summary>The value kept under the key, else null.</summary>
    public byte[] GetCypherValue(Guid cypherKey)
    {
      var cypherText = m_cypherValues.GetValue(cypherKey);
      return cypherText.IsUsed() ? TEAEncryption.Decrypt(Convert.FromBase64String(cypherText)) : null;
    }

    protected override IDxIniData ReadFieldValues(string iniValue)
    {
      var iniData = CfgIniStore.GetIniData(iniValue);
      m_cypherValues.Clear();
      foreach (var iniEntry in iniData.IniSections.GetValue(cVAULT)?.IniEntries.ValueList ?? [])
        m_cypherValues.MapValue(iniEntry.Name.ToGuid(), iniEntry.IniValue.TxtValue);
      return iniData;
    }
    protected override IDxIniData WriteFieldValues()
    {
      var iniData = new DxIniData();
      var iniSection = iniData.AddSection(cVAULT);
      foreach (var cypherKey in m_cypherValues.KeyList)
        iniSection.AddValue(cypherKey.ToString("N"), m_cypherValues[cypherKey]);
      return iniData;
    }
    protected override void DefaultFieldValues()
    {
      m_cypherValues.Clear();
    }
  }
}
