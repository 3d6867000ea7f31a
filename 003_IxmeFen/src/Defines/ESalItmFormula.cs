namespace IxmeFen.Defines;
/// <summary>
/// "None", "QST-Calc"
/// </summary>
public enum ESalItmFormula
{
    None,
    QStCalc
}
