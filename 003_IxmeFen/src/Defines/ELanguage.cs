/*
 * Byte enum numbering languages 1–11 in the same order as ELanguages' bits, with None = 0.
 */
namespace IxmeFen.Defines
{
    public enum ELanguage : byte
    {
        None = 0,
        English = 1,
        German = 2,
        French = 3,
        Italian = 4,
        Spanish = 5,
        Portuguese = 6,
        Russian = 7,
        Turkish = 8,
        Japanese = 9,
        Korean = 10,
        Mandarin = 11
    }
}
