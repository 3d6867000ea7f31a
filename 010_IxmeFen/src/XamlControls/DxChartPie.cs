/*
 * Draws a pie or ring chart on a Canvas, with one PiePiece child for each item of a bound list.
 * Changes to Items, ValuePath, PushOutPath or the DataContext clear the cached property readers
 * and rebuild the chart. Changes to HoleSize or ColorSelector only rebuild it. Each item's slice
 * size and push-out are read by property name through TypeDescriptor and scaled so the wedges
 * share 360 degrees. A collection that raises change notifications is watched, and each change
 * rebuilds every piece.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Specialized;
using System.Collections;

namespace IxmeFen.XamlControls
{
    public class DxChartPie : Canvas
    {
        private static readonly Type ThisType = typeof(DxChartPie);
        /// <summary>
        /// Pieces from the last rebuild, in item order; Children holds the same pieces in reverse
        /// order.
        /// </summary>
        List<PiePiece> m_piePieces = new();

        public DxChartPie() : base() 
        {
            // DataContext changes go through the same reset-and-rebuild as changes to the data
            // access properties.
            DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
        }

        /// <summary>
        /// Filled lazily from the first item read and reused for every later item until
        /// EvaluateAccessors clears it, so all items are expected to expose the same properties.
        /// </summary>
        PropertyDescriptorCollection m_propAccessors;
        PropertyDescriptor m_valueAccessor, m_pushAccessor;

        #region Dependency properties

        public  static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(object), ThisType,
                new PropertyMetadata(null, new PropertyChangedCallback(OnDataAccessPropertyChanged)));

        internal static readonly DependencyProperty ValuePathProperty =
            DependencyProperty.Register("ValuePath", typeof(string), ThisType,
                new PropertyMetadata(default, new PropertyChangedCallback(OnDataAccessPropertyChanged)));

        internal static readonly DependencyProperty PushOutPathProperty =
            DependencyProperty.Register("PushOutPath", typeof(string), ThisType,
                new PropertyMetadata(default, new PropertyChangedCallback(OnDataAccessPropertyChanged)));

        /// <summary>
        /// Fraction of the outer radius left empty in the middle: 0 gives a full pie, and 0.5 on a
        /// 200-wide control gives an inner radius of 50 inside an outer radius of 100.
        /// </summary>
        internal static readonly DependencyProperty HoleSizeProperty =
            DependencyProperty.Register("HoleSize", typeof(double), ThisType,
                new PropertyMetadata(default(double), new PropertyChangedCallback(OnLayoutPropertyChanged)));

        public static readonly DependencyProperty ColorSelectorProperty =
            DependencyProperty.Register("ColorSelector", typeof(IxmeFen.WpfControls.IColorSelector), ThisType,
                new FrameworkPropertyMetadata(default, new PropertyChangedCallback(OnLayoutPropertyChanged)));

        #endregion
        
        /// <summary>
        /// Works in two passes: the first reads and sums all values, and the second sets each wedge
        /// to value * 360 / total and lays the wedges end to end. For values 1, 1 and 2, the total
        /// is 4, the angles are 90, 90 and 180, and the wedges start at 0, 90 and 180 degrees.
        /// </summary>
        private void ConstructPiePieces()
        {
            double totalValueTarget;
            double sliceStart;
            double sliceTarget;
            double outerRadius;
            double innerRadius;

            // If Items is not an IList, nothing is rebuilt and the previous pieces stay.
            if (Items is IList items)
            {
                totalValueTarget = 0.0;
                sliceStart = 0.0;
                sliceTarget = 0.0;

                // Sized from Width alone and centred at (radius, radius), so the pie fills a
                // square of side Width at the canvas origin.
                outerRadius = this.Width / 2.0;
                innerRadius = outerRadius * HoleSize;

                var itemsCount = items.Count;
                var index = 0;
                var chartData = new WpfControls.PieSliceInfo[itemsCount];
                
                foreach (var item in items)
                {
                    chartData[index++] = new()
                    {
                        DataItem = item,
                        DataValue = GetSliceValue(item),
                        PushOutValue = GetPushValue(item)
                    };
                    totalValueTarget += chartData[index - 1].DataValue;
                }

                // Old pieces are removed only after every value is read, so a read that throws
                // leaves the previous chart in place.
                Children.Clear();
                m_piePieces.Clear();

                WpfControls.PieSliceInfo sliceInfo;
                PiePiece? piePiece = null;

                for (int i = 0; i < itemsCount; i++)
                {
                    sliceInfo = chartData[i];

                    sliceTarget = (sliceInfo.DataValue ) * 360.0 / totalValueTarget;
                    
                    // Each wedge starts where the previous one ended; its fill comes from
                    // ColorSelector with the item and its position, or black when no selector is
                    // set.
                    var tmpPiePiece = new PiePiece
                    {
                        Radius = outerRadius,
                        InnerRadius = innerRadius,
                        CentreX = outerRadius,
                        CentreY = outerRadius,
                        PushOut = sliceInfo.PushOutValue,
                        WedgeAngle = sliceTarget,
                        PieceValue = sliceInfo.DataValue,
                        RotationAngle = sliceStart,

                        Fill = ColorSelector?.SelectBrush(sliceInfo.DataItem, i) ?? Brushes.Black
                    };

                    piePiece = tmpPiePiece;
                    m_piePieces.Add(piePiece);
                    // Inserting at the front reverses drawing order, so earlier items are drawn
                    // over later ones where pieces overlap.
                    Children.Insert(0, piePiece);
                    sliceStart += sliceTarget;
                }
            }
        }

        /// <summary>
        /// Clears the cached descriptors and hooks the current Items collection; removing the
        /// handler before adding it keeps repeated calls from subscribing twice.
        /// </summary>
        private void EvaluateAccessors()
        {
            m_propAccessors = null;
            m_valueAccessor = null;
            m_pushAccessor = null;
            if (Items is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnBoundCollectionChanged);
                observable.CollectionChanged += new NotifyCollectionChangedEventHandler(OnBoundCollectionChanged);
            }
        }

        /// <summary>
        /// Returns 0 when ValuePath is blank or names no property of the first item read; otherwise
        /// the value is unboxed as a double, so the property must hold one.
        /// </summary>
        private double GetSliceValue(object dataItem)
        {
            if (ValuePath.IsBlank()) { return 0; } 
            if (m_valueAccessor == null)
            {
                if (m_propAccessors == null)
                {
                    m_propAccessors = TypeDescriptor.GetProperties(dataItem);
                }
                m_valueAccessor = m_propAccessors?[ValuePath];
            }
            return (double)(m_valueAccessor?.GetValue(dataItem) ?? 0.0);
        }

        /// <summary>
        /// Same lookup as GetSliceValue, driven by PushOutPath, with its own descriptor but the
        /// shared property set.
        /// </summary>
        private double GetPushValue(object dataItem)
        {
            if (PushOutPath.IsBlank()) { return 0; } 
            if (m_pushAccessor == null)
            {
                if (m_propAccessors == null)
                {
                    m_propAccessors = TypeDescriptor.GetProperties(dataItem);
                }
                m_pushAccessor = m_propAccessors?[PushOutPath];
            }
            return (double)(m_pushAccessor?.GetValue(dataItem) ?? 0.0);
        }

        /// <summary>
        /// Any change, from a single add to a full reset, rebuilds all pieces; cached descriptors
        /// are kept, so new items must share the first item's properties.
        /// </summary>
        private void OnBoundCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Dispatcher.InvokeForgetOnBackground(
                () => {
                    ConstructPiePieces();
                }
            );
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            EvaluateAccessors();
            ConstructPiePieces();
        }

        #region Dependency property accessors

        public object Items
        {
            get { return GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public string ValuePath
        {
            get { return (string)GetValue(ValuePathProperty); }
            set { SetValue(ValuePathProperty, value); }
        }

        public string PushOutPath
        {
            get { return (string)GetValue(PushOutPathProperty); }
            set { SetValue(PushOutPathProperty, value); }
        }

        public double HoleSize
        {
            get { return (double)GetValue(HoleSizeProperty); }
            set { SetValue(HoleSizeProperty, value); }
        }

        public WpfControls.IColorSelector ColorSelector
        {
            get { return (WpfControls.IColorSelector)GetValue(ColorSelectorProperty); }
            set { SetValue(ColorSelectorProperty, value); }
        }

        #endregion

        #region Property changed callbacks

        private static void OnDataAccessPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DxChartPie control)
            {
                // EvaluateAccessors sees only the new Items value, so the replaced collection has
                // to be unhooked here or it would keep redrawing this chart.
                if (e.Property == ItemsProperty && e.OldValue is INotifyCollectionChanged oldObservable)
                {
                    oldObservable.CollectionChanged -= new NotifyCollectionChangedEventHandler(control.OnBoundCollectionChanged);
                }
                control.EvaluateAccessors();
                control.ConstructPiePieces();
            }
        }

        /// <summary>
        /// Keeps the cached descriptors and only redraws.
        /// </summary>
        private static void OnLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DxChartPie control)
            {
                control.ConstructPiePieces();
            }
        }

        /// <summary>
        /// Uses the change callback defined on DxGrid, as DxPopupList does.
        /// </summary>
        public static readonly DependencyProperty RCProperty =
            DependencyProperty.Register("RC", typeof(WpfControls.RowCol), ThisType,
                                        new FrameworkPropertyMetadata(default, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(DxGrid.OnRCPropertyChanged)));
        public WpfControls.RowCol RC
        {
            get { return (WpfControls.RowCol)GetValue(RCProperty); }
            set { SetValue(RCProperty, value); }
        }

        #endregion
    }
}
