using System.Windows;
using System.Windows.Input;

namespace IxmeFen.Mvvm
{
  /// <summary>
  /// Marks a view-model; VMBase implements it.
  /// </summary>
  public interface IVMBase
  {
  }

  /// <summary>
  /// A control whose data binding ObjBindHelper builds from its ObjBinding attached properties
  /// (ObjSource, UseVMRoot) and its object field.
  /// </summary>
  public interface IEditorBinding
  {
  }

  /// <summary>
  /// Receives the files dropped on an element with FileDropBehavior.
  /// </summary>
  public interface IFileDragDropTarget
  {
    void OnFileDrop(string[] filePaths);
  }

  /// <summary>
  /// Command of a view-model: runs an action (or an async function) when its predicate allows it.
  /// A command executed with a null parameter gets the default parameter given at construction.
  /// </summary>
  public class VMCommand : ICommand
  {
    private readonly Action<object> m_execute;
    private readonly Func<object, Task> m_executeAsync;
    private readonly Predicate<object> m_canExecute;
    private readonly object m_defaultParam;

    public VMCommand(Action<object> execute, Predicate<object> canExec = null, object defaultParam = null)
    {
      m_execute = execute ?? throw new ArgumentNullException(nameof(execute));
      m_canExecute = canExec;
      m_defaultParam = defaultParam;
    }

    public VMCommand(Func<object, Task> executeAsync, Predicate<object> canExec = null, object defaultParam = null)
    {
      m_executeAsync = executeAsync ?? throw new ArgumentNullException(nameof(executeAsync));
      m_canExecute = canExec;
      m_defaultParam = defaultParam;
    }

    /// <summary>Key that runs the command together with Ctrl; None for no key.</summary>
    public Key ShortCtrlKey { get; set; } = Key.None;

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; m_canExecuteChanged += value; }
      remove { CommandManager.RequerySuggested -= value; m_canExecuteChanged -= value; }
    }
    private EventHandler m_canExecuteChanged;

    public bool CanExecute(object parameter)
    {
      return m_canExecute == null || m_canExecute(parameter ?? m_defaultParam);
    }

    public async void Execute(object parameter)
    {
      if (m_execute != null) m_execute(parameter ?? m_defaultParam);
      else await m_executeAsync(parameter ?? m_defaultParam);
    }

    /// <summary>
    /// Asks the bound controls to query CanExecute again. They touch their IsEnabled, so a call from another
    /// thread (a timer, a server answer) is queued on the UI dispatcher.
    /// </summary>
    public void FireCanExecuteChanged()
    {
      var dispatcher = Application.Current?.Dispatcher;
      if (dispatcher == null || dispatcher.CheckAccess()) m_canExecuteChanged?.Invoke(this, EventArgs.Empty);
      else dispatcher.InvokeForgetOnNormal(() => m_canExecuteChanged?.Invoke(this, EventArgs.Empty));
    }
  }
}
