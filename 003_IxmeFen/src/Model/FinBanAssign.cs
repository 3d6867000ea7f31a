/*
 * Holds one record that pairs a key and a currency with fldIBAN and fldBIC strings, an integer
 * link to a FinAccData record, and the fldISESR group of values. Each private field is bound to an
 * EField number by ObjMember and exposed by a property whose setter goes through SetObjPropValue.
 * vrtFINACC_KEY and vrtFINACC_NAME are read through GetObjPropValue and named by ObjResult as
 * results of the FinAccData relation. vrtDISPLAYNAME is rebuilt on each read from the key, fldIBAN
 * and currency. An instance starts empty or is filled from raw bytes by ReadBtonTag.
 */
using System;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model;

[RawStore(ERawStore.None, EObjEnum.FinBanAssign, false)]
public class FinBanAssign : ObjData<FinBanAssign> {
  #region Enums
  public enum ERelation {
    None,
    FinAccData
  }

  /// <summary>
  /// Numbering continues after LastDefault = 31, so fldKEY is 32 and vrtDISPLAYNAME is 44; the
  /// fields below name their EField in ObjMember, so their declaration order need not match this
  /// one.
  /// </summary>
  public enum EField {
    LastDefault = 31,
    fldKEY,
    fldFCISO,
    fldIBAN,
    fldBIC,
    keyFINACC,
    fldISESR,
    fldESRKEY,
    fldESRNO1,
    fldESRNO2,
    fldESRTXT,
    vrtFINACC_KEY,
    vrtFINACC_NAME,
    vrtDISPLAYNAME
  }
  #endregion

  #pragma warning disable CA1805
  [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
  string m_fldKEY;

  [ObjMember(EField.fldFCISO, EBtonSegment.Value, EBtonValue.Int16)]
  ECurrency m_fldFCISO;

  [ObjMember(EField.fldIBAN, EBtonSegment.Value, EBtonValue.String)]
  string m_fldIBAN;

  /// <summary>
  /// Starts as string.Empty, while m_fldKEY, m_fldIBAN and the other strings start as null; field
  /// initializers run before any constructor body, so ReadBtonTag can still replace this value.
  /// </summary>
  [ObjMember(EField.fldBIC, EBtonSegment.Value, EBtonValue.String)]
  string m_fldBIC = string.Empty;

  [ObjMember(EField.keyFINACC, EBtonSegment.Value, EBtonValue.Int32)]
  int m_keyFINACC;

  /// <summary>
  /// Unlike the stored fields, the three vrt members are declared with EBtonSegment.None and
  /// EBtonValue.None.
  /// </summary>
  [ObjMember(EField.vrtFINACC_KEY, EBtonSegment.None, EBtonValue.None)]
  string m_vrtFINACC_KEY;

  [ObjMember(EField.vrtFINACC_NAME, EBtonSegment.None, EBtonValue.None)]
  string m_vrtFINACC_NAME;

  [ObjMember(EField.fldISESR, EBtonSegment.Value, EBtonValue.Boolean)]
  bool m_fldISESR;

  [ObjMember(EField.fldESRKEY, EBtonSegment.Value, EBtonValue.String)]
  string m_fldESRKEY;

  [ObjMember(EField.fldESRNO1, EBtonSegment.Value, EBtonValue.Byte)]
  byte m_fldESRNO1;

  [ObjMember(EField.fldESRNO2, EBtonSegment.Value, EBtonValue.Byte)]
  byte m_fldESRNO2;

  [ObjMember(EField.fldESRTXT, EBtonSegment.Value, EBtonValue.String)]
  string m_fldESRTXT;

  [ObjMember(EField.vrtDISPLAYNAME, EBtonSegment.None, EBtonValue.None)]
  string m_vrtDISPLAYNAME = string.Empty;

  #region Constructors
  public FinBanAssign() : base() { }

  /// <summary>
  /// Field initializers run first, then ReadBtonTag fills the instance from rawBytes; the base
  /// constructor is still invoked implicitly.
  /// </summary>
  public FinBanAssign(Byte[] rawBytes) {
    ReadBtonTag(rawBytes);
  }
  #endregion Constructors

  #region Properties
  [ObjUpdating(EField.vrtDISPLAYNAME)]
  [ObjProperty(EField.fldKEY, EObjFldDisplay.Left8, InputLength = 8)]
  public string fldKEY { 
    get => m_fldKEY; 
    set => SetObjPropValue(EField.fldKEY, ref m_fldKEY, value);
  }

  [ObjUpdating(EField.vrtDISPLAYNAME)]
  [ObjProperty(EField.fldFCISO)]
  public ECurrency fldFCISO { 
    get => m_fldFCISO; 
    set => SetObjPropValue(EField.fldFCISO, ref m_fldFCISO, value);
  }

  [ObjUpdating(EField.vrtDISPLAYNAME)]
  [ObjProperty(EField.fldIBAN)]
  public string fldIBAN { 
    get => m_fldIBAN; 
    set => SetObjPropValue(EField.fldIBAN, ref m_fldIBAN, value);
  }

  [ObjProperty(EField.fldBIC, EObjFldDisplay.Left16, InputLength = 16)]
  public string fldBIC { 
    get => m_fldBIC; 
    set => SetObjPropValue(EField.fldBIC, ref m_fldBIC, value);
  }

  /// <summary>
  /// This int is the foreign key for ERelation.FinAccData (value 1), the same relation that
  /// vrtFINACC_KEY and vrtFINACC_NAME name in ObjResult.
  /// </summary>
  [ObjProperty(EField.keyFINACC)]
  [ObjForeign(ERelation.FinAccData, typeof(FinAccData))]
  public int keyFINACC { 
    get => m_keyFINACC; 
    set => SetObjPropValue(EField.keyFINACC, ref m_keyFINACC, value);
  }

  /// <summary>
  /// Read through GetObjPropValue rather than straight from the field, and named by ObjResult as
  /// FinAccData's fldKEY over the FinAccData relation.
  /// </summary>
  [ObjUpdating(EField.vrtDISPLAYNAME)]
  [ObjProperty(EField.vrtFINACC_KEY)]
  [ObjResult(ERelation.FinAccData, FinAccData.EField.fldKEY)]
  public string vrtFINACC_KEY { 
    get => GetObjPropValue(EField.vrtFINACC_KEY, ref m_vrtFINACC_KEY); 
    set => SetObjPropValue(EField.vrtFINACC_KEY, ref m_vrtFINACC_KEY, value);
  }

  [ObjUpdating(EField.vrtDISPLAYNAME)]
  [ObjProperty(EField.vrtFINACC_NAME)]
  [ObjResult(ERelation.FinAccData, FinAccData.EField.vrtNAME)]
  public string vrtFINACC_NAME { 
    get => GetObjPropValue(EField.vrtFINACC_NAME, ref m_vrtFINACC_NAME); 
    set => SetObjPropValue(EField.vrtFINACC_NAME, ref m_vrtFINACC_NAME, value);
  }

  [ObjProperty(EField.fldISESR)]
  public bool fldISESR { 
    get => m_fldISESR; 
    set => SetObjPropValue(EField.fldISESR, ref m_fldISESR, value);
  }

  [ObjProperty(EField.fldESRKEY, EObjFldDisplay.Left6, InputLength = 6)]
  public string fldESRKEY { 
    get => m_fldESRKEY; 
    set => SetObjPropValue(EField.fldESRKEY, ref m_fldESRKEY, value);
  }

  [ObjProperty(EField.fldESRNO1)]
  public byte fldESRNO1 { 
    get => m_fldESRNO1; 
    set => SetObjPropValue(EField.fldESRNO1, ref m_fldESRNO1, value);
  }

  [ObjProperty(EField.fldESRNO2)]
  public byte fldESRNO2 { 
    get => m_fldESRNO2; 
    set => SetObjPropValue(EField.fldESRNO2, ref m_fldESRNO2, value);
  }

  [ObjProperty(EField.fldESRTXT)]
  public string fldESRTXT { 
    get => m_fldESRTXT; 
    set => SetObjPropValue(EField.fldESRTXT, ref m_fldESRTXT, value);
  }

  /// <summary>
  /// The getter rebuilds the text on every read and writes it back to m_vrtDISPLAYNAME, so a value
  /// assigned through the setter lasts only until the next read.
  /// </summary>
  [ObjProperty(EField.vrtDISPLAYNAME, EObjFldDisplay.Hidden)]
  public string vrtDISPLAYNAME {
    get {
      // With fldKEY "K1" and fldIBAN "X", the result is "K1 X (" followed by the fldFCISO member
      // name and ")"; when fldKEY fails IsUsed() the result is empty.
      if(fldKEY.IsUsed()) {
        m_vrtDISPLAYNAME = $"{fldKEY} {fldIBAN} ({fldFCISO.ToString()})";
      } else {
        m_vrtDISPLAYNAME = string.Empty;
      }
      return m_vrtDISPLAYNAME;
    }
    set => SetObjPropValue(EField.vrtDISPLAYNAME, ref m_vrtDISPLAYNAME, value);
  }
  #endregion
}
