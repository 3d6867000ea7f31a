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
    WorkServer,
    Primary = DataServer, Drarafen = RootServer, Secondary = 6, SecondaryA, Sources
}
