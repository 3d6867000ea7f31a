/*
 * Byte enum with female relations at 1–5 and male ones at 11–15; each male value is ten above its
 * female counterpart.
 */
namespace IxmeFen.Defines
{
    public enum EPrsSiblingRel : byte
    {
        Unknown = 0,

        Mother = 1,
        StepMother = 2,
        CareMother = 3,
        Sister = 4,
        GrandMother = 5,

        Father = 11,
        StepFather = 12,
        CareFather = 13,
        Brother = 14,
        GrandFather = 15,
    }
}
