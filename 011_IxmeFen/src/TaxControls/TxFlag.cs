/*
 * TxFlag is a ContentPresenter that draws a vector flag taken from a shared resource dictionary,
 * which is loaded once when the type is initialized. FlagBrush and FlagScale are applied to the
 * first visual child, but only when that child is a Canvas. This happens after the template is
 * applied and again whenever either property changes. TxFlagCH and TxFlagZH each choose a
 * DataTemplate from the dictionary by key, set their own brush, and override the default
 * Canvas.Left and Canvas.Top for their type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Markup;
using IxmeFen.XamlControls;

#pragma warning disable IDE0130
namespace IxmeFen.TaxControls
{
    // ==================================
    /// <summary>
    /// <see cref="TxFlag"/> implements the <see cref="ContentControl"/> custom control.
    /// </summary><remarks>
    /// <alert type="note">
    /// If possible use our standardized template definitions to create custom controls.
    /// </alert>
    /// <alert type="note">
    /// To override this custom control please use "XxxYyy.xaml" as default templates. If possible 
    /// customize the FlagScale and FlagBrusch properties.
    /// </alert></remarks>
    public class TxFlag : ContentPresenter
    {
        private static readonly Type ThisType = typeof(TxFlag);
        /// <summary>
        /// Static dictionary shared by all flags; it is filled by the static constructor before any
        /// instance exists, and the subclasses index it by key.
        /// </summary>
        internal static ResourceDictionary sResDir = null!;
        // -------------------------------
        public static readonly DependencyProperty FlagScaleProperty =
                DependencyProperty.Register("FlagScale", typeof(double), ThisType,
                        new FrameworkPropertyMetadata(1.0,
                                FrameworkPropertyMetadataOptions.AffectsRender,
                                OnFlagPropsChanged));

        public static readonly DependencyProperty FlagBrushProperty =
                DependencyProperty.Register("FlagBrush", typeof(Brush), ThisType,
                        new FrameworkPropertyMetadata(Brushes.Transparent,
                                FrameworkPropertyMetadataOptions.AffectsRender,
                                OnFlagPropsChanged));
        // -------------------------------
        static TxFlag()        // ctor:once/before
        {
            sResDir = new ResourceDictionary();
            // Loaded from the library's pack URI. An empty dictionary throws here, so type
            // initialization fails and any later use of TxFlag raises TypeInitializationException.
            sResDir.Source = new Uri(PackConstants.LibWpfTax + "/Styles/PathResources.xaml",
                    UriKind.RelativeOrAbsolute);
            if (sResDir.Count == 0)
            {
                throw new NotSupportedException();
            }
        }
        /// <summary/> 
        public TxFlag()
        {
        }
        // -------------------------------
        public override void OnApplyTemplate()
        {
            // The properties are applied after the base call, once the template child can exist.
            base.OnApplyTemplate(); ApplyProps();
        }
        // -------------------------------
        private void ApplyProps()
        {
            // Before initialization, or while there is no child, nothing happens; the next
            // template application or property change tries again.
            if (IsInitialized && VisualTreeHelper.GetChildrenCount(this) > 0)
            {
                // legacy, TemplatePart = CommonControlTemplatePart.Content not working while applying template
                if (VisualTreeHelper.GetChild(this, 0) is Canvas elsCanvas)
                {
                    // The brush is stored as the inheritable TextBlock.Foreground on this
                    // presenter, so elements inside the template can inherit it.
                    SetValue(TextBlock.ForegroundProperty, FlagBrush);
                    // A tolerance of ±0.001 treats values near 1 as unscaled and removes the
                    // transform. Example: 1.0005 clears LayoutTransform, while 2 scales by 2 in
                    // both directions.
                    if (FlagScale < 0.999 || FlagScale > 1.001)
                    {
                        // An existing ScaleTransform is updated in place; any other transform is
                        // replaced.
                        if (elsCanvas.LayoutTransform is ScaleTransform stmScale)
                        {
                            stmScale.ScaleX = FlagScale;
                            stmScale.ScaleY = FlagScale;
                        }
                        else
                        {
                            elsCanvas.LayoutTransform = new ScaleTransform(FlagScale, FlagScale);
                        }
                    }
                    else
                    {
                        elsCanvas.LayoutTransform = null;
                    }
                }
            }
        }

        // ===============================
        /// <summary>
        /// FlagScale.
        /// </summary>
        public double FlagScale
        {
            get => (double)GetValue(FlagScaleProperty);
            set => SetValue(FlagScaleProperty, value);
        }
        /// <summary>
        /// FlagBrush.
        /// </summary>
        public Brush? FlagBrush
        {
            get => (Brush?)GetValue(FlagBrushProperty);
            set => SetValue(FlagBrushProperty, value);
        }

        // -------------------------------
        private static void OnFlagPropsChanged(DependencyObject obj,
                DependencyPropertyChangedEventArgs args)
        {
            // A change to either flag property reapplies both of them.
            if (obj is TxFlag ctrlFlag) ctrlFlag.ApplyProps();
        }
    }

    /// <summary>
    /// FlagCH.
    /// </summary>
    public class TxFlagCH : TxFlag
    {
        private static readonly Type ThisType = typeof(TxFlagCH);
        static TxFlagCH()   // ctor.once/before
        {
            // These default Canvas.Left and Canvas.Top values apply only to this subclass.
            Canvas.LeftProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(36.3));
            Canvas.TopProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(36.6));
        }
        /// <summary/> 
        public TxFlagCH() // ctor
        {
            // The "as" cast yields null if the key is missing or is not a DataTemplate.
            ContentTemplate = sResDir["res_flagCH"] as DataTemplate;
            // The brush is set as a local value, which also runs OnFlagPropsChanged.
            SetValue(FlagBrushProperty, "#FFE63732".ToBrush());
        }
    }

    /// <summary>
    /// FlagZH.
    /// </summary>
    public class TxFlagZH : TxFlag
    {
        private static readonly Type ThisType = typeof(TxFlagZH);
        static TxFlagZH()   // ctor.once/before
        {
            Canvas.LeftProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(79.0));
            Canvas.TopProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(36.6));
        }
        /// <summary/> 
        public TxFlagZH() // ctor
        {
            // The template is chosen by key, with the same null result on a missing key as in
            // TxFlagCH.
            ContentTemplate = sResDir["res_flagZH"] as DataTemplate;
            SetValue(FlagBrushProperty, "#FF008CD1".ToBrush());
        }
    }
}
#pragma warning restore IDE0130
