/*
 * View-model base for child windows and dialogs. It records dialog state and result data, maps
 * Enter, Escape and mouse input to overridable close decisions, and lets callers await the
 * closing. SetOpened arms a TaskWaitHelper, SetClosed signals it with true, and WaitForClosed
 * awaits that signal.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;

namespace IxmeFen.Mvvm
{
  using Async;

  public abstract class VMChildWnd : VMBase
  {
    //--------------------------------------------------
    public bool IsDialogOpened { get; set; } = false;
    public bool IsDialogResult { get; set; } = false;
    public object ResultData { get; set; } = null;
    public byte[] ResultHash { get; set; } = null;
    public Action CloseAction { get; set; } = null;
    public bool HasShortClose { get; set; } = false;
    public bool IsOneTime { get; set; } = false;
    public bool IsModal { get; set; } = false;
    public string WindowTitle { get; set; } = string.Empty;
    /// <summary>
    /// Created by SetOpened; while it is null, WaitForClosed returns true at once.
    /// </summary>
    private TaskWaitHelper<bool> AsyncShut { get; set; } = null;

    //--------------------------------------------------
    public virtual bool ValidResult()
    {
      return true;
    }

    //--------------------------------------------------
    public virtual bool CloseResult()
    {
      // By default Enter and mouse input do not close the window; override to accept a result.
      return false;
    }

    //--------------------------------------------------
    public virtual bool CloseCancel()
    {
      // By default Escape closes unconditionally, which requires CloseAction to be assigned.
      return CloseAnyway();
    }

    //--------------------------------------------------
    public override bool InitVMDataSync()
    {
      // IsDialogOpened is set only when the base init actually ran, which is the first init.
      bool rslt = base.InitVMDataSync();
      if (rslt) { IsDialogOpened = true; }
      return rslt;
    }

    //--------------------------------------------------
    public virtual Task InjectVMData(object[] vmData)
    {
      return Task.CompletedTask;
    }

    //--------------------------------------------------
    public virtual bool TryCloseByInput(object s, KeyEventArgs e)
    {
      // Returns whether the key closed the window; keys other than Enter and Escape return false.
      switch (e.Key)
      {
        case Key.Enter:
          return CloseResult();
        case Key.Escape:
          return CloseCancel();
      }
      return false;
    }

    //--------------------------------------------------
    public virtual bool TryCloseByMouse(object s, MouseButtonEventArgs e)
    {
      return CloseResult();
    }

    //--------------------------------------------------
    private bool CloseAnyway()
    {
      CloseAction();
      return true;
    }

    //--------------------------------------------------
    public void SetOpened()
    {
      // The helper is created once and reused, and SignalStart is called on every opening.
      if (AsyncShut == null) { AsyncShut = new TaskWaitHelper<bool>(); }
      AsyncShut.SignalStart();
    }

    //--------------------------------------------------
    public void SetClosed()
    {
      AsyncShut?.SignalState(true);
    }

    //--------------------------------------------------
    public async Task<bool> WaitForClosed()
    {
      if (AsyncShut != null) {
        // Awaits only while the helper is not completed, then returns its stored result.
        if (!AsyncShut.IsCompleted) { await AsyncShut.AwaitState(); }
        return AsyncShut.Result;
      }
      return true;
    }
  }
}
