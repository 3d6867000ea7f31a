/*
 * Describes a record kept in the SAL raw store. Private fields are tagged with EField ids and
 * value types, and public properties write through SetObjPropValue. An object is built either
 * empty or from raw bytes through ReadBtonTag. SetDefaults fills the name and six amount fields
 * but leaves the key, the text fields and the three string arrays alone. No setter here validates
 * its value, and the two vrt members carry no segment and are shown as hidden.
 */
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model;

/// <summary>
/// Binds the class to the SAL raw store under the SalBvgData entry of EObjEnum.
/// </summary>
[RawStore(Defines.ERawStore.SAL, Defines.EObjEnum.SalBvgData, true)]
public class SalBvgData : ObjData<SalBvgData>, ISalYear
{
    /// <summary>
    /// Ids start after LastDefault = 31 and count up implicitly: fldNAME is 32, fldSUBNUMBERS 38,
    /// fldBVGRATE_AG 46 and vrtADRPRS_LOC1 48. This enum is separate from SalAhvData.EField, so a
    /// field with the same name can carry a different number, such as fldSUBNUMBERS at 50 there.
    /// Inserting a member renumbers all later ones.
    /// </summary>
    public enum EField
    {
        LastDefault = 31,
        fldNAME,
        keyADRPRS,
        fldINSURANCE,
        fldCUSTOMER,
        fldCONTRACT,
        fldCOSTUNIT,
        fldSUBNUMBERS,
        fldCATEGORIES,
        fldAGETABLES,
        fldENTRY_VAL,
        fldCOORD_VAL,
        fldBVGMIN_VAL,
        fldBVGMAX_VAL,
        fldBVGRATE_AN,
        fldBVGRATE_AG,

        vrtADRPRS_NAME,
        vrtADRPRS_LOC1
    }
    public enum ERelation
    {
        None = 0
    }

    //####################################################

    [ObjMember(EField.fldNAME, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldNAME = string.Empty;

    [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyADRPRS = default;

    /// <summary>
    /// The four text fields start as empty strings, so their getters return empty rather than null
    /// before any assignment.
    /// </summary>
    [ObjMember(EField.fldINSURANCE, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldINSURANCE = string.Empty;

    [ObjMember(EField.fldCUSTOMER, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldCUSTOMER = string.Empty;

    [ObjMember(EField.fldCONTRACT, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldCONTRACT = string.Empty;

    [ObjMember(EField.fldCOSTUNIT, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldCOSTUNIT = string.Empty;

    /// <summary>
    /// The three arrays start as null behind default!. Neither the parameterless constructor nor
    /// SetDefaults assigns them, so code reading them must handle null until something sets them.
    /// </summary>
    [ObjMember(EField.fldSUBNUMBERS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
    private string[] m_fldSUBNUMBERS = default!;

    [ObjMember(EField.fldCATEGORIES, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
    private string[] m_fldCATEGORIES = default!;

    [ObjMember(EField.fldAGETABLES, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
    private string[] m_fldAGETABLES = default!;

    /// <summary>
    /// Six Money01 decimals, zero until assigned. SetDefaults gives each an independent literal,
    /// and no code here checks the amounts against each other.
    /// </summary>
    [ObjMember(EField.fldENTRY_VAL, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldENTRY_VAL = default;

    [ObjMember(EField.fldCOORD_VAL, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldCOORD_VAL = default;

    [ObjMember(EField.fldBVGMIN_VAL, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldBVGMIN_VAL = default;

    [ObjMember(EField.fldBVGMAX_VAL, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldBVGMAX_VAL = default;

    [ObjMember(EField.fldBVGRATE_AN, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldBVGRATE_AN = default;

    [ObjMember(EField.fldBVGRATE_AG, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldBVGRATE_AG = default;


    /// <summary>
    /// The vrt members use the None segment and None value type, unlike every stored member above.
    /// </summary>
    [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtADRPRS_NAME = default!;

    [ObjMember(EField.vrtADRPRS_LOC1, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtADRPRS_LOC1 = default!;

    //####################################################

    public SalBvgData()
    {
    }

    /// <summary>
    /// Field initializers run first, so ReadBtonTag starts from the same state as an empty
    /// instance.
    /// </summary>
    public SalBvgData(byte[] rawBytes)
    {
        ReadBtonTag(rawBytes);
    }

    /// <summary>
    /// Each assignment goes through its property and thus SetObjPropValue; both rate fields receive
    /// 50.0.
    /// </summary>
    public void SetDefaults(int curYear)
    {
        fldNAME = "BVG";
        fldENTRY_VAL = 21510M;
        fldCOORD_VAL = 25095M;
        fldBVGMIN_VAL = 3585M;
        fldBVGMAX_VAL = 60945M;
        fldBVGRATE_AN = 50.0M;
        fldBVGRATE_AG = 50.0M;
    }

    #region Properties
    /// <summary>
    /// Every property reads its field and writes it by ref through SetObjPropValue with the
    /// matching EField id; no setter here adds checks or errors.
    /// </summary>
    [ObjProperty(EField.fldNAME, EObjFldDisplay.Default)]
    public string fldNAME
    {
        get => m_fldNAME;
        set => this.SetObjPropValue(EField.fldNAME, ref m_fldNAME, value);
    }

    [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
    public int keyADRPRS
    {
        get => m_keyADRPRS;
        set => this.SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value);
    }

    [ObjProperty(EField.fldINSURANCE, EObjFldDisplay.Default)]
    public string fldINSURANCE
    {
        get => m_fldINSURANCE;
        set => this.SetObjPropValue(EField.fldINSURANCE, ref m_fldINSURANCE, value);
    }

    [ObjProperty(EField.fldCUSTOMER, EObjFldDisplay.Default)]
    public string fldCUSTOMER
    {
        get => m_fldCUSTOMER;
        set => this.SetObjPropValue(EField.fldCUSTOMER, ref m_fldCUSTOMER, value);
    }

    [ObjProperty(EField.fldCONTRACT, EObjFldDisplay.Default)]
    public string fldCONTRACT
    {
        get => m_fldCONTRACT;
        set => this.SetObjPropValue(EField.fldCONTRACT, ref m_fldCONTRACT, value);
    }

    [ObjProperty(EField.fldCOSTUNIT, EObjFldDisplay.Default)]
    public string fldCOSTUNIT
    {
        get => m_fldCOSTUNIT;
        set => this.SetObjPropValue(EField.fldCOSTUNIT, ref m_fldCOSTUNIT, value);
    }

    [ObjProperty(EField.fldSUBNUMBERS, EObjFldDisplay.Default)]
    public string[] fldSUBNUMBERS
    {
        get => m_fldSUBNUMBERS;
        set => this.SetObjPropValue(EField.fldSUBNUMBERS, ref m_fldSUBNUMBERS, value);
    }

    [ObjProperty(EField.fldCATEGORIES, EObjFldDisplay.Default)]
    public string[] fldCATEGORIES
    {
        get => m_fldCATEGORIES;
        set => this.SetObjPropValue(EField.fldCATEGORIES, ref m_fldCATEGORIES, value);
    }

    [ObjProperty(EField.fldAGETABLES, EObjFldDisplay.Default)]
    public string[] fldAGETABLES
    {
        get => m_fldAGETABLES;
        set => this.SetObjPropValue(EField.fldAGETABLES, ref m_fldAGETABLES, value);
    }

    [ObjProperty(EField.fldENTRY_VAL, EObjFldDisplay.Default)]
    public decimal fldENTRY_VAL
    {
        get => m_fldENTRY_VAL;
        set => this.SetObjPropValue(EField.fldENTRY_VAL, ref m_fldENTRY_VAL, value);
    }

    [ObjProperty(EField.fldCOORD_VAL, EObjFldDisplay.Default)]
    public decimal fldCOORD_VAL
    {
        get => m_fldCOORD_VAL;
        set => this.SetObjPropValue(EField.fldCOORD_VAL, ref m_fldCOORD_VAL, value);
    }

    [ObjProperty(EField.fldBVGMIN_VAL, EObjFldDisplay.Default)]
    public decimal fldBVGMIN_VAL
    {
        get => m_fldBVGMIN_VAL;
        set => this.SetObjPropValue(EField.fldBVGMIN_VAL, ref m_fldBVGMIN_VAL, value);
    }

    [ObjProperty(EField.fldBVGMAX_VAL, EObjFldDisplay.Default)]
    public decimal fldBVGMAX_VAL
    {
        get => m_fldBVGMAX_VAL;
        set => this.SetObjPropValue(EField.fldBVGMAX_VAL, ref m_fldBVGMAX_VAL, value);
    }

    [ObjProperty(EField.fldBVGRATE_AN, EObjFldDisplay.Default)]
    public decimal fldBVGRATE_AN
    {
        get => m_fldBVGRATE_AN;
        set => this.SetObjPropValue(EField.fldBVGRATE_AN, ref m_fldBVGRATE_AN, value);
    }

    [ObjProperty(EField.fldBVGRATE_AG, EObjFldDisplay.Default)]
    public decimal fldBVGRATE_AG
    {
        get => m_fldBVGRATE_AG;
        set => this.SetObjPropValue(EField.fldBVGRATE_AG, ref m_fldBVGRATE_AG, value);
    }


    /// <summary>
    /// Shown as hidden. No code in this class assigns it, so it stays null until set from outside.
    /// </summary>
    [ObjProperty(EField.vrtADRPRS_NAME, EObjFldDisplay.Hidden)]
    public string vrtADRPRS_NAME
    {
        get => m_vrtADRPRS_NAME;
        set => this.SetObjPropValue(EField.vrtADRPRS_NAME, ref m_vrtADRPRS_NAME, value);
    }

    [ObjProperty(EField.vrtADRPRS_LOC1, EObjFldDisplay.Hidden)]
    public string vrtADRPRS_LOC1
    {
        get => m_vrtADRPRS_LOC1;
        set => this.SetObjPropValue(EField.vrtADRPRS_LOC1, ref m_vrtADRPRS_LOC1, value);
    }
    #endregion
}
