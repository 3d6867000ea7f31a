/*
 * Holds a single stored text field, a name, for its record type in the SAL store, keyed by fldNAME
 * = 32 because numbering starts after LastDefault = 31.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
  [RawStore(ERawStore.SAL, EObjEnum.SalElmData, true)]
  public class SalElmData : ObjData<SalElmData>, ISalYear
  {
    #region ObjMembers
    [ObjMember(EField.fldNAME, EBtonSegment.Value, EBtonValue.String)]
    string m_fldNAME = string.Empty;            // institution
    #endregion
    //-----------------------------------------------------------------------
    // ct()
    //-----------------------------------------------------------------------
    public SalElmData()
    {
      // parameterless for newing
    }
    public SalElmData(byte[] rawBytes)
    {
      // for serializing
      ReadBtonTag(rawBytes);
    }

    /// <summary>
    /// Sets the name through the property, so the write goes through SetObjPropValue; curYear is
    /// unused, and neither constructor calls this, so a new instance keeps an empty name until it
    /// runs.
    /// </summary>
    public void SetDefaults(int curYear)
    {
      fldNAME = "allgemein";
    }

    public enum EField
    {
      LastDefault = 31,

      fldNAME,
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
    #endregion Properties
  }
}
