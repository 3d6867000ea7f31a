/*
 * Shows a message by launching the product's MsgInfo executable from its Bin folder, passing the
 * text as one quoted argument after an optional /w duration. Any failure is swallowed, so the
 * caller gets no sign that the window did not open.
 */
using IxmeFen.Defines;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace IxmeFen.Func;

public class DxMsgInfo
{
    public static void Show(ESysPrdName prdName, string msgText, int duration = 0)
    {
        try
        {
            string? sWinDir = Defines.WinFolder.GetFolder(prdName, ECfgLocation.ProgFileDir, EAppFolder.Bin);
            string sDuration = duration > 0 ? $"/w={duration} " : string.Empty;

            // Backslashes before a quote are doubled and the quote escaped, so a\"b becomes a\\\"b
            // and survives argument parsing.
            string sMsgArg = Regex.Replace(msgText ?? string.Empty, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote added
            // below.
            sMsgArg = Regex.Replace(sMsgArg, @"(\\+)$", @"$1$1");

            Process process = new()
            {
                StartInfo = new()
                {
                    FileName = $"{prdName}.win.MsgInfo.exe",        // FileName ist der NetName, weil ausfuehrbar image
                    Arguments = sDuration + "\"" + sMsgArg + "\"",
                    WorkingDirectory = sWinDir,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true,
                }
            };

            process.Start();
        }
        catch { }
    }
}
