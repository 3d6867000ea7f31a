namespace IxmeFen.Defines;
/// <summary>
/// "Normal", "Question", "Forget"
/// </summary>
public enum ESalPFwdMode : byte
{
    Normal,
    Question,
    Forget
}
