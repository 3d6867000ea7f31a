/*
 * Shows a child window over its owner, either modally or modelessly, with a VMChildWnd as its
 * DataContext. PrepareWnd picks the owner, falling back to the main window, and places the window.
 * It then sets up the view model's close action and optional shortcut closing, loads or injects
 * its data, and dims the owner's content for modal use. RemoveWnd undoes that setup: it restores
 * the opacity, shuts one-time data and clears IsDialogOpened. A modal call returns the view
 * model's result, data and hash after ShowDialog ends, while the modeless calls mark the view
 * model opened and closed.
 */
namespace IxmeFen.XamlControls;

public class DxChildWnd : DxWindow
{
  private static readonly System.Type ThisType;

  static DxChildWnd()
  {
    ThisType = typeof(DxChildWnd);
  } // DxChildWnd

  public DxChildWnd() : base()
  {
  } // DxChildWnd

  public System.ValueTuple<
    bool      // result: true -> results injected; false -> discarded
    , object  // injection data

    , byte[]  // injection hash
  > ShowModal(
    params object[] vmData
  )
  {
    // A default Thickness is all zero, so the window is centred on its owner.
    return
      this.ShowModal(default, vmData);
  } // ShowModal

  public System.ValueTuple<
    bool      // result: true -> results injected; false -> discarded
    , object  // injection data

    , byte[]  // injection hash
  > ShowModal(
    System.Windows.Thickness marginToOwner
    , params object[] vmData
  )
  {
    // PrepareWnd returns null when the DataContext is not a VMChildWnd, and a modal call then
    // breaks into the debugger and throws.
    var viewModel = this.PrepareWnd(true, marginToOwner, vmData);
    if(viewModel != null)
    { // displayed as modal and waits for return
      // ShowDialog blocks until the window closes, so the cleanup and result reads happen
      // afterwards.
      this.ShowDialog();

      this.RemoveWnd(viewModel);

      return (viewModel.IsDialogResult
        , viewModel.ResultData
        , viewModel.ResultHash);
    }
    else // ~Abort;
    {
      System.Diagnostics.Debugger.Break();
      throw new System.NotSupportedException();
    }
  } // ShowModal

  public void ShowModeless()
  {
    this.ShowModeless(default, null);
  } // ShowModeless

  public void ShowModeless(params object[] vmData)
  {
    this.ShowModeless(default, vmData);
  } // ShowModeless

  public void ShowModeless(
    System.Windows.Thickness marginToOwner
    , params object[] vmData
  )
  {
    // Without a VMChildWnd view model, nothing is shown and no error is raised.
    var viewModel = this.PrepareWnd(false, marginToOwner, vmData);
    if(viewModel != null)
    {
      viewModel.SetOpened();
      this.Show();
    }
  } // ShowModeless

  public void CloseModeless()
  {
    // When the DataContext is not a VMChildWnd, the window stays open.
    if(this.DataContext is IxmeFen.Mvvm.VMChildWnd viewModel)
    {
      this.RemoveWnd(viewModel);

      this.Close();

      viewModel.SetClosed();
    }
  } // CloseModeless

  private IxmeFen.Mvvm.VMChildWnd PrepareWnd(
    bool isModal
    , System.Windows.Thickness marginToOwner
    , params object[] vmData
  )
  {
    try
    {
      // Any exception while assigning the fallback owner is swallowed, and the window may then
      // have no owner.
      if(this.Owner == null)
      {
        this.Owner =
          System.Windows.Application.Current.MainWindow;
      }
    } catch { }

    this.AllowsTransparency = false;

    var ownerRef = this.Owner;

    System.Windows.UIElement ctrlRef = null;
    // When the first vmData item is a VMChildWnd, it becomes the DataContext; otherwise the whole
    // array is injected into the existing view model.
    bool userDataProvided =
      ((vmData != null) && (vmData.Length > 0))
      && (vmData[0] is IxmeFen.Mvvm.VMChildWnd);

    if(ownerRef != null)
    {
      ctrlRef = ownerRef.Content as System.Windows.UIElement;
      this.Background = ownerRef.Background;

      // Example: an owner at Left 100, Top 50, 800 by 600, with margin (20,10,40,30), gives Left
      // 120, Top 60, Width 760 and Height 570.
      if(!marginToOwner.IsZero())
      {
        this.Left = ownerRef.Left + marginToOwner.Left;
        this.Top = ownerRef.Top + marginToOwner.Top;
        this.Width = ownerRef.Width - marginToOwner.Right;
        this.Height = ownerRef.Height - marginToOwner.Bottom;

        this.WindowStartupLocation =
          System.Windows.WindowStartupLocation.Manual;
      }
      else
      {
        this.WindowStartupLocation =
          System.Windows.WindowStartupLocation.CenterOwner;
      }
    }

    if(userDataProvided)
    {
      this.DataContext = vmData[0];
    }

    var wndData = this.DataContext;

    if(wndData is Mvvm.VMChildWnd viewModel)
    { // got ViewModel;
      // Data that is not yet ready is treated as one-time: it is initialised here and shut again
      // in RemoveWnd.
      viewModel.IsOneTime = !viewModel.IsVMDataReady;
      viewModel.IsModal = isModal;

      if(isModal)
      {
        viewModel.CloseAction = () =>
        { // ~ catch answer NO or CANCEL
          this.Close();
        };
      }
      else
      {
        viewModel.CloseAction = () =>
        { // ~ catch answer NO or CANCEL
          this.CloseModeless();
        };
      }

      // Closing by key or double-click is wired only for modal windows.
      if(isModal && viewModel.HasShortClose)
      {
        this.PreviewKeyDown += (s, e) =>
        {
          e.Handled = viewModel.TryCloseByInput(s, e);
        };

        this.MouseDoubleClick += (s, e) =>
        {
          e.Handled = viewModel.TryCloseByMouse(s, e);
        };
      }

      if(viewModel.IsOneTime)
      {
        viewModel.InitVMData(awaitAsync: true);
      }

      if(!userDataProvided)
      {
        viewModel.InjectVMData(vmData);
      }

      if(isModal && ctrlRef != null)
      {
        // The owner's content is dimmed while the modal window is shown, and RemoveWnd sets it
        // back to 1.
        ctrlRef.Opacity = 0.6;
      }

      return viewModel;
    }
    else // ~Abort;
    {
      return null;
    }
  } // PrepareWnd

  private void RemoveWnd(IxmeFen.Mvvm.VMChildWnd viewModel)
  {
    if(viewModel.IsModal)
    {
      // The owner's content is read again at close time rather than reused from PrepareWnd.
      var ctrlRef =
      this.Owner?.Content as System.Windows.UIElement;

      if(ctrlRef != null) { ctrlRef.Opacity = 1; }
    }

    if(viewModel.IsOneTime)
    {
      viewModel.ShutVMData(awaitAsync: true);
    }

    viewModel.IsDialogOpened = false;
  } // RemoveWnd
} // DxChildWnd
