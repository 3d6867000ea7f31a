/*
 * Scrollable presenter that holds an ImageDisplay as its form context, with a ShowOutline flag for
 * the template. Its zoom percent is read from Config.CfgAppCustom.Current.TaxPdfZoom at
 * construction and written back by IsFormScaleChanged on every scale change.
 */
using System;
using IxmeFen.ImgBitmap;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
    public class TaxPdfPresenter : DxScrollContent
    {
        internal static readonly DependencyProperty FormContextProperty;
        internal static readonly DependencyProperty ShowOutlineProperty;
        static readonly Type ThisType;

        static TaxPdfPresenter()
        {
            ThisType = typeof(TaxPdfPresenter);

            FormContextProperty = DependencyProperty.Register("FormContext", typeof(ImageDisplay), ThisType,
                new FrameworkPropertyMetadata(null));

            ShowOutlineProperty = DependencyProperty.Register("ShowOutline", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false));

            // Selects the default style keyed by this type.
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));

        }

        public TaxPdfPresenter() //not-possible here in styled XAML1.1
        {
            int formScale = Config.CfgAppCustom.Current.TaxPdfZoom;
            // A percent outside IsWithin(40, 400) resets to 100, a scale of 1.0, and a stored 75
            // gives 0.75.
            formScale = formScale.IsWithin(40, 400) ? formScale : 100;
            SetCurrentValue(FormScaleProperty, formScale * 0.01);
        }
        protected override void IsFormScaleChanged(double oldValue, double newValue)
        {
            // Stores the truncated percent, so a scale of 0.755 is saved as 75.
            Config.CfgAppCustom.Current.TaxPdfZoom = (int)(newValue * 100);
        }

        //not-possible here in styled XAML1.1
        public ImageDisplay FormContext
        {
            get { return (ImageDisplay)GetValue(FormContextProperty); }
            set { SetValue(FormContextProperty, value); }
        }
        public bool ShowOutline
        {
            get { return (bool)GetValue(ShowOutlineProperty); }
            set { SetValue(ShowOutlineProperty, value); }
        }
    }
}
