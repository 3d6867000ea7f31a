/*
 * Scrollable presenter for a tax form that exposes a TaxTreeItem context plus draft and input-view
 * flags for its template. It remembers its zoom in Config.CfgAppCustom.Current.TaxFrmZoom: the
 * constructor loads the stored percent into FormScaleProperty, and IsFormScaleChanged saves each
 * change back.
 */
using System;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
    public class TaxFrmPresenter : DxScrollContent
    {
        internal static readonly DependencyProperty FormContextProperty;
        internal static readonly DependencyProperty IsDraftProperty;
        internal static readonly DependencyProperty IsInputViewProperty;
        static readonly Type ThisType;

        static TaxFrmPresenter()
        {
            ThisType = typeof(TaxFrmPresenter);

            FormContextProperty = DependencyProperty.Register("FormContext", typeof(TaxTreeItem), ThisType,
                new FrameworkPropertyMetadata(null));

            // AffectsRender makes a change of the draft flag invalidate the control's rendering,
            // so it is redrawn.
            IsDraftProperty = DependencyProperty.Register("IsDraft", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

            IsInputViewProperty = DependencyProperty.Register("IsInputView", typeof(bool), ThisType, new UIPropertyMetadata(false));

            // Makes WPF use the default style keyed by TaxFrmPresenter.
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }

        public TaxFrmPresenter() //not-possible here in styled XAML1.1
        {
            int formScale = Config.CfgAppCustom.Current.TaxFrmZoom;
            // A percent outside the range falls back to 100, and a stored 250 becomes a scale of
            // 2.5.
            formScale = formScale.IsWithin(40, 400) ? formScale : 100;
            SetCurrentValue(FormScaleProperty, formScale * 0.01);
        }
        protected override void IsFormScaleChanged(double oldValue, double newValue)
        {
            // Truncates to a whole percent, so 0.999 is saved as 99.
            Config.CfgAppCustom.Current.TaxFrmZoom = (int)(newValue * 100);
        }

        //not-possible here in styled XAML1.1
        public TaxTreeItem FormContext
        {
            get { return (TaxTreeItem)GetValue(FormContextProperty); }
            set { SetValue(FormContextProperty, value); }
        }
        public bool IsDraft
        {
            get { return (bool)GetValue(IsDraftProperty); }
            set { SetValue(IsDraftProperty, value); }
        }
        public bool IsInputView
        {
            get { return (bool)GetValue(IsInputViewProperty); }
            set { SetValue(IsInputViewProperty, value); }
        }
    }
}
