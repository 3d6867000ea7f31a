/*
 * Shows a week number for one row of the month a bound Calendar is displaying. Changing the
 * Calendar property moves the event handlers from the old calendar to the new one. After that, any
 * change to the calendar's display mode or display date recomputes the text.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WpfControls;

/// <summary>
/// A calendar week number.
/// </summary>
public class WeekNumber : TextBlock
{
    #region Constructors
    public WeekNumber()
    {
    }
    #endregion


    #region Event Handling
    private static void OnCalendarChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
        var x = obj as WeekNumber;
        x.OnCalendarChanged(args);
    }
    private void OnCalendarChanged(DependencyPropertyChangedEventArgs args)
    {
        // Unhooking the old calendar stops it from updating this block after it is replaced. The
        // text is cleared so a stale number is not left showing.
        if (args.OldValue != null)
        {
            (args.OldValue as Calendar).DisplayModeChanged -= OnCalendarDisplayModeChanged;
            (args.OldValue as Calendar).DisplayDateChanged -= OnCalendarDisplayDateChanged;
            Text = "";
        }

        if (args.NewValue != null)
        {
            (args.NewValue as Calendar).DisplayModeChanged += OnCalendarDisplayModeChanged;
            (args.NewValue as Calendar).DisplayDateChanged += OnCalendarDisplayDateChanged;
            SetText();
        }
    }
    private void OnCalendarDisplayModeChanged(object? sender, CalendarModeChangedEventArgs args)
    {
        SetText();
    }
    private void OnCalendarDisplayDateChanged(object? sender, CalendarDateChangedEventArgs args)
    {
        SetText();
    }
    #endregion


    #region Implementation
    private void SetText()
    {
        // Only Month mode shows day rows, so in any other mode the text stays empty.
        if (Calendar.DisplayMode != CalendarMode.Month)
        {
            Text = "";
            return;
        }

        var firstDay = Calendar.DisplayDate;

        // Use the first day of the displayed month.
        DateOnly jan1st = new DateOnly(firstDay.Year, firstDay.Month, 1);
        // Rows are offset by one from the Grid row, so Grid.Row 3 gives row 2. That row's date is
        // then the first of the month plus 14 days.
        int row = (int)GetValue(Grid.RowProperty) - 1;
        int week = jan1st.AddDays(row * 7).GetWeekNumber();
        Text = week.ToString();
    }


    /// <summary>
    /// Calendar control associated with week number.
    /// </summary>
    public Calendar? Calendar
    {
        get { return (Calendar)GetValue(CalendarProperty); }
        set { SetValue(CalendarProperty, value); }
    }

    /// <summary>
    /// DependencyProperty id for Calendar.
    /// </summary>
    public static readonly DependencyProperty CalendarProperty =
        DependencyProperty.Register("Calendar", typeof(Calendar), typeof(WeekNumber),
                new FrameworkPropertyMetadata(new PropertyChangedCallback(OnCalendarChanged)));
    #endregion
}
