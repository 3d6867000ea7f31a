using System;
using System.Reflection;

namespace IxmeFen.Config
{
  /// <summary>
  /// Process-wide facts: whether this process is the desktop client (its start sets IsAppClient)
  /// and whether it runs in a web browser, where nothing is persisted.
  /// </summary>
  public class CfgGlobal
  {
    public static CfgGlobal Current { get; } = new();

    public bool IsAppClient { get; set; }
    public bool IsWebBrowser => OperatingSystem.IsBrowser();
    public Version AppVersion => Assembly.GetEntryAssembly()?.GetName().Version;
  }
}
