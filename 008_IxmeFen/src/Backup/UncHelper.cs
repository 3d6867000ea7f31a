using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace IxmeFen.Backup;

/// <summary>
/// Connects to the network share of a UNC path with the credentials given (user, password) for
/// as long as the helper lives (mpr.dll, Windows only). Without a path it connects nothing.
/// </summary>
public sealed class UncHelper : IDisposable
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    class NetResource
    {
        public int Scope, Type, DisplayType, Usage;
        public string LocalName, RemoteName, Comment, Provider;
    }

    [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
    static extern int WNetAddConnection2(NetResource netResource, string password, string userName, int flags);
    [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
    static extern int WNetCancelConnection2(string name, int flags, bool force);

    const int cResourceTypeDisk = 1;
    readonly string m_shareName;
    bool m_isConnected;

    public UncHelper(string uncPath)
    {
        m_shareName = uncPath.IsUsed() ? Path.GetPathRoot(uncPath) : null;
    }

    public static bool IsUncPath(string path) => path.IsUsed() && path.StartsWith(@"\\");

    /// <summary>Connects the share; a refusal throws with the system's error.</summary>
    public void Connect(string[] credentials)
    {
        if (m_shareName.IsBlank()) return;
        var netResource = new NetResource { Type = cResourceTypeDisk, RemoteName = m_shareName };
        int rc = WNetAddConnection2(netResource, credentials?.Length > 1 ? credentials[1] : null, credentials?.Length > 0 ? credentials[0] : null, 0);
        if (rc != 0) throw new Win32Exception(rc);
        m_isConnected = true;
    }

    public void Dispose()
    {
        if (m_isConnected) WNetCancelConnection2(m_shareName, 0, true);
        m_isConnected = false;
    }
}
