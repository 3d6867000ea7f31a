namespace IxmeFen.Mvvm
{
  using Async;

  public abstract partial class VMBase
  {
    private TaskWaitHelper<bool> m_asyncInit;

    /// <summary>
    /// The view-model's own ready signal: it starts a round (SignalStart) when its data goes, sets
    /// it (SignalState) when its data is there, and its loads wait for it (AwaitState).
    /// </summary>
    public TaskWaitHelper<bool> AsyncInit => m_asyncInit ??= new TaskWaitHelper<bool>();
  }
}
