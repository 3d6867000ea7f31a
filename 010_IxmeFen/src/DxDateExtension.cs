using System;
using System.Globalization;
using IxmeFen.Value;

/// <summary>
/// Dates as the app shows them in lists and exports: "dd.MM.yyyy" (ValStringFormat.DateStringFormat), whatever the culture.
/// </summary>
public static class DxDateExtension
{
   public static string DxShortDateString(this DateOnly date) => date.ToString(ValStringFormat.DateStringFormat, CultureInfo.InvariantCulture);

   /// <summary>The date part only; the time is dropped.</summary>
   public static string DxShortDateString(this DateTime date) => date.ToString(ValStringFormat.DateStringFormat, CultureInfo.InvariantCulture);
}
