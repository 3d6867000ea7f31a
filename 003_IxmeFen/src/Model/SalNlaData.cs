/*
 * Stores a name, three pairs of an EAdm1CH value tagged as a Byte plus a nullable DateOnly (EXP,
 * CAR and SHR), and four SIGN text fields for its SAL record type. System is imported for
 * DateOnly. As in the other Sal classes, every stored field is bound to an EField key by
 * ObjMember, and every setter passes that key to SetObjPropValue. SetDefaults fills in only the
 * name.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

namespace IxmeFen.Model
{
  [RawStore(ERawStore.SAL, EObjEnum.SalNlaData, true)]
  public class SalNlaData : ObjData<SalNlaData>, ISalYear
  {
    #region ObjMembers
    [ObjMember(EField.fldNAME, EBtonSegment.Value, EBtonValue.String)]
    string m_fldNAME = string.Empty;
    [ObjMember(EField.fldEXPCANTON, EBtonSegment.Value, EBtonValue.Byte)]
    EAdm1CH m_fldEXPCANTON;
    /// <summary>
    /// Nullable, so null stands for no date; the field starts null, while its EAdm1CH partner above
    /// starts at the enum's zero value.
    /// </summary>
    [ObjMember(EField.fldEXPDATE, EBtonSegment.Value, EBtonValue.DateOnly)]
    DateOnly? m_fldEXPDATE;
    [ObjMember(EField.fldCARCANTON, EBtonSegment.Value, EBtonValue.Byte)]
    EAdm1CH m_fldCARCANTON;
    [ObjMember(EField.fldCARDATE, EBtonSegment.Value, EBtonValue.DateOnly)]
    DateOnly? m_fldCARDATE;
    [ObjMember(EField.fldSHRCANTON, EBtonSegment.Value, EBtonValue.Byte)]
    EAdm1CH m_fldSHRCANTON;
    [ObjMember(EField.fldSHRDATE, EBtonSegment.Value, EBtonValue.DateOnly)]
    DateOnly? m_fldSHRDATE;
    /// <summary>
    /// The four SIGN strings start empty rather than null, so reading them on a new instance never
    /// returns null.
    /// </summary>
    [ObjMember(EField.fldSIGNPRS, EBtonSegment.Value, EBtonValue.String)]
    string m_fldSIGNPRS = string.Empty;
    [ObjMember(EField.fldSIGNTEL, EBtonSegment.Value, EBtonValue.String)]
    string m_fldSIGNTEL = string.Empty;
    [ObjMember(EField.fldSIGNMAIL, EBtonSegment.Value, EBtonValue.String)]
    string m_fldSIGNMAIL = string.Empty;
    [ObjMember(EField.fldSIGNPLACE, EBtonSegment.Value, EBtonValue.String)]
    string m_fldSIGNPLACE = string.Empty;
    #endregion
    //-----------------------------------------------------------------------
    // ct()
    //-----------------------------------------------------------------------
    public SalNlaData()
    {
      // parameterless for newing
    }
    public SalNlaData(byte[] rawBytes)
    {
      // for serializing
      ReadBtonTag(rawBytes);
    }

    /// <summary>
    /// Only the name gets a default, written through the property; the canton, date and SIGN fields
    /// keep their initial values, and curYear is unused.
    /// </summary>
    public void SetDefaults(int curYear)
    {
      fldNAME = "allgemein";
    }

    /// <summary>
    /// Keys run from fldNAME = 32 to fldSIGNPLACE = 42, and each canton key directly precedes its
    /// date key, e.g. fldCARCANTON = 35 and fldCARDATE = 36.
    /// </summary>
    public enum EField
    {
      LastDefault = 31,

      fldNAME,
      fldEXPCANTON,
      fldEXPDATE,
      fldCARCANTON,
      fldCARDATE,
      fldSHRCANTON,
      fldSHRDATE,
      fldSIGNPRS,
      fldSIGNTEL,
      fldSIGNMAIL,
      fldSIGNPLACE,
    }

    public enum ERelation
    {
      None,
    };

    #region Properties
    // 'fld' for fields
    // 'vrt' for virtual fields

    [ObjProperty(EField.fldNAME, EObjFldDisplay.Default)]
    public string fldNAME
    { get { return m_fldNAME; } set { SetObjPropValue(EField.fldNAME, ref m_fldNAME, value); } }

    [ObjProperty(EField.fldEXPCANTON, EObjFldDisplay.Default)]
    public EAdm1CH fldEXPCANTON
    { get { return m_fldEXPCANTON; } set { SetObjPropValue(EField.fldEXPCANTON, ref m_fldEXPCANTON, value); } }

    /// <summary>
    /// The type allows null, and a null assignment goes through SetObjPropValue like any other
    /// value.
    /// </summary>
    [ObjProperty(EField.fldEXPDATE, EObjFldDisplay.Default)]
    public DateOnly? fldEXPDATE
    { get { return m_fldEXPDATE; } set { SetObjPropValue(EField.fldEXPDATE, ref m_fldEXPDATE, value); } }

    [ObjProperty(EField.fldCARCANTON, EObjFldDisplay.Default)]
    public EAdm1CH fldCARCANTON
    { get { return m_fldCARCANTON; } set { SetObjPropValue(EField.fldCARCANTON, ref m_fldCARCANTON, value); } }

    [ObjProperty(EField.fldCARDATE, EObjFldDisplay.Default)]
    public DateOnly? fldCARDATE
    { get { return m_fldCARDATE; } set { SetObjPropValue(EField.fldCARDATE, ref m_fldCARDATE, value); } }

    [ObjProperty(EField.fldSHRCANTON, EObjFldDisplay.Default)]
    public EAdm1CH fldSHRCANTON
    { get { return m_fldSHRCANTON; } set { SetObjPropValue(EField.fldSHRCANTON, ref m_fldSHRCANTON, value); } }

    [ObjProperty(EField.fldSHRDATE, EObjFldDisplay.Default)]
    public DateOnly? fldSHRDATE
    { get { return m_fldSHRDATE; } set { SetObjPropValue(EField.fldSHRDATE, ref m_fldSHRDATE, value); } }

    [ObjProperty(EField.fldSIGNPRS, EObjFldDisplay.Default)]
    public string fldSIGNPRS
    { get { return m_fldSIGNPRS; } set { SetObjPropValue(EField.fldSIGNPRS, ref m_fldSIGNPRS, value); } }

    [ObjProperty(EField.fldSIGNTEL, EObjFldDisplay.Default)]
    public string fldSIGNTEL
    { get { return m_fldSIGNTEL; } set { SetObjPropValue(EField.fldSIGNTEL, ref m_fldSIGNTEL, value); } }

    [ObjProperty(EField.fldSIGNMAIL, EObjFldDisplay.Default)]
    public string fldSIGNMAIL
    { get { return m_fldSIGNMAIL; } set { SetObjPropValue(EField.fldSIGNMAIL, ref m_fldSIGNMAIL, value); } }

    /// <summary>
    /// Last stored field; unlike SalBstData, this class has no virtual fields after it.
    /// </summary>
    [ObjProperty(EField.fldSIGNPLACE, EObjFldDisplay.Default)]
    public string fldSIGNPLACE
    { get { return m_fldSIGNPLACE; } set { SetObjPropValue(EField.fldSIGNPLACE, ref m_fldSIGNPLACE, value); } }
      #endregion Properties
  }
}
