namespace IxmeFen.Defines;
/// <summary>
/// "None", "Found at first try", "Found after some tries", "Address not valid"
/// </summary>
public enum ESalBstQuest : byte
{
    None,
    FoundEasy,
    FoundHard,
    NotFound
}
