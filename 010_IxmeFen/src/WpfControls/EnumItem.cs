using IxmeFen.Localizer;
using IxmeFen.List;
using System;
using System.Collections.Generic;

namespace IxmeFen.WpfControls
{
	/// <summary>
	/// An item that is used within DcControls. Equality of KeyValue is based on ObjValue.  
	/// An EnumItem encapsulates an enum value, an integer representation and a string representation.
	/// </summary>
	public class EnumItem : IEnumItem
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public EnumItem() { }
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="enumVal">An enum value with a valid integer.</param>
		/// <param name="enumKey">An automatically created key for the enum value.</param>
		/// <param name="enumName">The string value for this enum value.</param>
		public EnumItem(object enumVal, int enumKey, string enumName)
		{
			ItemVal = enumVal;
			ItemKey = enumKey;
			ItemName = enumName;
		}		

		/// <summary>
		/// The name of each value in enumVals (GetValues order). GetNames orders the names of one value
		/// freely: each value takes its first declared name (an alias is declared after the member it names).
		/// </summary>
		public static string[] GetFirstNames(Type enumType, Array enumVals)
		{
			var firstNames = enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).GroupBy(fld => fld.GetValue(null)).ToDictionary(grp => grp.Key, grp => grp.First().Name);
			return enumVals.Cast<object>().Select(val => firstNames[val]).ToArray();
		}

		/// <summary>
		/// The values of GetValues, each once: an alias (a second name for a value) stands next to
		/// its value there and is left out, so the lists show each value once.
		/// </summary>
		public static Array GetDistinctValues(Array enumVals) => enumVals.Cast<object>().Distinct().ToArray();

		#region [METHODS][PUBLIC][1/1]
		/// <summary>
		/// Generates an array with enum items. ItemValue represents the enum value, 
		/// ItemName the human readable name of the enum value, and Integer 
		/// the Int32 representation of the enum value.
		/// </summary>
		/// <param name="enumType">The type of enum to create an array from.</param>
		/// <param name="ignoreZero">Ignore the enum value with the Int value of zero.</param>
		/// <param name="useLocalization">Use translated names rather than enum names.</param>
		/// <param name="ignoreName">Ignore enum names whatsoever.</param>
		/// <returns>Returns an array of EnumItems.</returns>
		public static EnumItem[] ExtractItems(System.Type enumType, bool ignoreZero, bool useLocalization, bool ignoreName)
		{
			List<EnumItem> itemList = new List<EnumItem>();

			if (enumType.IsEnum)
			{
				string enumTypeName = enumType.Name;
				object enumValue = null;
				int enumInt = 0;
				string enumName = null;
				Array enumVals = Enum.GetValues(enumType);
				enumVals = GetDistinctValues(enumVals);
				Array enumNames = null;
				DictIntOf<string> enumDict = null;
				bool isUsingResource = false;
				bool isOrderedEnum = false;
				bool isLocalDict = false;
				string localEnumName = null;

				if (enumVals != null && enumVals.Length > 0)
				{
					if (!ignoreName)
					{
						enumNames = GetFirstNames(enumType, enumVals);

						if (useLocalization)
						{
							// The resource key is "enum_" plus the type name; its first character
							// picks the format of the text.
							string localKey = "enum_" + enumTypeName;
							string localTxt = ResText.Current.GetTxtKey(localKey, null, false);
							isUsingResource = localTxt.IsUsed();

							if (isUsingResource)
							{
								// Texts are replaced 
								if (localTxt.StartsWith('@'))
								{
									isOrderedEnum = true;
									// With '@' the list holds two templates: index 0 for the zero
									// value and index 1 for all others, with '@' replaced by the
									// number.
									enumNames = localTxt.Substring(1).Split('¦');
								}
								else if (localTxt.StartsWith('§'))
								{
									isLocalDict = true;
									// '§' and '¤' both build a number-to-caption dictionary and
									// differ only in the flag passed to GetCaptionDict.
									enumDict = ResTextExt.GetCaptionDict(ResText.Current, localTxt, false);
								}
								else if (localTxt.StartsWith('¤'))
								{
									isLocalDict = true;
									enumDict = ResTextExt.GetCaptionDict(ResText.Current, localTxt, true);
								}
								else
								{
									// A plain text is split on '¦' and read by position, so it
									// needs one entry per distinct value in GetValues order.
									enumNames = localTxt.Split('¦');
								}
							} // END --- if (isUsingResource)
						} // END --- if (useLocalization)
					} // END --- if (!ignoreName)

					for (int itmIdx = 0; itmIdx < enumVals.Length; ++itmIdx)
					{
						enumValue = enumVals.GetValue(itmIdx);
						// ToInt32 throws for members outside the Int32 range.
						enumInt = System.Convert.ToInt32(enumValue);

						// With ignoreZero, negative members are dropped as well as zero.
						if (ignoreZero && enumInt <= 0)
						{
							continue;
						}

						if (ignoreName)
						{
							// Without names the zero value shows as an empty string and others as
							// their number, e.g. 5 shows as "5".
							enumName = enumInt == 0 ? string.Empty : enumInt.ToString();
						}
						else if (isOrderedEnum)
						{
							if (enumInt == 0)
							{
								enumName = enumNames.GetValue(0).ToString().Replace("@", enumInt.ToString());
							}
							else
							{
								enumName = enumNames.GetValue(1).ToString().Replace("@", enumInt.ToString());
							}
						}
						else if (isLocalDict)
						{
							enumName = enumDict.GetValue(enumInt);
						}
						else if (isUsingResource)
						{
							enumName = enumNames.GetValue(itmIdx).ToString();
						}
						else if (useLocalization)
						{
							enumName = enumNames.GetValue(itmIdx).ToString();
							// Per-item keys look like "item_" plus type name, a dot and the member
							// name.
							localEnumName = "item_" + enumTypeName + "." + enumName;
							enumName = ResText.Current.GetTxtKey(localEnumName, null, false);
						}
						else
						{
							enumName = enumNames.GetValue(itmIdx).ToString();
						}

						// A blank name for a positive value breaks into an attached debugger so
						// missing texts show up during development.
						if (enumName.IsBlank() && enumInt > 0 && System.Diagnostics.Debugger.IsAttached)
						{
							System.Diagnostics.Debugger.Break();
						}

						itemList.Add(new EnumItem(enumValue, enumInt, enumName));
					} // END --- for (int itmIdx = 0; itmIdx < enumVals.Length; ++itmIdx)
				} // END --- if (enumVals != null && enumVals.Length > 0)
			} // END --- if (enmType.IsEnum)

			return itemList.ToArray();
		}
		/// <summary>
		/// Overrides Object.ToString()
		/// </summary>
		/// <returns>Returns the string value of the instance.</returns>
		public override string ToString()
		{
			return ItemName;
		}
		#endregion
		#region [PROPS][PUBLIC][3/3]
		/// <summary>
		/// Enum-value
		/// </summary>
		public object ItemVal { get; set; }
		/// <summary>
		/// Automatically created Key
		/// </summary>
		public int ItemKey { get; set; }
		/// <summary>
		/// Name of the Enum
		/// </summary>
		public string ItemName { get; set; }
		#endregion
	}
}
