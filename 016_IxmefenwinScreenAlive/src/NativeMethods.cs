using System.Runtime.InteropServices;

namespace IxmeFen.win.ScreenAlive
{
    internal static class NativeMethods
    {
        private const uint ES_SYSTEM_REQUIRED  = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;
        private const uint ES_CONTINUOUS       = 0x80000000;

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        // Keeps the display and the system awake until the state is changed again.
        public static void PreventScreenSaverAndSleep()
        {
            SetThreadExecutionState(ES_CONTINUOUS | ES_DISPLAY_REQUIRED | ES_SYSTEM_REQUIRED);
        }
    }
}
