using System;
using IxmeFen.Defines;

namespace IxmeFen.Func
{
    public class DxAppVerInfo : DxRegItem
    {
        public DxAppVerInfo(ESysPrdName prdName) 
            : base(prdName, cRegAppVersion) 
        { }

        public static int GetYear(ESysPrdName prdName)
        {
            var info = new DxAppVerInfo(prdName).GetString()?.Split('.');
            if (info?.Length == 4)
            {
                return info[1].ToInteger() + 2000;
            }
            return 0;
        }
    }
}
