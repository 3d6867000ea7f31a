/*
 * Byte enum; COMPANY and Neutral are aliases of Legal, value 3.
 */
namespace IxmeFen.Defines
{
    [ImageFolder("/pngEnum16/EAdrSex")]
    public enum EAdrSex : byte
    {
        None = 0,
        Female = 1,
        Male,
        Legal,
        Admin,
        Group,
        COMPANY = Legal, Neutral = Legal
    }
}
