/*
 * Holds one record of committee and board figures: men and women counted separately in the 100,
 * 090, 050 and 015 percent groups and on boards, two stored percentage shares, vacancies, four
 * level answers, an expected change and a member count. Each stored field carries an ObjMember
 * attribute that ties it to an EField key, the segment Value and a value type, and each public
 * property sends writes through SetObjPropValue with that same key. Five virtual totals are tagged
 * with segment and value None, shown as Hidden, and recomputed from their men and women pair on
 * every read. An instance starts either from field initialisers alone or from raw bytes passed to
 * ReadBtonTag.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
  /// <summary>
  /// The RawStore attribute names the SAL store and this class's own EObjEnum entry; SalElmData,
  /// SalLseData and SalNlaData use the same form with their own entries, so a new record type
  /// follows this pattern.
  /// </summary>
  [RawStore(ERawStore.SAL, EObjEnum.SalBstData, true)]
  public class SalBstData : ObjData<SalBstData>, ISalYear
  {
    #region ObjMembers
    /// <summary>
    /// Starts as an empty string rather than null, so a fresh instance from the parameterless
    /// constructor reads back empty text.
    /// </summary>
    [ObjMember(EField.fldNAME, EBtonSegment.Value, EBtonValue.String)]
    string m_fldNAME = string.Empty;            // institution

    /// <summary>
    /// Counts are stored as separate Int32 fields in men and women pairs sharing a suffix (P100,
    /// P090, P050, P015, BORD); each pair feeds the vrtTOT_ total with the same suffix.
    /// </summary>
    [ObjMember(EField.fldTOTM_P100, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTM_P100;                         // number of men in 100%
    [ObjMember(EField.fldTOTF_P100, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTF_P100;                         // number of women in 100%
    [ObjMember(EField.fldTOTM_P090, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTM_P090;                         // number of men in 090%
    [ObjMember(EField.fldTOTF_P090, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTF_P090;                         // number of women in 090%
    [ObjMember(EField.fldTOTM_P050, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTM_P050;                         // number of men in 050%
    [ObjMember(EField.fldTOTF_P050, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTF_P050;                         // number of women in 050%
    [ObjMember(EField.fldTOTM_P015, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTM_P015;                         // number of men in 015%
    [ObjMember(EField.fldTOTF_P015, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTF_P015;                         // number of women in 015%
    [ObjMember(EField.fldTOTM_BORD, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTM_BORD;                         // number of men on board
    [ObjMember(EField.fldTOTF_BORD, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldTOTF_BORD;                         // number of women on board

    /// <summary>
    /// Both shares are stored as Money01 decimals and set like any other field; no code in this
    /// class derives them from the head counts, so they hold whatever a caller last assigned.
    /// </summary>
    [ObjMember(EField.fldTOTM_PRC, EBtonSegment.Value, EBtonValue.Money01)]
    decimal m_fldTOTM_PRC;                      // % of men in total
    [ObjMember(EField.fldTOTF_PRC, EBtonSegment.Value, EBtonValue.Money01)]
    decimal m_fldTOTF_PRC;                      // % of women in total

    [ObjMember(EField.fldVACANCIES, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldVACANCIES;                         // number of vacancies

    /// <summary>
    /// The four level answers and the change value are enums tagged with the Byte value type, not
    /// Int32 like the counts.
    /// </summary>
    [ObjMember(EField.fldQUESTLEVEL1, EBtonSegment.Value, EBtonValue.Byte)]
    ESalBstQuest m_fldQUESTLEVEL1;              // quest: 1st level management comitee
    [ObjMember(EField.fldQUESTLEVEL2, EBtonSegment.Value, EBtonValue.Byte)]
    ESalBstQuest m_fldQUESTLEVEL2;              // quest: 2nd level management comitee
    [ObjMember(EField.fldQUESTLEVEL3, EBtonSegment.Value, EBtonValue.Byte)]
    ESalBstQuest m_fldQUESTLEVEL3;              // quest: 3rd level management comitee
    [ObjMember(EField.fldQUESTLEVEL4, EBtonSegment.Value, EBtonValue.Byte)]
    ESalBstQuest m_fldQUESTLEVEL4;              // quest: 4th level management comitee

    [ObjMember(EField.fldEXPCHANGE, EBtonSegment.Value, EBtonValue.Byte)]
    ESalBstChange m_fldEXPCHANGE;               // change in comitee in year
    [ObjMember(EField.fldEXPNUMBER, EBtonSegment.Value, EBtonValue.Int32)]
    int m_fldEXPNUMBER;                         // number of comittee-members
    #endregion
    #region VirtualMembers
    /// <summary>
    /// Virtual totals use segment and value None instead of Value, which sets them apart from the
    /// stored fields above; their backing fields hold only the last sum a getter computed.
    /// </summary>
    [ObjMember(EField.vrtTOT_P100, EBtonSegment.None, EBtonValue.None)]
    int m_vrtTOT_P100;                          // number of all members in 100%
    [ObjMember(EField.vrtTOT_P090, EBtonSegment.None, EBtonValue.None)]
    int m_vrtTOT_P090;                          // number of men+women in 090%
    [ObjMember(EField.vrtTOT_P050, EBtonSegment.None, EBtonValue.None)]
    int m_vrtTOT_P050;                          // number of men+women in 050%
    [ObjMember(EField.vrtTOT_P015, EBtonSegment.None, EBtonValue.None)]
    int m_vrtTOT_P015;                          // number of men+women in 015%
    [ObjMember(EField.vrtTOT_BORD, EBtonSegment.None, EBtonValue.None)]
    int m_vrtTOT_BORD;                          // number men+women on boards
    #endregion
    //-----------------------------------------------------------------------
    // ct()
    //-----------------------------------------------------------------------
    public SalBstData()
    {
      // parameterless for newing
    }
    /// <summary>
    /// Field initialisers run before this body, so ReadBtonTag starts from empty strings and zeros
    /// before the bytes are applied.
    /// </summary>
    public SalBstData(byte[] rawBytes)
    {
      // for serializing
      ReadBtonTag(rawBytes);
    }

    /// <summary>
    /// Changes nothing and ignores curYear; unlike SalElmData and SalNlaData, no default name is
    /// set here.
    /// </summary>
    public void SetDefaults(int curYear)
    {
    }

    /// <summary>
    /// Keys follow LastDefault = 31, so fldNAME is 32, fldEXPNUMBER is 51 and the virtual keys run
    /// from vrtTOT_P100 = 52 to vrtTOT_BORD = 56; inserting or reordering a member renumbers every
    /// key after it, including the values the attributes carry.
    /// </summary>
    public enum EField
    {
      LastDefault = 31,

      fldNAME,
      fldTOTM_P100,
      fldTOTF_P100,
      fldTOTM_P090,
      fldTOTF_P090,
      fldTOTM_P050,
      fldTOTF_P050,
      fldTOTM_P015,
      fldTOTF_P015,
      fldTOTM_BORD,
      fldTOTF_BORD,
      fldTOTM_PRC,
      fldTOTF_PRC,
      fldVACANCIES,
      fldQUESTLEVEL1,
      fldQUESTLEVEL2,
      fldQUESTLEVEL3,
      fldQUESTLEVEL4,
      fldEXPCHANGE,
      fldEXPNUMBER,

      vrtTOT_P100,
      vrtTOT_P090,
      vrtTOT_P050,
      vrtTOT_P015,
      vrtTOT_BORD,
    }

    /// <summary>
    /// Only None is declared, so this record type names no relations.
    /// </summary>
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

    /// <summary>
    /// Like every setter in this class, it hands the EField key and the backing field by ref to
    /// SetObjPropValue instead of assigning; writing an m_ field directly would skip that call.
    /// </summary>
    [ObjProperty(EField.fldTOTM_P100, EObjFldDisplay.Default)]
    public int fldTOTM_P100
    {
      get { return m_fldTOTM_P100; }
      set { SetObjPropValue(EField.fldTOTM_P100, ref m_fldTOTM_P100, value); }
    }

    [ObjProperty(EField.fldTOTF_P100, EObjFldDisplay.Default)]
    public int fldTOTF_P100
    {
      get { return m_fldTOTF_P100; }
      set { SetObjPropValue(EField.fldTOTF_P100, ref m_fldTOTF_P100, value); }
    }

    [ObjProperty(EField.fldTOTM_P090, EObjFldDisplay.Default)]
    public int fldTOTM_P090
    {
      get { return m_fldTOTM_P090; }
      set { SetObjPropValue(EField.fldTOTM_P090, ref m_fldTOTM_P090, value); }
    }

    [ObjProperty(EField.fldTOTF_P090, EObjFldDisplay.Default)]
    public int fldTOTF_P090
    {
      get { return m_fldTOTF_P090; }
      set { SetObjPropValue(EField.fldTOTF_P090, ref m_fldTOTF_P090, value); }
    }

    [ObjProperty(EField.fldTOTM_P050, EObjFldDisplay.Default)]
    public int fldTOTM_P050
    {
      get { return m_fldTOTM_P050; }
      set { SetObjPropValue(EField.fldTOTM_P050, ref m_fldTOTM_P050, value); }
    }

    [ObjProperty(EField.fldTOTF_P050, EObjFldDisplay.Default)]
    public int fldTOTF_P050
    {
      get { return m_fldTOTF_P050; }
      set { SetObjPropValue(EField.fldTOTF_P050, ref m_fldTOTF_P050, value); }
    }

    [ObjProperty(EField.fldTOTM_P015, EObjFldDisplay.Default)]
    public int fldTOTM_P015
    {
      get { return m_fldTOTM_P015; }
      set { SetObjPropValue(EField.fldTOTM_P015, ref m_fldTOTM_P015, value); }
    }

    [ObjProperty(EField.fldTOTF_P015, EObjFldDisplay.Default)]
    public int fldTOTF_P015
    {
      get { return m_fldTOTF_P015; }
      set { SetObjPropValue(EField.fldTOTF_P015, ref m_fldTOTF_P015, value); }
    }

    [ObjProperty(EField.fldTOTM_BORD, EObjFldDisplay.Default)]
    public int fldTOTM_BORD
    {
      get { return m_fldTOTM_BORD; }
      set { SetObjPropValue(EField.fldTOTM_BORD, ref m_fldTOTM_BORD, value); }
    }

    [ObjProperty(EField.fldTOTF_BORD, EObjFldDisplay.Default)]
    public int fldTOTF_BORD
    {
      get { return m_fldTOTF_BORD; }
      set { SetObjPropValue(EField.fldTOTF_BORD, ref m_fldTOTF_BORD, value); }
    }

    /// <summary>
    /// The share setters take any decimal; nothing here limits the value to 0–100 or makes the two
    /// shares add up.
    /// </summary>
    [ObjProperty(EField.fldTOTM_PRC, EObjFldDisplay.Default)]
    public decimal fldTOTM_PRC
    {
      get { return m_fldTOTM_PRC; }
      set { SetObjPropValue(EField.fldTOTM_PRC, ref m_fldTOTM_PRC, value); }
    }

    [ObjProperty(EField.fldTOTF_PRC, EObjFldDisplay.Default)]
    public decimal fldTOTF_PRC
    {
      get { return m_fldTOTF_PRC; }
      set { SetObjPropValue(EField.fldTOTF_PRC, ref m_fldTOTF_PRC, value); }
    }

    [ObjProperty(EField.fldVACANCIES, EObjFldDisplay.Default)]
    public int fldVACANCIES
    {
      get { return m_fldVACANCIES; }
      set { SetObjPropValue(EField.fldVACANCIES, ref m_fldVACANCIES, value); }
    }

    /// <summary>
    /// Each level has its own key (fldQUESTLEVEL1 = 46 to fldQUESTLEVEL4 = 49), so the four answers
    /// are read and written independently.
    /// </summary>
    [ObjProperty(EField.fldQUESTLEVEL1, EObjFldDisplay.Default)]
    public ESalBstQuest fldQUESTLEVEL1
    {
      get { return m_fldQUESTLEVEL1; }
      set { SetObjPropValue(EField.fldQUESTLEVEL1, ref m_fldQUESTLEVEL1, value); }
    }

    [ObjProperty(EField.fldQUESTLEVEL2, EObjFldDisplay.Default)]
    public ESalBstQuest fldQUESTLEVEL2
    {
      get { return m_fldQUESTLEVEL2; }
      set { SetObjPropValue(EField.fldQUESTLEVEL2, ref m_fldQUESTLEVEL2, value); }
    }

    [ObjProperty(EField.fldQUESTLEVEL3, EObjFldDisplay.Default)]
    public ESalBstQuest fldQUESTLEVEL3
    {
      get { return m_fldQUESTLEVEL3; }
      set { SetObjPropValue(EField.fldQUESTLEVEL3, ref m_fldQUESTLEVEL3, value); }
    }

    [ObjProperty(EField.fldQUESTLEVEL4, EObjFldDisplay.Default)]
    public ESalBstQuest fldQUESTLEVEL4
    {
      get { return m_fldQUESTLEVEL4; }
      set { SetObjPropValue(EField.fldQUESTLEVEL4, ref m_fldQUESTLEVEL4, value); }
    }

    [ObjProperty(EField.fldEXPCHANGE, EObjFldDisplay.Default)]
    public ESalBstChange fldEXPCHANGE
    {
      get { return m_fldEXPCHANGE; }
      set { SetObjPropValue(EField.fldEXPCHANGE, ref m_fldEXPCHANGE, value); }
    }

    [ObjProperty(EField.fldEXPNUMBER, EObjFldDisplay.Default)]
    public int fldEXPNUMBER
    {
      get { return m_fldEXPNUMBER; }
      set { SetObjPropValue(EField.fldEXPNUMBER, ref m_fldEXPNUMBER, value); }
    }

    /// <summary>
    /// The getter overwrites m_vrtTOT_P100 with men plus women on each read, so a value given to
    /// the setter lasts only until the next get: with 3 men and 4 women, setting 10 and then
    /// reading returns 7.
    /// </summary>
    [ObjProperty(EField.vrtTOT_P100, EObjFldDisplay.Hidden)]
    public int vrtTOT_P100
    {
      get
      {
        m_vrtTOT_P100 = fldTOTM_P100 + fldTOTF_P100;
        return m_vrtTOT_P100;
      }
      set { SetObjPropValue(EField.vrtTOT_P100, ref m_vrtTOT_P100, value); }
    }

    /// <summary>
    /// Same recompute-on-read rule for the 090 pair: 2 men and 5 women read back as 7 whatever was
    /// last set.
    /// </summary>
    [ObjProperty(EField.vrtTOT_P090, EObjFldDisplay.Hidden)]
    public int vrtTOT_P090
    {
      get
      {
        m_vrtTOT_P090 = fldTOTM_P090 + fldTOTF_P090;
        return m_vrtTOT_P090;
      }
      set { SetObjPropValue(EField.vrtTOT_P090, ref m_vrtTOT_P090, value); }
    }

    /// <summary>
    /// Same rule for the 050 pair; changing either fldTOTM_P050 or fldTOTF_P050 changes this total
    /// on its next read.
    /// </summary>
    [ObjProperty(EField.vrtTOT_P050, EObjFldDisplay.Hidden)]
    public int vrtTOT_P050
    {
      get
      {
        m_vrtTOT_P050 = fldTOTM_P050 + fldTOTF_P050;
        return m_vrtTOT_P050;
      }
      set { SetObjPropValue(EField.vrtTOT_P050, ref m_vrtTOT_P050, value); }
    }

    /// <summary>
    /// Same rule for the 015 pair: 0 men and 0 women give 0.
    /// </summary>
    [ObjProperty(EField.vrtTOT_P015, EObjFldDisplay.Hidden)]
    public int vrtTOT_P015
    {
      get
      {
        m_vrtTOT_P015 = fldTOTM_P015 + fldTOTF_P015;
        return m_vrtTOT_P015;
      }
      set { SetObjPropValue(EField.vrtTOT_P015, ref m_vrtTOT_P015, value); }
    }

    /// <summary>
    /// Same rule for boards: 1 man and 2 women give 3.
    /// </summary>
    [ObjProperty(EField.vrtTOT_BORD, EObjFldDisplay.Hidden)]
    public int vrtTOT_BORD
    {
      get
      {
        m_vrtTOT_BORD = fldTOTM_BORD + fldTOTF_BORD;
        return m_vrtTOT_BORD;
      }
      set { SetObjPropValue(EField.vrtTOT_BORD, ref m_vrtTOT_BORD, value); }
    }
    #endregion Properties
  }
}
