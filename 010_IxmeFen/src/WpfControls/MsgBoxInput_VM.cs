using IxmeFen.Encryption;
using IxmeFen.Localizer;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls.Interop;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace IxmeFen.WpfControls;

/// <summary>
/// Input box model, for getting input and/or password.
/// </summary>
public class MsgBoxInput_VM : VMChildWnd
{
    //============Declarations

    public record Params
    {
        private readonly string? m_windowTitle;
        private readonly string? m_inputCaption;
        private readonly string? m_inputValue;
        private readonly bool m_showInput;
        private readonly bool m_showPassword;
        private readonly bool m_hashPassword;
        private readonly int m_minLenInput;
        private readonly int m_minLenPassword;
        private readonly string? m_regExInput;

        public string? WindowTitle
        {
            get => m_windowTitle; init => m_windowTitle = value;
        }

        public string? InputCaption
        {
            get => m_inputCaption; init => m_inputCaption = value;
        }

        public string? InputValue
        {
            get => m_inputValue; init => m_inputValue = value;
        }

        public bool ShowInput
        {
            get => m_showInput; init => m_showInput = value;
        }

        public bool ShowPassword
        {
            get => m_showPassword; init => m_showPassword = value;
        }

        public bool HashPassword
        {
            get => m_hashPassword; init => m_hashPassword = value;
        }

        public int MinLenInput
        {
            get => m_minLenInput; init => m_minLenInput = value;
        }

        public int MinLenPassword
        {
            get => m_minLenPassword; init => m_minLenPassword = value;
        }

        public string? RegExInput
        {
            get => m_regExInput; init => m_regExInput = value;
        }
    }

    public string? m_inputValue;
    public string? m_inputPassword;
    //============Properties

    public VMCommand InputConfirmCmd { get; private set; }
    public VMCommand InputCancelCmd { get; private set; }

    /// <summary>
    /// Input caption.
    /// </summary>
    public string? InputCaption { get; private set; }

    /// <summary>
    /// Password caption.
    /// </summary>
    public string? PasswordCaption { get; private set; }

    /// <summary>
    /// Minimum length for in and/or output.
    /// </summary>
    public int MinLenInput { get; private set; }
    public int MinLenPassword { get; private set; }

    /// <summary>
    /// Show labels.
    /// </summary>
    public bool ShowCaption { get; private set; }

    /// <summary>
    /// Show input field.
    /// </summary>
    public bool ShowInput { get; private set; }

    /// <summary>
    /// Show password field.
    /// </summary>
    public bool ShowPassword { get; private set; }

    /// <summary>
    /// Hash password and return byte[].
    /// </summary>
    public bool HashPassword { get; private set; }

    /// <summary>
    /// Focus input field.
    /// </summary>
    public bool FocusInput { get; private set; }

    /// <summary>
    /// Focus password field.
    /// </summary>
    public bool FocusPassword { get; private set; }

    /// <summary>
    /// Regex-expression for valid input.
    /// </summary>
    public string? RegExInput { get; private set; }


    //============Constructors

    public MsgBoxInput_VM() : base()
    {
        // Confirm is enabled only while ValidResult holds.
        InputConfirmCmd = new VMCommand(p =>
            {
                CloseResult();
            },
            p =>
            {
                return ValidResult();
            });

        InputCancelCmd = new VMCommand(p =>
        {
            CloseCancel();
        });

        HasShortClose = true;
    }


    /// <summary>
    /// Input value.
    /// </summary>
    public string? InputValue
    {
        get => m_inputValue;
        set => SetPropChanged(ref m_inputValue, value);
    }

    /// <summary>
    /// Input password.
    /// </summary>
    public string? InputPassword
    {
        get => m_inputPassword;
        set => SetPropChanged(ref m_inputPassword, value);
    }


    /// <summary>
    /// Inject view model data.
    /// </summary>
    public override Task InjectVMData(object?[]? vmData)
    {
        // Must have exact 1 argument of type MsgBoxInput_VM.Params.
        if (vmData != null && vmData.Length == 1 && vmData[0] is Params args)
        {
            WindowTitle = args.WindowTitle;
            InputCaption = args.InputCaption;
            InputValue = args.InputValue;

            // Init.
            ShowInput = args.ShowInput;
            ShowPassword = args.ShowPassword;
            HashPassword = args.HashPassword;
            MinLenInput = args.MinLenInput;
            MinLenPassword = args.MinLenPassword;
            RegExInput = args.RegExInput;

            // Taken before the minimum-length suffix is appended, so a suffix alone never turns
            // captions on.
            ShowCaption = InputCaption.IsUsed();

            if (ShowPassword)
            {
                PasswordCaption = ResText.Current.txtPassword;
            }

            if (MinLenInput > 0)
            {
                // With MinLenInput 8, the caption gets " [...]" built from the localized
                // txtMinLenChars with 8 filled in.
                string strMinLen = string.Format(ResText.Current.txtMinLenChars, MinLenInput);
                InputCaption += $" [{strMinLen}]";
            }

            if (MinLenPassword > 0)
            {
                string strMinLen = string.Format(ResText.Current.txtMinLenChars, MinLenPassword);
                // If ShowPassword is false, PasswordCaption was never set and ends up holding only
                // this bracketed suffix.
                PasswordCaption += $" [{strMinLen}]";
            }

            // Focus goes to the input field when shown; the password field gets focus only when
            // the input is hidden.
            FocusInput = ShowInput;
            FocusPassword = !ShowInput && ShowPassword;

            // An empty name refreshes every binding, since the private setters above raise no
            // change notification.
            RaisePropChanged(string.Empty);
        }

        // Missing or mismatched data leaves all values as they were and still completes.
        return Task.CompletedTask;
    }


    public override bool ValidResult()
    {
        bool retVal = true;

        if (ShowInput)
        {
            // A shown field must be non-empty and at least MinLen long; with MinLenInput 4, "abc"
            // fails and "abcd" passes; 0 means any non-empty text. A set RegExInput must match.
            retVal = retVal && (InputValue.IsUsed() && (MinLenInput == 0 || !(InputValue!.Length < MinLenInput)));
            retVal = retVal && (!RegExInput.IsUsed() || Regex.IsMatch(InputValue!, RegExInput!));
        }

        if (ShowPassword)
        {
            retVal = retVal && (InputPassword.IsUsed() && (MinLenPassword == 0 || !(InputPassword!.Length < MinLenPassword)));
        }

        return retVal;
    }


    /// <summary>
    /// Return result, close window.
    /// </summary>
    public override bool CloseResult()
    {
        // Validate again because this is also reached by mouse click, outside the command's
        // CanExecute check.
        if (ValidResult())
        {
            IsDialogResult = true;
            ResultData = InputValue;
            // ResultHash holds either the password hash or the raw password as UTF-8 bytes,
            // depending on HashPassword.
            ResultHash = HashPassword ? HashUtil.HashPassword(InputPassword) : BinaryExt.ToUTF8(InputPassword);
            CloseAction();
        }

        // Stays false when validation fails, and the window remains open.
        return IsDialogResult;
    }


    /// <summary>
    /// Cancel result, close window.
    /// </summary>
    public override bool CloseCancel()
    {
        CloseAction();
        return true;
    }


    /// <summary>
    /// Close window when user clicks.
    /// </summary>
    public override bool TryCloseByMouse(object? sender, MouseButtonEventArgs e)
    {
        // Only a click on a ListBoxItem can close, and only with a valid result.
        return sender is System.Windows.Controls.ListBoxItem && CloseResult();
    }
}
