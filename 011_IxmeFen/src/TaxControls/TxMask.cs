/*
 * Text entry that enforces an input mask with MaskedTextProvider. Space, backspace, delete, typed
 * text and pasted text are applied to the provider instead of the text box. RefreshText then
 * writes the display string to Text and the raw characters to UnmaskedText and places the caret.
 * The provider is built lazily from InputMask and the current UnmaskedText, and it is discarded
 * when InputMask changes. UpdateTextHandler reconciles Text that was set from elsewhere. Without a
 * used mask, Provider stays null and input falls through to the base behaviour.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace IxmeFen.TaxControls
{
    public class TxMask : TxEntry
    {
        private static readonly Type ThisType = typeof(TxMask);
        static TxMask()
        {
            UnmaskedTextProperty = DependencyProperty.Register(
                "UnmaskedText", typeof(string), ThisType,
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnUnmaskedTextChanged));

            InputMaskProperty = DependencyProperty.Register(
                "InputMask", typeof(string), ThisType,
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnInputMaskChanged));

            // The prompt character is copied into the provider only when the provider is created.
            PromptCharProperty = DependencyProperty.Register(
                "PromptChar", typeof(char), ThisType, new PropertyMetadata('_'));

            TextAlignmentProperty.OverrideMetadata(
                ThisType, new FrameworkPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.AffectsRender));

            MenuAlignmentProperty.OverrideMetadata(
                ThisType, new UIPropertyMetadata(HorizontalAlignment.Right));
        }

        public TxMask() : base()
        {
        }

        #region MaskedTextProvider

        MaskedTextProvider m_provider;
        /// <summary>
        /// The provider is built lazily on first use and only while an input mask is in use; after
        /// that the same instance is kept until the input mask changes.
        /// </summary>
        private MaskedTextProvider Provider
        {
            get
            {
                // Creation also seeds Text and adds the paste handler. Because the handler is
                // removed together with the provider in OnInputMaskChanged, each provider
                // registers it once.
                if ((m_provider == null) && InputMask.IsUsed())
                {
                    m_provider = new MaskedTextProvider(InputMask, CultureInfo.CurrentCulture);
                    // Blank or whitespace-only unmasked text is treated as empty.
                    if (string.IsNullOrWhiteSpace(UnmaskedText))
                    {
                        _ = m_provider.Set(string.Empty);
                    }
                    else
                    {
                        _ = m_provider.Set(UnmaskedText);
                    }
                    m_provider.PromptChar = PromptChar;
                    // SetCurrentValue changes Text without replacing a binding on it.
                    SetCurrentValue(TextProperty, m_provider.ToDisplayString());
                    DataObject.AddPastingHandler(this, PastingHandler);
                }
                return m_provider;
            }
        }

        #endregion
        #region Control Event

        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            // Keys are intercepted only while both the input part and a mask-backed provider
            // exist.
            if (PART_InputCtrl != null && Provider != null)
            {
                //Handle space event
                if (eArgs.Key == Key.Space)
                {
                    _ = RemoveSelectedText();
                    // The selection is removed first, and then the space goes to the next editable
                    // slot at or after the caret. For example, with mask "000-000" and the caret
                    // at 3 (the literal), FindEditPositionFrom(3, true) gives 4.
                    int pos = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
                    if (Provider.InsertAt(" ", pos))
                    {
                        RefreshText(pos);
                    }
                    eArgs.Handled = true;
                }

                //Handle backspace event
                if (eArgs.Key == Key.Back)
                {
                    // The default target is the character before the caret. If a selection was
                    // removed, the caret stays at its start. If the caret is at 0 with no
                    // selection, nothing is removed and pos stays -1, so RefreshText leaves the
                    // caret where it is.
                    int pos = PART_InputCtrl.SelectionStart - 1;
                    if (RemoveSelectedText())
                    {
                        pos = PART_InputCtrl.SelectionStart;
                    }
                    else if (PART_InputCtrl.SelectionStart > 0 && Provider.RemoveAt(pos))
                    {
                        // After the removal, the caret moves back to the nearest editable slot at
                        // or before pos, so it skips literals.
                        pos = GetNextCharacterPosition(pos, false);
                    }
                    RefreshText(pos);
                    eArgs.Handled = true;
                }

                //Handle delete event
                if (eArgs.Key == Key.Delete)
                {
                    if (RemoveSelectedText())
                    {
                        RefreshText(PART_InputCtrl.SelectionStart);
                    }
                    else
                    {
                        if (Provider.RemoveAt(PART_InputCtrl.SelectionStart))
                        {
                            RefreshText(PART_InputCtrl.SelectionStart);
                        }
                    }
                    // Delete is swallowed even when the provider rejects the removal, so the text
                    // box never deletes unmasked text itself.
                    eArgs.Handled = true;
                }
            }
            base.OnPreviewKeyDown(eArgs);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs eArgs)
        {
            if (PART_InputCtrl != null && Provider != null)
            {
                _ = RemoveSelectedText();
                // Typed text targets the next editable slot. With Insert toggled on, it overwrites
                // through Replace; otherwise it shifts following characters through InsertAt.
                int pos = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);

                //Are we overiting text
                if (Keyboard.IsKeyToggled(Key.Insert))
                {
                    if (Provider.Replace(eArgs.Text, pos))
                    { pos++; }
                }
                else
                {
                    if (Provider.InsertAt(eArgs.Text, pos))
                    { pos++; }
                }
                //Do not overtype seperators
                pos = GetNextCharacterPosition(pos, true);
                RefreshText(pos);
                eArgs.Handled = true;
            }
        }

        protected override void OnInputTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs eArgs)
        {
            // Text changes are not passed to the base class; they are reconciled against the
            // provider instead.
            UpdateTextHandler();
        }

        private void PastingHandler(object sender, DataObjectPastingEventArgs e)
        {
            if (PART_InputCtrl != null)
            {
                if (e.DataObject.GetDataPresent(typeof(string)))
                {
                    string pastedText = (string)e.DataObject.GetData(typeof(string));
                    _ = RemoveSelectedText();
                    int pos = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
                    // The paste is inserted at the next editable slot through the provider, and
                    // CancelCommand always runs afterwards, so the default paste never inserts raw
                    // text, whether the data was not a string or the provider rejected it.
                    if (Provider.InsertAt(pastedText, pos))
                    {
                        RefreshText(pos);
                    }
                }
            }
            e.CancelCommand();
        }

        private void UpdateTextHandler()
        {
            if (InputMask.IsUsed())
            {
                // The early return ends the loop in which SetText changes Text, which raises this
                // handler again.
                if (Provider.ToDisplayString().Equals(Text))
                {
                    return;
                }
                // If Set rejects the text, Text keeps what was entered, while UnmaskedText takes
                // the provider's current raw content. ToString(false, false) excludes both prompts
                // and literals.
                bool isUpdated = Provider.Set(Text ?? string.Empty);
                SetText(isUpdated ? Provider.ToDisplayString() : Text, Provider.ToString(false, false));
            }
        }

        private bool RemoveSelectedText()
        {
            // RemoveAt takes an inclusive end, hence the -1. For example, start 2 and length 3
            // removes positions 2 through 4.
            return ((PART_InputCtrl != null)
                && (PART_InputCtrl.SelectionLength > 0) && (Provider != null) && Provider.RemoveAt(PART_InputCtrl.SelectionStart,
                PART_InputCtrl.SelectionStart + PART_InputCtrl.SelectionLength - 1));
        }

        private void RefreshText(int position)
        {
            if (Provider != null && PART_InputCtrl != null)
            {
                string text = Provider.ToDisplayString();
                string unmaskedText = Provider.ToString(false, false);
                SetText(text, unmaskedText);
                // A negative position leaves the caret alone. Otherwise the caret is placed, and
                // when nothing is selected the range from the caret to the end of the text is
                // selected.
                if (position > -1)
                {
                    PART_InputCtrl.SelectionStart = position;
                    if (PART_InputCtrl.SelectionLength == 0)
                    {
                        PART_InputCtrl.SelectionLength = text.Length - PART_InputCtrl.SelectionStart;
                    }
                }
            }
        }

        private void SetText(string text, string unmaskedText)
        {
            // Blank raw content is stored as null, not as an empty or whitespace string.
            UnmaskedText = string.IsNullOrWhiteSpace(unmaskedText) ? null : unmaskedText;
            SetCurrentValue(TextProperty, text);
        }

        private int GetNextCharacterPosition(int startPosition, bool goForward)
        {
            // If there is no provider, or no editable slot exists in that direction (-1), the
            // start position is returned unchanged.
            int pos = Provider?.FindEditPositionFrom(startPosition, goForward) ?? -1;
            return pos == -1 ? startPosition : pos;
        }

        #endregion

        #region Property

        public string UnmaskedText
        {
            get => (string)GetValue(UnmaskedTextProperty);
            set => SetValue(UnmaskedTextProperty, value);
        }
        public static readonly DependencyProperty UnmaskedTextProperty;
        private static void OnUnmaskedTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TxMask edit)
            {
                string str = e.NewValue?.ToString();
                // The equality check stops a repeated assignment. After Text is set,
                // UpdateTextHandler pushes it through the provider so the masked form is restored.
                if (edit.Text != str)
                {
                    edit.Text = str;
                    edit.UpdateTextHandler();
                }
            }
        }

        public string InputMask
        {
            get => (string)GetValue(InputMaskProperty);
            set => SetValue(InputMaskProperty, value);
        }
        public static readonly DependencyProperty InputMaskProperty;
        private static void OnInputMaskChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxMask ctrl)
            {
                // Dropping the provider and its paste handler makes the next Provider access
                // rebuild both for the new mask. UpdateTextHandler then performs that access when
                // a mask is in use.
                if (ctrl.m_provider != null)
                {
                    DataObject.RemovePastingHandler(ctrl, ctrl.PastingHandler);
                    ctrl.m_provider = null;
                }
                ctrl.UpdateTextHandler();
            }
        }

        public char PromptChar
        {
            get => (char)GetValue(PromptCharProperty);
            set => SetValue(PromptCharProperty, value);
        }
        public static readonly DependencyProperty PromptCharProperty;

        #endregion
    }
}
