/*
 * Byte enum of two modules; TAX_ZH aliases Taxation = 1.
 */
namespace IxmeFen.Defines
{
    public enum ELicModule : byte
    {
        None = 0,
        Taxation = 1,
        Salary = 2,
        TAX_ZH = Taxation
    }
}
