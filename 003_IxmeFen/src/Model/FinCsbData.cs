/*
 * Stores a record with a unique sorted key, a culture text name with its per-culture view vrtNAME,
 * a flag and an array of FinCsbItem slices. The static constructor registers a uniqueness check on
 * fldKEY once for the type, and the key setter calls SetObjPropError after each change. lngNAME
 * and vrtNAME keep each other in step through RecCULTURE, each setter writing the other's field
 * directly.
 */
using System;
using IxmeFen.Objects;
using IxmeFen.Defines;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model;

[RawStore(ERawStore.FIN, EObjEnum.FinCsbData)]
[ObjLocalize]
public class FinCsbData : ObjData<FinCsbData> {
  #region Enums
  public enum ERelation {
    None
  }
  public enum EField {
    LastDefault = 31,
    fldKEY,
    lngNAME,
    fldSPLITT,
    fldSLICES,
    vrtNAME,
  }
  #endregion

  #pragma warning disable CA1805
  [ObjIndex(EIndexType.SortUnique)]
  [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
  string m_fldKEY = string.Empty;

  [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
  string m_lngNAME = string.Empty;

  [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
  string m_vrtNAME = string.Empty;

  [ObjMember(EField.fldSPLITT, EBtonSegment.Value, EBtonValue.Boolean)]
  bool m_fldSPLITT;

  /// <summary>
  /// Has no initializer, unlike the string fields; changing elements inside the array bypasses the
  /// fldSLICES setter, which only sees whole-array assignments.
  /// </summary>
  [ObjMember(EField.fldSLICES, EBtonSegment.Value, EBtonValue.Container,
             ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
  FinCsbItem[] m_fldSLICES;

  #region Constructors
  /// <summary>
  /// Runs once for the type before its first use, so the fldKEY validator is added a single time
  /// rather than per instance.
  /// </summary>
  static FinCsbData() {
    SetValidators();
  }

  public FinCsbData() : base() { }

  public FinCsbData(Byte[] rawBytes) {
    ReadBtonTag(rawBytes);
  }
  #endregion Constructors

  #region Validation
  static void SetValidators() {
    AddValidator(EObjEnum.FinCsbData, EField.fldKEY, true,
                 ObjValidate.CheckUniqueIndex, "err_NonUniqueKey");
  }
  #endregion Validation

  #region Properties
  [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
  public string fldKEY {
    get => m_fldKEY;
    // SetObjPropError comes after SetObjPropValue, so it acts on the key already stored.
    set {
      SetObjPropValue(EField.fldKEY, ref m_fldKEY, value);
      SetObjPropError(EField.fldKEY);
    }
  }

  [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
  public string lngNAME {
    get => m_lngNAME;
    set {
      SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
      // Writes the field, not the vrtNAME property, so vrtNAME's setter does not run and write
      // lngNAME back.
      m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
    }
  }

  [ObjProperty(EField.vrtNAME, EObjFldDisplay.Default)]
  public string vrtNAME {
    get => m_vrtNAME;
    set {
      SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
      // m_vrtNAME must be set first because SetTextCulture merges it into the current lngNAME text
      // for RecCULTURE; storing the result through the field keeps the lngNAME setter from
      // deriving m_vrtNAME again.
      var
      textXml = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
      SetObjPropValue(EField.lngNAME, ref m_lngNAME, textXml);
    }
  }

  [ObjProperty(EField.fldSPLITT, EObjFldDisplay.Default)]
  public bool fldSPLITT {
    get => m_fldSPLITT;
    set => SetObjPropValue(EField.fldSPLITT, ref m_fldSPLITT, value);
  }

  [ObjProperty(EField.fldSLICES, EObjFldDisplay.Default)]
  public FinCsbItem[] fldSLICES {
    get => m_fldSLICES;
    set => SetObjPropValue(EField.fldSLICES, ref m_fldSLICES, value);
  }
  #endregion Properties
}
