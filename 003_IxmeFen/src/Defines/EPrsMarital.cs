/*
 * Byte enum of marital states 1–10. Couple, Verheiratet and ForeignMarried alias Married, and
 * CivilPart and Partnership alias RegpartActive = 9.
 */
namespace IxmeFen.Defines
{
    public enum EPrsMarital : byte
    {
        None = 0,

        Single = 1,

        Married = 2,
        Divorced = 3,
        Separated = 4,
        Divided = 5,

        Widowed = 6,
        Annulled = 7,
        Missing = 8,

        // the tax address' name
        Couple = Married,
        Verheiratet = Married, ForeignMarried = Married,
        RegpartActive = 9, CivilPart = RegpartActive, Partnership = RegpartActive, Cohabiting = 10
    }
}
