namespace IxmeFen.Defines;
/// <summary>
/// "None", "Atheist", "Christian", "Islam", "Judaism", "Hinduism", "Buddhism", "Other"
/// </summary>
public enum EReligion : byte
{
    None,
    Atheist,
    Christian,
    Islam,
    Judaism,
    Hinduism,
    Buddhism,
    Other = 99
}
