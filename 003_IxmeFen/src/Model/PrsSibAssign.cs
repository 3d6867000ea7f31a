/*
 * Defines a data object holding a name, gender, birth date, a 13-character CH-AHVN13 number, a
 * place, two relation enums and a memo. Each value is an ObjMember-tagged field that is written
 * through SetObjPropValue. A static constructor registers one validator for the number field, and
 * the number's setter calls SetObjPropError after each write. vrtDISPLAY builds a label from the
 * first name and birth year, and the two setters that feed it raise its change notice themselves.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
  [RawStore(ERawStore.None, EObjEnum.PrsSibAssign)]
  public class PrsSibAssign : ObjData<PrsSibAssign> // Kinder
  {
    //---------
    public enum
    EField
    {
      /// <summary>
      /// fldFIRSTNAME takes IDX_SUCCESSOR and the rest count up by one, so fldMEMO is IDX_SUCCESSOR
      /// + 8.
      /// </summary>
      LastDefault = IDX_SUCCESSOR - 1, // 31
      /// <summary>
      /// Vorname
      /// </summary>
      fldFIRSTNAME = IDX_SUCCESSOR,
      /// <summary>
      /// Nachname
      /// </summary>
      fldLASTNAME,
      /// <summary>
      /// Geschlecht
      /// </summary>
      fldGENDER,
      /// <summary>
      /// Geboren am
      /// </summary>
      fldBIRTHDATE,
      /// <summary>
      /// CH-AHVN13
      /// </summary>
      fldCHSSN,
      /// <summary>
      /// Ort (Ausland)
      /// </summary>
      fldLOCATION,

      fldSIBLING_REL,
      fldCHILD_CUSTODY,
      /// <summary>
      /// Bemerkung
      /// </summary>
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
    [ObjMember(EField.fldFIRSTNAME, EBtonSegment.Value, EBtonValue.String)] private string m_fldFIRSTNAME = string.Empty;
    [ObjMember(EField.fldLASTNAME, EBtonSegment.Value, EBtonValue.String)] private string m_fldLASTNAME = string.Empty;
    [ObjMember(EField.fldGENDER, EBtonSegment.Value, EBtonValue.Byte)] private EPrsSex m_fldGENDER = EPrsSex.None;
    [ObjMember(EField.fldBIRTHDATE, EBtonSegment.Value, EBtonValue.DateOnly0)] private DateOnly? m_fldBIRTHDATE = null;
    /// <summary>
    /// Unlike the other strings, m_fldCHSSN has no initializer and stays null until set, so readers
    /// of fldCHSSN must allow for null.
    /// </summary>
    [ObjMember(EField.fldCHSSN, EBtonSegment.Value, EBtonValue.String)] private string m_fldCHSSN;
    [ObjMember(EField.fldLOCATION, EBtonSegment.Value, EBtonValue.String)] private string m_fldLOCATION = string.Empty;
    [ObjMember(EField.fldSIBLING_REL, EBtonSegment.Value, EBtonValue.Byte)] private EPrsSiblingRel m_fldSIBLING_REL = EPrsSiblingRel.Unknown;
    [ObjMember(EField.fldCHILD_CUSTODY, EBtonSegment.Value, EBtonValue.Byte)] private EPrsChildCustody m_fldCHILD_CUSTODY = EPrsChildCustody.Unknown;
    [ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)] private string m_fldMEMO = string.Empty;

    #endregion F i e l d s ---------

    #region ======== m_C t o r s  =========


    public PrsSibAssign() : base() { }

    public PrsSibAssign(byte[] rawBytes)
    {
      ReadBtonTag(rawBytes);
    }

    #endregion m_C t o r s ------------


    /// <summary>
    /// The validator is registered on ObjData&lt;AdrPrsData&gt;, keyed by EObjEnum.PrsSibAssign and
    /// fldCHSSN. It checks with ObjValidate.CheckStringEan13 and a length of 13, which matches the
    /// property's InputLength.
    /// </summary>
    private static void SetValidators()
    {
      ObjData<AdrPrsData>.AddValidator(EObjEnum.PrsSibAssign, EField.fldCHSSN, false, ObjValidate.CheckStringEan13, "AHVN13 Number is incorrect", 13); // Condition invers!
    }
    /// <summary>
    /// A static constructor runs once, before the first instance is created or any static member is
    /// used, so the registration happens a single time.
    /// </summary>
    static PrsSibAssign()
    {
      SetValidators();
    }

    #region ======== m_P r o p s  =========
    /// <summary>
    /// Vorname
    /// </summary>
    [ObjProperty(EField.fldFIRSTNAME, EObjFldDisplay.Left16, InputLength = 64)]
    public string fldFIRSTNAME
    {
      get => m_fldFIRSTNAME;
      set
      {
        SetObjPropValue(EField.fldFIRSTNAME, ref m_fldFIRSTNAME, value);
        // This is raised on every set, even when the name is unchanged, because vrtDISPLAY has no
        // field of its own to notify. fldLASTNAME does not raise it, since the label does not use
        // the last name.
        RaisePropChanged(nameof(vrtDISPLAY));
      }
    }
    /// <summary>
    /// Nachname
    /// </summary>
    [ObjProperty(EField.fldLASTNAME, EObjFldDisplay.Left16, InputLength = 64)]
    public string fldLASTNAME
    {
      get => m_fldLASTNAME;
      set => SetObjPropValue(EField.fldLASTNAME, ref m_fldLASTNAME, value);
    }

    /// <summary>
    /// Geschlecht
    /// </summary>
    [ObjProperty(EField.fldGENDER, EObjFldDisplay.Default)]
    public EPrsSex fldGENDER
    {
      get => m_fldGENDER;
      set => SetObjPropValue(EField.fldGENDER, ref m_fldGENDER, value);
    }
    /// <summary>
    /// Geboren am
    /// </summary>
    [ObjProperty(EField.fldBIRTHDATE, EObjFldDisplay.Default)]
    public DateOnly? fldBIRTHDATE
    {
      get => m_fldBIRTHDATE;
      set
      {
        SetObjPropValue(EField.fldBIRTHDATE, ref m_fldBIRTHDATE, value);
        RaisePropChanged(nameof(vrtDISPLAY));
      }
    }
    /// <summary>
    /// CH-AHVN13
    /// </summary>
    [ObjProperty(EField.fldCHSSN, EObjFldDisplay.Left14, InputLength = 13)]
    public string fldCHSSN
    {
      get => m_fldCHSSN; 
      set
      {
        // The value is stored first, so SetObjPropError is called with the new number already in
        // place.
        SetObjPropValue(EField.fldCHSSN, ref m_fldCHSSN, value);
        SetObjPropError(EField.fldCHSSN);
      }
    }
    /// <summary>
    /// Ort (Ausland)
    /// </summary>
    [ObjProperty(EField.fldLOCATION, EObjFldDisplay.Left16, InputLength = 64)]
    public string fldLOCATION
    {
      get => m_fldLOCATION;
      set => SetObjPropValue(EField.fldLOCATION, ref m_fldLOCATION, value);
    }

    [ObjProperty(EField.fldSIBLING_REL, EObjFldDisplay.Default)]
    public EPrsSiblingRel fldSIBLING_REL
    {
      get => m_fldSIBLING_REL; set => SetObjPropValue(EField.fldSIBLING_REL, ref m_fldSIBLING_REL, value);
    }

    [ObjProperty(EField.fldCHILD_CUSTODY, EObjFldDisplay.Default)]
    public EPrsChildCustody fldCHILD_CUSTODY
    {
      get => m_fldCHILD_CUSTODY; set => SetObjPropValue(EField.fldCHILD_CUSTODY, ref m_fldCHILD_CUSTODY, value);
    }

    /// <summary>
    /// Bemerkung
    /// </summary>
    [ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
    public string fldMEMO
    {
      get => m_fldMEMO;
      set => SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value);
    }
    //---------
    public string vrtDISPLAY => fldFIRSTNAME + " [" + (fldBIRTHDATE.HasValue ? fldBIRTHDATE.Value.Year.ToString() : "????") + "]";

    #endregion R e a d e r ---------
  }
}
