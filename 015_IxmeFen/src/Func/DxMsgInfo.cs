/*
 * Shows a message by starting the product's MsgInfo executable from its system folder under
 * program files, passing an optional "/w=" duration switch and the text as one quoted argument.
 * Every failure, from folder lookup to process start, is swallowed, so callers never see an
 * exception and cannot tell whether the window appeared.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using IxmeFen.Defines;

namespace IxmeFen.Func
{
    public class DxMsgInfo
    {
        public static void Show(ESysPrdName prdName, string msgText, int duration = 0)
        {
            try
            {
                var appDir = WinFolder.GetFolder(prdName, ECfgLocation.ProgFile, EAppFolder.Sys);
                // A duration of 0 or less omits the switch entirely.
                var arg = duration > 0 ? $"/w={duration} " : string.Empty;
                // Backslashes before each quote are doubled and the quote escaped, and trailing
                // backslashes are doubled, so the whole text stays one quoted argument.
                var safeText = Regex.Replace(msgText ?? string.Empty, @"(\\*)""", @"$1$1\""");
                safeText = Regex.Replace(safeText, @"(\\+)$", @"$1$1");
                // With UseShellExecute true, WorkingDirectory is where the executable is looked
                // up, so the bare file name resolves inside appDir.
                var startInfo = new ProcessStartInfo
                {
                    FileName = $"{prdName.ToString()}.win.MsgInfo.exe",
                    Arguments = $"{arg}\"{safeText}\"",
                    WorkingDirectory = appDir,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true
                };
                var p = new Process() { StartInfo = startInfo };
                // The process is started and not waited on.
                p.Start();
            }
            catch
            { }
        }
    }
}
