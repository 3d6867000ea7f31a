/*
 * Turns the product's AppState entry, read through the DxSvcRegItem base, into lock checks. The
 * app counts as locked when the state is not Running, the config when the state is Installed.
 */
using System.Diagnostics;
using IxmeFen.Defines;

namespace IxmeFen.Func;

public class DxAppStateInfo : DxSvcRegItem
{
    public DxAppStateInfo(ESysPrdName prdName, bool isWriteable = false) 
        : base(prdName, "AppState", isWriteable)
    {
    }

    // true: = running, false: != running
    public static bool IsAppLocked(ESysPrdName prdName, string lockMsg)
        => IsLocked(prdName, lockMsg, false, ESvcState.SvcRunning);

    // true: = install, false: != install
    public static bool IsCfgLocked(ESysPrdName prdName, string lockMsg)
        => IsLocked(prdName, lockMsg, true, ESvcState.SvcInstalled);

    /// <summary>
    /// With a debugger attached it never reports a lock and shows no message; otherwise a lock with
    /// a message that passes IsUsed opens the message window for 10 seconds.
    /// </summary>
    private static bool IsLocked(ESysPrdName prdName, string lockMsg, bool isEqual, ESvcState svcState)
    {
        ESvcState curState = new DxAppStateInfo(prdName).GetState();
        // isEqual picks the rule, matching on equality for IsCfgLocked and on inequality for
        // IsAppLocked.
        bool isLocked = isEqual ? curState == svcState : curState != svcState;

        if (Debugger.IsAttached)
            return false;

        if (isLocked && lockMsg.IsUsed())
            DxMsgInfo.Show(prdName, lockMsg, 10);

        return isLocked;
    }
}
