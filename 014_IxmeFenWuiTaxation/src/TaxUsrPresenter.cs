/*
 * Scrollable presenter for a TaxUsrItem with an IsShowAnnex flag for the template. It keeps its
 * zoom in Config.CfgAppCustom.Current.TaxUsrZoom: the constructor turns the stored percent into
 * FormScaleProperty, and IsFormScaleChanged stores each new scale as a percent.
 */
using System;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
    public class TaxUsrPresenter : DxScrollContent
    {
        internal static readonly DependencyProperty FormContextProperty;
        internal static readonly DependencyProperty IsShowAnnexProperty;
        static readonly Type ThisType;

        static TaxUsrPresenter()
        {
            ThisType = typeof(TaxUsrPresenter);

            FormContextProperty = DependencyProperty.Register("FormContext", typeof(TaxUsrItem), ThisType,
                new FrameworkPropertyMetadata(null));

            IsShowAnnexProperty = DependencyProperty.Register("IsShowAnnex", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false));

            // Makes WPF pick the default style keyed by TaxUsrPresenter.
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));

        }

        public TaxUsrPresenter() //not-possible here in styled XAML1.1
        {
            int formScale = Config.CfgAppCustom.Current.TaxUsrZoom;
            // Values outside IsWithin(40, 400) fall back to 100, and a stored 200 becomes a scale
            // of 2.0.
            formScale = formScale.IsWithin(40, 400) ? formScale : 100;
            SetCurrentValue(FormScaleProperty, formScale * 0.01);
        }
        protected override void IsFormScaleChanged(double oldValue, double newValue)
        {
            // The cast truncates, so a scale of 1.109 is stored as 110.
            Config.CfgAppCustom.Current.TaxUsrZoom = (int)(newValue * 100);
        }

        //not-possible here in styled XAML1.1
        public TaxUsrItem FormContext
        {
            get { return (TaxUsrItem)GetValue(FormContextProperty); }
            set { SetValue(FormContextProperty, value); }
        }
        public bool IsShowAnnex
        {
            get { return (bool)GetValue(IsShowAnnexProperty); }
            set { SetValue(IsShowAnnexProperty, value); }
        }
    }
}
