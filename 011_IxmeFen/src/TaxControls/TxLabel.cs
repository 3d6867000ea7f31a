/*
 * Abstract base for read-only labels built on TxEntry. The static constructor registers NoFrame,
 * HideContent and AdrFormat, sets the default style key, and makes IsReadOnly default to true. The
 * caption is either the base caption or the cell's display text run through AdrFormatter,
 * depending on AdrFormat. Both edit entry points return false, so key input never starts or clears
 * an edit. Turning NoFrame on also strips focusability, tab stop and bold weight from the host
 * control.
 */
using IxmeFen.Defines;
using IxmeFen.WpfControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeFen.TaxControls
{
    public abstract class TxLabel : TxEntry
    {
        private static readonly Type ThisType = typeof(TxLabel);
        static TxLabel()
        {
            NoFrameProperty = DependencyProperty.Register(
                "NoFrame", typeof(bool), ThisType, new FrameworkPropertyMetadata(false, OnNoFrameChanged));

            HideContentProperty = DependencyProperty.Register(
                "HideContent", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

            AdrFormatProperty = DependencyProperty.Register(
                "AdrFormat", typeof(ETxAdrFormat), ThisType, new PropertyMetadata(ETxAdrFormat.None));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));

            // Subclasses inherit this read-only default unless they override the metadata again.
            IsReadOnlyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(true));
        }

        #region IDxCtrlEdit

        public override bool HasCaptionText
        {
            // A caption appears only when a cell context exists, its display text is used, the
            // mode is below EditEntry and HideContent is false, so HideContent alone can suppress
            // an otherwise valid caption.
            get => (IsCellContext && CellContext.DisplayText.IsUsed() && CtrlMode < ECtrlMode.EditEntry && !HideContent);
        }

        public override string CaptionText
        {
            get => GetCaptionDisplay();
        }

        public override ECtrlType CtrlType
        {
            // NoFrame is the only input that picks the control type reported to callers.
            get => NoFrame ? ECtrlType.WinGrad01 : ECtrlType.WinGrad02;
        }

        public override bool TryStartEdit(KeyEventArgs eArgs)
        {
            return false;
        }

        public override bool TryClearEdit()
        {
            return false;
        }

        #endregion

        public string GetCaptionDisplay()
        {
            if (AdrFormat == ETxAdrFormat.None)
            {
                return base.CaptionText;
            }
            else
            {
                // A null CellContext passes null to the formatter rather than falling back to the
                // base caption.
                return AdrFormatter.GetAdrDisplay(CellContext?.DisplayText);
            }
        }

        #region Property

        public bool NoFrame
        {
            get => (bool)GetValue(NoFrameProperty);
            set => SetValue(NoFrameProperty, value);
        }
        public static readonly DependencyProperty NoFrameProperty;
        private static void OnNoFrameChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
        {
            // Only a change to true acts; setting NoFrame back to false leaves the host's
            // Focusable, IsTabStop and FontWeight as they were.
            if (dpObj is IDxCtrl ctrl && (bool)eArg.NewValue)
            {
                ctrl.HostControl.SetValue(UIElement.FocusableProperty, false);
                ctrl.HostControl.SetValue(Control.IsTabStopProperty, false);
                ctrl.HostControl.SetValue(Control.FontWeightProperty, FontWeights.Normal);
            }
        }

        public bool HideContent
        {
            get => (bool)GetValue(HideContentProperty);
            set => SetValue(HideContentProperty, value);
        }
        public static readonly DependencyProperty HideContentProperty;

        public ETxAdrFormat AdrFormat
        {
            get => (ETxAdrFormat)GetValue(AdrFormatProperty);
            set => SetValue(AdrFormatProperty, value);
        }
        public static readonly DependencyProperty AdrFormatProperty;

        #endregion
    }
}
