namespace IxmeFen.Defines;
/// <summary>
/// "None", "Special Agreement", "Directors Abroad", "Valued Services Abroad"
/// </summary>
public enum ESalQSTAgreement : byte
{
    None,
    SpecialAgreement,
    AbroadBoardOfDirectors,
    AbroadValueServices
}
