/*
 * Defines a link object that ties a record to an AdrPrsData entry through the integer key
 * keyADRPRS plus a link-type enum. keyADRPRS carries the ObjForeign tag for the AdrPrsData
 * relation. The two vrt properties carry ObjResult tags that name AdrPrsData fields over that same
 * relation, and they are read through GetObjPropValue rather than straight from their fields. The
 * keyADRPRS setter refuses a key equal to keyOWNER, so keyOWNER must be assigned first for that
 * check to apply.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace IxmeFen.Model
{
  [RawStore(ERawStore.None, EObjEnum.PrsRelAssign)]
  public class PrsRelAssign : ObjData<PrsRelAssign>
  {
    public enum
    EField
    {
      LastDefault = IDX_SUCCESSOR - 1, // 31

      fldLNKTYPE = IDX_SUCCESSOR,

      keyADRPRS,

      // build in query "virtual" props 

      vrtDISPLAYNAME,
      vrtDISPLAYPLACE
    }
    //---------------------------------------------------------------------------
    public enum
    ERelation
    {
      None,
      AdrPrsData
    }
    //---------------------------------------------------------------------------


    #region ======== m_C t o r s  =========


    public PrsRelAssign() : base() { }

    /// <summary>
    /// Passes storeId on to the base constructor; it is the only constructor here that takes one.
    /// </summary>
    public PrsRelAssign(Guid storeId) : base(storeId) { }

    public PrsRelAssign(byte[] rawBytes)
    {
      ReadBtonTag(rawBytes);
    }

    #endregion m_C t o r s ------------


    #region ======== m_P r o p s  =========
    [ObjMember(EField.fldLNKTYPE)] private EAdrLnkType m_fldLNKTYPE;
    [ObjProperty(EField.fldLNKTYPE, EObjFldDisplay.Default)]
    public EAdrLnkType fldLNKTYPE
    {
      get => m_fldLNKTYPE; set => SetObjPropValue(EField.fldLNKTYPE, ref m_fldLNKTYPE, value);
    }

    //---------------------
    [ObjMember(EField.keyADRPRS)] private int m_keyADRPRS = 0;
    [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
    // Define foreign object relation label in [ObjForeign(<relation label>, <object type>, <object type key field name, default is this class name + "KEY"
    [ObjForeign(ERelation.AdrPrsData, typeof(AdrPrsData))]
    public int keyADRPRS
    {
      get => m_keyADRPRS;
      set
      {
        // With keyOWNER set to 5, setting 5 leaves m_keyADRPRS unchanged and only raises the two
        // notifications. With keyOWNER at 0 or below, the guard is off and any value, 0 included,
        // is stored.
        if (keyOWNER > 0 && keyOWNER == value)// Zuordnung auf Besitzer (Wohnsitzberechtigung)
        {
          RaisePropChanged("ResolverUpdateCancel");
          RaisePropChanged(nameof(keyADRPRS));  // Notify to revert in UI
          return;
        }
        SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value);
      }
    }
    /// <summary>
    /// A plain auto-property with no field id. It has no ObjMember tag, raises no change notice,
    /// and within this class is read only by the keyADRPRS guard.
    /// </summary>
    public int keyOWNER { get; set; }

    //---------------------
    [ObjMember(EField.vrtDISPLAYNAME)] private string? m_vrtDISPLAYNAME;
    [ObjProperty(EField.vrtDISPLAYNAME, EObjFldDisplay.Default)]
    // In CompactQuery building, the compilerM uses referenced type to insert Fieldname.
    [ObjResult(ERelation.AdrPrsData, AdrPrsData.EField.vrtDISPLAYNAME)]
    public string? vrtDISPLAYNAME { get => GetObjPropValue(EField.vrtDISPLAYNAME, ref m_vrtDISPLAYNAME);
      set => SetObjPropValue(EField.vrtDISPLAYNAME, ref m_vrtDISPLAYNAME, value); }

    //---------------------
    [ObjMember(EField.vrtDISPLAYPLACE)] private string? m_vrtDISPLAYPLACE;
    [ObjProperty(EField.vrtDISPLAYPLACE, EObjFldDisplay.Default)]
    // In CompactQuery building, the compilerM uses referenced type to insert Fieldname.
    [ObjResult(ERelation.AdrPrsData, AdrPrsData.EField.vrtADRLOC_PLACE)]
    public string? vrtDISPLAYPLACE
    {
      get => GetObjPropValue(EField.vrtDISPLAYPLACE, ref m_vrtDISPLAYPLACE);
      set => SetObjPropValue(EField.vrtDISPLAYPLACE, ref m_vrtDISPLAYPLACE, value);
    }

    #endregion R e a d e r ---------
  }
}
