using System;
using System.Text;

using IxmeFen.Defines;
using IxmeFen.Localizer;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model {
  /// <summary>
  /// describes a salary table
  /// </summary>
  [RawStore(ERawStore.SAL, EObjEnum.SalTblData, true)]
  public class SalTblData : ObjData<SalTblData>, ISalYear {
    #region default foreign keys

    /// <summary>
    /// These name the lookups that the ObjForeign and ObjResult attributes use to fill the
    /// vrt*_NAME and vrt*_KEY decor fields from the linked records.
    /// </summary>
    public enum ERelation {
      None = 0,

      SalRowData,
      SalDptData,
      SalGrpData,
      SalUntData
    }

    #endregion
    #region persisted member fields

    /// <summary>
    /// The members are numbered on from LastDefault, so the order here sets each field's number.
    /// Inserting or reordering members changes the numbers of the fields after them.
    /// </summary>
    public enum EField {
      /// <summary>
      /// This must equal the parent's last default member, so the first field here gets the next
      /// number after it.
      /// </summary>
      LastDefault = 31, // last default member of parent

      /// <summary>
      /// type of table
      /// </summary>
      fldTBLTYPE,
      /// <summary>
      /// priority if multiple tables match
      /// </summary>
      fldPRIORITY,
      /// <summary>
      /// foreign key to row type
      /// </summary>
      keySALROW,
      /// <summary>
      /// value in year
      /// </summary>
      keySALVAL,
      /// <summary>
      /// sex requirement
      /// </summary>
      fldSEX,
      /// <summary>
      /// foreign key to department
      /// </summary>
      keySALDPT,
      /// <summary>
      /// foreign key to group
      /// </summary>
      keySALGRP,
      /// <summary>
      /// foreign field to unit
      /// </summary>
      keySALUNT,
      /// <summary>
      /// age 1
      /// </summary>
      fldAGE1,
      /// <summary>
      /// age 2
      /// </summary>
      fldAGE2,
      /// <summary>
      /// employee stay start
      /// </summary>
      fldYEAR1,
      /// <summary>
      /// employee stay end
      /// </summary>
      fldYEAR2,
      /// <summary>
      /// primary prs code
      /// </summary>
      fldPRSCODE1,
      /// <summary>
      /// secondary prs code
      /// </summary>
      fldPRSCODE2,
      /// <summary>
      /// tertiary prs code
      /// </summary>
      fldPRSCODE3,
      /// <summary>
      /// range 1
      /// </summary>
      fldRANGE1,
      /// <summary>
      /// range 2
      /// </summary>
      fldRANGE2,

      /// <summary>
      /// for aggregated reporting etc.
      /// </summary>
      vrtDISPLAYNAME,
      /// <summary>
      /// key from row type
      /// </summary>
      vrtSALROW_KEY,
      /// <summary>
      /// name from row type
      /// </summary>
      vrtSALROW_NAME,
      /// <summary>
      /// name from department
      /// </summary>
      vrtSALDPT_NAME,
      /// <summary>
      /// name from group
      /// </summary>
      vrtSALGRP_NAME,
      /// <summary>
      /// name from unit
      /// </summary>
      vrtSALUNT_NAME
    }

    /// <summary>
    /// Each field is persisted as one byte, so only enum values from 0 to 255 can be stored.
    /// </summary>
    [ObjMember(EField.fldTBLTYPE, EBtonSegment.Value, EBtonValue.Byte)]
    private ESalTblType m_fldTBLTYPE;
    [ObjMember(EField.fldPRIORITY, EBtonSegment.Value, EBtonValue.Byte)]
    private byte m_fldPRIORITY;
    [ObjMember(EField.keySALROW, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keySALROW;
    /// <summary>
    /// These are Decor segment strings copied from the linked record. They are not the table's own
    /// values.
    /// </summary>
    [ObjMember(EField.vrtSALROW_KEY, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtSALROW_KEY;
    [ObjMember(EField.vrtSALROW_NAME, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtSALROW_NAME;
    [ObjMember(EField.keySALVAL, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keySALVAL;
    [ObjMember(EField.fldSEX, EBtonSegment.Value, EBtonValue.Byte)]
    private EAdrSex m_fldSEX;
    [ObjMember(EField.keySALDPT, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keySALDPT;
    [ObjMember(EField.vrtSALDPT_NAME, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtSALDPT_NAME;
    [ObjMember(EField.keySALGRP, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keySALGRP;
    [ObjMember(EField.vrtSALGRP_NAME, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtSALGRP_NAME;
    [ObjMember(EField.keySALUNT, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keySALUNT;
    [ObjMember(EField.vrtSALUNT_NAME, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtSALUNT_NAME;
    /// <summary>
    /// These are stored as Money1K. Their properties use the DateOnly display format.
    /// </summary>
    [ObjMember(EField.fldRANGE1, EBtonSegment.Value, EBtonValue.Money1K)]
    private decimal m_fldRANGE1;
    [ObjMember(EField.fldRANGE2, EBtonSegment.Value, EBtonValue.Money1K)]
    private decimal m_fldRANGE2;

    #endregion persisted member fields

    #region transient member field objects

    /// <summary>
    /// for aggregated reporting etc.
    /// </summary>
    [ObjMember(EField.vrtDISPLAYNAME, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtDISPLAYNAME = string.Empty;

    #endregion transient member field objects

    #region constructors

    static SalTblData() {
    }

    public SalTblData() {
    }

    /// <summary>
    /// Fills the fields from a stored record. ReadBtonTag decides the layout, so the byte order
    /// must match the field declarations.
    /// </summary>
    public SalTblData(byte[] rawBytes) {
      ReadBtonTag(rawBytes);
    }

    #endregion constructors

    #region default virtual properties

    /// <summary>
    /// type of table
    /// </summary>
    [ObjProperty(EField.fldTBLTYPE, EObjFldDisplay.Default)]
    public ESalTblType fldTBLTYPE {
      get { return m_fldTBLTYPE; }
      set { SetObjPropValue(EField.fldTBLTYPE, ref m_fldTBLTYPE, value); }
    }

    /// <summary>
    /// priority if multiple tables match
    /// </summary>
    [ObjProperty(EField.fldPRIORITY, EObjFldDisplay.Default)]
    public byte fldPRIORITY {
      get { return m_fldPRIORITY; }
      set { SetObjPropValue(EField.fldPRIORITY, ref m_fldPRIORITY, value); }
    }

    /// <summary>
    /// foreign key to row type
    /// </summary>
    [ObjProperty(EField.keySALROW, EObjFldDisplay.Default)]
    [ObjForeign(ERelation.SalRowData, typeof(SalRowData), ERecordFld.RecVIEW)]
    public int keySALROW {
      get { return m_keySALROW; }
      set { SetObjPropValue(EField.keySALROW, ref m_keySALROW, value); }
    }

    /// <summary>
    /// foreign key from row type
    /// </summary>
    [ObjProperty(EField.vrtSALROW_KEY, EObjFldDisplay.Left16)]
    [ObjResult(ERelation.SalRowData, SalRowData.EField.vrtKEY)]
    [ObjUpdating(EField.vrtDISPLAYNAME)]
    public string vrtSALROW_KEY {
      get { return GetObjPropValue(EField.vrtSALROW_KEY, ref m_vrtSALROW_KEY); }
      set { SetObjPropValue(EField.vrtSALROW_KEY, ref m_vrtSALROW_KEY, value); }
    }

    /// <summary>
    /// foreign key from row type
    /// </summary>
    [ObjProperty(EField.vrtSALROW_NAME, EObjFldDisplay.Left16)]
    [ObjResult(ERelation.SalRowData, SalRowData.EField.vrtNAME)]
    public string vrtSALROW_NAME {
      get { return GetObjPropValue(EField.vrtSALROW_NAME, ref m_vrtSALROW_NAME); }
      set { SetObjPropValue(EField.vrtSALROW_NAME, ref m_vrtSALROW_NAME, value); }
    }

    /// <summary>
    /// value in year
    /// </summary>
    [ObjProperty(EField.keySALVAL, EObjFldDisplay.Int4)]
    public int keySALVAL {
      get { return m_keySALVAL; }
      set { SetObjPropValue(EField.keySALVAL, ref m_keySALVAL, value); }
    }

    /// <summary>
    /// sex requirement
    /// </summary>
    [ObjProperty(EField.fldSEX, EObjFldDisplay.Left8)]
    [ObjUpdating(EField.vrtDISPLAYNAME)]
    public EAdrSex fldSEX {
      get { return m_fldSEX; }
      set { SetObjPropValue(EField.fldSEX, ref m_fldSEX, value); }
    }

    /// <summary>
    /// foreign key to department
    /// </summary>
    [ObjProperty(EField.keySALDPT, EObjFldDisplay.Default)]
    [ObjForeign(ERelation.SalDptData, typeof(SalDptData), null)]
    public int keySALDPT {
      get { return m_keySALDPT; }
      set { SetObjPropValue(EField.keySALDPT, ref m_keySALDPT, value); }
    }

    /// <summary>
    /// foreign key from department
    /// </summary>
    [ObjProperty(EField.vrtSALDPT_NAME, EObjFldDisplay.Left16)]
    [ObjResult(ERelation.SalDptData, SalDptData.EField.vrtNAME)]
    [ObjUpdating(EField.vrtDISPLAYNAME)]
    public string vrtSALDPT_NAME {
      get { return GetObjPropValue(EField.vrtSALDPT_NAME, ref m_vrtSALDPT_NAME); }
      set { SetObjPropValue(EField.vrtSALDPT_NAME, ref m_vrtSALDPT_NAME, value); }
    }

    /// <summary>
    /// foreign key to group
    /// </summary>
    [ObjProperty(EField.keySALGRP, EObjFldDisplay.Default)]
    [ObjForeign(ERelation.SalGrpData, typeof(SalGrpData), null)]
    public int keySALGRP {
      get { return m_keySALGRP; }
      set { SetObjPropValue(EField.keySALGRP, ref m_keySALGRP, value); }
    }

    /// <summary>
    /// foreign key from group
    /// </summary>
    [ObjProperty(EField.vrtSALGRP_NAME, EObjFldDisplay.Left16)]
    [ObjResult(ERelation.SalGrpData, SalGrpData.EField.vrtNAME)]
    [ObjUpdating(EField.vrtDISPLAYNAME)]
    public string vrtSALGRP_NAME {
      get { return GetObjPropValue(EField.vrtSALGRP_NAME, ref m_vrtSALGRP_NAME); }
      set { SetObjPropValue(EField.vrtSALGRP_NAME, ref m_vrtSALGRP_NAME, value); }
    }

    /// <summary>
    /// foreign field to unit
    /// </summary>
    [ObjProperty(EField.keySALUNT, EObjFldDisplay.Default)]
    [ObjForeign(ERelation.SalUntData, typeof(SalUntData), null)]
    public int keySALUNT {
      get { return m_keySALUNT; }
      set { SetObjPropValue(EField.keySALUNT, ref m_keySALUNT, value); }
    }

    /// <summary>
    /// foreign key from unit
    /// </summary>
    [ObjProperty(EField.vrtSALUNT_NAME, EObjFldDisplay.Left16)]
    [ObjResult(ERelation.SalUntData, SalUntData.EField.vrtNAME)]
    [ObjUpdating(EField.vrtDISPLAYNAME)]
    public string vrtSALUNT_NAME {
      get { return GetObjPropValue(EField.vrtSALUNT_NAME, ref m_vrtSALUNT_NAME); }
      set { SetObjPropValue(EField.vrtSALUNT_NAME, ref m_vrtSALUNT_NAME, value); }
    }

    /// <summary>
    /// range 1
    /// </summary>
    [ObjProperty(EField.fldRANGE1, EObjFldDisplay.Default)]
    public decimal fldRANGE1 {
      get { return m_fldRANGE1; }
      set { SetObjPropValue(EField.fldRANGE1, ref m_fldRANGE1, value); }
    }

    /// <summary>
    /// range 2
    /// </summary>
    [ObjProperty(EField.fldRANGE2, EObjFldDisplay.Default)]
    public decimal fldRANGE2 {
      get { return m_fldRANGE2; }
      set { SetObjPropValue(EField.fldRANGE2, ref m_fldRANGE2, value); }
    }

    /// <summary>
    /// for aggregated reporting etc.
    /// </summary>
    [ObjProperty(EField.vrtDISPLAYNAME, EObjFldDisplay.Hidden)]
    public string vrtDISPLAYNAME {
      // Builds the name fresh on every read instead of returning the stored value. If a row type
      // is set, that row's key is the whole name and the other filters are ignored. Otherwise the
      // set filters are joined with "+" in a fixed order: sex, department, group, unit. Example:
      // sex set with department "Sales" and group "Night" gives "F+Sales+Night" when the sex name
      // starts with F.
      get {
        // A key of zero or less means no row type is set. That is why the foreign key tests here
        // use > 0 and not != 0.
        if (keySALROW > 0)
          m_vrtDISPLAYNAME = vrtSALROW_KEY;
        else {
          StringBuilder name = new StringBuilder();

          if (fldSEX != 0) {
            if (name.Length > 0) name.Append("+");
            // Only the first letter of the enum name is kept, so two sex values that start with
            // the same letter look the same here.
            name.Append(fldSEX.ToString().Left(1));
          }
          if (keySALDPT > 0) {
            if (name.Length > 0) name.Append("+");
            // An empty looked-up name still adds a "+" separator, so the result can hold "++" or
            // end in "+".
            name.Append($"{vrtSALDPT_NAME}");
          }
          if (keySALGRP > 0) {
            if (name.Length > 0) name.Append("+");
            name.Append($"{vrtSALGRP_NAME}");
          }
          if (keySALUNT > 0) {
            if (name.Length > 0) name.Append("+");
            name.Append($"{vrtSALUNT_NAME}");
          }

          // This goes through the property setter rather than the field, so the change is recorded
          // by SetObjPropValue. If no filter is set, the name falls back to "(all)".
          if (name.Length > 0)
            vrtDISPLAYNAME = name.ToString();
          else
            vrtDISPLAYNAME = "(all)";
        }

        return m_vrtDISPLAYNAME;
      }
      set { SetObjPropValue(EField.vrtDISPLAYNAME, ref m_vrtDISPLAYNAME, value); }
    }

    #endregion default virtual properties
    #region explicit member properties

    /// <summary>
    /// This implements ISalYear. The body sets nothing, so curYear is ignored.
    /// </summary>
    public void SetDefaults(int curYear) {
    }
    #endregion explicit member properties
  }
}
