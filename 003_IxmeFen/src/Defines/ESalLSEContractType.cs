namespace IxmeFen.Defines;
/// <summary>
///     'A': '1. Unlimited per month worked by the pension holder',
///     'B': '2. Unlimited per month worked by the employee',
///     'C': '3. Unlimited per weekly hours worked by the pension holder',
///     'D': '4. Unlimited per day worked by the pension holder',
///     'F': '11.Limited per month worked by the pension holder',
///     'G': '12.Limited per weekly hours worked by the pension holder',
///     'H': '13.Limited per day worked by the pension holder',
///     'I': '21.Apprenticeship and higher vocational training',
///     'J': '22.Otto spacing'
/// </summary>
public enum ESalLSEContractType : byte
{
    None,
    /// <summary>
    /// The two per-month members differ only by their value, 1 or 2.
    /// </summary>
    IndefinitePerMonth = 1,
    IndefinitePerMonth2 = 2,
    IndefinitePerHours = 3,
    IndefinitePerValue = 4,
    DeterminedPerMonth = 11,
    DeterminedPerHours = 12,
    DeterminedPerValue = 13,
    Apprenticeship = 21,
    PracticalTraining = 22
}
