/*
 * Provides checkbox cells bound through IsChecked, with an optional enum mode where the box stands
 * for one enum value. Setting EnumCheck to a non-null value switches IsEnumCheck on, and a change
 * of the internal EnumValue sets IsChecked by comparing the new value with EnumCheck. In enum
 * mode, toggling writes EnumCheck into the cell's EnumValue when checked, and resets it to 0 on
 * uncheck only if the cell still held this box's value. TxLCheck and TxRCheck differ only in
 * drawing the check on the left or on the right.
 */
namespace IxmeFen.TaxControls
{
    using IxmeFen.WpfControls;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    #region control

    /// <summary>
    /// Base for the left and right variants; it draws no border, background, menu or drop, only the
    /// check and caption.
    /// </summary>
    public abstract class TxCheck : TxCtrlEditBase<Control>
    {
        #region Static

        private static readonly Type ThisType;
        
        public static readonly DependencyProperty InvertedProperty;
        public static readonly DependencyProperty IsEnumCheckProperty;
        public static readonly DependencyProperty EnumCheckProperty;
        internal static readonly DependencyProperty EnumValueProperty;

        static TxCheck()
        {
            ThisType = typeof(TxCheck);

            InvertedProperty = DependencyProperty.Register(nameof(Inverted), typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false));

            IsEnumCheckProperty = DependencyProperty.Register(nameof(IsEnumCheck), typeof(bool), ThisType,
                new UIPropertyMetadata(false));

            EnumCheckProperty = DependencyProperty.Register(nameof(EnumCheck), typeof(object), ThisType,
                new FrameworkPropertyMetadata(null, OnEnumCheckChanged));

            EnumValueProperty = DependencyProperty.Register("EnumValue", typeof(int), ThisType,
                new FrameworkPropertyMetadata(0, OnEnumValueChanged));

            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
            MenuAlignmentProperty.OverrideMetadata(ThisType, new UIPropertyMetadata(HorizontalAlignment.Right));
        }

        #endregion

        /// <summary>Used for Column Contents
        /// </summary>
        public TxCheck()
        {
            AllowDrop = false;
        }

        #region Properties
        #region Source Property

        /// <summary>
        /// The cell value binds to IsChecked, not to text.
        /// </summary>
        public override DependencyProperty DPBoundDataProperty
        {
            get { return IsCheckedProperty; }
        }

        #endregion
        #region Inverted

        public bool Inverted
        {
            get { return (bool)GetValue(InvertedProperty); }
            set { SetValue(InvertedProperty, value); }
        }

        #endregion
        #region IsEnumCheck

        public bool IsEnumCheck
        {
            get { return (bool)GetValue(IsEnumCheckProperty); }
            set { SetValue(IsEnumCheckProperty, value); }
        }

        /// <summary>In ExpZero, if eq. to EnumCheck -> EnumValue = EnumCheck
        /// </summary>
        public object EnumCheck
        {
            get { return GetValue(EnumCheckProperty); }
            set { SetValue(EnumCheckProperty, value); }
        }

        private static void OnEnumCheckChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if(dpObj is TxCheck txCheck)
            {
                // Clearing EnumCheck to null turns enum mode off again.
                txCheck.IsEnumCheck = eArgs.NewValue != null;
            }
        }

        #endregion
        #region EnumValue

        internal int EnumValue
        {
            get { return (int)GetValue(EnumValueProperty); }
            set { SetValue(EnumValueProperty, value); }
        }

        private static void OnEnumValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TxCheck lCheck)
            {
                // Both values go through IntegerExt.ToInteger before the comparison below.
                lCheck.OnEnumValueChanged(IntegerExt.ToInteger(e.OldValue), IntegerExt.ToInteger(e.NewValue));
            }
        }

        private void OnEnumValueChanged(int oldState, int newState)
        {
            if (oldState != newState)
            {
                // With EnumCheck 3, a new EnumValue of 3 checks the box and 5 unchecks it.
                IsChecked = (newState == IntegerExt.ToInteger(EnumCheck));
            }
        }

        #endregion
        #endregion

        #region Core

        public override bool HasCaptionText
        {
            get { return Caption.IsUsed(); }
        }

        public override string CaptionText
        {
            get { return Caption; }
        }

        public override TextAlignment CaptionAlignment
        {
            get { return TextAlignment.Left; }
        }

        public override bool HasBorder
        {
            get { return false; }
        }

        public override bool HasBackground
        {
            get { return false; }
        }

        public override bool HasMenu
        {
            get { return false; }
        }

        public override bool HasDrop
        {
            get { return false; }
        }

        public override bool HasCheck
        {
            get { return true; }
        }

        public override ECtrlType CtrlType
        {
            get { return ECtrlType.CbBox; }
        }

        public override void ToggleIsChecked()
        {
            // The base toggle runs first, so IsChecked already holds the new state here.
            base.ToggleIsChecked();
        
            if (IsEnumCheck && CellContext != null)
            {
                if (IsChecked == true)
                {
                    // Checking makes this box's value the cell's value; with EnumCheck 3 the cell
                    // becomes 3.
                    CellContext.EnumValue = IntegerExt.ToInteger(EnumCheck);
                }
                else if (CellContext.EnumValue == IntegerExt.ToInteger(EnumCheck))
                {
                    // Unchecking resets to 0 only if the cell still holds this box's value, so a
                    // cell already set to 5 by another box keeps 5.
                    CellContext.EnumValue = 0;
                }
            }
        }

        #endregion
    }

    #endregion
}

namespace IxmeFen.TaxControls
{
    using System;
    using System.Windows;

    #region control

    public class TxLCheck : TxCheck
    {
        #region Static

        private static readonly Type ThisType;

        static TxLCheck()
        {
            ThisType = typeof(TxLCheck);
            // AffectsRender makes a change of alignment redraw the control.
            CheckAlignmentProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(HorizontalAlignment.Left,
                FrameworkPropertyMetadataOptions.AffectsRender));
        }

        #endregion
    }

    #endregion

    #region control

    public class TxRCheck : TxCheck
    {
        #region Static

        private static readonly Type ThisType;

        static TxRCheck()
        {
            ThisType = typeof(TxRCheck);
            CheckAlignmentProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(HorizontalAlignment.Right,
                FrameworkPropertyMetadataOptions.AffectsRender));
        }

        #endregion
    }

    #endregion
}
