using IxmeFen.Defines;

namespace IxmeFen.Func;

public class DxAppVerInfo : DxRegItem
{
    public DxAppVerInfo(ESysPrdName prdName) 
        : base(prdName, "AppVersion", false)
    {
    }

    public static int GetYear(ESysPrdName prdName)
    {
        string[]? sVerTmp = new DxAppVerInfo(prdName).GetString()?.Split('.');
        return sVerTmp?.Length == 4 ? sVerTmp[1].ToInteger() + 2000 : 0;
    }
}
