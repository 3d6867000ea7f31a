/*
 * Shows a Calendar in a drop-down popup under a date control and hands the picked date back to it.
 * The constructor builds the content from a XAML template loaded once per type, seeds a working
 * date from the control and limits the calendar to the control's range, while SelectedDatesChanged
 * keeps that working date current. Open binds the popup's IsOpen to a caller-named property of the
 * control and focuses the calendar. A click on a day or Return closes the popup with a result,
 * Escape closes it without one; Shut then detaches handler and binding, and Fire writes the date
 * only when Result is true.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IxmeFen.XamlControls;
using IxmeFen.WpfFunc;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace IxmeFen.WpfControls
{
    public class DxDatePopup : Popup,
                               IDxPopup
    {
        private static readonly Type ThisType;
        private static DataTemplate? sEditTemplate;

        public bool Result { get; private set; }

        private IDxDate? m_dateCtrl;
        private Calendar? m_pickCtrl;
        private string? m_bindName;
        private DateTime m_curDate;

        static DxDatePopup()
        {
            ThisType = typeof(DxDatePopup);
            sEditTemplate = null;
            ResourceDictionary? resDict;

            // Loaded once for all instances; an empty dictionary means the resource was not found,
            // and the type initializer throws instead of letting popups start without a template.
            resDict = new ResourceDictionary { Source = new(PackConstants.LibWpfBase + "/Control/DxDate/DxDatePopup.xaml", UriKind.RelativeOrAbsolute) };
            if (resDict.Count == 0)
                throw new NotSupportedException();

            sEditTemplate = resDict["templPopupDate"] as DataTemplate;
        }

        public DxDatePopup(FrameworkElement dxCtrl, string bindName)
        {
            ContentPresenter contpres;

            m_bindName = bindName;
            contpres = new();
            contpres.ContentTemplate = sEditTemplate;
            // The drop-down is at least as wide as the control it opens under.
            contpres.MinWidth = dxCtrl!.ActualWidth;

            PlacementRectangle = new Rect(0, 0, 0, 0);
            Child = contpres;
            Placement = PlacementMode.Bottom;
            PlacementTarget = dxCtrl;
            HorizontalOffset = 0;
            VerticalOffset = 0;
            // With StaysOpen false, a click outside the popup closes it as well.
            StaysOpen = false;
            AllowsTransparency = true;
            SnapsToDevicePixels = true;
            PopupAnimation = PopupAnimation.Fade;

            m_dateCtrl = dxCtrl as IDxDate;
            // A stored date with year 1 counts as empty, so the calendar starts on today's date; a
            // real date such as 2021-03-15 is shown as is.
            m_curDate = m_dateCtrl!.InputDateVal is { } dateVal && dateVal.Year > 1 ? dateVal.ToDateTime() : DateTime.Now.Date;
            m_pickCtrl = contpres.FindVisualChild<Calendar>(true)!;
            m_pickCtrl.DisplayDateStart = m_dateCtrl.MinDate?.ToDateTime();
            // With IsMaxDateNow the upper bound follows today's date at construction, ignoring
            // MaxDate.
            m_pickCtrl.DisplayDateEnd = !m_dateCtrl.IsMaxDateNow ? m_dateCtrl.MaxDate?.ToDateTime() : DateTime.Today;
            m_pickCtrl.DisplayDate = m_curDate;
            m_pickCtrl.SelectionMode = CalendarSelectionMode.SingleDate;
            m_pickCtrl.SelectedDatesChanged += new EventHandler<SelectionChangedEventArgs>(OnSelectedDateChanged);
        }

        private void OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only additions matter; deselection leaves the last picked date in m_curDate.
            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] is DateTime dateTime)
                    m_curDate = dateTime;
            }
        }

        /// <summary>
        /// Maustaste losgelassen.
        /// </summary>
        /// <param name="eArgs">System.Windows.Input.MouseButtonEventArgs</param>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs eArgs)
        {
            base.OnPreviewMouseUp(eArgs);
            if (eArgs.OriginalSource is FrameworkElement frmElem)
            {
                // Only a release on an element inside a day button's template commits; releases on
                // month headers or navigation arrows leave the popup open.
                if (CheckVal() && frmElem.TemplatedParent is CalendarDayButton)
                {
                    Result = true;
                    SetValue(IsOpenProperty, false);
                    eArgs.Handled = true;
                }

            }
        }

        /// <summary>
        /// Tastendruck.
        /// </summary>
        /// <param name="eArgs">System.Windows.Input.KeyEventArgs</param>
        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            if (eArgs.Key == Key.Escape)
            {
                Result = false;
                SetValue(IsOpenProperty, false);
                eArgs.Handled = true;
            }
            else
            {
                // Return commits whatever date is current, with CheckVal deciding Result.
                if (eArgs.Key.IsAnyOf(Key.Return, Key.Return))
                {
                    Result = CheckVal();
                    SetValue(IsOpenProperty, false);
                    eArgs.Handled = true;
                }
            }

            base.OnPreviewKeyDown(eArgs);
        }

        /// <summary>
        /// Öffnet das Bearbeitungsfenster.
        /// </summary>
        public void Open()
        {
            Binding binding;

            binding = new Binding();
            binding.Source = m_dateCtrl;
            binding.Path = new PropertyPath(m_bindName!);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.ValidatesOnDataErrors = false;
            binding.ValidatesOnExceptions = false;
            // Two-way binding makes the control's property and IsOpen follow each other, so
            // closing here through SetValue also resets the control's flag.
            SetBinding(IsOpenProperty, binding);

            m_pickCtrl!.DxSetFocus();
        }

        /// <summary>
        /// Schliessen des Bearbeitungsdialogs.
        /// </summary>
        public void Shut()
        {
            BindingExpression? bindExpr;

            // A new delegate for the same method and target removes the one added in the
            // constructor.
            m_pickCtrl!.SelectedDatesChanged -= new EventHandler<SelectionChangedEventArgs>(OnSelectedDateChanged);
            bindExpr = GetBindingExpression(IsOpenProperty);
            if (bindExpr is not null && bindExpr.Status == BindingStatus.Active)
            {
                Validation.ClearInvalid(bindExpr);
                BindingOperations.ClearBinding(this, IsOpenProperty);
            }
        }

        /// <summary>
        /// Übertragung des Ergebnisses.
        /// </summary>
        public void Fire()
        {
            if (Result)
                m_dateCtrl!.SetDate(DateOnly.FromDateTime(m_curDate));
        }

        /// <summary>
        /// Prüfung des Ergebnisses.
        /// </summary>
        /// <returns>Korrekt.</returns>
        private bool CheckVal()
        {
            return m_curDate != DateTime.MinValue;
        }
    }
}
