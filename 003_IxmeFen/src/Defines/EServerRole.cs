namespace IxmeFen.Defines;
/// <summary>
/// "None", "Data Server", "Root Server", "Router", "App Server", "Work Server"
/// </summary>
public enum EServerRole
{
    None,
    DataServer,
    RootServer,
    Router,
    AppServer,
    WorkServer
}
