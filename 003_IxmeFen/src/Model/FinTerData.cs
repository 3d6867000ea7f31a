/*
 * Stores a record with a unique sorted key, a culture text name kept in step with its per-culture
 * view vrtNAME, three pairs of day counts and rates, and five reminder values. The static
 * constructor registers a uniqueness check on fldKEY once for the type, and the key setter calls
 * SetObjPropError after each change. Setting lngNAME derives vrtNAME for RecCULTURE, and setting
 * vrtNAME writes the text back into lngNAME, each through the other's field so neither setter
 * calls the other. Apart from these, the setters only pass values to SetObjPropValue.
 */
using System;
using IxmeFen.Objects;
using IxmeFen.Defines;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model;

/// <summary>
/// Stored in ERawStore.FIN like FinCsbData, but carries no ObjLocalize attribute.
/// </summary>
[RawStore(ERawStore.FIN, EObjEnum.FinTerData)]
public class FinTerData : ObjData<FinTerData> {
  #region Enums
  public enum ERelation {
    None
  }
  /// <summary>
  /// Numbers run from fldKEY 32 through fldREMIND5 45, with vrtNAME at 34 between lngNAME and
  /// fldDAYS1.
  /// </summary>
  public enum EField {
    LastDefault = 31,
    fldKEY,
    lngNAME,
    vrtNAME,
    fldDAYS1,
    fldRATE1,
    fldDAYS2,
    fldRATE2,
    fldDAYS3,
    fldRATE3,
    fldREMIND1,
    fldREMIND2,
    fldREMIND3,
    fldREMIND4,
    fldREMIND5,
  }
  #endregion

  #pragma warning disable CA1805
  /// <summary>
  /// Both this SortUnique index and the validator added in SetValidators concern fldKEY; the
  /// validator reports "err_NonUniqueKey".
  /// </summary>
  [ObjIndex(EIndexType.SortUnique)]
  [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
  string m_fldKEY = string.Empty;

  [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
  string m_lngNAME = string.Empty;

  [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
  string m_vrtNAME = string.Empty;

  /// <summary>
  /// Each day count is a short stored as Int16, so it holds only values from -32768 to 32767.
  /// </summary>
  [ObjMember(EField.fldDAYS1, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldDAYS1;

  /// <summary>
  /// Rates are decimals stored as Money01, unlike FinCsbItem's fldRATE, which uses Money1K.
  /// </summary>
  [ObjMember(EField.fldRATE1, EBtonSegment.Value, EBtonValue.Money01)]
  decimal m_fldRATE1;

  [ObjMember(EField.fldDAYS2, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldDAYS2;

  [ObjMember(EField.fldRATE2, EBtonSegment.Value, EBtonValue.Money01)]
  decimal m_fldRATE2;

  [ObjMember(EField.fldDAYS3, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldDAYS3;

  [ObjMember(EField.fldRATE3, EBtonSegment.Value, EBtonValue.Money01)]
  decimal m_fldRATE3;

  /// <summary>
  /// The five reminder values use the same Int16 storage as the day counts.
  /// </summary>
  [ObjMember(EField.fldREMIND1, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldREMIND1;

  [ObjMember(EField.fldREMIND2, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldREMIND2;

  [ObjMember(EField.fldREMIND3, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldREMIND3;

  [ObjMember(EField.fldREMIND4, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldREMIND4;

  [ObjMember(EField.fldREMIND5, EBtonSegment.Value, EBtonValue.Int16)]
  short m_fldREMIND5;

  #region Constructors
  /// <summary>
  /// Runs once for the type before its first use, so the fldKEY validator is not added again for
  /// each instance.
  /// </summary>
  static FinTerData() {
    SetValidators();
  }

  public FinTerData() : base() { }

  public FinTerData(Byte[] rawBytes) {
    ReadBtonTag(rawBytes);
  }
  #endregion Constructors

  #region Validation
  static void SetValidators() {
    AddValidator(EObjEnum.FinTerData, EField.fldKEY, true,
                 ObjValidate.CheckUniqueIndex, "err_NonUniqueKey");
  }
  #endregion Validation

  #region Properties
  [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
  public string fldKEY {
    get => m_fldKEY;
    set {
      // SetObjPropError follows SetObjPropValue, so it works with the key already stored.
      SetObjPropValue(EField.fldKEY, ref m_fldKEY, value);
      SetObjPropError(EField.fldKEY);
    }
  }

  [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
  public string lngNAME {
    get => m_lngNAME;
    set {
      SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
      // Assigning the field rather than the vrtNAME property keeps vrtNAME's setter from running
      // and writing lngNAME back.
      m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
    }
  }

  /// <summary>
  /// Shown as Left16 here, whereas FinCsbData shows its vrtNAME with Default.
  /// </summary>
  [ObjProperty(EField.vrtNAME, EObjFldDisplay.Left16)]
  public string vrtNAME {
    get => m_vrtNAME;
    set {
      // The new m_vrtNAME has to be stored before SetTextCulture merges it into lngNAME for
      // RecCULTURE; saving that result through the lngNAME field, not the property, stops the
      // lngNAME setter from deriving m_vrtNAME again.
      SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
      var
      textXml = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
      SetObjPropValue(EField.lngNAME, ref m_lngNAME, textXml);
    }
  }

  /// <summary>
  /// Like the other DAYS, RATE and REMIND properties, this setter passes the value straight to
  /// SetObjPropValue with no range check of its own.
  /// </summary>
  [ObjProperty(EField.fldDAYS1, EObjFldDisplay.Default)]
  public short fldDAYS1 { 
    get => m_fldDAYS1; 
    set => SetObjPropValue(EField.fldDAYS1, ref m_fldDAYS1, value);
  }

  [ObjProperty(EField.fldRATE1, EObjFldDisplay.Default)]
  public decimal fldRATE1 { 
    get => m_fldRATE1; 
    set => SetObjPropValue(EField.fldRATE1, ref m_fldRATE1, value);
  }

  [ObjProperty(EField.fldDAYS2, EObjFldDisplay.Default)]
  public short fldDAYS2 { 
    get => m_fldDAYS2; 
    set => SetObjPropValue(EField.fldDAYS2, ref m_fldDAYS2, value);
  }

  [ObjProperty(EField.fldRATE2, EObjFldDisplay.Default)]
  public decimal fldRATE2 { 
    get => m_fldRATE2; 
    set => SetObjPropValue(EField.fldRATE2, ref m_fldRATE2, value);
  }

  [ObjProperty(EField.fldDAYS3, EObjFldDisplay.Default)]
  public short fldDAYS3 { 
    get => m_fldDAYS3; 
    set => SetObjPropValue(EField.fldDAYS3, ref m_fldDAYS3, value);
  }

  [ObjProperty(EField.fldRATE3, EObjFldDisplay.Default)]
  public decimal fldRATE3 { 
    get => m_fldRATE3; 
    set => SetObjPropValue(EField.fldRATE3, ref m_fldRATE3, value);
  }

  [ObjProperty(EField.fldREMIND1, EObjFldDisplay.Default)]
  public short fldREMIND1 { 
    get => m_fldREMIND1; 
    set => SetObjPropValue(EField.fldREMIND1, ref m_fldREMIND1, value);
  }

  [ObjProperty(EField.fldREMIND2, EObjFldDisplay.Default)]
  public short fldREMIND2 { 
    get => m_fldREMIND2; 
    set => SetObjPropValue(EField.fldREMIND2, ref m_fldREMIND2, value);
  }

  [ObjProperty(EField.fldREMIND3, EObjFldDisplay.Default)]
  public short fldREMIND3 { 
    get => m_fldREMIND3; 
    set => SetObjPropValue(EField.fldREMIND3, ref m_fldREMIND3, value);
  }

  [ObjProperty(EField.fldREMIND4, EObjFldDisplay.Default)]
  public short fldREMIND4 { 
    get => m_fldREMIND4; 
    set => SetObjPropValue(EField.fldREMIND4, ref m_fldREMIND4, value);
  }

  [ObjProperty(EField.fldREMIND5, EObjFldDisplay.Default)]
  public short fldREMIND5 { 
    get => m_fldREMIND5; 
    set => SetObjPropValue(EField.fldREMIND5, ref m_fldREMIND5, value);
  }
  #endregion
}
