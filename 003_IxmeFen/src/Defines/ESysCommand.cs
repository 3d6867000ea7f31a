namespace IxmeFen.Defines;
/// <summary>
/// The command byte a client sends first in its request to the system service's API.
/// </summary>
public enum ESysCommand : byte
{
    None = 0,
    TestConnection = 1,
    StopAppServerAndTryRestartByMonitor = 2,
    CheckUpdateSources = 3,
}
