/*
 * Reads the config entry; a one-character value is cast by its character code to ESysInstall,
 * anything else, including null, gives Desktop.
 */
using System;
using IxmeFen.Defines;

namespace IxmeFen.Func
{
    public class DxAppTypeInfo : DxRegItem
    {
        public DxAppTypeInfo(ESysPrdName prdName) 
            : base(prdName, cRegKeyConfig) 
        {}

        public static ESysInstall GetType(ESysPrdName prdName)
        {
            var info = new DxAppTypeInfo(prdName).GetString();
            if (info?.Length == 1)
            {
                return (ESysInstall)info[0];
            }
            return ESysInstall.Desktop;
        }
    }
}
