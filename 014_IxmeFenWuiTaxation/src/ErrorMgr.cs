using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using IxmeFen.Defines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Error reports the user lets the program send (the ZH service check: ZHSendStaVM.SendError).
    /// The code names no receiver for them: each report is appended, with time and store, to
    /// ErrorReports.log in the user's log folder, beside the ZH service logs.
    /// </summary>
    public class ErrorMgr
    {
        private static ErrorMgr s_current;

        public static ErrorMgr Current => s_current ??= new ErrorMgr();

        public async Task SendError(Guid storeId, string[] errLines)
        {
            string logDir = IxmeFenFolder.GetFolder(ECfgLocation.LocalApp, EAppFolder.Log);
            Directory.CreateDirectory(logDir);
            var report = new List<string> { $"{DateTime.Now.LogStamp()} Store {storeId}" };
            report.AddRange(errLines);
            await File.AppendAllLinesAsync(Path.Combine(logDir, "ErrorReports.log"), report);
        }
    }
}
