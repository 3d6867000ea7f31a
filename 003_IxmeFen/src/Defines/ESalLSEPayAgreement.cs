namespace IxmeFen.Defines;
/// <summary>
///    'A': '1.Industria Label Association',
///    'B': '2.Industry Label Association',
///    'C': '3.LC/GAV without ICA',
///    'D': 'Individual employment contract'
/// </summary>
public enum ESalLSEPayAgreement : byte
{
    None,
    ClaAssociation = 1,
    ClaBusinessGov = 2,
    ClaOther = 3,
    Individual = 4
}
