/*
 * Comparison modes 0–12. Equals = 0 is also default(EFilterCriteria), and Equal, IsEqual and
 * EQUALS share its value.
 */
namespace IxmeFen.Defines
{
    public enum EFilterCriteria
    {
        Equals = 0,
        NotEquals = 1,
        Contains = 2,
        NotContains = 3,
        StartsWith = 4,
        EndsWith = 5,
        Greater = 6,
        GreaterOrEqual = 7,
        Less = 8,
        LessOrEqual = 9,
        RegularExpr = 10,
        BetweenIncluding = 11,
        BetweenExcluding = 12,
        // the names the contact module uses
        Equal = Equals, IsEqual = Equals,
        EQUALS = Equals
    }
}
