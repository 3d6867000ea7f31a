/*
 * Scrollable presenter control for a tax document that exposes a TaxTreeItem form, an untyped
 * store object and two input flags as dependency properties for its style template to bind. Its
 * zoom is persisted: the constructor loads a percent from Config.CfgAppCustom.Current.TaxDocZoom
 * into the inherited FormScaleProperty, and the IsFormScaleChanged override writes each later
 * scale change back to that setting.
 */
using System;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
    public class TaxDocPresenter : DxScrollContent
    {
        internal static readonly DependencyProperty FormContextProperty;
        internal static readonly DependencyProperty StoreContextProperty;
        internal static readonly DependencyProperty IsInputViewProperty;
        internal static readonly DependencyProperty IsInputMailProperty;
        static readonly Type ThisType;

        /// <summary>
        /// Registers the four properties once for the type; the form and store default to null and
        /// both flags to false until something sets or binds them.
        /// </summary>
        static TaxDocPresenter()
        {
            ThisType = typeof(TaxDocPresenter);

            FormContextProperty = DependencyProperty.Register("FormContext", typeof(TaxTreeItem), ThisType,
                new FrameworkPropertyMetadata(null));

            StoreContextProperty = DependencyProperty.Register("StoreContext", typeof(object), ThisType,
                new FrameworkPropertyMetadata(null));

            IsInputViewProperty = DependencyProperty.Register("IsInputView", typeof(bool), ThisType, new UIPropertyMetadata(false));
            IsInputMailProperty = DependencyProperty.Register("IsInputMail", typeof(bool), ThisType, new UIPropertyMetadata(false));

            // Points the default style key at this type, so WPF applies the style keyed by
            // TaxDocPresenter rather than the one for DxScrollContent.
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }

        public TaxDocPresenter() //not-possible here in styled XAML1.1
        {
            int formScale = Config.CfgAppCustom.Current.TaxDocZoom;
            // A stored percent that fails IsWithin(40, 400) is replaced by 100, so 150 gives a
            // scale of 1.5 and 1000 gives 1.0. SetCurrentValue changes the effective value without
            // replacing a binding or style value on FormScaleProperty.
            formScale = formScale.IsWithin(40, 400) ? formScale : 100;
            SetCurrentValue(FormScaleProperty, formScale * 0.01);
        }
        protected override void IsFormScaleChanged(double oldValue, double newValue)
        {
            // Converts the scale back to a percent by truncation, so 1.255 is stored as 125.
            Config.CfgAppCustom.Current.TaxDocZoom = (int)(newValue * 100);
        }

        //not-possible here in styled XAML1.1 due to non-existing ctor()
        public TaxTreeItem FormContext
        {
            get { return (TaxTreeItem)GetValue(FormContextProperty); }
            set { SetValue(FormContextProperty, value); }
        }
        public object StoreContext
        {
            get { return GetValue(StoreContextProperty); }
            set { SetValue(StoreContextProperty, value); }
        }
        public bool IsInputView
        {
            get { return (bool)GetValue(IsInputViewProperty); }
            set { SetValue(IsInputViewProperty, value); }
        }
        public bool IsInputMail
        {
            get { return (bool)GetValue(IsInputMailProperty); }
            set { SetValue(IsInputMailProperty, value); }
        }
    }
}
