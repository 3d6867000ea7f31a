using System;

/// <summary>
/// Lower and upper limits for dates that may be open (null). The value comes first, the limit
/// second: a null limit leaves the value as it is, and a null value takes the limit unless
/// allowNull keeps it open.
/// </summary>
public static class DateHelper {
    public static DateOnly Min(DateOnly value, DateOnly? limit, bool allowNull = false) => limit.HasValue && limit.Value < value ? limit.Value : value;

    public static DateOnly? Min(DateOnly? value, DateOnly? limit, bool allowNull = false) {
        if (!value.HasValue) return allowNull ? null : limit;
        return Min(value.Value, limit);
    }

    public static DateOnly Max(DateOnly value, DateOnly? limit, bool allowNull = false) => limit.HasValue && limit.Value > value ? limit.Value : value;

    public static DateOnly? Max(DateOnly? value, DateOnly? limit, bool allowNull = false) {
        if (!value.HasValue) return allowNull ? null : limit;
        return Max(value.Value, limit);
    }

    /// <summary>A sortable time stamp for log lines, to the millisecond.</summary>
    public static string LogStamp(this DateTime dateTime) => dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
}

/// <summary>Today as the app sees it</summary>
public static class Date {
    public static DateOnly CurDateOnly => DateOnly.FromDateTime(DateTime.Now);
}

/// <summary>Extension methods between DateOnly and DateTime</summary>
public static class DateOnlyExt {
    /// <summary>Midnight at the start of the date.</summary>
    public static DateTime ToDateTime(this DateOnly date) => date.ToDateTime(TimeOnly.MinValue);

    public static DateOnly ToDateOnly(this DateTime dateTime) => DateOnly.FromDateTime(dateTime);
}
