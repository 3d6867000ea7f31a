using System;
using System.Threading.Tasks;

/// <summary>Extension methods for tasks that are started without being awaited</summary>
public static class TaskExt {
    /// <summary>
    /// Lets the task run on; a fault goes to errAction instead of being lost in an unobserved
    /// task. The returned task ends when the task does and never faults.
    /// </summary>
    public static async Task FireForget(this Task task, bool continueOnCapturedContext = false, Action<Exception> errAction = null) {
        try {
            await task.ConfigureAwait(continueOnCapturedContext);
        }
        catch (Exception ex) {
            errAction?.Invoke(ex);
        }
    }

    /// <summary>Lets the task run on without waiting for its result.</summary>
    public static void FireResult(this Task task) => _ = task.FireForget();

    /// <summary>Waits for the task when awaitAsync is set, else lets it run on.</summary>
    public static void Fire(this Task task, bool awaitAsync) {
        if (awaitAsync)
            task.GetAwaiter().GetResult();
        else
            task.FireResult();
    }
}
