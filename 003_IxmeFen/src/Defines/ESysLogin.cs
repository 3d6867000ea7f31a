namespace IxmeFen.Defines;
/// <summary>
/// "None", "Mail", "Mobile"
/// </summary>
public enum ESysLogin : byte
{
    None,
    Mail,
    Mobile
}
