namespace IxmeFen.Service
{
    /// <summary>The configuration service (CfgService); nothing calls a member of it.</summary>
    public interface ICfgService
    {
    }
}
