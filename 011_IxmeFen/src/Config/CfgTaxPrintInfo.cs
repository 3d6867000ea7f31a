using System.Globalization;
using System.Printing;
using IxmeFen.Defines;
using IxmeFen.IniData;

namespace IxmeFen.Config
{
  /// <summary>
  /// The print settings of one output of the tax forms (CfgTaxCustom.PrintInfo, one per ETaxPrintInfo): the printer,
  /// per paper size (A4, A3) its tray, duplex mode and colour, the A4 scale, whether A3 booklets are printed (IgnoreA3)
  /// and their back sheet turned, the watermark, and per tax year the offsets of the four booklet pages (mm).
  /// Kept in the section "Print{n}" of IxmeFenUsr.TaxCustom.ini.
  /// </summary>
  public class CfgTaxPrintInfo : Mvvm.PropNotify
  {
    public CfgTaxPrintInfo(ETaxPrintInfo printInfo)
    {
      PrintInfo = printInfo;
    }

    public ETaxPrintInfo PrintInfo { get; }

    string m_printer, m_trayA4, m_trayA3, m_watermarkText;
    int m_duplexA4, m_duplexA3;
    bool m_colorA4, m_colorA3, m_ignoreA3, m_isFlipA3Back, m_isWatermark;
    double m_scaleA4 = 100, m_watermarkSize = 96, m_watermarkAngle = -45, m_watermarkPosX = 150, m_watermarkPosY = 800;

    public string Printer { get => m_printer; set => SetPropChanged(ref m_printer, value); }
    public string TrayA4 { get => m_trayA4; set => SetPropChanged(ref m_trayA4, value); }
    public string TrayA3 { get => m_trayA3; set => SetPropChanged(ref m_trayA3, value); }
    public Duplexing DuplexA4 { get => (Duplexing)m_duplexA4; set => SetPropChanged(ref m_duplexA4, (int)value); }
    public Duplexing DuplexA3 { get => (Duplexing)m_duplexA3; set => SetPropChanged(ref m_duplexA3, (int)value); }
    public bool ColorA4 { get => m_colorA4; set => SetPropChanged(ref m_colorA4, value); }
    public bool ColorA3 { get => m_colorA3; set => SetPropChanged(ref m_colorA3, value); }
    /// <summary>Percent of the form's size on A4 paper.</summary>
    public double ScaleA4 { get => m_scaleA4; set => SetPropChanged(ref m_scaleA4, value); }
    public bool IgnoreA3 { get => m_ignoreA3; set => SetPropChanged(ref m_ignoreA3, value); }
    public bool IsFlipA3Back { get => m_isFlipA3Back; set => SetPropChanged(ref m_isFlipA3Back, value); }

    /// <summary>The watermark across the form pages: text, font size (px), angle (degrees) and position (px from the
    /// top left corner; negative values count from the right or bottom edge).</summary>
    public bool IsWatermark { get => m_isWatermark; set => SetPropChanged(ref m_isWatermark, value); }
    public string WatermarkText { get => m_watermarkText; set => SetPropChanged(ref m_watermarkText, value); }
    public double WatermarkSize { get => m_watermarkSize; set => SetPropChanged(ref m_watermarkSize, value); }
    public double WatermarkAngle { get => m_watermarkAngle; set => SetPropChanged(ref m_watermarkAngle, value); }
    public double WatermarkPosX { get => m_watermarkPosX; set => SetPropChanged(ref m_watermarkPosX, value); }
    public double WatermarkPosY { get => m_watermarkPosY; set => SetPropChanged(ref m_watermarkPosY, value); }

    /// <summary>The booklet offsets of the tax years, newest first (see UpdateMargins).</summary>
    public System.Collections.ObjectModel.ObservableCollection<CfgTaxPrintMargin> Margins { get; } = new();

    readonly Dictionary<ETaxFormYear, CfgTaxPrintMargin> m_margins = new();

    public CfgTaxPrintMargin GetPrintMargins(ETaxFormYear taxFormYear) => m_margins.GetValueOrDefault(taxFormYear);

    /// <summary>Every tax year up to the newest has its offsets (zero where none are kept), listed for editing.</summary>
    public void UpdateMargins()
    {
      for (ETaxFormYear year = eTaxFormYear.MaxYear; year >= ETaxFormYear.Tax2001; year--)
        if (!m_margins.ContainsKey(year))
          m_margins[year] = new CfgTaxPrintMargin(year);
      Margins.Clear();
      foreach (var margin in m_margins.Values.OrderByDescending(m => m.TaxFormYear))
        Margins.Add(margin);
    }

    /// <summary>
    /// Fills what is not set yet from the printer's abilities, and takes back what the printer can't do (a null
    /// ability is unknown and changes nothing): duplex (long edge) and colour where it has them, single sided,
    /// greyscale and no A3 booklets where it lacks them.
    /// </summary>
    public void CheckDefaults(bool? hasDuplex, bool? hasA3Tray, bool? hasColor)
    {
      if (hasDuplex == false)
        DuplexA4 = DuplexA3 = Duplexing.OneSided;
      else if (hasDuplex == true)
      {
        if (m_duplexA4 == (int)Duplexing.Unknown) DuplexA4 = Duplexing.TwoSidedLongEdge;
        if (m_duplexA3 == (int)Duplexing.Unknown) DuplexA3 = Duplexing.TwoSidedLongEdge;
      }
      if (hasA3Tray == false)
        IgnoreA3 = true;
      if (hasColor == false)
        ColorA4 = ColorA3 = false;
      if (ScaleA4 <= 0)
        ScaleA4 = 100;
    }

    /// <summary>The watermark a copy carries: "Kopie" across the page.</summary>
    public void ApplyWatermarkCopy()
    {
      IsWatermark = true;
      WatermarkText = "Kopie";
      WatermarkSize = 96;
      WatermarkAngle = -45;
      WatermarkPosX = 150;
      WatermarkPosY = 800;
    }

    /// <summary>
    /// The values as the ini keeps them (duplex modes as numbers), read and written over the fields, so the settings
    /// also load where System.Printing is missing (a test host without WPF).
    /// </summary>
    static readonly (string Name, Func<CfgTaxPrintInfo, object> Get, Action<CfgTaxPrintInfo, string> Set)[] cVALUES =
    {
      (nameof(Printer), c => c.m_printer, (c, v) => c.Printer = v),
      (nameof(TrayA4), c => c.m_trayA4, (c, v) => c.TrayA4 = v),
      (nameof(TrayA3), c => c.m_trayA3, (c, v) => c.TrayA3 = v),
      (nameof(DuplexA4), c => c.m_duplexA4, (c, v) => c.SetPropChanged(ref c.m_duplexA4, v.ToInteger(), null, nameof(DuplexA4))),
      (nameof(DuplexA3), c => c.m_duplexA3, (c, v) => c.SetPropChanged(ref c.m_duplexA3, v.ToInteger(), null, nameof(DuplexA3))),
      (nameof(ColorA4), c => c.m_colorA4.ToNumString(), (c, v) => c.ColorA4 = v.ToBool()),
      (nameof(ColorA3), c => c.m_colorA3.ToNumString(), (c, v) => c.ColorA3 = v.ToBool()),
      (nameof(ScaleA4), c => c.m_scaleA4, (c, v) => c.ScaleA4 = v.ToDouble()),
      (nameof(IgnoreA3), c => c.m_ignoreA3.ToNumString(), (c, v) => c.IgnoreA3 = v.ToBool()),
      (nameof(IsFlipA3Back), c => c.m_isFlipA3Back.ToNumString(), (c, v) => c.IsFlipA3Back = v.ToBool()),
      (nameof(IsWatermark), c => c.m_isWatermark.ToNumString(), (c, v) => c.IsWatermark = v.ToBool()),
      (nameof(WatermarkText), c => c.m_watermarkText, (c, v) => c.WatermarkText = v),
      (nameof(WatermarkSize), c => c.m_watermarkSize, (c, v) => c.WatermarkSize = v.ToDouble()),
      (nameof(WatermarkAngle), c => c.m_watermarkAngle, (c, v) => c.WatermarkAngle = v.ToDouble()),
      (nameof(WatermarkPosX), c => c.m_watermarkPosX, (c, v) => c.WatermarkPosX = v.ToDouble()),
      (nameof(WatermarkPosY), c => c.m_watermarkPosY, (c, v) => c.WatermarkPosY = v.ToDouble()),
    };
    const string cMARGIN = "Margin";

    internal void ReadValues(IDxIniSection iniSection)
    {
      foreach (var value in cVALUES)
        if (iniSection.GetValue(value.Name) is string text)
          value.Set(this, text);
      foreach (var entry in iniSection.IniEntries.Values.Where(e => e.Name.StartsWith(cMARGIN)))
      {
        var year = entry.Name.Substring(cMARGIN.Length).ToInteger().ToEnum<ETaxFormYear>();
        m_margins[year] = new CfgTaxPrintMargin(year, entry);
      }
    }

    internal void WriteValues(IDxIniSection iniSection)
    {
      foreach (var value in cVALUES)
        iniSection.AddValue(value.Name, Convert.ToString(value.Get(this), CultureInfo.InvariantCulture));
      // Only the years whose offsets are set are kept.
      string zeroMargins = new CfgTaxPrintMargin(ETaxFormYear.None).GetRawString();
      foreach (var margin in m_margins.Values.Where(m => m.GetRawString() != zeroMargins))
        iniSection.AddValue($"{cMARGIN}{(int)margin.TaxFormYear}", margin.GetRawString());
    }
  }
}
