/*
 * A WPF date text box that keeps all editing inside a MaskedTextProvider whose mask comes from
 * Format. Key presses, typed text and pastes are applied to the provider rather than to the
 * TextBox. RefreshText then parses the provider's display string into InputDateVal, and SetText
 * publishes it to DateValue, Text and IsInputInvalid. A DateValue set from outside comes back in
 * through OnDateValueChanged and SetDate, and m_isDateValueUpdate stops the two paths from feeding
 * each other. The provider is created once, on first access, so its mask and prompt reflect Format
 * and PromptChar at that moment.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Threading;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.Value;


namespace IxmeFen.TaxControls
{
    /************************************
    /////   CONTROL TEXTBOX Date
    ***********************************/
    public class TxDate : TxEntry, IDxDate
    {
        #region MEMBER Variables

        private static readonly Type ThisType;

        /// <summary>
        /// Reentrancy guard for SetText. Setting DateValue there fires OnDateValueChanged, which
        /// calls SetDate and then SetText again; while the flag is set, that inner call does
        /// nothing.
        /// </summary>
        private bool m_isDateValueUpdate;

        /// <summary>
        /// Backing field for the lazily built Provider; null until Provider is first read.
        /// </summary>
        private MaskedTextProvider m_provider;

        #endregion


        /************************************
        /////   CONSTRUCTOR
        ***********************************/
        static TxDate()
        {
            ThisType = typeof(TxDate);

            // A DateValue change always runs OnDateValueChanged, which rewrites the displayed text
            // through SetDate.
            DateValueProperty = DependencyProperty.Register("DateValue", typeof(DateOnly?), ThisType,
                                                            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnDateValueChanged)));


            // Defaults to TT4D, which gives the mask "00.00.0000" and a full day.month.year date.
            FormatProperty = DependencyProperty.Register("Format", typeof(EDateFormat), ThisType,
                                                         new PropertyMetadata(EDateFormat.TT4D));

            PromptCharProperty = DependencyProperty.Register("PromptChar", typeof(char), ThisType,
                                                         new PropertyMetadata('_'));

            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }
        /// <summary>
        /// Last date parsed by RefreshText or passed to SetDate; null while the entry is
        /// incomplete.
        /// </summary>
        public DateOnly? InputDateVal { get; private set; }
        /// <summary>
        /// Digits only, without prompt characters or literals (for example "0503" for "05.03");
        /// null when blank.
        /// </summary>
        private string InputDateTxt { get; set; }


        public override DependencyProperty DPBoundDataProperty => TextProperty;

        public override string CaptionText => CaptionDisplay;

        public override TextAlignment CaptionAlignment => TextAlignment;

        public override bool HasBorder => true;

        public override bool HasDrop => true;

        public override bool HasCheck => false;

        /// <summary>
        /// Builds a new DxDatePopup on every open and adds it as a logical child before opening it.
        /// </summary>
        public override Task OpenPopupDrop()
        {
            PopupCtrl = new DxDatePopup(this, IsDropOpenProperty.Name);
            if (PopupCtrl != null)
            {
                AddLogicalChild(PopupCtrl);
                PopupCtrl.Open();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Focus returns to this control before the popup is shut and fired. The data source is
        /// then reapplied and the whole text selected.
        /// </summary>
        public override void ShutPopupDrop()
        {
            if (PopupCtrl != null)
            {
                ApplyFocus();
                PopupCtrl.Shut();
                PopupCtrl.Fire();
                PopupCtrl = null;
                IsDropHoover = false;
                ApplyDataSource(false, false);
                ApplySelection();
            }
        }

        /// <summary>
        /// A single-character inputText starts editing with that character, while null or longer
        /// text just selects everything. The work is handed to the dispatcher, at Background
        /// priority for a character and Input priority otherwise.
        /// </summary>
        public override void ApplySelection(string inputText = null)
        {
            var isInput = inputText.IsUsed() && inputText.Length == 1;
            var priority = isInput ? DispatcherPriority.Background : DispatcherPriority.Input;
            var action = new Action(() =>
            {
                if (PART_InputCtrl != null)
                {
                    if (isInput)
                    {
                        // The provider is cleared first, so a digit that starts the edit replaces
                        // the old date: with '5' at caret 0 the text becomes "5_.__.____".
                        Provider.Clear();
                        if (Provider.InsertAt(inputText.Left(1), PART_InputCtrl.SelectionStart))
                        {
                            RefreshText(PART_InputCtrl.SelectionStart);
                        }
                        // The caret advances by one even when InsertAt rejected the character.
                        PART_InputCtrl.SelectionStart += 1;
                    }
                    else
                    {
                        PART_InputCtrl?.SelectAll();
                        PART_InputCtrl?.ScrollToHome();
                    }
                }
            });
            Dispatcher.InvokeForgetPriority(priority, action);
        }

        /// <summary>
        /// A null eArgs means editing was started without a key. A number key starts editing seeded
        /// with that digit. The result reports whether the control is now in edit mode, which may
        /// already have been true.
        /// </summary>
        public override bool TryStartEdit(KeyEventArgs eArgs)
        {
            if (eArgs == null)
            {
                CtrlMode = ECtrlMode.Edt;
                ApplyFocus();
                ApplySelection();
            }
            else if (IsTxDlgCtrl) return false;  // No edit even on number key if CtrlDialog
            else if (eArgs.Key.IsNumberKey())
            {
                var newVal = eArgs.GetKeyNumberVal();
                if (newVal != null)
                {
                    CtrlMode = ECtrlMode.Edt;
                    ApplyFocus();
                    ApplySelection(newVal);
                }
            }
            return CtrlMode == ECtrlMode.Edt;
        }

        /// <summary>
        /// Handles editing keys only for dialog controls or while in edit mode. Each handled key
        /// changes the provider and redraws through RefreshText.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            if ((IsDialogCtrl || CtrlMode == ECtrlMode.Edt) && PART_InputCtrl != null)
            {
                // Space replaces the whole entry with today's date.
                if (eArgs.Key == Key.Space)
                {
                    eArgs.Handled = true;
                    SetDate(Date.CurDateOnly);
                    ApplySelection();
                    return;
                }
                else if (eArgs.Key == Key.Back)
                {
                    // Backspace first drops any selection, then removes the character left of the
                    // caret and moves the caret to the previous editable position.
                    RemoveSelectedText();
                    var removePosition = PART_InputCtrl.SelectionStart - 1;
                    if (PART_InputCtrl.SelectionStart > 0 && Provider.RemoveAt(removePosition))
                    {
                        removePosition = GetNextCharacterPosition(removePosition, false);
                    }
                    RefreshText(removePosition);
                    eArgs.Handled = true;
                }
                if (eArgs.Key.IsAnyOf(Key.Delete))
                {
                    if (RemoveSelectedText())
                    {
                        RefreshText(PART_InputCtrl.SelectionStart);
                    }
                    else if (Provider.RemoveAt(PART_InputCtrl.SelectionStart))
                    {
                        RefreshText(PART_InputCtrl.SelectionStart);
                    }
                    eArgs.Handled = true;
                }
                // A period closes a one-digit day or month field by padding it with a leading
                // zero. For example, with "5" typed and the caret at 1, the next editable position
                // after 2 is 3, so "0" is inserted at 0, giving "05." with the caret at 3.
                if (eArgs.Key.IsAnyOf(Key.OemPeriod, Key.Decimal))
                {
                    // Position 3 is the start of the month field, and positions from 5 on lie past
                    // it, so the key is only swallowed there.
                    if (PART_InputCtrl.SelectionStart != 3 && PART_InputCtrl.SelectionStart < 5)
                    {
                        RemoveSelectedText();
                        var inputPosition = GetNextCharacterPosition(PART_InputCtrl.SelectionStart + 1, true);
                        if (inputPosition > PART_InputCtrl.SelectionStart)
                        {
                            Provider.InsertAt("0", PART_InputCtrl.SelectionStart - 1);
                        }
                        RefreshText(inputPosition);
                    }
                    eArgs.Handled = true;
                }
            }

            base.OnPreviewKeyDown(eArgs);
        }

        /// <summary>
        /// Every text input is marked handled, so the TextBox never inserts characters itself.
        /// Characters go to the provider at the next editable position, and the mask's '0' slots
        /// reject anything but digits.
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs eArgs)
        {
            if (PART_InputCtrl != null)
            {
                RemoveSelectedText();
                var inputPosition = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
                // With Insert toggled on, the character overwrites the slot; otherwise later
                // characters shift right.
                if (Keyboard.IsKeyToggled(Key.Insert))
                {
                    if (Provider.Replace(eArgs.Text, inputPosition))
                    {
                        inputPosition += 1;
                    }
                }
                else
                {
                    if (Provider.InsertAt(eArgs.Text, inputPosition))
                    {
                        inputPosition += 1;
                    }
                }
                // Skips over literals after a successful insert: typing "1","2" from 0 leaves the
                // caret at 3, past the first dot.
                inputPosition = GetNextCharacterPosition(inputPosition, true);
                RefreshText(inputPosition);
            }
            eArgs.Handled = true;
        }

        /// <summary>
        /// Re-syncs the provider whenever the inner TextBox text changes, including changes made
        /// from outside.
        /// </summary>
        protected override void OnInputTextChanged(object sender, TextChangedEventArgs eArgs)
        {
            UpdateTextHandler();
        }


        /// <summary>
        /// Registered on first Provider access. The pasted string is inserted at the next editable
        /// position. The paste command is always cancelled so the TextBox's own paste never runs.
        /// </summary>
        private void PastingHandler(object sender, DataObjectPastingEventArgs eArgs)
        {
            if (PART_InputCtrl != null && eArgs.DataObject.GetDataPresent(typeof(string)))
            {
                var pasteText = (string)eArgs.DataObject.GetData(typeof(string));
                RemoveSelectedText();
                var pastePosition = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
                if (Provider.InsertAt(pasteText, pastePosition))
                {
                    RefreshText(pastePosition);
                }
            }
            eArgs.CancelCommand();
        }

        /// <summary>
        /// Loads the current Text into the provider, unless it already matches the display string;
        /// that check is what ends the loop after RefreshText has set Text.
        /// </summary>
        private void UpdateTextHandler()
        {
            if (InputMask.IsUsed())
            {
                if (Provider.ToDisplayString().Equals(Text)) return;

                // Only the first Provider.Length characters are used. If Set rejects them, the raw
                // text is shown unchanged.
                var inputText = (Text?.Left(Provider.Length) ?? string.Empty);
                var display = Provider.Set(inputText) ? Provider.ToDisplayString() : inputText;
                var inputDateTxt = Provider.ToString(includePrompt: false, includeLiterals: false);

                // InputDateVal is not recomputed here, so the previously parsed date is published
                // again with the new text.
                SetText(display, inputDateTxt);
            }
        }

        private bool RemoveSelectedText()  // => true if some text is removed
        {
            // The end index passed to RemoveAt is inclusive, hence the minus one.
            return (PART_InputCtrl != null && PART_InputCtrl.SelectionLength > 0 &&
                    Provider.RemoveAt(PART_InputCtrl.SelectionStart, PART_InputCtrl.SelectionStart + PART_InputCtrl.SelectionLength - 1));
        }


        #region Refrechers
        /// <summary>
        /// Parses the provider once all digits for the format are present: 8 for TT4D, 4 for TT2D
        /// and 6 for the MM formats. A complete, valid entry sets InputDateVal. A complete but
        /// impossible one such as "31.02.2024" clears the text and the date. An incomplete entry
        /// keeps its text with no date.
        /// </summary>
        private void RefreshText(int position)
        {
            if (Provider != null)
            {
                var newText = Provider.ToDisplayString();
                var inputTxt = Provider.ToString(includePrompt: false, includeLiterals: false);
                /*******************************************/
                if (Format == EDateFormat.TT4D && inputTxt.Length == 8 && DateOnly.TryParseExact(
                    newText, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var newDate))
                {
                    InputDateVal = newDate;
                }
                else if (Format == EDateFormat.TT4D && inputTxt.Length == 8)
                {
                    newText = null;
                    inputTxt = null;
                    InputDateVal = null;
                }
                else if (Format == EDateFormat.TT2D && inputTxt.Length == 4 && DateOnly.TryParseExact(
                    newText, "dd.MM", CultureInfo.InvariantCulture, DateTimeStyles.None, out newDate))
                {
                    InputDateVal = newDate;
                }
                else if (Format == EDateFormat.TT2D && inputTxt.Length == 4)
                {
                    newText = null;
                    inputTxt = null;
                    InputDateVal = null;
                }
                else if (Format.IsAnyOf(EDateFormat.MM4D, EDateFormat.MM4M) && inputTxt.Length == 6 && DateOnly.TryParseExact(
                    newText, "MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out newDate))
                {
                    InputDateVal = newDate;
                }
                else if (Format.IsAnyOf(EDateFormat.MM4D, EDateFormat.MM4M) && inputTxt.Length == 6)
                {
                    newText = null;
                    inputTxt = null;
                    InputDateVal = null;
                }
                else
                {
                    InputDateVal = null; ;
                }
                /*******************************************/
                SetText(newText, inputTxt);
                // The caret is placed only when a position was given and text remains. With no
                // selection, the rest of the text from the caret onward is selected.
                if (position > -1 && Text.IsUsed())
                {
                    if (PART_InputCtrl != null)
                    {
                        PART_InputCtrl.SelectionStart = position;
                        if (PART_InputCtrl.SelectionLength == 0)
                        {
                            PART_InputCtrl.SelectionLength = newText.Length - PART_InputCtrl.SelectionStart;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Write order matters: DateValue is set before Text. IsInputInvalid is true for a missing
        /// date or DateOnly.MinValue, so any incomplete entry is flagged.
        /// </summary>
        private void SetText(string text, string inputDateTxt)
        {
            if (!m_isDateValueUpdate)
            {
                m_isDateValueUpdate = true;

                InputDateTxt = String.IsNullOrWhiteSpace(inputDateTxt) ? null : inputDateTxt;
                SetValue(DateValueProperty, InputDateVal);
                Text = String.IsNullOrWhiteSpace(text) ? null : text;
                IsInputInvalid = !InputDateVal.HasValue || InputDateVal.Value == DateOnly.MinValue;
                m_isDateValueUpdate = false;
            }
        }
        /// <summary>
        /// Formats the date to match the mask, for example "05.03" for the fifth of March under
        /// TT2D. Null or DateOnly.MinValue clears the text. The provider's content is not changed
        /// here; the digit string passed on is read from it as it stands.
        /// </summary>
        public void SetDate(DateOnly? newValue)
        {
            if (Provider != null)
            {
                InputDateVal = newValue;
                string inputDateText = null;
                if (newValue.HasValue && newValue.Value != DateOnly.MinValue)
                {
                    inputDateText = Format switch
                    {
                        EDateFormat.TT2D => $"{newValue.Value:dd.MM}",
                        EDateFormat.MM4D => $"{newValue.Value:MM.yyyy}",
                        EDateFormat.MM4M => $"{newValue.Value:MM.yyyy}",
                        _ => $"{newValue.Value:dd.MM.yyyy}"
                    };
                }
                SetText(inputDateText, Provider.ToString(includePrompt: false, includeLiterals: false));
            }
        }
        #endregion Refrechers

        /// <summary>
        /// Falls back to startPosition when no editable slot lies in that direction, for example
        /// past the last digit.
        /// </summary>
        private int GetNextCharacterPosition(int startPosition, bool goForward)
        {
            // Get the CharacterPosition of the next Editable character after or before the testPosition.
            int position = Provider.FindEditPositionFrom(startPosition, goForward);
            if (position == -1)
            {
                return startPosition;
            }
            else
            {
                return position;
            }
        }
        /// <summary>
        /// The TT2D and MM cases trim Text to Provider.Length characters, taken from the left for
        /// TT2D and from the right for the MM formats.
        /// </summary>
        private string CaptionDisplay
        {
            get
            {
                return Format switch
                {
                    EDateFormat.TT4D => Text,
                    EDateFormat.TT2D => Text.Left(Provider.Length),
                    EDateFormat.MM4D => Text.Right(Provider.Length),
                    EDateFormat.MM4M => Text.Right(Provider.Length),
                    _ => null
                };
            }
        }









        /// <summary>
        /// The invariant culture matters here, because a '.' in a MaskedTextProvider mask is the
        /// culture's decimal separator. Under that culture it always shows as '.', which the
        /// "dd.MM" parse patterns expect.
        /// </summary>
        private MaskedTextProvider Provider
        {
            get
            {
                if (m_provider == null)
                {
                    m_provider = new MaskedTextProvider(InputMask, CultureInfo.InvariantCulture);
                    m_provider.PromptChar = PromptChar;

                    DataObject.AddPastingHandler(this, PastingHandler);
                }
                return m_provider;
            }
        }

        /// <summary>
        /// Each '0' is a required digit slot, so the masks are 5, 7 and 10 characters long.
        /// </summary>
        private string InputMask
        {
            get
            {
                return Format switch
                {
                    EDateFormat.TT2D => "00.00",
                    EDateFormat.MM4D or
                    EDateFormat.MM4M => "00.0000",
                    _ => "00.00.0000",
                };
            }
        }

        /// <summary>
        /// Null when the cell context is not an ITaxCell&lt;ValDateOnly&gt;.
        /// </summary>
        public DateOnly? MinDate => (DateOnly?)(CellContext as ITaxCell<ValDateOnly>)?.MinValue;

        public DateOnly? MaxDate => (DateOnly?)(CellContext as ITaxCell<ValDateOnly>)?.MaxValue;

        /// <summary>
        /// True only when a maximum exists and equals today's date.
        /// </summary>
        public bool IsMaxDateNow
        {
            get
            {
                var maxDate = (DateOnly?)(CellContext as ITaxCell<ValDateOnly>)?.MaxValue;
                var curDate = Date.CurDateOnly;
                return maxDate.HasValue && maxDate == curDate;
            }
        }


        #region DateValue - Data Property

        public DateOnly? DateValue
        {
            get => (DateOnly?)GetValue(DateValueProperty);
            set => SetValue(DateValueProperty, value);
        }

        public static readonly DependencyProperty DateValueProperty;

        /// <summary>
        /// Forwards the change to the instance, which routes it through SetDate.
        /// </summary>
        private static void OnDateValueChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxDate dtCell)
            {
                dtCell.OnDateValueChanged((DateOnly?)eArgs.OldValue, (DateOnly?)eArgs.NewValue);
            }
        }
        private void OnDateValueChanged(DateOnly? oldValue, DateOnly? newValue)
        {
            SetDate(newValue);
        }

        #endregion


        #region Format - Dependency Property

        public EDateFormat Format
        {
            get => (EDateFormat)GetValue(FormatProperty);
            set => SetValue(FormatProperty, value);
        }
        public static readonly DependencyProperty FormatProperty;

        #endregion


        #region PromptChar - Dependency Property

        /// <summary>
        /// Default '_'. It is copied into the provider only when the provider is first created.
        /// </summary>
        public char PromptChar
        {
            get => (char)GetValue(PromptCharProperty);
            set => SetValue(PromptCharProperty, value);
        }

        public static readonly DependencyProperty PromptCharProperty;

        #endregion
    }
}
