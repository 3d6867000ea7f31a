/*
 * Radio-style toggle with three extra values, EnumValue, UseInteger and BoolValue, which all
 * report changes through one overridable hook. When the button becomes checked and its bound data
 * property has no binding, DxRadioHelper updates its group before the base handler runs.
 * Drag-and-drop is switched off.
 */
using IxmeFen.Model;
using IxmeFen.WpfControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// Kontrollkästchen im XAML-Auszeichnung mit erweiterte Eigenschaften.
    /// </summary>
    public class DxERadio : DxToggle
    {
        private static readonly Type ThisType = typeof(DxERadio);

        /// <summary>
        /// Erzeugt eine neue Instanz von <see cref="DxERadio"/> mit Standardwerte.
        /// </summary>
        public DxERadio()
            : base()
        {
            // keine Übernahme von Drag&Drop
            AllowDrop = false;
        }

        protected override void OnIsCheckedChanged(bool? oldValue, bool? newValue)
        {
            if (newValue == true)
            {
                // Only unbound buttons update their group here; bound ones skip DxRadioHelper.
                if (GetBindingExpression(DPBoundDataProperty) == null)
                    DxRadioHelper.UpdateRadioButtonGroup(this);
            }

            // The base handler runs for every change, after any group update.
            base.OnIsCheckedChanged(oldValue, newValue);
        }

        #region сustomize properties

        /// <summary>
        /// The three properties are registered internally, exposed through public wrappers, and all
        /// share OnBindingParamsChanged.
        /// </summary>
        internal static readonly DependencyProperty EnumValueProperty = DependencyProperty.Register(
          nameof(EnumValue), typeof(object), ThisType, new PropertyMetadata(null, OnBindingParamsChanged));

        internal static readonly DependencyProperty UseIntegerProperty = DependencyProperty.Register(
          nameof(UseInteger), typeof(bool), ThisType, new PropertyMetadata(false, OnBindingParamsChanged));

        internal static readonly DependencyProperty BoolValueProperty = DependencyProperty.Register(
          nameof(BoolValue), typeof(bool?), ThisType, new PropertyMetadata(null, OnBindingParamsChanged));
        public object EnumValue
        {
            get { return this.GetValue(EnumValueProperty); }
            set { this.SetValue(EnumValueProperty, value); }
        }
        public bool UseInteger
        {
            get { return (bool)this.GetValue(UseIntegerProperty); }
            set { this.SetValue(UseIntegerProperty, value); }
        }
        public bool? BoolValue
        {
            get { return (bool?)this.GetValue(BoolValueProperty); }
            set { this.SetValue(BoolValueProperty, value); }
        }

        protected static void OnBindingParamsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A change to null never reaches the hook.
            if (d is null || e.NewValue is null)
                return;

            DxERadio ctrl = (DxERadio)d;

            // For the object-typed EnumValue, != compares the boxed values by reference.
            if (e.NewValue != e.OldValue)
                ctrl.OnBindingParamsChanged();
        }

        /// <summary>
        /// Empty here; derived classes override it to react when one of the three values changes.
        /// </summary>
        protected virtual void OnBindingParamsChanged()
        {
        }
        #endregion сustomize properties

    }
}
