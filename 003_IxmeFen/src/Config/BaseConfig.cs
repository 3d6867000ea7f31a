/*
 * Keeps one settings object in step with an IDxIniStore, with the derived class mapping its
 * properties to and from INI data through the three abstract hooks. After an Init method points
 * the store at a file or buffer, RetrieveSettings resets to defaults and then either loads the
 * stored text or writes the defaults out. CurIniString holds the last loaded or persisted text and
 * NewIniString the text built from the current properties, so IsCfgDirty compares the two.
 */
#region Using Directives

using System;
using System.Linq;
using System.Text;
using System.ComponentModel;

using IxmeFen.Defines;
using IxmeFen.IniData;
using IxmeFen.Mvvm;

#endregion // Using Directives

namespace IxmeFen.Config
{
  public abstract class BaseConfig : PropNotify
  {
    public bool IsInitialized { get; internal set; }
    public string CurIniString { get; internal set; }
    public string NewIniString { get; internal set; }
    public IDxIniStore CfgIniStore { get; private set; }

    public bool UseMachineSection { get; protected set; }
    public string MachineSection => $"Machine-{Environment.MachineName}";

    public bool IsCfgDirty => CurIniString != NewIniString;
    public bool IsCfgSaved => CurIniString.IsUsed();
    public bool IsCfgValid => false;

    private string FileFolder(ECfgLocation cfgLocation) => IxmeFenFolder.GetFolder(cfgLocation, EAppFolder.Cfg);

    public BaseConfig(IDxIniStore iniStore)
    {
      CfgIniStore = iniStore;
    }

    public bool InitFileConfig(string fileName, ECfgLocation cfgLocation, bool splitValues)
    { 
      // Each instance initialises once; later calls return false and leave the store untouched.
      if (IsInitialized) return false;

      IsInitialized = true;
      string file = $"{FileFolder(cfgLocation)}\\{fileName}";

      CfgIniStore.InitStore(file, splitValues);
      RetrieveSettings();
      return true;
    }
    public bool InitBufferConfig(byte[] fileBuffer, bool splitValues)
    {
      if (IsInitialized) return false;

      IsInitialized = true;
      CfgIniStore.InitStore(fileBuffer, splitValues);
      RetrieveSettings();
      return true;
    }
    /// <summary>
    /// Ignores IsInitialized and skips RetrieveSettings, so properties and INI strings stay as they
    /// are until the next retrieve or persist.
    /// </summary>
    public void ReInitFileEmpty(string fileName, ECfgLocation cfgLocation, bool splitValues)
    {
      IsInitialized = true;
      string file = $"{FileFolder(cfgLocation)}\\{fileName}";
      CfgIniStore.InitStore(file, splitValues);
    }

    private bool m_autoPersist;
    public void BeginListen(bool autoPersist)
    {
      m_autoPersist = autoPersist;
      PropChanged.AddHandler(OnSelfPropertyChanged);
    }
    public void EndListen()
    {
      PropChanged.DelHandler(OnSelfPropertyChanged);
    }
    private void OnSelfPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Skips nameless notifications and the IsCfgDirty notification this handler raises itself,
      // which would otherwise call back in here.
      if (!e.PropertyName.IsUsed()) return;
      if (e.PropertyName == nameof(IsCfgDirty)) return;

      if (m_autoPersist)
      {
        PersistSettings();
      }
      else
      {
        // Without auto-persist only NewIniString is rebuilt, so IsCfgDirty turns true until
        // PersistSettings writes the text.
        WriteIniStringValue();
        RaisePropChanged(nameof(IsCfgDirty));
      }
    }

    protected abstract IDxIniData ReadFieldValues(string iniValue);
    protected abstract IDxIniData WriteFieldValues();
    protected abstract void DefaultFieldValues();

    private void ReadIniStringValue(string newValue)
    {
      CurIniString = newValue;
      NewIniString = newValue;

      if (newValue.IsBlank())
        return;

      ReadFieldValues(newValue);
    }
    private void WriteIniStringValue()
    {
      NewIniString = WriteFieldValues().GetString();
    }
    private void DefaultSettings()
    {
      CurIniString = String.Empty;
      NewIniString = String.Empty;

      DefaultFieldValues();
    }

    /// <summary>
    /// Blocks re-entry: re-reading after a write sets properties, and with auto-persist listening
    /// on, their change notifications would call PersistSettings again.
    /// </summary>
    private bool m_isPersisting;
    public void PersistSettings()
    {
      if (CfgGlobal.Current.IsWebBrowser)
        return;

      if (!m_isPersisting)
      {
        m_isPersisting = true;

        //-- get new "NewIniString" value
        WriteIniStringValue();

        //-- special procedure for Machine section
        if (UseMachineSection && CurIniString.IsUsed())
        {
          // Replaces only this machine's block. For stored "[Machine-A]…[Machine-B]…" on machine
          // A, the name is found one past "[", and the block runs up to the next "[Machine-" or
          // the end. That block is then swapped for the new text. If only other machines' blocks
          // exist, the new text is appended after a blank line.
          int nOfsM = CurIniString.IndexOf(MachineSection);
          if (nOfsM > 0)
          {
            //-- "[" of the machine section start
            nOfsM--; 

            //-- find "next" machine section
            int nOffE = CurIniString.IndexOf("[Machine-", nOfsM + 1);
            if (nOffE < 0)
              nOffE = CurIniString.Length;

            if (nOffE > nOfsM)
            {
              string sMachineString = CurIniString.Substring(nOfsM, nOffE - nOfsM);

              NewIniString = CurIniString.Replace(sMachineString, NewIniString);
            }
          }
          else if (CurIniString.IndexOf("[Machine-") > -1)
          {
            NewIniString = $"{CurIniString.Trim()}{Environment.NewLine}{Environment.NewLine}{NewIniString}";
          }
        }

        //-- persist ini data
        bool bPersisted = false;
        // A failed write is swallowed; CurIniString keeps the old text, so IsCfgDirty stays true
        // and nothing is re-read.
        try
        {
          CfgIniStore.PersistIniData(NewIniString);
          bPersisted = true;
        }
        catch { }

        //-- re-read values from new persisted ini data
        if (bPersisted)
          ReadIniStringValue(NewIniString);
        RaisePropChanged(nameof(IsCfgDirty));

        m_isPersisting = false;
      }
    }
    public bool RetrieveSettings()
    {
      bool bExists = CfgIniStore.ExistsIniData();

      // Defaults come first, so keys the reader doesn't set keep default values; with no stored
      // data those defaults are written out.
      DefaultSettings();

      if (bExists)
      {
        string iniValue = CfgIniStore.RetrieveIniData();
        ReadIniStringValue(iniValue);
      }
      else
      {
        PersistSettings();
      }

      RaisePropChanged(nameof(IsCfgDirty));

      return bExists;
    }
    public void RemoveSettings()
    {
      CfgIniStore.RemoveIniData();

      DefaultSettings();

      RaisePropChanged(nameof(IsCfgDirty));
    }
  }
}
