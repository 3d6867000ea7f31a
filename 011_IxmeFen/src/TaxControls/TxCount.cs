/*
 * A control that shows a table's data-row count and a NoDisplay flag for hiding it when the count
 * is too small. BuildBinding resolves the table view from the current form item, TblData and
 * TblView, and binds LineCount one way to the view's HasDataRowCount. The binding is rebuilt when
 * a non-null DataContext arrives and on Loaded, and cleared on Unloaded. Each LineCount change
 * recomputes NoDisplay from HideCount.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IxmeFen.WpfTax;
using IxmeFen.Defines;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

namespace IxmeFen.TaxControls
{
    public class TxCount : Control
    {
        private static readonly Type ThisType = typeof(TxCount);

        #region Properties

        // Dependency Properties
        public static readonly DependencyProperty LineCountProperty = DependencyProperty.Register("LineCount", typeof(int), ThisType,
                                                     new PropertyMetadata(0, OnLineCountChanged));
        /// <summary>
        /// Counts at or below this value hide the display; the default of 0 hides it only when
        /// there are no rows.
        /// </summary>
        public static readonly DependencyProperty HideCountProperty = DependencyProperty.Register("HideCount", typeof(int), ThisType,
                                                     new PropertyMetadata(0));
        /// <summary>
        /// Starts true, so the control reports itself hidden until a count above HideCount arrives.
        /// </summary>
        public static readonly DependencyProperty NoDisplayProperty = DependencyProperty.Register("NoDisplay", typeof(bool), ThisType,
                                                     new PropertyMetadata(true));


        public static readonly DependencyProperty TblDataProperty = DependencyProperty.Register("TblData", typeof(object), ThisType,
                                                     new UIPropertyMetadata(null));
        /// <summary>
        /// 0 selects the default table scope.
        /// </summary>
        public static readonly DependencyProperty TblViewProperty = DependencyProperty.Register("TblView", typeof(int), ThisType,
                                                     new UIPropertyMetadata(0));     // default scope

        /// <summary>
        /// Changes are handled by DxGrid.OnRCPropertyChanged, which ties the control to a grid row
        /// and column.
        /// </summary>
        public static readonly DependencyProperty RCProperty = DependencyProperty.Register("RC", typeof(RowCol), ThisType,
                                                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, DxGrid.OnRCPropertyChanged));
        #endregion
        #region Constructors

        static TxCount()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }

        public TxCount()
        {
            AllowDrop = false;

            // These three handlers together keep LineCount bound only while the control is loaded
            // and has a data context.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }



        #endregion

        #region Event Handlers

        /// <exclude />
        protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null DataContext leaves the current binding in place; the binding is removed on
            // Unloaded or by a later rebuild that finds no view.
            if (e.NewValue != null)
                BuildBinding();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Restores the binding released on unload.
            if (DataContext != null)
                BuildBinding();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Passing null clears the binding, so an unloaded control no longer follows the row
            // count.
            UpdateBinding(null);
        }
        #endregion

        #region DependencyProperty Bindings

        public void BuildBinding()
        {
            TblView tblView = null;

            // as always, the FrmCtrl must have a reference to the window FrmData
            ITxFrmItem ctrlFrm = (ITxFrmItem)GetValue(TxContext.TaxFrmCurrentVMProperty);
            if (ctrlFrm != null)
            {
                // TblData and TblView are read once here; changing them later has no effect until
                // BuildBinding runs again.
                tblView = TxBinding.EvaluateTblView(ctrlFrm, TblData, TblView);
            }

            // If null, then remove binding, as this might have been changed
            UpdateBinding(tblView);
        }

        private void UpdateBinding(TblView tblView)
        {
            if (tblView == null)
                BindingHelper.ClearTaxBinding(this, LineCountProperty);
            else
                BindingHelper.CreateTaxBinding(this, LineCountProperty, BindingMode.OneWay,
                    tblView.Calc, nameof(tblView.Calc.HasDataRowCount), UpdateSourceTrigger.PropertyChanged, 0);
        }
        #endregion

        public int LineCount
        {
            get { return (int)GetValue(LineCountProperty); }
            set { SetValue(LineCountProperty, value); }
        }
        private static void OnLineCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // NoDisplay is recomputed only here, when LineCount changes. For example, with
            // HideCount 1, a count of 1 sets NoDisplay to true and a count of 2 sets it to false.
            if (obj is TxCount ctrl)
                ctrl.NoDisplay = ctrl.LineCount <= ctrl.HideCount;
        }

        public int HideCount
        {
            get { return (int)GetValue(HideCountProperty); }
            set { SetValue(HideCountProperty, value); }
        }

        public bool NoDisplay
        {
            get { return (bool)GetValue(NoDisplayProperty); }
            set { SetValue(NoDisplayProperty, value); }
        }

        /// <summary>
        /// Define as DP to support Relative Source binding
        /// Gets or sets the data object. Used to identify the scope of the control wiring. 
        /// </summary>
        /// <value>The tax data.</value>
        public object TblData
        {
            get { return GetValue(TblDataProperty); }
            set { SetValue(TblDataProperty, value); }
        }

        /// <summary>
        /// Gets or sets the (database) table view used to access the data.
        /// </summary>
        /// <value>The tax view.</value>
        public int TblView
        {
            get { return (int)GetValue(TblViewProperty); }
            set { SetValue(TblViewProperty, value); }
        }

        /// <summary>
        /// Gets or sets the row col index object - used with DataGrid controls
        /// </summary>
        /// <value>The row col index.</value>
        public RowCol RC
        {
            get { return (RowCol)GetValue(RCProperty); }
            set { SetValue(RCProperty, value); }
        }
    }
}
