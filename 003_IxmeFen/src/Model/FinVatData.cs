/*
 * Defines a record with a unique key, a name held for several cultures, and two parallel sets of
 * tax settings. Each set has a type, a rate code, a sum text, a linked FinAccData key and an
 * export key. Stored values go through SetObjPropValue. The vrt members are derived views: the
 * name for the record's culture, the rate as percent text computed from the current year, and the
 * linked account's key and name, tied by ObjResult to the FinAccData1 and FinAccData2 relations.
 * The static constructor registers the key's uniqueness check once for the type, and GetVatRate
 * maps a rate code and a year to a decimal fraction.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

#nullable disable
namespace IxmeFen.Model
{
  [RawStore(ERawStore.FIN, EObjEnum.FinVatData)]
  [ObjLocalize]
  public class FinVatData : ObjData<FinVatData>
  {
    /// <summary>
    /// The key is sorted and unique-indexed and pairs with the CheckUniqueIndex validator
    /// registered in SetValidators; the fldKEY setter refreshes its error state after each change.
    /// </summary>
    [ObjIndex(EIndexType.SortUnique)]
    [ObjMember(FinVatData.EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldKEY = string.Empty;
    /// <summary>
    /// Holds the text for all cultures in one string; m_vrtNAME is the part for RecCULTURE, and
    /// both name setters keep the two in step.
    /// </summary>
    [ObjMember(FinVatData.EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
    private string m_lngNAME = string.Empty;
    /// <summary>
    /// Segment None, like the other vrt members that are not Decor; the lngNAME setter derives its
    /// value from m_lngNAME.
    /// </summary>
    [ObjMember(FinVatData.EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtNAME = string.Empty;

    /// <summary>
    /// Set 1 is type, rate code, sum, account link and export key; the members ending in 2 repeat
    /// the same layout for set 2.
    /// </summary>
    [ObjMember(FinVatData.EField.fldVATTYPE1, EBtonSegment.Value, EBtonValue.Byte)]
    private EFinVatType m_fldVATTYPE1;
    [ObjMember(FinVatData.EField.fldVATRATE1, EBtonSegment.Value, EBtonValue.Byte)]
    private EFinVatRate m_fldVATRATE1;
    /// <summary>
    /// Overwritten on each read of vrtVATRATE1, so it holds only the last text returned.
    /// </summary>
    [ObjMember(FinVatData.EField.vrtVATRATE1, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtVATRATE1;
    [ObjMember(FinVatData.EField.fldVATSUM1, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldVATSUM1 = string.Empty;
    [ObjMember(FinVatData.EField.keyFINACC1, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyFINACC1;
    /// <summary>
    /// Decor members for display, tied by ObjResult on their properties to FinAccData's fldKEY and
    /// vrtNAME through relation FinAccData1.
    /// </summary>
    [ObjMember(FinVatData.EField.vrtFINACC_KEY1, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFINACC_KEY1;
    [ObjMember(FinVatData.EField.vrtFINACC_NAME1, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFINACC_NAME1;
    [ObjMember(FinVatData.EField.fldEXPORTKEY1, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldEXPORTKEY1 = string.Empty;

    [ObjMember(FinVatData.EField.fldVATTYPE2, EBtonSegment.Value, EBtonValue.Byte)]
    private EFinVatType m_fldVATTYPE2;
    [ObjMember(FinVatData.EField.fldVATRATE2, EBtonSegment.Value, EBtonValue.Byte)]
    private EFinVatRate m_fldVATRATE2;
    [ObjMember(FinVatData.EField.vrtVATRATE2, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtVATRATE2;
    [ObjMember(FinVatData.EField.fldVATSUM2, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldVATSUM2 = string.Empty;
    [ObjMember(FinVatData.EField.keyFINACC2, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyFINACC2;
    [ObjMember(FinVatData.EField.vrtFINACC_KEY2, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFINACC_KEY2;
    [ObjMember(FinVatData.EField.vrtFINACC_NAME2, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFINACC_NAME2;
    [ObjMember(FinVatData.EField.fldEXPORTKEY2, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldEXPORTKEY2 = string.Empty;

    /// <summary>
    /// Field ids start at 32, right after LastDefault 31. Stored fields come first and the derived
    /// vrt fields last, which is not the order in which the members are declared.
    /// </summary>
    public enum EField
    {
      LastDefault = 31, // 0x0000001F
      fldKEY = 32, // 0x00000020
      lngNAME = 33, // 0x00000021
      fldVATTYPE1 = 34, // 0x00000022
      fldVATRATE1 = 35, // 0x00000023
      fldVATSUM1 = 36, // 0x00000024
      keyFINACC1 = 37, // 0x00000025
      fldEXPORTKEY1 = 38, // 0x00000026
      fldVATTYPE2 = 39, // 0x00000027
      fldVATRATE2 = 40, // 0x00000028
      fldVATSUM2 = 41, // 0x00000029
      keyFINACC2 = 42, // 0x0000002A
      fldEXPORTKEY2 = 43, // 0x0000002B
      vrtNAME = 44, // 0x0000002C
      vrtVATRATE1 = 45, // 0x0000002D
      vrtFINACC_KEY1 = 46, // 0x0000002E
      vrtFINACC_NAME1 = 47, // 0x0000002F
      vrtVATRATE2 = 48, // 0x00000030
      vrtFINACC_KEY2 = 49, // 0x00000031
      vrtFINACC_NAME2 = 50, // 0x00000032
    }

    /// <summary>
    /// FinAccData1 and FinAccData2 name the links from keyFINACC1 and keyFINACC2 to FinAccData;
    /// None is the zero value.
    /// </summary>
    public enum ERelation
    {
      None,
      FinAccData1,
      FinAccData2,
    }

    /// <summary>
    /// Runs once for the type before first use, so the key validator is added once and not once per
    /// instance.
    /// </summary>
    static FinVatData() => SetValidators();

    public FinVatData()
    {
    }

    public FinVatData(Guid storeId)
      : base(storeId)
    {
    }

    /// <summary>
    /// Field initializers run before ReadBtonTag, so any member it does not set keeps its initial
    /// value, such as string.Empty.
    /// </summary>
    public FinVatData(byte[] rawBytes) => ReadBtonTag(rawBytes);

    private static void SetValidators()
    {
      // Ties CheckUniqueIndex to fldKEY with message key err_NonUniqueKey; PrjFltData registers
      // the same check for its own key.
      AddValidator(EObjEnum.FinVatData, FinVatData.EField.fldKEY, true, new Func<IObjData, object[], bool>(ObjValidate.CheckUniqueIndex), "err_NonUniqueKey");
    }

    [ObjProperty(FinVatData.EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
    public string fldKEY
    {
      get => m_fldKEY;
      set
      {
        SetObjPropValue(FinVatData.EField.fldKEY, ref m_fldKEY, value);
        // Comes after the store, so any error set for fldKEY is based on the new key.
        SetObjPropError(FinVatData.EField.fldKEY);
      }
    }

    [ObjProperty(FinVatData.EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
    public string lngNAME
    {
      get => m_lngNAME;
      set
      {
        SetObjPropValue(FinVatData.EField.lngNAME, ref m_lngNAME, value);
        // Re-derives the text for RecCULTURE, so vrtNAME reflects the new multi-culture value at
        // once.
        m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
      }
    }

    [ObjProperty(FinVatData.EField.vrtNAME, EObjFldDisplay.Default)]
    public string vrtNAME
    {
      get => m_vrtNAME;
      set
      {
        SetObjPropValue(FinVatData.EField.vrtNAME, ref m_vrtNAME, value);
        // Builds the new multi-culture text from the old m_lngNAME, RecCULTURE and the edited
        // m_vrtNAME.
        string text = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
        // Goes through SetObjPropValue and not the lngNAME property, so m_vrtNAME is not derived
        // again from the merged text.
        SetObjPropValue(FinVatData.EField.lngNAME, ref m_lngNAME, text);
      }
    }

    [ObjProperty(FinVatData.EField.fldVATTYPE1, EObjFldDisplay.Default)]
    public EFinVatType fldVATTYPE1
    {
      get => m_fldVATTYPE1;
      set => SetObjPropValue(FinVatData.EField.fldVATTYPE1, ref m_fldVATTYPE1, value);
    }

    /// <summary>
    /// ObjUpdating lists vrtVATRATE1, the percent text computed from this rate code.
    /// </summary>
    [ObjProperty(FinVatData.EField.fldVATRATE1, EObjFldDisplay.Default)]
    [ObjUpdating(new object[] {FinVatData.EField.vrtVATRATE1})]
    public EFinVatRate fldVATRATE1
    {
      get => m_fldVATRATE1;
      set => SetObjPropValue(FinVatData.EField.fldVATRATE1, ref m_fldVATRATE1, value);
    }

    [ObjProperty(FinVatData.EField.vrtVATRATE1, EObjFldDisplay.Default)]
    public string vrtVATRATE1
    {
      // The text is derived on every read from the current year's rate, so it never goes stale.
      // For example CHOrdinary gives 0.081 * 100 = 8.1 from 2024 on, shown as "8.1%".
      get
      {
        int year = Date.CurDateOnly.Year;
        // The 0.0# format keeps one or two decimals. For example, 0.077 * 100 = 7.700 shows as
        // 7.7%, and a code GetVatRate does not list gives 0, so 0.0%.
        m_vrtVATRATE1 = $"{GetVatRate1(year) * 100M:0.0#}%";
        return m_vrtVATRATE1;
      }
      // Assignments are ignored; the getter always recomputes the text.
      set
      {
      }
    }

    [ObjProperty(FinVatData.EField.fldVATSUM1, EObjFldDisplay.Default)]
    public string fldVATSUM1
    {
      get => m_fldVATSUM1;
      set => SetObjPropValue(FinVatData.EField.fldVATSUM1, ref m_fldVATSUM1, value);
    }

    /// <summary>
    /// ObjForeign links this int key to FinAccData through relation FinAccData1, the relation the
    /// vrtFINACC_KEY1 and vrtFINACC_NAME1 properties name.
    /// </summary>
    [ObjProperty(FinVatData.EField.keyFINACC1, EObjFldDisplay.Default)]
    [ObjForeign(FinVatData.ERelation.FinAccData1, typeof(FinAccData))]
    public int keyFINACC1
    {
      get => m_keyFINACC1;
      set => SetObjPropValue(FinVatData.EField.keyFINACC1, ref m_keyFINACC1, value);
    }

    [ObjProperty(FinVatData.EField.vrtFINACC_KEY1, EObjFldDisplay.Default)]
    [ObjResult(FinVatData.ERelation.FinAccData1, FinAccData.EField.fldKEY)]
    public string vrtFINACC_KEY1
    {
      // Reads through GetObjPropValue, unlike the stored fields, whose getters return their member
      // directly.
      get => GetObjPropValue(FinVatData.EField.vrtFINACC_KEY1, ref m_vrtFINACC_KEY1);
      set => SetObjPropValue(FinVatData.EField.vrtFINACC_KEY1, ref m_vrtFINACC_KEY1, value);
    }

    [ObjProperty(FinVatData.EField.vrtFINACC_NAME1, EObjFldDisplay.Default)]
    [ObjResult(FinVatData.ERelation.FinAccData1, FinAccData.EField.vrtNAME)]
    public string vrtFINACC_NAME1
    {
      get => GetObjPropValue(FinVatData.EField.vrtFINACC_NAME1, ref m_vrtFINACC_NAME1);
      set => SetObjPropValue(FinVatData.EField.vrtFINACC_NAME1, ref m_vrtFINACC_NAME1, value);
    }

    /// <summary>
    /// Left8 display with an input length of 8, against Left16 and 16 for fldKEY.
    /// </summary>
    [ObjProperty(FinVatData.EField.fldEXPORTKEY1, EObjFldDisplay.Left8, InputLength = 8)]
    public string fldEXPORTKEY1
    {
      get => m_fldEXPORTKEY1;
      set => SetObjPropValue(FinVatData.EField.fldEXPORTKEY1, ref m_fldEXPORTKEY1, value);
    }

    [ObjProperty(FinVatData.EField.fldVATTYPE2, EObjFldDisplay.Default)]
    public EFinVatType fldVATTYPE2
    {
      get => m_fldVATTYPE2;
      set => SetObjPropValue(FinVatData.EField.fldVATTYPE2, ref m_fldVATTYPE2, value);
    }

    [ObjProperty(FinVatData.EField.fldVATRATE2, EObjFldDisplay.Default)]
    [ObjUpdating(new object[] {FinVatData.EField.vrtVATRATE2})]
    public EFinVatRate fldVATRATE2
    {
      get => m_fldVATRATE2;
      set => SetObjPropValue(FinVatData.EField.fldVATRATE2, ref m_fldVATRATE2, value);
    }

    [ObjProperty(FinVatData.EField.vrtVATRATE2, EObjFldDisplay.Default)]
    public string vrtVATRATE2
    {
      // Computed the same way as vrtVATRATE1, but from fldVATRATE2. For example CHReduced gives
      // "2.6%" from 2024 on.
      get
      {
        int year = Date.CurDateOnly.Year;
        m_vrtVATRATE2 = $"{GetVatRate2(year) * 100M:0.0#}%";
        return m_vrtVATRATE2;
      }
      set
      {
      }
    }

    [ObjProperty(FinVatData.EField.fldVATSUM2, EObjFldDisplay.Default)]
    public string fldVATSUM2
    {
      get => m_fldVATSUM2;
      set => SetObjPropValue(FinVatData.EField.fldVATSUM2, ref m_fldVATSUM2, value);
    }

    /// <summary>
    /// Same link as keyFINACC1 but through FinAccData2, so the two sets can point to different
    /// accounts.
    /// </summary>
    [ObjProperty(FinVatData.EField.keyFINACC2, EObjFldDisplay.Default)]
    [ObjForeign(FinVatData.ERelation.FinAccData2, typeof(FinAccData))]
    public int keyFINACC2
    {
      get => m_keyFINACC2;
      set => SetObjPropValue(FinVatData.EField.keyFINACC2, ref m_keyFINACC2, value);
    }

    [ObjProperty(FinVatData.EField.vrtFINACC_KEY2, EObjFldDisplay.Default)]
    [ObjResult(FinVatData.ERelation.FinAccData2, FinAccData.EField.fldKEY)]
    public string vrtFINACC_KEY2
    {
      get => GetObjPropValue(FinVatData.EField.vrtFINACC_KEY2, ref m_vrtFINACC_KEY2);
      set => SetObjPropValue(FinVatData.EField.vrtFINACC_KEY2, ref m_vrtFINACC_KEY2, value);
    }

    [ObjProperty(FinVatData.EField.vrtFINACC_NAME2, EObjFldDisplay.Default)]
    [ObjResult(FinVatData.ERelation.FinAccData2, FinAccData.EField.vrtNAME)]
    public string vrtFINACC_NAME2
    {
      get => GetObjPropValue(FinVatData.EField.vrtFINACC_NAME2, ref m_vrtFINACC_NAME2);
      set => SetObjPropValue(FinVatData.EField.vrtFINACC_NAME2, ref m_vrtFINACC_NAME2, value);
    }

    [ObjProperty(FinVatData.EField.fldEXPORTKEY2, EObjFldDisplay.Left8, InputLength = 8)]
    public string fldEXPORTKEY2
    {
      get => m_fldEXPORTKEY2;
      set => SetObjPropValue(FinVatData.EField.fldEXPORTKEY2, ref m_fldEXPORTKEY2, value);
    }

    /// <summary>
    /// The caller chooses the year; the vrtVATRATE1 getter passes the year of Date.CurDateOnly.
    /// </summary>
    public decimal GetVatRate1(int curYear) => GetVatRate(fldVATRATE1, curYear);

    public decimal GetVatRate2(int curYear) => GetVatRate(fldVATRATE2, curYear);

    /// <summary>
    /// From curYear 2024 on the rates in force since then, before it the earlier ones. Any rate
    /// code not listed here gives zero.
    /// </summary>
    public decimal GetVatRate(EFinVatRate vatRate, int curYear)
    {
      switch (vatRate)
      {
        // Boundary example: curYear 2023 gives 0.077 and curYear 2024 gives 0.081.
        case EFinVatRate.CHOrdinary: return curYear >= 2024 ? 0.081M : 0.077M;
        case EFinVatRate.CHReduced: return curYear >= 2024 ? 0.026M : 0.025M;
        case EFinVatRate.CHTourism: return curYear >= 2024 ? 0.038M : 0.037M;
      }
      return decimal.Zero;
    }

  }
}
