/*
 * Holds one slice of a FinCsbData record: an index, an integer key to FinCsbData, a rate and a
 * rounding setting. Two vrt strings name FinCsbData's fldKEY and vrtNAME as results and are read
 * through GetObjPropValue. SetIndex lets the index be assigned only while it is still 0.
 */
using System;
using IxmeFen.Objects;
using IxmeFen.Defines;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model;

[RawStore(ERawStore.None, EObjEnum.FinCsbItem)]
public class FinCsbItem : ObjData<FinCsbItem> {
  #region Enums
  public enum ERelation {
    None,
    FinCsbData
  }

  public enum EField {
    LastDefault = 31,
    fldINDEX,
    keyCSBPOS,
    fldRATE,
    fldROUND,
    vrtCSBPOS_KEY,
    vrtCSBPOS_NAME
  }
  #endregion

  #pragma warning disable CA1805
  [ObjMember(EField.fldINDEX, EBtonSegment.Value, EBtonValue.Int32)]
  int m_fldINDEX;

  [ObjMember(EField.keyCSBPOS, EBtonSegment.Value, EBtonValue.Int32)]
  int m_keyCSBPOS;

  /// <summary>
  /// Backs vrtCSBPOS_KEY; both vrt members here use EBtonSegment.Decor with EBtonValue.String,
  /// whereas FinBanAssign declares its vrt members with None.
  /// </summary>
  [ObjMember(EField.vrtCSBPOS_KEY, EBtonSegment.Decor, EBtonValue.String)]
  string m_vrtFINACC_KEY;

  [ObjMember(EField.vrtCSBPOS_NAME, EBtonSegment.Decor, EBtonValue.String)]
  string m_vrtCSBPOS_NAME;

  [ObjMember(EField.fldRATE, EBtonSegment.Value, EBtonValue.Money1K)]
  decimal m_fldRATE;

  /// <summary>
  /// Stored as a Byte value and starts at EMoney.M100 until changed or read.
  /// </summary>
  [ObjMember(EField.fldROUND, EBtonSegment.Value, EBtonValue.Byte)]
  EMoney m_fldROUND = EMoney.M100;

  #region Constructors
  static FinCsbItem() {
  }

  public FinCsbItem() : base() { }

  public FinCsbItem(Byte[] rawBytes) {
    ReadBtonTag(rawBytes);
  }
  #endregion Constructors

  #region Methods
  /// <summary>
  /// Assigns only while fldINDEX is 0: on a new item SetIndex(3) gives 3, and a later SetIndex(5)
  /// throws ApplicationException with no message; SetIndex(0) leaves 0, so the next call still
  /// succeeds. Setting fldINDEX directly skips this check.
  /// </summary>
  public void SetIndex(int newIndex) {
    if(fldINDEX == 0) {
      fldINDEX = newIndex;
    } else {
      throw new System.ApplicationException();
    }
  }
  #endregion

  #region Properties
  [ObjProperty(EField.fldINDEX, EObjFldDisplay.Default)]
  public int fldINDEX { 
    get => m_fldINDEX; 
    set => SetObjPropValue(EField.fldINDEX, ref m_fldINDEX, value); 
  }

  /// <summary>
  /// Foreign key for ERelation.FinCsbData (value 1), the relation both vrt properties below name in
  /// ObjResult.
  /// </summary>
  [ObjProperty(EField.keyCSBPOS, EObjFldDisplay.Default)]
  [ObjForeign(ERelation.FinCsbData, typeof(FinCsbData))]
  public int keyCSBPOS { 
    get => m_keyCSBPOS;
    set => SetObjPropValue(EField.keyCSBPOS, ref m_keyCSBPOS, value);
  }

  [ObjProperty(EField.vrtCSBPOS_KEY, EObjFldDisplay.Default)]
  [ObjResult(ERelation.FinCsbData, FinCsbData.EField.fldKEY)]
  public string vrtCSBPOS_KEY { 
    get => GetObjPropValue(EField.vrtCSBPOS_KEY, ref m_vrtFINACC_KEY); 
    set => SetObjPropValue(EField.vrtCSBPOS_KEY, ref m_vrtFINACC_KEY, value);
  }

  [ObjProperty(EField.vrtCSBPOS_NAME, EObjFldDisplay.Default)]
  [ObjResult(ERelation.FinCsbData, FinCsbData.EField.vrtNAME)]
  public string vrtCSBPOS_NAME { 
    get => GetObjPropValue(EField.vrtCSBPOS_NAME, ref m_vrtCSBPOS_NAME); 
    set => SetObjPropValue(EField.vrtCSBPOS_NAME, ref m_vrtCSBPOS_NAME, value);
  }

  [ObjProperty(EField.fldRATE, EObjFldDisplay.Default)]
  public decimal fldRATE { 
    get => m_fldRATE; 
    set => SetObjPropValue(EField.fldRATE, ref m_fldRATE, value);
  }

  [ObjProperty(EField.fldROUND, EObjFldDisplay.Default)]
  public EMoney fldROUND { 
    get => m_fldROUND; 
    set => SetObjPropValue(EField.fldROUND, ref m_fldROUND, value);
  }
  #endregion
}
