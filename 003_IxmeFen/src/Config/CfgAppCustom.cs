/*
 * Application layout and view settings: language, colour and window size, then the filter columns,
 * sort columns and current row for SalView and TaxView, then the zoom levels and display toggles
 * for TaxForm. The properties are grouped into four INI sections. ReadFieldValues fills them with
 * a fallback for each missing key, WriteFieldValues rebuilds all four sections in full, and
 * DefaultFieldValues resets a subset before each read. Keys in the last three sections are the
 * property names minus their first three characters, so the section name stands in for the prefix.
 */
#region Using Directives

using System;
using System.Linq;
using System.Runtime.CompilerServices;

using IxmeFen.Defines;
using IxmeFen.IniData;
using IxmeFen.Logging;
using IxmeFen.List;
using IxmeFen.Mvvm;

using Model = IxmeFen.Model.Globals;

#endregion // Using Directives

namespace IxmeFen.Config
{
  public class CfgAppCustom : BaseConfig
  {
    public static CfgAppCustom Current { get; set; }

    public CfgAppCustom(IDxIniStore iniStore) : base(iniStore) { }

    #region Private variables

    const string cPROPERTIES =    "Properties";
    const string cSALVIEW =       "SalView";
    const string cTAXVIEW =       "TaxView";
    const string cTAXFORM =       "TaxForm";
    const string cITEM =          "item";

    /// <summary>
    /// These serve both as DefaultFieldValues settings and as fallbacks for missing keys; the cMin
    /// values are floors enforced by the size getters.
    /// </summary>
    const string cDefAppColor =   "#FFBFB5C0";
    const double cDefWidth =      1700;
    const double cDefHeight =     1280;
    const double cMinWidth =      960;
    const double cMinHeight =     700;

    string m_appStartup;
    bool m_isMultiLogin;
    bool m_isAutoConnect;
    string m_ietfLanguageTag;
    string m_appColor;
    double m_appWidth;
    double m_appHeight;

    string m_salFilterColumns;
    string m_salOrderByColumns;
    int m_salViewCurrentRow;

    ETaxFormState m_taxFilterFormState;
    EFlgTaxFormType m_taxFilterFormType = EFlgTaxFormType.All;
    /// <summary>
    /// Taken from Model.Globals.Tax.CurPeriod when the instance is constructed, not when it is
    /// read.
    /// </summary>
    ETaxFormYear m_taxFilterTaxPeriod = Model.Globals.Tax.CurPeriod;
    string m_taxFilterColumns;
    string m_taxOrderByColumns;
    int m_taxViewCurrentRow;

    int m_taxFrmZoom = 100;
    int m_taxDocZoom = 100;
    int m_taxUsrZoom = 100;
    int m_taxPdfZoom = 100;

    bool m_taxIsInfoToggle;
    bool m_taxIsEstCostTwoLines;
    bool m_taxIsIctShowWideDescr;

    #endregion // Private variables

    #region public Properties

    public double AppMinWidth => cMinWidth;
    public double AppMinHeight => cMinHeight;

    public string AppStartup
    {
      get { return m_appStartup; }
      set { SetPropChanged(ref m_appStartup, value); }
    }
    public bool IsMultiLogin
    {
      get { return m_isMultiLogin; }
      set { SetPropChanged(ref m_isMultiLogin, value); }
    }
    public bool IsAutoConnect
    {
      get { return m_isAutoConnect; }
      set { SetPropChanged(ref m_isAutoConnect, value); }
    }
    public string IetfLanguageTag
    {
      get { return m_ietfLanguageTag; }
      set { SetPropChanged(ref m_ietfLanguageTag, value); }
    }
    public string AppColor
    {
      get { return m_appColor; }
      set { SetPropChanged(ref m_appColor, value); }
    }
    /// <summary>
    /// The getter never reports below the floor: a stored 800 reads back as 960 while the field
    /// keeps 800.
    /// </summary>
    public double AppWidth
    {
      get { return Math.Max(m_appWidth, cMinWidth); }
      set { SetPropChanged(ref m_appWidth, value); }
    }
    /// <summary>
    /// Same floor rule, at 700.
    /// </summary>
    public double AppHeight
    {
      get { return Math.Max(m_appHeight, cMinHeight); }
      set { SetPropChanged(ref m_appHeight, value); }
    }
    public string SalFilterColumns
    {
      get { return m_salFilterColumns; }
      set { SetPropChanged(ref m_salFilterColumns, value); }
    }
    public string SalOrderByColumns
    {
      get { return m_salOrderByColumns; }
      set { SetPropChanged(ref m_salOrderByColumns, value); }
    }
    public int SalViewCurrentRow
    {
      get { return m_salViewCurrentRow; }
      set { SetPropChanged(ref m_salViewCurrentRow, value); }
    }

    public ETaxFormState TaxFilterFormState
    {
      get { return m_taxFilterFormState; }
      set { SetPropChanged(ref m_taxFilterFormState, value); }
    }
    public EFlgTaxFormType TaxFilterFormType
    {
      get { return m_taxFilterFormType; }
      set { SetPropChanged(ref m_taxFilterFormType, value); }
    }
    public ETaxFormYear TaxFilterTaxPeriod
    {
      get { return m_taxFilterTaxPeriod; }
      set { SetPropChanged(ref m_taxFilterTaxPeriod, value); }
    }
    public string TaxFilterColumns
    {
      get { return m_taxFilterColumns; }
      set { SetPropChanged(ref m_taxFilterColumns, value); }
    }
    public string TaxOrderByColumns
    {
      get { return m_taxOrderByColumns; }
      set { SetPropChanged(ref m_taxOrderByColumns, value); }
    }
    public int TaxViewCurrentRow
    {
      get { return m_taxViewCurrentRow; }
      set { SetPropChanged(ref m_taxViewCurrentRow, value); }
    }

    public int TaxFrmZoom
    {
      get { return m_taxFrmZoom; }
      set { SetPropChanged(ref m_taxFrmZoom, value); }
    }
    public int TaxDocZoom
    {
      get { return m_taxDocZoom; }
      set { SetPropChanged(ref m_taxDocZoom, value); }
    }
    public int TaxUsrZoom
    {
      get { return m_taxUsrZoom; }
      set { SetPropChanged(ref m_taxUsrZoom, value); }
    }
    public int TaxPdfZoom
    {
      get { return m_taxPdfZoom; }
      set { SetPropChanged(ref m_taxPdfZoom, value); }
    }
    public bool TaxIsInfoToggle
    {
      get { return m_taxIsInfoToggle; }
      set { SetPropChanged(ref m_taxIsInfoToggle, value); }
    }
    public bool TaxIsEstCostTwoLines
    {
      get { return m_taxIsEstCostTwoLines; }
      set { SetPropChanged(ref m_taxIsEstCostTwoLines, value); }
    }
    public bool TaxIsIctShowWideDescr
    {
      get { return m_taxIsIctShowWideDescr; }
      set { SetPropChanged(ref m_taxIsIctShowWideDescr, value); }
    }
    #endregion // public Properties

    protected override IDxIniData ReadFieldValues(string iniValue)
    {
      var iniData = CfgIniStore.GetIniData(iniValue);
      IDxIniSection iniSection = null;

      // Each key has its own fallback; AppStartup has none and becomes null when absent. If the
      // whole section is missing, colour and size keep the DefaultFieldValues settings.
      // AppStartup, IsMultiLogin, IsAutoConnect and IetfLanguageTag then keep their previous
      // values.
      if ((iniSection = iniData.IniSections.GetValue(cPROPERTIES)) is not null)
      {
        AppStartup = iniSection.GetValue(nameof(AppStartup));
        IsMultiLogin = iniSection.GetValue(nameof(IsMultiLogin))?.ToBool() ?? false;
        IsAutoConnect = iniSection.GetValue(nameof(IsAutoConnect))?.ToBool() ?? false;
        IetfLanguageTag = iniSection.GetValue(nameof(IetfLanguageTag)) ?? "de";
        AppColor = iniSection.GetValue(nameof(AppColor)) ?? cDefAppColor;
        AppWidth = iniSection.GetValue(nameof(AppWidth))?.ToDouble() ?? cDefWidth;
        AppHeight = iniSection.GetValue(nameof(AppHeight))?.ToDouble() ?? cDefHeight;
      }

      if ((iniSection = iniData.IniSections.GetValue(cSALVIEW)) is not null)
      {
        // Substring(3) drops the prefix, so SalFilterColumns is stored as FilterColumns in
        // SalView. Renaming a property therefore changes its key, and files written under the old
        // name stop supplying that value.
        SalFilterColumns = iniSection.GetValue(nameof(SalFilterColumns).Substring(3));
        SalOrderByColumns = iniSection.GetValue(nameof(SalOrderByColumns).Substring(3));
        SalViewCurrentRow = iniSection.GetValue(nameof(SalViewCurrentRow).Substring(3))?.ToInteger() ?? 0;
      }

      if ((iniSection = iniData.IniSections.GetValue(cTAXVIEW)) is not null)
      {
        TaxViewCurrentRow = iniSection.GetValue(nameof(TaxViewCurrentRow).Substring(3))?.ToInteger() ?? 0;
        // Enums written as numbers are read back with ToEnum. A missing key falls back to the same
        // value DefaultFieldValues uses.
        TaxFilterFormState = (iniSection.GetValue(nameof(TaxFilterFormState).Substring(3)))?.ToEnum<ETaxFormState>() ?? ETaxFormState.None;
        TaxFilterColumns = iniSection.GetValue(nameof(TaxFilterColumns).Substring(3));
        TaxOrderByColumns = iniSection.GetValue(nameof(TaxOrderByColumns).Substring(3));
        TaxFilterFormType = (iniSection.GetValue(nameof(TaxFilterFormType).Substring(3)))?.ToEnum<EFlgTaxFormType>() ?? EFlgTaxFormType.All;
        TaxFilterTaxPeriod = (iniSection.GetValue(nameof(TaxFilterTaxPeriod).Substring(3)))?.ToEnum<ETaxFormYear>() ?? Model.Globals.Tax.CurPeriod;
      }

      if ((iniSection = iniData.IniSections.GetValue(cTAXFORM)) is not null)
      {
        // Each zoom falls back to 100, matching the field initialisers and DefaultFieldValues.
        TaxFrmZoom = iniSection.GetValue(nameof(TaxFrmZoom).Substring(3))?.ToInteger() ?? 100;
        TaxDocZoom = iniSection.GetValue(nameof(TaxDocZoom).Substring(3))?.ToInteger() ?? 100;
        TaxUsrZoom = iniSection.GetValue(nameof(TaxUsrZoom).Substring(3))?.ToInteger() ?? 100;
        TaxPdfZoom = iniSection.GetValue(nameof(TaxPdfZoom).Substring(3))?.ToInteger() ?? 100;
        TaxIsInfoToggle = iniSection.GetValue(nameof(TaxIsInfoToggle).Substring(3))?.ToBool() ?? false;
        TaxIsEstCostTwoLines = iniSection.GetValue(nameof(TaxIsEstCostTwoLines).Substring(3))?.ToBool() ?? false;
        TaxIsIctShowWideDescr = iniSection.GetValue(nameof(TaxIsIctShowWideDescr).Substring(3))?.ToBool() ?? false;
      }
      return iniData;
    }
    protected override IDxIniData WriteFieldValues()
    {
      var iniData = new DxIniData();
      IDxIniSection iniSection = null;

      // Every key of every section is added on each call, so the built text covers all settings,
      // whatever the last read contained.
      iniSection = iniData.AddSection(cPROPERTIES);
      iniSection.AddValue(nameof(AppStartup), AppStartup);
      iniSection.AddValue(nameof(IsMultiLogin), IsMultiLogin.ToNumString());
      iniSection.AddValue(nameof(IsAutoConnect), IsAutoConnect.ToNumString());
      iniSection.AddValue(nameof(IetfLanguageTag), IetfLanguageTag);
      iniSection.AddValue(nameof(AppColor), AppColor.ToString());
      // Sizes are truncated to whole numbers, so 1700.6 is written as 1700. The getter's floor
      // applies here too, so a width stored below 960 is written as 960.
      iniSection.AddValue(nameof(AppWidth), ((int) AppWidth).ToString());
      iniSection.AddValue(nameof(AppHeight), ((int) AppHeight).ToString());

      iniSection = iniData.AddSection(cSALVIEW);
      iniSection.AddValue(nameof(SalFilterColumns).Substring(3), SalFilterColumns);
      iniSection.AddValue(nameof(SalOrderByColumns).Substring(3), SalOrderByColumns);
      iniSection.AddValue(nameof(SalViewCurrentRow).Substring(3), SalViewCurrentRow.ToString());

      iniSection = iniData.AddSection(cTAXVIEW);
      // Enum values are stored as their numbers, cast to byte for state and type and to int for
      // the period.
      iniSection.AddValue(nameof(TaxFilterFormState).Substring(3), ((byte)TaxFilterFormState).ToString());
      iniSection.AddValue(nameof(TaxFilterFormType).Substring(3), ((byte)TaxFilterFormType).ToString());
      iniSection.AddValue(nameof(TaxFilterTaxPeriod).Substring(3), ((int)TaxFilterTaxPeriod).ToString());
      iniSection.AddValue(nameof(TaxFilterColumns).Substring(3), TaxFilterColumns);
      iniSection.AddValue(nameof(TaxOrderByColumns).Substring(3), TaxOrderByColumns);
      iniSection.AddValue(nameof(TaxViewCurrentRow).Substring(3), TaxViewCurrentRow.ToString());

      iniSection = iniData.AddSection(cTAXFORM);
      iniSection.AddValue(nameof(TaxFrmZoom).Substring(3), TaxFrmZoom.ToString());
      iniSection.AddValue(nameof(TaxDocZoom).Substring(3), TaxDocZoom.ToString());
      iniSection.AddValue(nameof(TaxUsrZoom).Substring(3), TaxUsrZoom.ToString());
      iniSection.AddValue(nameof(TaxPdfZoom).Substring(3), TaxPdfZoom.ToString());
      iniSection.AddValue(nameof(TaxIsInfoToggle).Substring(3), TaxIsInfoToggle.ToNumString());
      iniSection.AddValue(nameof(TaxIsEstCostTwoLines).Substring(3), TaxIsEstCostTwoLines.ToNumString());
      iniSection.AddValue(nameof(TaxIsIctShowWideDescr).Substring(3), TaxIsIctShowWideDescr.ToNumString());

      return iniData;
    }
    /// <summary>
    /// Resets only colour, size, the three tax filter values and the zooms. Start-up, login and
    /// language settings, the column strings, the current rows and the form toggles keep their
    /// current values on a re-read unless the file supplies them.
    /// </summary>
    protected override void DefaultFieldValues()
    {
      AppColor = cDefAppColor;
      AppWidth = cDefWidth;
      AppHeight = cDefHeight;

      TaxFilterFormState = ETaxFormState.None;
      TaxFilterFormType = EFlgTaxFormType.All;
      TaxFilterTaxPeriod = Model.Globals.Tax.CurPeriod;
      TaxFrmZoom = 100;
      TaxDocZoom = 100;
      TaxUsrZoom = 100;
      TaxPdfZoom = 100;
    }
  }
}
