using System;
using System.Text;

/// <summary>Extension methods for exceptions</summary>
public static class ExceptionExt {
    /// <summary>
    /// One line for a log: the type and message of the exception, then those of each inner
    /// exception.
    /// </summary>
    public static string GetDescription(this Exception exception) {
        var text = new StringBuilder();
        for (var ex = exception; ex != null; ex = ex.InnerException) {
            if (text.Length > 0) text.Append(" > ");
            text.Append(ex.GetType().Name).Append(": ").Append(ex.Message);
        }
        return text.ToString();
    }
}
