/*
 * Supplies language-table text from a cached SysLng object list, both as plain strings and through
 * XAML MultiBindings. GetLngTextBinding builds a MultiBinding that uses the shared Current
 * instance as its converter and an LngParams object as its parameter. A second inner binding
 * (LastUpdate on the list, or RecCHANGED on a fixed record) is added so the text re-evaluates when
 * the data changes. Convert fills that LngParams from the bound value, using the enum type name as
 * the key and the integer value as the index, and then calls GetLngTextString. GetLngTextString
 * finds the record and picks the string for the current ResText.LngKey. SetLngTextString writes a
 * string back and requests persistence.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Localizer;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;


namespace IxmeFen.WpfLocalizer
{
  /// <summary>
  /// Lookup parameters shared between GetLngTextBinding and Convert; Convert overwrites EnumType,
  /// TextKey and TextIdx on the same instance across evaluations.
  /// </summary>
  public class LngParams
  {
    public LngParams(Type enumType, Guid recGuid, string textKey, int textIdx)
    {
      EnumType = enumType;
      RecGuid = recGuid;
      TextKey = textKey;
      TextIdx = textIdx;
    }

    public Type EnumType { get; set; } = null;

    /// <summary>
    /// Set only through the constructor; a non-empty value makes lookups use the record guid
    /// instead of TextKey.
    /// </summary>
    public Guid RecGuid { get; private set; } = Guid.Empty;

    public string TextKey { get; set; } = null;

    public int TextIdx { get; set; } = 0;

  }

  /// <summary>
  /// Get LngText via LngTable 
  /// </summary>
  [ValueConversion(typeof(object), typeof(object))]
  public class LngTxtHelper : DependencyObject, IMultiValueConverter
  {
    static readonly Type ThisType = typeof(LngTxtHelper);


    /// <summary>
    /// Filled once in the constructor from the application's object cache, so all lookups share
    /// this list.
    /// </summary>
    IObjList m_lngList;


    public static LngTxtHelper Current
    {
      get { return s_current ?? (s_current = new LngTxtHelper()); }
    }
    public LngTxtHelper()
    {
      m_lngList = AppClient.Current.GetCachedObjList(EObjEnum.SysLng);
    }


    public string GetLngTextString(LngParams lngParams)
    {
      string lngText = null;
      {
        bool listUpdated = m_lngList.IsCacheReady;

        SysLngData lngRec = null;
        // A record guid takes precedence; TextKey is only used when no guid is set.
        if (lngParams.RecGuid.IsUsed())
        {
          lngRec = (SysLngData)m_lngList.GetObjDataByGuid(lngParams.RecGuid);
        }
        else if (lngParams.TextKey.IsUsed())
        {
          lngRec = m_lngList.Where<SysLngData>(itm => itm.fldKEY == lngParams.TextKey, true).FirstOrDefault();
        }
        if (lngRec != null)
        {
          // TextIdx selects the text slot, and the current ResText.LngKey selects the language.
          lngText = lngRec.GetLngString(lngParams.TextIdx, ResText.Current.LngKey);
        }
      }
      return lngText;
    }

    public BindingBase GetLngTextBinding(Binding paramBinding, Type enumType, string textKey, int textIdx)
    {
      bool listUpdated = m_lngList.IsCacheReady;

      SysLngData lngRec = null;
      Guid recGuid = Guid.Empty;
      string dbKey = String.Empty;
      int lngIdx = 0;
      // With no bound parameter, the record is fixed by textKey and resolved now; if it is
      // missing, null is returned and no binding is created.
      if (paramBinding == null)
      {
        lngRec = m_lngList.Where<SysLngData>(itm => itm.fldKEY == textKey, true).FirstOrDefault();
        if (lngRec == null)
        {
          return null;
        }
        recGuid = lngRec.RecGUID;
        dbKey = textKey;
        lngIdx = textIdx;
      }

      MultiBinding multiBinding = new MultiBinding();
      multiBinding.Converter = Current;
      // In the bound form, recGuid stays empty, dbKey stays "" and lngIdx stays 0, so Convert
      // derives the key and index from the bound value.
      multiBinding.ConverterParameter = new LngParams(enumType, recGuid, dbKey, lngIdx);
      multiBinding.NotifyOnSourceUpdated = false;

      if (paramBinding != null)
      {
        multiBinding.Bindings.Add(paramBinding);
        // This second value exists so the MultiBinding re-runs Convert when the list's LastUpdate
        // changes; it also makes values.Length 2, which Convert uses to detect the bound form.
        var binding2 = new Binding
        {
          Source = m_lngList,
          Path = new PropertyPath("LastUpdate"),
          Mode = BindingMode.OneWay,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        };
        multiBinding.Bindings.Add(binding2);
      }
      else
      {
        // For a fixed record, changes to its RecCHANGED property re-trigger Convert; values.Length
        // stays 1.
        var binding2 = new Binding("RecCHANGED")
        {
          Source = lngRec,
          Mode = BindingMode.OneWay,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        };
        multiBinding.Bindings.Add(binding2);
      }

      return multiBinding;
    }


    /// <summary>
    /// Set string value on lngix for given textkey
    /// </summary>
    public void SetLngTextString(string textKey, int textIdx, string newValue)
    {
      bool listUpdated = m_lngList.IsCacheReady;

      var lngRec = m_lngList.Where<SysLngData>(itm => itm.fldKEY == textKey, true).FirstOrDefault();
      if (lngRec != null)
      {
        var lngKey = ResText.Current.LngKey;
        // Persistence steps run only when SetLngString reports success; an unknown textKey does
        // nothing.
        if (lngRec.SetLngString(textIdx, lngKey, newValue, true))
        {
          lngRec.PersistLngTextValues();
          lngRec.InvalidateBags();

          // persist the richtextbag immediately, 'cauz LngFunc called by other/cached SQL-Clients/Tasks
          EntityRequest.Compose()
            .AddEntityWrite(lngRec, false)
            .InvokeForget();
        }
      }
    }

    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (values == null || parameter == null) return null;
      //
      var lngParams = (LngParams)parameter;
      //
      var hasVal = values[0] != null && values[0] != DependencyProperty.UnsetValue;
      // A fixed record (guid set) skips deriving the key and index from the bound value.
      if (lngParams.RecGuid.IsBlank())
      {
        if (hasVal)
        {
          // The enum type is inferred from the value only in the bound form (two values) and only
          // when no EnumType was given.
          if (lngParams.EnumType == null && values.Length > 1)
          {
            var vType = values[0].GetType();
            if (vType.IsEnum)
            {
              lngParams.EnumType = vType;
            }
          }
          if (lngParams.EnumType != null)
          {
            // Example: a value 3 of an enum type named Colors gives TextKey "Colors" and TextIdx
            // 3.
            lngParams.TextKey = lngParams.EnumType.Name;
            if (values.Length > 1)
            {
              if (values[0].ToString().IsBlank())
              {
                lngParams.TextIdx = 0;
              }
              else
              {
                lngParams.TextIdx = System.Convert.ToInt32(values[0]);
              }
            }
          }
        }
      }
      var text = GetLngTextString(lngParams);
      // A fallback is used only for TextIdx above 0, so a value of 0 with no table entry returns
      // the blank lookup result.
      if (text.IsBlank() && hasVal && (lngParams.TextIdx > 0))
      {
        if (values.Length > 1)
        {
          // In the bound form, the value's own ToString (for an enum, its member name) is shown.
          text = values[0].ToString();
        }
        else
        {
          // Uses the text key if EnumType is null, which happens for a fixed record with no EnumType given.
          text = lngParams.EnumType != null
            ? Enum.ToObject(lngParams.EnumType, lngParams.TextIdx).ToString()
            : lngParams.TextKey;
        }
      }
      return text;
    }


    /// <summary>
    /// The text is produced one-way only.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Backing field for the lazily created Current instance, which every GetLngTextBinding uses as
    /// its converter.
    /// </summary>
    private static LngTxtHelper s_current = null;
  }
}
