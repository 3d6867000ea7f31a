using System.Threading.Tasks;

namespace IxmeFen.Async;

/// <summary>
/// A signal that tasks can wait for, in rounds. A round starts unset and ends when SignalState
/// sets it with a value; SignalStart ends the running round (its waiters get defaultState) and
/// starts an unset one.
/// </summary>
public class TaskWaitHelper<TResult> {
    private readonly TaskCreationOptions m_options;
    private TaskCompletionSource<TResult> m_signal;

    public TaskWaitHelper(TaskCreationOptions options = TaskCreationOptions.RunContinuationsAsynchronously) {
        m_options = options;
        m_signal = new TaskCompletionSource<TResult>(options);
    }

    /// <summary>True when the running round is set.</summary>
    public bool IsCompleted => m_signal.Task.IsCompleted;

    /// <summary>The value that ended the latest round.</summary>
    public TResult Result { get; private set; }

    /// <summary>
    /// Ends the running round with defaultState unless it is set already, then starts an unset
    /// one; with msTimeout above 0 that one sets itself to defaultState after that time.
    /// </summary>
    public void SignalStart(TResult defaultState = default, int msTimeout = 0) {
        if (m_signal.TrySetResult(defaultState)) Result = defaultState;
        var signal = m_signal = new TaskCompletionSource<TResult>(m_options);
        if (msTimeout > 0) Task.Delay(msTimeout).ContinueWith(_ => signal.TrySetResult(defaultState));
    }

    /// <summary>Sets the running round; the first value counts until the next SignalStart.</summary>
    public void SignalState(TResult state) {
        if (m_signal.TrySetResult(state)) Result = state;
    }

    /// <summary>Waits for the running round; with msTimeout above 0 gives defaultResult when it is not set in time.</summary>
    public async Task<TResult> AwaitResult(TResult defaultResult, int msTimeout) {
        var signalTask = m_signal.Task;
        if (msTimeout > 0 && await Task.WhenAny(signalTask, Task.Delay(msTimeout)).ConfigureAwait(false) != signalTask)
            return defaultResult;
        return await signalTask.ConfigureAwait(false);
    }

    public Task<TResult> AwaitState(TResult defaultState = default, int msTimeout = 0) => AwaitResult(defaultState, msTimeout);
}
