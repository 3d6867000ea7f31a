/*
 * Date entry control that keeps a masked text field and a nullable DateOnly in step. Keystrokes,
 * typed text and pasted text are routed into a MaskedTextProvider whose mask follows Format; after
 * each edit RefreshText parses the entered digits once the mask is full and hands text and date to
 * SetText. SetText writes DateValue and Text while the m_isDateValueUpdate guard is set. A
 * DateValue set from outside goes the other way: coercion clamps it to MinDate/MaxDate, then
 * SetDate rebuilds the shown text. Each change of DateValue raises the bubbling DateValueChanged
 * routed event, and the drop button opens a DxDatePopup.
 */
using IxmeFen.Localizer;
using IxmeFen.Model;
using IxmeFen.WpfControls;
using System;
using System.Buffers.Text;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// Eingabe von Datum.
    /// </summary>
    public class DxDate : DxText, IDxDate
    {
        /// <summary>
        /// Owner type passed to every property and event registration in this class.
        /// </summary>
        private static readonly Type ThisType = typeof(DxDate);

        /// <summary>
        /// Re-entrancy guard, true only while SetText runs. While it is set, SetText ignores nested
        /// calls, such as the one SetDate makes from the DateValue change callback, and
        /// OnDateValueCoerce leaves the value unclamped.
        /// </summary>
        private bool m_isDateValueUpdate;

        #region Routed Events

        /// <summary>
        /// Erzeugt, wenn der Wert der Eigenschaft <see cref="DateValueProperty"/> gewechselt hat.
        /// </summary>
        public static readonly RoutedEvent DateValueChangedEvent = EventManager.RegisterRoutedEvent("DateValueChanged",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), ThisType);

        /// <summary>
        /// Wird ausgelöst, wenn der Wert der Eigenschaft <see cref="DateValueProperty"/> gewechselt hat.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> DateValueChanged
        {
            add { AddHandler(DateValueChangedEvent, value); }
            remove { RemoveHandler(DateValueChangedEvent, value); }
        }

        /// <summary>
        /// Erzeugt die Routed-Event <see cref="DateValueChanged"/>.
        /// </summary>
        /// <param name="oldValue">Bisheriger Wert.</param>
        /// <param name="newValue">Neuer Wert.</param>
        protected virtual void RaiseDateValueChangedEvent(DateOnly? oldValue, DateOnly? newValue)
        {
            // The values are boxed as object because the event uses
            // RoutedPropertyChangedEventHandler<object>; either may be null.
            RoutedPropertyChangedEventArgs<object> args = new(oldValue, newValue);
            args.RoutedEvent = DateValueChangedEvent;
            RaiseEvent(args);
        }

        #endregion Routed Events
               
        /// <summary>
        /// Date from the last complete, valid input or from the last SetDate call. It is null while
        /// the mask is incomplete or the digits form no valid date, and SetText copies it into
        /// DateValue.
        /// </summary>
        public DateOnly? InputDateVal { get; private set; }

        /// <summary>
        /// Raw entered digits as last passed to SetText, or null when they are blank.
        /// </summary>
        private string InputDateTxt { get; set; }

        #region Static

        #region Properties


        #region MinDate

        /// <summary>
        /// Daten-Eigenschaft MinDate.
        /// </summary>
        public static readonly DependencyProperty MinDateProperty = DependencyProperty.Register(
            "MinDate", typeof(DateOnly?), ThisType, new UIPropertyMetadata(null, OnMinMaxChanged));

        #endregion MinDate

        #region MinDateNullable

        /// <summary>
        /// Daten-Eigenschaft MinDateNullable.
        /// </summary>
        public static readonly DependencyProperty MinDateNullableProperty = DependencyProperty.Register(
            "MinDateNullable", typeof(bool), ThisType, new UIPropertyMetadata(false));

        #endregion MinDateNullable

        #region MaxDate

        /// <summary>
        /// Daten-Eigenschaft MaxDate.
        /// </summary>
        public static readonly DependencyProperty MaxDateProperty = DependencyProperty.Register(
            "MaxDate", typeof(DateOnly?), ThisType, new UIPropertyMetadata(null, OnMinMaxChanged));

        #endregion MaxDate

        #region IsMaxDateNow      

        /// <summary>
        /// Daten-Eigenschaft MaxDateNow.
        /// </summary>
        public static readonly DependencyProperty IsMaxDateNowProperty = DependencyProperty.Register(
            "IsMaxDateNow", typeof(bool), ThisType, new UIPropertyMetadata(false, OnMinMaxChanged));

        #endregion IsMaxDateNow

		#region DateValue

        /// <summary>
        /// Daten-Eigenschaft DateValue.
        /// </summary>
        public static readonly DependencyProperty DateValueProperty = DependencyProperty.Register(
            "DateValue", typeof(DateOnly?), ThisType, new FrameworkPropertyMetadata(
                null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDateValueChanged, OnDateValueCoerce));

        #endregion DateValue

		#region Format

        /// <summary>
        /// Daten-Eigenschaft Format.
        /// </summary>
        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register(
            "Format", typeof(EDateFormat), ThisType, new PropertyMetadata(EDateFormat.ShortDate));

        #endregion Format

		#region PromptChar

        /// <summary>
        /// Daten-Eigenschaft PromptChar.
        /// </summary>
        public static readonly DependencyProperty PromptCharProperty = DependencyProperty.Register(
            "PromptChar", typeof(char), ThisType, new PropertyMetadata('_'));

        #endregion PromptChar

        #endregion Properties

        #endregion Static

        #region ctor

        /// <summary>
        /// Erzeugt eine neue Instanz von <see cref="DxDate"/>.
        /// </summary>
        public DxDate()
        {
            // Drag-and-drop is switched off so dropped text cannot bypass the mask; pasting goes
            // through PastingHandler instead.
            AllowDrop = false;
        }

        #endregion ctor

        #region override

        /// <summary>
        /// Reports DateValue as the property that carries this control's bound data.
        /// </summary>
        public override DependencyProperty DPBoundDataProperty { get { return DateValueProperty; } }

        /// <summary>
        /// The caption shows only the part of the text that the Format uses; see CaptionDisplay.
        /// </summary>
        public override string CaptionText { get { return CaptionDisplay; } }

        public override TextAlignment CaptionAlignment { get { return TextAlignment; } }

        /// <summary>
        /// No context menu, but a drop button whose popup is opened by OpenPopupDrop.
        /// </summary>
        public override bool HasMenu { get { return false; } }

        public override bool HasDrop { get { return true; } }

        /// <summary>
        /// Öffnet den dazugehörigen PopupControl.
        /// </summary>
        public override Task OpenPopupDrop()
        {
            // A fresh popup is built on each open and receives this control and the name of
            // IsDropOpenProperty.
            PopupCtrl = new DxDatePopup(this, IsDropOpenProperty.Name);
            if (PopupCtrl != null)
            {
                // Added as a logical child of this control before it opens.
                AddLogicalChild(PopupCtrl);
                PopupCtrl.Open();
            }

            // Opening is synchronous, so the returned task is already complete.
            return Task.CompletedTask;
        }

        public override void ShutPopupDrop()
        {
            // Does nothing when no popup is open. Otherwise focus returns to the control before
            // the popup is shut, then Fire is called, the reference is released, hover state is
            // cleared and the whole text is selected.
            if (PopupCtrl != null)
            {
                ApplyFocus();
                PopupCtrl.Shut();
                PopupCtrl.Fire();
                PopupCtrl = null;
                IsDropHoover = false;
                ApplyDataSource(false);
                ApplySelection(null);
            }
        }

        public override void ApplySelection(string? inputText)
        {
            // Only text of exactly one character counts as typed input, e.g. "7"; any other text,
            // including null, leads to select-all.
            bool isInput = inputText.IsUsed() && inputText.Length == 1;
            // Typed input is applied at Background priority, after pending input work; select-all
            // runs at Input priority.
            DispatcherPriority priOption = isInput ? DispatcherPriority.Background : DispatcherPriority.Input;

            Dispatcher.InvokeForgetPriority(priOption, () =>
            {
                if (PART_InputCtrl != null)
                {
                    if (isInput)
                    {
                        // The provider is cleared first, so the character starts a new entry at
                        // the caret in place of the previous date; the caret then moves one place
                        // right.
                        Provider.Clear();
                        if (Provider.InsertAt(inputText.Left(1), PART_InputCtrl.SelectionStart))
                        {
                            RefreshText(PART_InputCtrl.SelectionStart);
                        }
                        PART_InputCtrl.SelectionStart += 1;
                    }
                    else
                    {
                        // Selects the whole text and scrolls to its start so the full date is
                        // visible.
                        PART_InputCtrl?.SelectAll();
                        PART_InputCtrl?.ScrollToHome();
                    }
                }
            });
        }

        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            if (PART_InputCtrl != null)
            {
                // Space fills in today's date and selects it; the key is consumed and the base
                // handler is skipped.
                if (eArgs.Key == Key.Space)
                {
                    eArgs.Handled = true;
                    SetDate(Date.CurDateOnly);
                    ApplySelection(null);
                    return;
                }

                if (eArgs.Key == Key.Back)
                {
                    // Backspace deletes any selection first, then the character before the caret,
                    // and puts the caret on the previous edit position. Example: in "12.03.2024"
                    // with the caret at 2, the digit at 1 is removed, and since 1 is itself an
                    // edit position the caret stays there.
                    RemoveSelectedText();
                    int currentPosition = PART_InputCtrl.SelectionStart - 1;
                    // At the very start nothing is removed, but the text is still refreshed with
                    // position -1, which leaves the caret where it is.
                    if ((PART_InputCtrl.SelectionStart > 0) && Provider.RemoveAt(currentPosition))
                    {
                        currentPosition = GetNextCharacterPosition(currentPosition, false);
                    }
                    RefreshText(currentPosition);
                    eArgs.Handled = true;
                }

                if (eArgs.Key == Key.Delete)
                {
                    // Delete removes the selection if there is one, else the character at the
                    // caret; the caret position is kept.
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

                // A period from either key finishes a short day or month. With the caret at 0, 1,
                // 2 or 4 and a later edit position found, "0" is inserted one place before the
                // caret and the caret jumps to that edit position. Example: "5_.__.____" with the
                // caret at 1; the next edit position from 2 is 3, so "0" goes to 0, giving
                // "05.__.____" with the caret on 3. The key is consumed at any position.
                if (eArgs.Key.IsAnyOf(Key.OemPeriod, Key.Decimal))
                {
                    if (PART_InputCtrl.SelectionStart is not 3 and < 5)
                    {
                        RemoveSelectedText();
                        int nextCharacterPosition = GetNextCharacterPosition(PART_InputCtrl.SelectionStart + 1, true);
                        if (nextCharacterPosition > PART_InputCtrl.SelectionStart)
                        {
                            Provider.InsertAt("0", PART_InputCtrl.SelectionStart - 1);
                        }
                        RefreshText(nextCharacterPosition);
                    }
                    eArgs.Handled = true;
                }
            }

            // The base handler runs for every key except Space, including keys already marked
            // handled above.
            base.OnPreviewKeyDown(eArgs);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs eArgs)
        {
            if (PART_InputCtrl != null)
            {
                // Typed text replaces any selection, then goes to the first edit position at or
                // after the caret, skipping literals such as the dots.
                RemoveSelectedText();
                int currentPosition = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
                // With Insert toggled on, the character overwrites; otherwise it is inserted and
                // later characters shift right. The caret advances only when the provider accepts
                // the character, so a letter in the digit mask leaves it in place.
                if (Keyboard.IsKeyToggled(Key.Insert))
                {
                    if (Provider.Replace(eArgs.Text, currentPosition))
                    {
                        currentPosition++;
                    }
                }
                else
                {
                    if (Provider.InsertAt(eArgs.Text, currentPosition))
                    {
                        currentPosition++;
                    }
                }
                currentPosition = GetNextCharacterPosition(currentPosition, true);
                RefreshText(currentPosition);
            }
            // Always consumed, so the inner text box never edits its text directly; changes go
            // through the provider.
            eArgs.Handled = true;
        }

        protected override void OnInputTextChanged(object sender, TextChangedEventArgs eArgs)
        {
            // Any text change of the input part is checked against the provider by
            // UpdateTextHandler.
            UpdateTextHandler();
        }

        private void PastingHandler(object sender, DataObjectPastingEventArgs eArgs)
        {
            // Only string data is taken. It is inserted at the next edit position, and the display
            // is refreshed only if the provider accepts it.
            if ((PART_InputCtrl != null) && eArgs.DataObject.GetDataPresent(typeof(string)))
            {
                string textString = (string)eArgs.DataObject.GetData(typeof(string));
                RemoveSelectedText();
                int nextCharacterPosition = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
                if (Provider.InsertAt(textString, nextCharacterPosition))
                {
                    RefreshText(nextCharacterPosition);
                }
            }
            // The paste command is cancelled in every case, even for data that is not text, so the
            // text box never pastes on its own.
            eArgs.CancelCommand();
        }
        #endregion override       

        #region Lokale Methoden

        /// <summary>
        /// prüfung und Anzeige eingabe Datum
        /// </summary>
        private void UpdateTextHandler()
        {
            if (InputMask.IsUsed())
            {
                // Returns early when Text already equals the provider's display string, e.g. right
                // after RefreshText has written that string.
                if (Provider.ToDisplayString().Equals(Text)) { return; }

                // Otherwise Text is cut to the mask length and loaded into the provider; if the
                // provider rejects it, the text is shown as given. Example: with mask "00.00.0000"
                // (length 10), "01.02.2024x" is cut to "01.02.2024".
                string viewString = Text?.Left(Provider.Length) ?? string.Empty;

                string textString = Provider.Set(viewString) == true ? Provider.ToDisplayString() : viewString;
                // InputDateVal is not recomputed here, so SetText writes the current InputDateVal
                // back to DateValue.
                string dateString = Provider.ToString(false, false);
                SetText(textString, dateString);
            }
        }

        /// <summary>
        /// je nach SelectionStart und SelectionLength
        /// wird PART_InputCtrl.Text leeren
        /// </summary>
        private bool RemoveSelectedText()
        {
            // True only when a selection exists and the provider removed it. The end index is
            // inclusive: 3 characters selected from 3 remove positions 3 to 5.
            return (PART_InputCtrl != null) && (PART_InputCtrl.SelectionLength > 0)
                && Provider.RemoveAt(PART_InputCtrl.SelectionStart, PART_InputCtrl.SelectionStart + PART_InputCtrl.SelectionLength - 1);
        }

        /// <summary>
        /// anzeige Datum eingabe
        /// </summary>
        /// <param name="position">Selection-Position</param>
        private void RefreshText(int position)
        {
            if (Provider != null)
            {
                // ToDisplayString includes prompt characters and literals, while ToString(false,
                // false) leaves both out, so a fully typed "12.03.2024" gives "12032024" of length
                // 8.
                string textString = Provider.ToDisplayString();
                string dateString = Provider.ToString(false, false);

                // Parsing is tried only once the mask is full: 8 digits for ShortDate, 4 for
                // MonthDay and 6 for the month-year formats. Shorter input falls to the last
                // branch and sets InputDateVal to null while the partial text stays shown.
                if (Format == EDateFormat.ShortDate && dateString.Length == 8)
                {
                    bool isOk = DateOnly.TryParseExact(textString, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateOnly conDate);
                    if (isOk)
                    {
                        InputDateVal = conDate;
                    }
                    else
                    {
                        // A full but impossible entry such as 31.02.2024 blanks both strings, so
                        // SetText clears the text and DateValue becomes null.
                        textString = null;
                        dateString = null;
                        InputDateVal = null;
                    }
                }
                else if (Format == EDateFormat.MonthDay && dateString.Length == 4)
                {
                    bool isOk = DateOnly.TryParseExact(textString, "dd.MM", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateOnly conDate);
                    if (isOk)
                    {
                        InputDateVal = conDate;
                    }
                    else
                    {
                        textString = null;
                        dateString = null;
                        InputDateVal = null;
                    }
                }
                else if (Format.IsAnyOf(EDateFormat.MonthYearFirst, EDateFormat.MonthYearLast) && dateString.Length == 6)
                {
                    // Both month-year formats parse with "MM.yyyy", so no day is entered.
                    bool isOk = DateOnly.TryParseExact(textString, "MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateOnly conDate);
                    if (isOk)
                    {
                        InputDateVal = conDate;
                    }
                    else
                    {
                        textString = null;
                        dateString = null;
                        InputDateVal = null;
                    }
                }
                else
                {
                    InputDateVal = null;
                }

                SetText(textString, dateString);
                // The caret is placed only when a position is given (-1 skips this) and text
                // remains. Without an existing selection, the rest of the text from the caret is
                // selected, so the next typed character replaces it.
                if (position > -1 && Text.IsUsed())
                {
                    PART_InputCtrl.SelectionStart = position;
                    if (PART_InputCtrl.SelectionLength == 0)
                    {
                        PART_InputCtrl.SelectionLength = textString.Length - PART_InputCtrl.SelectionStart;
                    }
                }
            }
        }

        /// <summary>
        /// zuordnung Text und BoundData
        /// </summary>
        private void SetText(string text, string inputDateTxt)
        {
            // Nested calls while the guard is set are ignored. This covers the SetDate call made
            // by the DateValue change callback that the SetValue below triggers.
            if (m_isDateValueUpdate == false)
            {
                m_isDateValueUpdate = true;

                InputDateTxt = string.IsNullOrWhiteSpace(inputDateTxt) ? null : inputDateTxt;

                // DateValue is written before Text while the guard is set. Coercion therefore
                // keeps the typed date, and the resulting SetDate call does not rewrite the text.
                SetValue(DateValueProperty, InputDateVal);
                Text = string.IsNullOrWhiteSpace(text) ? null : text;
                // An empty field also counts as invalid, as does DateOnly.MinValue.
                IsInputInvalid = InputDateVal == null || InputDateVal == DateOnly.MinValue;

                m_isDateValueUpdate = false;
            }
        }

        #endregion Lokale Methoden

        /// <summary>
        /// zuweisung Datum zu Text
        /// </summary>
        public void SetDate(DateOnly? newValue)
        {
            if (Provider != null)
            {
                // The value is stored first so that SetText copies it into DateValue. Null and
                // DateOnly.MinValue both produce no text, which SetText stores as null.
                InputDateVal = newValue;
                string? viewDateString = null;
                if ((newValue != null) && (newValue != DateOnly.MinValue))
                {
                    // The text follows the Format: 5 March 2024 shows as "05.03.2024", as "05.03"
                    // for MonthDay and as "03.2024" for both month-year formats.
                    viewDateString = Format switch
                    {
                        EDateFormat.MonthDay => string.Format("{0:dd.MM}", newValue.Value),
                        EDateFormat.MonthYearFirst => string.Format("{0:MM.yyyy}", newValue.Value),
                        EDateFormat.MonthYearLast => string.Format("{0:MM.yyyy}", newValue.Value),
                        _ => string.Format("{0:dd.MM.yyyy}", newValue.Value),
                    };
                }
               
                // The second argument is the provider's current digits, not digits taken from the
                // new date.
                SetText(viewDateString, Provider.ToString(false, false));
            }
        }

        /// <summary>
        /// nächste eingabe position
        /// </summary>
        private int GetNextCharacterPosition(int startPosition, bool goForward)
        {
            // FindEditPositionFrom returns -1 when no edit position lies in that direction, and
            // the start position is then kept. Example: going forward from 2 in "00.00.0000" gives
            // 3, skipping the dot.
            int nextCharacterPosition = Provider!.FindEditPositionFrom(startPosition, goForward);
            return nextCharacterPosition == -1 ? startPosition : nextCharacterPosition;
        }

        private string? CaptionDisplay
        {
            get
            {
                // Picks the part of Text the caption shows: the whole text for ShortDate, the
                // first Provider.Length + 1 characters for MonthDay, and the last Provider.Length
                // characters for both month-year formats.
                return Format switch
                {
                    EDateFormat.ShortDate => Text,
                    EDateFormat.MonthDay => Text.Left(Provider.Length + 1),
                    EDateFormat.MonthYearFirst => Text.Right(Provider.Length),
                    EDateFormat.MonthYearLast => Text.Right(Provider.Length),
                    _ => null,
                };
            }
        }

        /// <summary>
        /// Maschinenimplementierung für Eingabe
        /// </summary>
        MaskedTextProvider? m_provider;

        /// <summary>
        /// Created on first access with the mask for the Format in effect at that moment and the
        /// current PromptChar; the same access registers PastingHandler.
        /// </summary>
        private MaskedTextProvider Provider
        {
            get
            {
                if (m_provider == null)
                {
                    m_provider = new MaskedTextProvider(InputMask, CultureInfo.InvariantCulture) { PromptChar = PromptChar };
                    DataObject.AddPastingHandler(this, PastingHandler);
                }

                return m_provider;
            }
        }

        private string InputMask
        {
            get
            {
                // Each 0 is a required digit. Each '.' is the decimal-separator placeholder, which
                // the invariant culture used by the provider shows as '.', so a ShortDate entry
                // has 8 edit positions.
                return Format switch
                {
                    EDateFormat.MonthDay => "00.00",
                    EDateFormat.MonthYearFirst or EDateFormat.MonthYearLast => "00.0000",
                    _ => "00.00.0000",
                };
            }
        }

        #region IDxDate-Implementierung

        #region MinDate

        /// <summary>
        /// IDxDate-Eigenschaft MinDate.
        /// </summary>
        public DateOnly? MinDate { get { return (DateOnly?)GetValue(MinDateProperty); } set { SetValue(MinDateProperty, value); } }

        #endregion MinDate

        #region MinDateNullable

        /// <summary>
        /// IDxDate-Eigenschaft MinDateNullable.
        /// </summary>
        public bool MinDateNullable { get { return (bool)GetValue(MinDateNullableProperty); } set { SetValue(MinDateNullableProperty, value); } }

        #endregion MinDateNullable

        #region MaxDate

        /// <summary>
        /// IDxDate-Eigenschaft MaxDate.
        /// </summary>
        public DateOnly? MaxDate { get { return (DateOnly?)GetValue(MaxDateProperty); } set { SetValue(MaxDateProperty, value); } }

        #endregion MaxDate

        #region IsMaxDateNow

        /// <summary>
        /// IDxDate-Eigenschaft MaxDateNow.
        /// </summary>
        public bool IsMaxDateNow { get { return (bool)GetValue(IsMaxDateNowProperty); } set { SetValue(IsMaxDateNowProperty, value); } }

        #endregion IsMaxDateNow

		#region DateValue

        /// <summary>
        /// IDxDate-Eigenschaft DateValue.
        /// </summary>
        public DateOnly? DateValue { get { return (DateOnly?)GetValue(DateValueProperty); } set { SetValue(DateValueProperty, value); } }

        #endregion DateValue

		#region Format

        /// <summary>
        /// IDxDate-Eigenschaft Format.
        /// </summary>
        public EDateFormat Format { get { return (EDateFormat)GetValue(FormatProperty); } set { SetValue(FormatProperty, value); } }

        #endregion Format

		#region PromptChar

        /// <summary>
        /// IDxDate-Eigenschaft PromptChar.
        /// </summary>
        public char PromptChar { get { return (char)GetValue(PromptCharProperty); } set { SetValue(PromptCharProperty, value); } }

        #endregion PromptChar

        #endregion IDxDate-Implementierung
        /// <summary>
        /// Methode, die aufgerufen wird, wenn sich die Eigenschaft MinDateProperty, MaxDateProperty oder IsMaxDateNowProperty geändert hat.
        /// </summary>
        private static void OnMinMaxChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            // Re-coerces DateValue after a bound changes, but only when a date is set, so the date
            // can move to the new bound.
            if ((dpObj is DxDate dxCtrl) && ((dxCtrl.GetValue(DateValueProperty) as DateOnly?) != null))
            {
                dxCtrl.CoerceValue(DateValueProperty);
            }
        }

        /// <summary>
        /// Methode, die DateValue auf MinDate bis MaxDate (mit IsMaxDateNow bis heute) begrenzt.
        /// </summary>
        private static object OnDateValueCoerce(DependencyObject dpObj, object baseValue)
        {
            // The range is the popup's. Typed input (inside SetText) stays as typed, since the text
            // shown there is not rebuilt from a coerced value; an empty date stays empty.
            if ((dpObj is DxDate dxCtrl) && !dxCtrl.m_isDateValueUpdate && (baseValue is DateOnly dateValue) && (dateValue != DateOnly.MinValue))
            {
                // With IsMaxDateNow, today replaces MaxDate as the upper bound. A null bound sets
                // no limit because a comparison with null is false. Example: MinDate 10.01.2024
                // and a value of 05.01.2024 yield 10.01.2024.
                DateOnly? maxDate = !dxCtrl.IsMaxDateNow ? dxCtrl.MaxDate : Date.CurDateOnly;
                if (dateValue < dxCtrl.MinDate) { return dxCtrl.MinDate; }
                if (dateValue > maxDate) { return maxDate; }
            }
            return baseValue;
        }

        /// <summary>
        /// Methode, die aufgerufen wird, wenn sich die Eigenschaft DateValueProperty geändert hat.
        /// </summary>
        private static void OnDateValueChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is DxDate dxCtrl)
            {
                dxCtrl.OnDateValueChanged((DateOnly?)eArgs.OldValue, (DateOnly?)eArgs.NewValue);
            }
        }

        /// <summary>
        /// Aktualisiert den Wert der Eigenschaft <see cref="DateValueProperty"/>.
        /// </summary>
        /// <param name="oldValue">Bisheriger Wert.</param>
        /// <param name="newValue">Neuer Wert.</param>
        private void OnDateValueChanged(DateOnly? oldValue, DateOnly? newValue)
        {
            // The text is rebuilt before DateValueChanged handlers run, so they already see the
            // new text.
            SetDate(newValue);
            RaiseDateValueChangedEvent(oldValue, newValue);
        }
    }
}
