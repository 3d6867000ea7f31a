/*
 * Wraps one named string value under the product's key in HKEY_LOCAL_MACHINE. The constructor
 * binds the key and value name only if that value already exists; GetString and SetString then
 * read or write through that binding. When the key or value is missing, both fields stay null, so
 * GetString returns null and SetString does nothing.
 */
using System;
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

        /// <summary>
        /// IxmeFen maps to Software\IxmeFen, and every other product name maps to a Lohn subkey
        /// below its own name. The key opens read-only unless isWriteable is true, and SetValue on
        /// a read-only key throws.
        /// </summary>
        public DxRegItem(ESysPrdName prdName, string keyName, bool isWriteable = false)
        {
            string prd = null;
            if (prdName == ESysPrdName.IxmeFen)
            {
                prd = $"Software\\{prdName}";
            }
            else
            {
                prd = $"Software\\{prdName}\\Lohn"; 
            }

            var prdReg = Registry.LocalMachine.OpenSubKey(prd, isWriteable);
            if (prdReg?.GetValue(keyName) != null)
            {
                m_regKey = prdReg;
                m_keyName = keyName;
            }
        }

        public string GetString()
        {
            string fnResult = null;

            var readValue = m_regKey?.GetValue(m_keyName, string.Empty);
            if (readValue is string padString)
            {
                fnResult = padString;
            }

            return fnResult;
        }

        public void SetString(string newValue)
        {
            m_regKey?.SetValue(m_keyName, newValue);
        }
    }
}
