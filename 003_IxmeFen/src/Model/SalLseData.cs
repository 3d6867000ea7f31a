/*
 * Stores two values for its SAL record type: a payment-agreement enum tagged as a Byte and a text
 * id that starts empty. Their keys are fldCONTRACT = 32 and fldOIDNR = 33, following LastDefault =
 * 31.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
  [RawStore(ERawStore.SAL, EObjEnum.SalLseData, true)]
  public class SalLseData : ObjData<SalLseData>, ISalYear
  {
    #region ObjMembers
    [ObjMember(EField.fldCONTRACT, EBtonSegment.Value, EBtonValue.Byte)]
    ESalLSEPayAgreement m_fldCONTRACT;                // payment agreement

    [ObjMember(EField.fldOIDNR, EBtonSegment.Value, EBtonValue.String)]
    string m_fldOIDNR = string.Empty;           // FOARE id number
    #endregion
    //-----------------------------------------------------------------------
    // ct()
    //-----------------------------------------------------------------------
    public SalLseData()
    {
      // parameterless for newing
    }
    public SalLseData(byte[] rawBytes)
    {
      // for serializing
      ReadBtonTag(rawBytes);
    }

    /// <summary>
    /// Sets nothing and ignores curYear, so fldCONTRACT stays at the enum's zero value and fldOIDNR
    /// at the empty string.
    /// </summary>
    public void SetDefaults(int curYear)
    {
    }

    /// <summary>
    /// Adding a field after fldOIDNR gives it key 34; adding one before it shifts fldOIDNR.
    /// </summary>
    public enum EField
    {
      LastDefault = 31,

      fldCONTRACT,
      fldOIDNR,

    }

    public enum ERelation
    {
      None,
    };

    #region Properties
    // 'fld' for fields
    // 'vrt' for virtual fields

    [ObjProperty(EField.fldCONTRACT, EObjFldDisplay.Default)]
    public ESalLSEPayAgreement fldCONTRACT
    {
      get { return m_fldCONTRACT; }
      set { SetObjPropValue(EField.fldCONTRACT, ref m_fldCONTRACT, value); }
    }

    [ObjProperty(EField.fldOIDNR, EObjFldDisplay.Default)]
    public string fldOIDNR
    { get { return m_fldOIDNR; } set { SetObjPropValue(EField.fldOIDNR, ref m_fldOIDNR, value); } }
    #endregion Properties
  }
}
