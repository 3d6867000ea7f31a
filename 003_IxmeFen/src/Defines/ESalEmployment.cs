namespace IxmeFen.Defines;
/// <summary>
/// "Employment", "Appendix"
/// </summary>
public enum ESalEmployment : byte
{
    Employment,
    Appendix,
}
