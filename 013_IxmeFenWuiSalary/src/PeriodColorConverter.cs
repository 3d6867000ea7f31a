/*
 * Colours grid cells for a multi-binding from two period flag sets. The cell element's grid column
 * picks one flag bit, which is tested against the open set first and the closed set second. The
 * converter returns a background brush or a text brush for the result.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using IxmeFen.Defines;

namespace IxmeFen.WuiSalary
{
	[ValueConversion(typeof(EFlgPeriod), typeof(Brush))]

	public class PeriodColorConverter : IMultiValueConverter
	{
		private static PeriodColorConverter s_current = null;

		public static PeriodColorConverter Current { get { return s_current ?? (s_current = new PeriodColorConverter()); } }

		#region IMultiValueConverter Members

		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			Brush retValue = Brushes.Transparent;
			bool isBackground = false;
			try
			{
				isBackground = ((parameter != null) && (parameter.ToString().ToLower() == "background"));
				DependencyObject sender = (DependencyObject)values[0];
				int colIndex = (int)sender.GetValue(Grid.ColumnProperty);

				EFlgPeriod[] pcArray = (EFlgPeriod[])values[1];
				EFlgPeriod pcOpen = pcArray[0];
				EFlgPeriod pcClose = pcArray[1];
				// Column n tests bit 1<<n, so column 3 tests flag value 8. A column found in
				// pcOpen wins over pcClose.
				EFlgPeriod colFlg = (EFlgPeriod)(1 << colIndex);
				if ((pcOpen & colFlg) == colFlg)
				{
					if (isBackground)
						retValue = Brushes.DarkGreen;
					else
						retValue = Brushes.White;
				}
				else if ((pcClose & colFlg) == colFlg)
				{
					if (isBackground)
						retValue = Brushes.Olive;
					else
						retValue = Brushes.White;
				}
				// Text in a column that is neither open nor closed keeps the element's own
				// TextBlock foreground, while its background stays transparent.
				if (!isBackground && retValue == Brushes.Transparent)
					retValue = (Brush)sender.GetValue(TextBlock.ForegroundProperty);
			}
			catch
			{
			}
			// Wrong value types or a too-short array fall into the empty catch, which yields the
			// transparent brush.
			return retValue;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
		#endregion

	}

}
