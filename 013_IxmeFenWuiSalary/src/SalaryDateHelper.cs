/*
 * Computes the allowed date span for one item in an ordered list of date ranges, so that it fits
 * between its neighbours.
 */
using IxmeFen.List;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary;

public class SalaryDateHelper
{
	public static void SetDateRange<TSource>(NotifyUICollection<TSource> vmList, TSource vmEdit) where TSource : ISalDateRange
	{
		var _date1 = Globals.Salary.SalaryDateFirst;
		DateOnly? _date2 = null;

		int _index = vmList.IndexOf(vmEdit);
		int _indexPrev = _index - 1;
		int _indexNext = _index + 1;
		int _indexOfLast = vmList.Count - 1;

		try
		{
			// Example: if the next item starts on July 1, the upper bound becomes June 30. The
			// last item keeps a null upper bound.
			if (vmList.Count > 1 && _index < _indexOfLast)
			{
				var _nextItem = vmList[_indexNext];
				_date2 = _nextItem.vrtDATE1.AddDays(-1);
			}
			if (_index > 0)
			{
				// Example: a previous end of March 31 gives a lower bound of April 1.
				_date1 = vmList[_indexPrev].vrtDATE2!.Value.AddDays(1);
			}
		}
		catch { }

		vmEdit.SetDateRange(_date1, _date2);
	}
}
