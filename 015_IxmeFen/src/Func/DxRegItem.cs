/*
 * Reads and writes one named value of a product's key under HKEY_LOCAL_MACHINE\Software, where
 * DordeDor has its own key and every other product name a Lohn subkey. The instance binds only if
 * the key opens and already holds the value; otherwise both methods do nothing and GetString
 * returns null.
 */
using IxmeFen.Defines;
using Microsoft.Win32;

namespace IxmeFen.Func
{
  public class DxRegItem
  {
    public const string cRegKeyConfig = "Config";
    public const string cRegAppVersion = "AppVersion";
    public const string cRegAppState = "AppState";
    public const string cRegKeyUpdInfo = "UpdInfo";
    public const string cRegKeyDatInfo = "DatInfo";
    public const string cRegKeyMsgInfo = "MsgInfo";
    public const string cRegKeyComInfo = "ComInfo";
    public const string cRegKeyExtInfo = "ExtInfo";
    private RegistryKey m_regKey = null;
    private string m_keyName = null;

    public DxRegItem(ESysPrdName prdName, string keyName, bool isWriteable = false)
    {
      string regPath = null;

      if (prdName == ESysPrdName.DordeDor)
      {
        regPath = $@"Software\{prdName}";
      }
      else
      {
        regPath = $@"Software\{prdName}\Lohn";
      }

      RegistryKey regKey = Registry.LocalMachine.OpenSubKey(regPath, isWriteable);

      // SetString therefore cannot create a new value, and writing needs isWriteable true or
      // SetValue throws.
      if (regKey?.GetValue(keyName) != null)
      {
        m_regKey = regKey;
        m_keyName = keyName;
      }
    }

    public string GetString()
    {
      // A non-string value also yields null through the as cast.
      return m_regKey?.GetValue(m_keyName, string.Empty) as string;
    }

    public void SetString(string newValue)
    {
      m_regKey?.SetValue(m_keyName, newValue);
    }
  }
}
