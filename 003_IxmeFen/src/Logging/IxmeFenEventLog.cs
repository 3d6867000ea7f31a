using System;
using IxmeFen.Defines;

namespace IxmeFen.Logging;

/// <summary>
/// The application's event log: one line per event, with time stamp and level, on the console.
/// </summary>
public class IxmeFenEventLog {
    private static IxmeFenEventLog s_current;

    public static IxmeFenEventLog Current => s_current ??= new IxmeFenEventLog();

    /// <summary>The message is a composite format with its arguments, as string.Format takes it.</summary>
    public void WriteLine(ELogEvent logEvent, string format, params object[] args) {
        var message = args?.Length > 0 ? string.Format(format, args) : format;
        Console.WriteLine($"{DateTime.Now.LogStamp()} {logEvent}: {message}");
    }
}
