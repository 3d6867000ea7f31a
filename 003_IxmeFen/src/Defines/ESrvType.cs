namespace IxmeFen.Defines;
/// <summary>
/// The members are ordered by reach, from process-local to worldwide.
/// </summary>
public enum ESrvType
{
    Machine,            // works in same process only
    Network,            // works in same network only
    Internet,           // works worldwide
}
