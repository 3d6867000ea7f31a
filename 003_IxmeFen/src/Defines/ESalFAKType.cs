namespace IxmeFen.Defines;
/// <summary>
/// "Children", "Vocatial"
/// </summary>
public enum ESalFAKType : byte
{
    Children,
    Education,
    Fts = Children,
    Apprentice = Education
}
