using IxmeFen.List;
using IxmeFen.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PropChangedNotify = System.ComponentModel.INotifyPropertyChanged;

namespace IxmeFen.WpfControls
{
	/// <summary>
	/// A helper class that generates a list that can easily be bound to an ItemsControl. If the datacontext supports INotifyPropertyChange, the list is updated when some enum-bound property changed.
	/// </summary>
	public class DxEnumHelper
	{
		#region [CT / DT]
		/// <summary>
		/// Constructor.
		/// </summary>
		public DxEnumHelper() { }
		#endregion

		#region [METHODS][PUBLIC][2/3]
		/// <summary>
		/// Traverses to the end of the declared path and reads the type oh the first enum.
		/// </summary>
		/// <param name="dataContext">The parent control, or its context.</param>
		/// <param name="fldNames">A string indexer with the propertyNames that should be read. The first is located in the datacontext.</param>
		/// <returns>Returns the type found at the end of the path.</returns>
		public static Type GetEnumDataType(object dataContext, string[] fldNames)
		{
			// The result is the type seen at the last path step only; a null or missing property
			// leaves it null.
			Type dataType = null;
			object curContext = dataContext;
			int	pathLen = fldNames.Length;
			VMBase vmBase = null;
			object curValue = null;

			if (curContext != null)
			{
				for (int fldIdx = 0; fldIdx < pathLen; fldIdx++)
				{
					// A VMBase context yields the type of its value; for any other context the type
					// is read from its declared property and its value is read to descend into.
					dataType = null;
					vmBase = curContext as VMBase;
					if (vmBase != null)
					{
						curValue = vmBase.GetPropertyValue<object>(fldNames[fldIdx]);
						dataType = curValue?.GetType();
					}
					else if (curContext != null)
					{
						// A name that is not a property of the context type gives null here
						// instead of throwing.
						System.ComponentModel.PropertyDescriptor propDesc = System.ComponentModel.TypeDescriptor.GetProperties(curContext.GetType())[fldNames[fldIdx]];
						dataType = propDesc?.PropertyType;
						curValue = propDesc?.GetValue(curContext);
					}

					// Once a step yields null, every later step finds no context and the result
					// stays null.
					curContext = curValue;
				} // END --- for (int fldIdx = 0; fldIdx < pathLen; fldIdx++)
			} // END --- if (curContext != null)

			return dataType;
		}  // END --- GetEnumDataType ---
		/// <summary>
		/// Traverses to the end of the declared path and reads the enum values from source to a strongly typed list. Gets the isFlags from the used enum.
		/// </summary>
		/// <typeparam name="TSource">The type of list item (allways declared as IEnumListItem).</typeparam>
		/// <param name="enumType">The type of enum that is used. Can be an enum or the first enumvalue (which is checked).</param>
		/// <param name="enumOnlyValue">A declared enumvalue, to create a list with only one item.</param>
		/// <param name="enumMinValue">The mininum value that should exist within the list.</param>
		/// <param name="enumMaxValue">The maximum value that should exist within the list.</param>
		/// <param name="refEnumCollection">A reference of the target list.</param>
		/// <param name="ignoreZero">Removes the enums zero (eg. None...).</param>
		/// <param name="showImage">Show the image of the enum value.</param>
		/// <param name="useCaption">Use a translated text, rather than the enum value.</param>
		/// <param name="isSorted">Sort the list by name.</param>
		/// <returns>Returns whether the enum is declared as flags.</returns>
		public static bool GetEnumDataCollection<TSource>(Type enumType,
		object enumOnlyValue,
		object enumMinValue,
		object enumMaxValue, 
		ref NotifyUICollection<IEnumListItem> refEnumCollection,
		bool ignoreZero, bool showImage, bool useCaption, bool isSorted) where TSource : IEnumListItem, new()	{
			bool isFlags = false;
			// The collection is cleared before the enum check, so a non-enum type always leaves it
			// empty.
			refEnumCollection.BeginUpdate(false);
			refEnumCollection.Clear();

			if (enumType.IsEnum)
			{
				// The flags result is returned to the caller whatever the filters below keep.
				isFlags = enumType.ContainsCustomAttribute<System.FlagsAttribute>(true);
				Defines.ImageFolderAttribute imgAttrib = enumType.GetCustomAttribute<Defines.ImageFolderAttribute>(true);
				string imgFolder = imgAttrib != null ? imgAttrib.Folder : null;
				Array enumVals = Enum.GetValues(enumType);
				enumVals = EnumItem.GetDistinctValues(enumVals);
				Array enumNames = EnumItem.GetFirstNames(enumType, enumVals);
				List<IEnumListItem> itemList = new List<IEnumListItem>();

				if (enumVals != null && enumVals.Length > 0)
				{
					object enumValue;
					string enumName;
					ulong enumLong = 0;
					ulong onlyLong = 0;
					ulong minLong = 0;
					ulong maxLong = 0;

					if (enumOnlyValue != null)
					{
						// Zero for only, min or max means the filter is off, so a zero enum value
						// cannot be picked by these filters.
						onlyLong = Convert.ToUInt64(enumOnlyValue);
					}

					if (enumMinValue != null)
					{
						minLong = Convert.ToUInt64(enumMinValue);
					}

					if (enumMaxValue != null)
					{
						maxLong = Convert.ToUInt64(enumMaxValue);
					}

					for (int itmIdx = 0; itmIdx < enumVals.Length; ++itmIdx)
					{
						enumValue = enumVals.GetValue(itmIdx);
						enumName = (string)enumNames.GetValue(itmIdx);

						try
						{
							// Negative members throw OverflowException in the unsigned conversion
							// and are skipped, e.g. a member of -1 never appears.
							enumLong = Convert.ToUInt64(enumValue);
						}
						catch (OverflowException)
						{
							// ignore wrong values
							continue;
						}

						// Only the member at index zero is dropped, and only when its value is 0;
						// Enum.GetValues sorts by unsigned magnitude, so a zero member sits there.
						if (!(ignoreZero && itmIdx == 0 && enumLong == 0))
						{
							if (!(onlyLong > 0 && enumLong != onlyLong))
							{
								if (!(minLong > 0 && enumLong < minLong))
								{
									IEnumListItem enumItem = new TSource();
									enumItem.Init(enumValue, enumName, enumType, showImage, useCaption, imgFolder);
									itemList.Add(enumItem);

									// Values come in ascending order, so stopping at the max or
									// only value drops all later members; a max value not defined
									// in the enum stops nothing.
									if ((maxLong > 0 && maxLong == enumLong) ||
									(onlyLong > 0 && enumLong == onlyLong))
									{
										break;
									}
								}
							}
						}
					} // END --- for (int itmIdx = 0; itmIdx < enumVals.Length; ++itmIdx)
				} // END --- if (enumVals != null && enumVals.Length > 0)

				if (isSorted)
				{
					// Sorting uses ToString of the item, so it follows the caption when captions
					// are used.
					foreach (IEnumListItem item in itemList.OrderBy(itm => itm.ToString()))
					{
						refEnumCollection.Add(item);
					}
				}
				else
				{
					foreach (IEnumListItem item in itemList)
					{
						refEnumCollection.Add(item);
					}
				} // END --- if (isSorted) ... else ...
			} // END --- if (enumType.IsEnum)

			// Items are added between BeginUpdate and EndUpdate so listeners see one refresh
			// instead of one per item.
			refEnumCollection.EndUpdate();
			return isFlags;
		}  // END --- GetEnumDataCollection  ---
		#endregion
	}
}
