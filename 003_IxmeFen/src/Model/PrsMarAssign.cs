/*
 * Defines a data object with seven stored values: a nullable date, four byte-encoded enums, a
 * nullable bool and a memo string. Each private field carries an ObjMember tag that pairs an
 * EField id with its encoding. Each public property reads its field directly but writes through
 * SetObjPropValue with the same id, so every change passes through the base class. Instances start
 * from the field defaults or are filled from raw bytes through ReadBtonTag, and ERelation holds
 * only None, so no foreign links are declared.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace IxmeFen.Model
{
  [RawStore(ERawStore.None, EObjEnum.PrsMarAssign)]
  public class PrsMarAssign : ObjData<PrsMarAssign>
  {
    public enum
    EField
    {
      /// <summary>
      /// LastDefault sits just below IDX_SUCCESSOR, so the ids here follow on from the base ones.
      /// The later members count up by one, which makes fldMEMO equal to IDX_SUCCESSOR + 6, and
      /// inserting a member mid-list shifts every later id.
      /// </summary>
      LastDefault = IDX_SUCCESSOR - 1, // 31


      fldDATE = IDX_SUCCESSOR,

      fldMARITAL,

      fldSAMESEX,

      fldCONCUBINAGE,

      fldSINGLEPARENT,

      fldRESIDENTAL,


      fldMEMO

    }
    //---------------------------------------------------------------------------
    public enum
    ERelation
    {
      None
    }
    //---------------------------------------------------------------------------


    #region ======== m_F i e l d s  ========
    //---------
    [ObjMember(EField.fldDATE, EBtonSegment.Value, EBtonValue.DateOnly0)] private DateOnly? m_fldDATE = null;
    [ObjMember(EField.fldMARITAL, EBtonSegment.Value, EBtonValue.Byte)] private ESalMarital m_fldMARITAL = ESalMarital.None;
    [ObjMember(EField.fldSAMESEX, EBtonSegment.Value, EBtonValue.Byte)] private EPrsSameSex m_fldSAMESEX = EPrsSameSex.None ;
    /// <summary>
    /// This enum defaults to No, unlike its neighbours, which default to None. fldSINGLEPARENT
    /// stays null until it is set, so "unset" stays distinct from false.
    /// </summary>
    [ObjMember(EField.fldCONCUBINAGE, EBtonSegment.Value, EBtonValue.Byte)] private EPrsConcubinage m_fldCONCUBINAGE = EPrsConcubinage.No;
    [ObjMember(EField.fldSINGLEPARENT, EBtonSegment.Value, EBtonValue.Bool0)] private bool? m_fldSINGLEPARENT = null;
    [ObjMember(EField.fldRESIDENTAL, EBtonSegment.Value, EBtonValue.Byte)] private ESalCHResidental m_fldRESIDENTAL = ESalCHResidental.None;
    [ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)] private string m_fldMEMO = string.Empty;

    #endregion F i e l d s ---------


    #region ======== m_C t o r s  =========


    public PrsMarAssign() : base() { }

    /// <summary>
    /// Field initializers and the parameterless base constructor run before ReadBtonTag is given
    /// the bytes, so any field it does not fill keeps its default.
    /// </summary>
    public PrsMarAssign(byte[] rawBytes)
    {
      ReadBtonTag(rawBytes);
    }

    #endregion m_C t o r s ------------


    #region ======== m_P r o p s  =========
    //---------
    [ObjProperty(EField.fldDATE, EObjFldDisplay.Default)]
    public DateOnly? fldDATE
    {
      get => m_fldDATE;
      set => SetObjPropValue(EField.fldDATE, ref m_fldDATE, value);
    }

    [ObjProperty(EField.fldMARITAL, EObjFldDisplay.Default)]
    public ESalMarital fldMARITAL
    {
      get => m_fldMARITAL;
      set => SetObjPropValue(EField.fldMARITAL, ref m_fldMARITAL, value);
    }

    [ObjProperty(EField.fldSAMESEX, EObjFldDisplay.Default)]
    public EPrsSameSex fldSAMESEX
    {
      get => m_fldSAMESEX; 
      set => SetObjPropValue(EField.fldSAMESEX, ref m_fldSAMESEX, value);
    }

    [ObjProperty(EField.fldCONCUBINAGE, EObjFldDisplay.Default)]
    public EPrsConcubinage fldCONCUBINAGE
    {
      get => m_fldCONCUBINAGE;
      set => SetObjPropValue(EField.fldCONCUBINAGE, ref m_fldCONCUBINAGE, value);
    }

    [ObjProperty(EField.fldSINGLEPARENT, EObjFldDisplay.Default)]
    public bool? fldSINGLEPARENT
    {
      get => m_fldSINGLEPARENT;
      set => SetObjPropValue(EField.fldSINGLEPARENT, ref m_fldSINGLEPARENT, value);
    }

    [ObjProperty(EField.fldRESIDENTAL, EObjFldDisplay.Left2)]
    public ESalCHResidental fldRESIDENTAL
    {
      get => m_fldRESIDENTAL;
      set => SetObjPropValue(EField.fldRESIDENTAL, ref m_fldRESIDENTAL, value);
    }

    /// <summary>
    /// The memo is the only field with an input length, 64. fldRESIDENTAL uses Left2 display, and
    /// all the other properties use Default.
    /// </summary>
    [ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
    public string fldMEMO
    {
      get => m_fldMEMO;
      set => SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value);
    }
    #endregion R e a d e r ---------

    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
  }
}
