using System;
using System.Globalization;

/// <summary>
/// Calendar values of a date for the date controls and the age calculation.
/// </summary>
public static class DateOnlyExtension
{
   /// <summary>
   /// Whole years from the date to refDate: a birthday not yet reached in refDate's year counts
   /// one year less (29 February counts as reached on 1 March).
   /// </summary>
   public static int CalculateAge(this DateOnly birthDate, DateOnly refDate)
   {
      int age = refDate.Year - birthDate.Year;
      if (refDate.Month < birthDate.Month || (refDate.Month == birthDate.Month && refDate.Day < birthDate.Day))
         age--;
      return age;
   }

   /// <summary>The last day of the date's month (28 or 29 February, 30 or 31 otherwise).</summary>
   public static DateOnly GetLastDayOfMonth(this DateOnly date) => new DateOnly(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));

   /// <summary>The ISO 8601 week of the date (weeks start on Monday; week 1 holds the first Thursday).</summary>
   public static int GetWeekNumber(this DateOnly date)
   {
      return ISOWeek.GetWeekOfYear(date.ToDateTime(TimeOnly.MinValue));
   }
}
