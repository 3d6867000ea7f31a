/*
 * Items control that resolves the table line it shows into LineContext. Each non-null DataContext
 * change runs BuildBinding. An ITblLine is used directly, and a form item is resolved through
 * TxBinding.EvaluateTblLine using the data, view, page and row values held in TxBinding's
 * properties on this control. Anything else clears the line. When the template is applied during
 * printing, the root panel is collapsed. TxStyle changes are handled by
 * TxCtrlExtension.OnTxStyleChanged.
 */
using IxmeFen.WpfTax;
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.TaxControls
{
    [TemplatePart(Name = "PART_LytRoot", Type = typeof(DockPanel))]
    public class TxLineCmd : ItemsControl
    {
        #region Private member

        private static readonly Type ThisType = typeof(TxLineCmd);
        static TxLineCmd()
        {
            IsMenuOpenProperty = DependencyProperty.Register(
                "IsMenuOpen", typeof(bool), ThisType, new UIPropertyMetadata(false, OnIsMenuOpenChanged));

            LineContextProperty = DependencyProperty.Register(
                "LineContext", typeof(ITblLine), ThisType, new UIPropertyMetadata(null));

            TxStyleProperty = DependencyProperty.Register(
               "TxStyle", typeof(Style), ThisType, new UIPropertyMetadata(null, TxCtrlExtension.OnTxStyleChanged));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }

        #endregion

        #region Control Template

        private DockPanel PART_LytRoot { get; set; } 
        
        private Border PART_CheckBorder { get; set; }

        #endregion

        public TxLineCmd() : base()
        {
            // Subscribing in the constructor makes LineContext follow every later DataContext
            // change, including ones made before the template is applied.
            DataContextChanged += OnDataContextChanged;
        }

        #region Standard

        public override void OnApplyTemplate()
        {
            // The part is fetched before base.OnApplyTemplate so it is already assigned when the
            // printing check below uses it.
            PART_LytRoot = GetTemplateChild("PART_LytRoot") as DockPanel;

            base.OnApplyTemplate();

            // During printing the root panel is collapsed, so the line command takes no space in
            // the printed output.
            if (TaxFrmBehavior.IsPrinting(this))
            {
                PART_LytRoot.Visibility = Visibility.Collapsed;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A context change to null does not call BuildBinding, so the previous LineContext
            // stays in place.
            if (e.NewValue != null)
            {
                BuildBinding(DataContext);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            BuildBinding(DataContext);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            BuildBinding(null);
        }

        #endregion

        public void BuildBinding(object dataContext)
        {
            if (dataContext is ITblLine tblLine)
            {
                LineContext = tblLine;
            }
            else if (dataContext is ITxFrmItem frmItem)
            {
                // Evaluation needs TblData, and neither TblPage nor TblView may hold
                // TxBind.Binding; otherwise LineContext is cleared rather than evaluated with an
                // incomplete set of coordinates.
                if (TblData != null && TblPage != TxBind.Binding && TblView != TxBind.Binding)
                {
                    LineContext = TxBinding.EvaluateTblLine(frmItem, TblData, TblView, TblPage, TblRow);
                }
                else
                {
                    LineContext = null;
                }
            }
            else
            {
                LineContext = null;
            }
        }

        #region Property

        public bool IsMenuOpen
        {
            get => (bool)GetValue(IsMenuOpenProperty);
            set => SetValue(IsMenuOpenProperty, value);
        }
        public static readonly DependencyProperty IsMenuOpenProperty;
        private static void OnIsMenuOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public ITblLine LineContext
        {
            get => (ITblLine)GetValue(LineContextProperty);
            set => SetValue(LineContextProperty, value);
        }
        public static readonly DependencyProperty LineContextProperty;
      
        public Style TxStyle
        {
            get => (Style)GetValue(TxStyleProperty);
            set => SetValue(TxStyleProperty, value);
        }
        public static readonly DependencyProperty TxStyleProperty;

        /// <summary>
        /// These four properties wrap TxBinding's dependency properties, so values set through
        /// TxBinding on this control are the ones BuildBinding reads.
        /// </summary>
        public object TblData
        {
            get => GetValue(TxBinding.TblDataProperty);
            set => SetValue(TxBinding.TblDataProperty, value);
        }

        public int TblView
        {
            get => (int)GetValue(TxBinding.TblViewProperty);
            set => SetValue(TxBinding.TblViewProperty, value);
        }

        public int TblPage
        {
            get => (int)GetValue(TxBinding.TblPageProperty);
            set => SetValue(TxBinding.TblPageProperty, value);
        }

        public int TblRow
        {
            get => (int)GetValue(TxBinding.TblRowProperty);
            set => SetValue(TxBinding.TblRowProperty, value);
        }

        #endregion
    }
}
