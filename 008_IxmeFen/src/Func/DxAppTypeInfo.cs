/*
 * Reads the product's Config entry and maps a one-character value to an ESysInstall by its
 * character code; any other length or a missing value gives Mondia.
 */
using IxmeFen.Defines;

namespace IxmeFen.Func;

public class DxAppTypeInfo : DxRegItem
{
    public DxAppTypeInfo(ESysPrdName prdName) 
        : base(prdName, "Config", false)
    {
    }

    public static ESysInstall GetType(ESysPrdName prdName)
    {
        string? sTypeInst = new DxAppTypeInfo(prdName).GetString();
        return sTypeInst?.Length == 1 ? (ESysInstall)sTypeInst[0] : ESysInstall.Mondia;
    }
}
