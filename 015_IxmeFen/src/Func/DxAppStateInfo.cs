/*
 * Reads the product's application-state registry entry and decides from it whether the application
 * or its configuration counts as locked, optionally showing a message for 10 seconds-worth of
 * duration.
 */
using System;

using IxmeFen.Defines;

namespace IxmeFen.Func
{
    public class DxAppStateInfo : DxSvcRegItem
    {
        public DxAppStateInfo(ESysPrdName prdName, bool isWriteable = false)
             : base(prdName, cRegAppState, isWriteable)
        { }

        public static bool IsAppLocked(ESysPrdName prdName, string lockMsg)
        {
            return IsLocked(prdName, lockMsg, false, ESvcState.Running);
        }

        public static bool IsCfgLocked(ESysPrdName prdName, string lockMsg)
        {
            return IsLocked(prdName, lockMsg, true, ESvcState.Install);
        }

        static bool IsLocked(ESysPrdName prdName, string lockMsg, bool isEqual, ESvcState svcState)
        {
            ESvcState state = new DxAppStateInfo(prdName).GetState();
            // IsAppLocked locks on every state except Running, including None; IsCfgLocked locks
            // only on Install.
            bool isLocked = isEqual ? state == svcState : state != svcState;

            // never locked while debugging
            if (System.Diagnostics.Debugger.IsAttached)
                return false;

            if (isLocked && lockMsg.IsUsed())
                DxMsgInfo.Show(prdName, lockMsg, 10);

            return isLocked;
        }
    }
}
