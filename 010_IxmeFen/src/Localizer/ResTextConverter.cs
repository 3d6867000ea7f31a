/*
 * Turns resource keys or bound values into localized text by looking them up through
 * ResText.Current, for use as a WPF converter. The single-value Convert reads only the
 * ResTextParams parameter and ignores the bound value. The multi-value Convert has two modes. When
 * the parameter has no ResKey, it looks up text from the first bound value. When it has a ResKey
 * and exactly two values are bound, the second value is formatted into that key's text. Both
 * directions of ConvertBack throw, so bindings using this converter must be one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;


namespace IxmeFen.Localizer
{
    /// <summary>
    /// Converter parameter: ResKey names the resource, and IsEnum chooses GetTxtEnum over GetTxtKey
    /// for the lookup.
    /// </summary>
    internal record struct ResTextParams(string ResKey, bool IsEnum);

    /// <summary>
    /// Coversion von System-DataObjekt-Feldwert in Text
    /// </summary>
    [ValueConversion(typeof(object), typeof(object))]
    public class ResTextConverter : IValueConverter, IMultiValueConverter
    {
        static readonly Type ThisType = typeof(ResTextConverter);


        //
        // public not shared
        //
        #region public not shared

        public static ResTextConverter Current
        {
            // Created on first access and reused afterwards; LocTxtKey hands this shared instance
            // to its MultiBinding.
            get { return s_current ?? (s_current = new ResTextConverter()); }
        }

        #endregion
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string resCode = null;
            {
                // Any parameter that is not a ResTextParams yields null.
                if (parameter is ResTextParams)
                {
                    var param = (ResTextParams)parameter;
                    {
                        if (param.IsEnum)
                        {
                            // The ResKey string itself is passed to GetTxtEnum, so the lookup uses
                            // the key's type and value rather than the bound value.
                            resCode = ResText.Current.GetTxtEnum(param.ResKey);
                        }
                        else
                        {
                            resCode = ResText.Current.GetTxtKey(param.ResKey);
                        }
                    }
                }
                return resCode;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only source-to-target conversion is supported.
            throw new System.NotSupportedException();
        }
        #endregion
        #region IMultiValueConverter members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string resString = null;
            {
                if (values != null)
                {
                    if (parameter is ResTextParams)
                    {
                        var textParams = (ResTextParams)parameter;
                        {
                            int bindLen = values.Length;
                            // The first mode requires a blank ResKey and a non-null first value,
                            // which LocTxtKey sets up by passing a null ResKey.
                            if ((bindLen > 0) && (values[0] != null) && textParams.ResKey.IsBlank())
                            {
                                if (textParams.IsEnum)
                                {
                                    // The enum object itself is passed so GetTxtEnum can use its
                                    // type name and integer value.
                                    resString = ResText.Current.GetTxtEnum(values[0]);
                                }
                                else
                                {
                                    var key = values[0].ToString();
                                    resString = ResText.Current.GetTxtKey(key);
                                }
                            }
                            else
                            {
                                // The format mode only runs with exactly two bound values:
                                // values[0] is skipped and values[1] becomes the single format
                                // argument.
                                if (bindLen == 2)
                                {
                                    int parLen = values.Length - 1;
                                    object[] parArray = new object[parLen];
                                    {
                                        for (int i = 0; i < parLen; i++)
                                        {
                                            // If the argument binding has not resolved yet, null
                                            // is returned instead of formatting with an unset
                                            // value.
                                            if (values[i + 1] == DependencyProperty.UnsetValue) return resString;
                                            parArray[i] = values[i + 1];
                                        }
                                        var resModel = ResText.Current.GetTxtKey(textParams.ResKey);
                                        if (resModel.IsUsed() && ((parArray != null) && (parArray.Length > 0)))
                                        {
                                            try
                                            {
                                                // Example: a resource text "Total {0}" with
                                                // values[1] = 5 gives "Total 5". A malformed format
                                                // string is caught here, leaving null.
                                                resString = string.Format(resModel, parArray);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return resString;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        private static ResTextConverter s_current = null;
    };
}
