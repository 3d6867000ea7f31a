/*
 * Byte enum; Unknown = 0 is the default, followed by custody values 1–4.
 */
namespace IxmeFen.Defines
{
    public enum EPrsChildCustody : byte
    {
        Unknown = 0,
        Parents = 1,
        Mother = 2,
        Father = 3,
        Other = 4
    }
}
