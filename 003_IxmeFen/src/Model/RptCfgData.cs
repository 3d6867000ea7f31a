/*
 * Defines a report settings record. It holds a key, two int keys, five on/off flags and a byte
 * array of print settings. Each setter goes through SetObjPropValue, and every member is in the
 * Value segment. Unlike FinVatData and PrjFltData, its static constructor registers no validator.
 */
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

#nullable disable
namespace IxmeFen.Model
{
  [RawStore(IxmeFen.Defines.ERawStore.MEM, IxmeFen.Defines.EObjEnum.RptCfgData)]
  public class RptCfgData : ObjData<RptCfgData>
  {
    /// <summary>
    /// No ObjIndex here, and this class adds no uniqueness check for the key; InputLength is 16,
    /// but the display is Default rather than Left16.
    /// </summary>
    [ObjMember(RptCfgData.EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldKEY = string.Empty;
    /// <summary>
    /// Plain ints with no ObjForeign attribute, so no relation is declared for them; both start at
    /// 0.
    /// </summary>
    [ObjMember(RptCfgData.EField.keySysRptData, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keySysRptData;
    [ObjMember(RptCfgData.EField.keySysUsrData, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keySysUsrData;
    /// <summary>
    /// The five flags start false until set or read from bytes.
    /// </summary>
    [ObjMember(RptCfgData.EField.fldRptIsLandscape, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldRptIsLandscape;
    [ObjMember(RptCfgData.EField.fldUsePrinter, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldUsePrinter;
    [ObjMember(RptCfgData.EField.fldUseFilter, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldUseFilter;
    [ObjMember(RptCfgData.EField.fldDirectPrint, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldDirectPrint;
    [ObjMember(RptCfgData.EField.fldAutoSave, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldAutoSave;
    /// <summary>
    /// Starts null and is passed through as raw bytes; this class does not read its contents.
    /// </summary>
    [ObjMember(RptCfgData.EField.fldPrintSettings, EBtonSegment.Value, EBtonValue.Bytes)]
    private byte[] m_fldPrintSettings;

    public enum EField
    {
      LastDefault = 31, // 0x0000001F
      fldKEY = 32, // 0x00000020
      keySysRptData = 33, // 0x00000021
      keySysUsrData = 34, // 0x00000022
      fldRptIsLandscape = 35, // 0x00000023
      fldUsePrinter = 36, // 0x00000024
      fldUseFilter = 37, // 0x00000025
      fldDirectPrint = 38, // 0x00000026
      fldAutoSave = 39, // 0x00000027
      fldPrintSettings = 40, // 0x00000028
    }

    public enum ERelation
    {
      None,
    }

    /// <summary>
    /// Empty, so nothing is registered for this type at load.
    /// </summary>
    static RptCfgData()
    {
    }

    public RptCfgData()
    {
    }

    /// <summary>
    /// Field initializers run first, so m_fldKEY stays string.Empty if ReadBtonTag does not set it.
    /// </summary>
    public RptCfgData(byte[] rawBytes) => ReadBtonTag(rawBytes);

    [ObjProperty(RptCfgData.EField.fldKEY, EObjFldDisplay.Default, InputLength = 16)]
    public string fldKEY
    {
      get => m_fldKEY;
      set => SetObjPropValue(RptCfgData.EField.fldKEY, ref m_fldKEY, value);
    }

    [ObjProperty(RptCfgData.EField.keySysRptData, EObjFldDisplay.Default)]
    public int keySysRptData
    {
      get => m_keySysRptData;
      set => SetObjPropValue(RptCfgData.EField.keySysRptData, ref m_keySysRptData, value);
    }

    [ObjProperty(RptCfgData.EField.keySysUsrData, EObjFldDisplay.Default)]
    public int keySysUsrData
    {
      get => m_keySysUsrData;
      set => SetObjPropValue(RptCfgData.EField.keySysUsrData, ref m_keySysUsrData, value);
    }

    [ObjProperty(RptCfgData.EField.fldRptIsLandscape, EObjFldDisplay.Default)]
    public bool fldRptIsLandscape
    {
      get => m_fldRptIsLandscape;
      set => SetObjPropValue(RptCfgData.EField.fldRptIsLandscape, ref m_fldRptIsLandscape, value);
    }

    [ObjProperty(RptCfgData.EField.fldUsePrinter, EObjFldDisplay.Default)]
    public bool fldUsePrinter
    {
      get => m_fldUsePrinter;
      set => SetObjPropValue(RptCfgData.EField.fldUsePrinter, ref m_fldUsePrinter, value);
    }

    [ObjProperty(RptCfgData.EField.fldUseFilter, EObjFldDisplay.Default)]
    public bool fldUseFilter
    {
      get => m_fldUseFilter;
      set => SetObjPropValue(RptCfgData.EField.fldUseFilter, ref m_fldUseFilter, value);
    }

    [ObjProperty(RptCfgData.EField.fldDirectPrint, EObjFldDisplay.Default)]
    public bool fldDirectPrint
    {
      get => m_fldDirectPrint;
      set => SetObjPropValue(RptCfgData.EField.fldDirectPrint, ref m_fldDirectPrint, value);
    }

    [ObjProperty(RptCfgData.EField.fldAutoSave, EObjFldDisplay.Default)]
    public bool fldAutoSave
    {
      get => m_fldAutoSave;
      set => SetObjPropValue(RptCfgData.EField.fldAutoSave, ref m_fldAutoSave, value);
    }

    [ObjProperty(RptCfgData.EField.fldPrintSettings, EObjFldDisplay.Default)]
    public byte[] fldPrintSettings
    {
      get => m_fldPrintSettings;
      set => SetObjPropValue(RptCfgData.EField.fldPrintSettings, ref m_fldPrintSettings, value);
    }
  }
}
