using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

/// <summary>
/// The dialog view-models are WPF DependencyObjects (VMBase), and WPF's WindowsBase does not run here: the test
/// host gets an empty DependencyObject, and the Key enum that VMCommand holds, in its place. The compiler has no
/// WindowsBase either, so the view-models are reached through dynamic.
/// </summary>
public class DialogVMTests
{
    static DialogVMTests() => WpfStandIn.Resolve("WindowsBase", ["System.Windows.DependencyObject"], ["System.Windows.Input.Key"]);

    [Fact]
    public void DialogShowsTheLastTitleAndBodyItWasGiven()
    {
        // as 017's service checks report progress, then the result, in the same dialog
        dynamic dialog = Activator.CreateInstance(typeof(DxDialogVM));
        dialog.SetTitle("Check");
        dialog.SetBody("wait for Result...");
        dialog.SetTitle("Result");
        dialog.SetBody("Service active");
        Assert.Equal(("Result", "Service active"), ((string)dialog.MsgCaption, (string)dialog.MsgDescription));
    }

    [Fact]
    public async Task ModelessDialogClosedBeforeTheCallerWaitsEndsTheWait()
    {
        // as 017's service checks: the user presses OK while the check still runs, then the check awaits the close
        dynamic dialog = Activator.CreateInstance(typeof(DxDialogVM));
        dialog.SetOpened();
        dialog.SetClosed();
        Task<bool> wait = dialog.WaitForClosed();
        Assert.Same(wait, await Task.WhenAny(wait, Task.Delay(2000)));
        Assert.True(await wait);
    }

    [Fact]
    public void InputBoxRefusesInputAgainstItsPattern()
    {
        // 017's store name: letters and digits, at least 3, with a password of at least 4
        dynamic input = Activator.CreateInstance(typeof(MsgBoxInput_VM));
        input.InjectVMData(new object[] { new MsgBoxInput_VM.Params { ShowInput = true, ShowPassword = true, MinLenInput = 3, MinLenPassword = 4, RegExInput = "^[a-zA-Z0-9]*$" } });
        input.InputPassword = "pass";
        input.InputValue = "My Store";
        Assert.False((bool)input.ValidResult());
        input.InputValue = "MyStore1";
        Assert.True((bool)input.ValidResult());
    }
}
