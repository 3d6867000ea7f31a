/*
 * Describes a record kept in the SAL raw store. Each private field carries an ObjMember tag
 * linking it to an EField id and a value type, and each public property carries an ObjProperty tag
 * with the same id. An instance is either built empty and filled by SetDefaults, or rebuilt from
 * raw bytes through ReadBtonTag. Every setter writes through SetObjPropValue with its EField id;
 * the branch setter then also checks the value and records or clears an error on the app client.
 * The two vrt members use no segment and no value type, and their properties are hidden.
 */
using IxmeFen.Config;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model;

/// <summary>
/// Binds the class to the SAL raw store under the SalAhvData entry of EObjEnum.
/// </summary>
[RawStore(Defines.ERawStore.SAL, Defines.EObjEnum.SalAhvData, true)]
public class SalAhvData : ObjData<SalAhvData>, ISalYear
{
    /// <summary>
    /// Ids start right after LastDefault = 31 and count up implicitly, so fldNAME is 32, fldBRANCH
    /// 34, fldSUBNUMBERS 50 and vrtADRPRS_LOC1 52. Inserting or reordering a member renumbers every
    /// member after it, and these numbers are the ids that both the ObjMember and ObjProperty tags
    /// use.
    /// </summary>
    public enum EField
    {
        LastDefault = 31,
        fldNAME,
        keyADRPRS,
        fldBRANCH,
        fldCUSTOMER,
        fldAGEBEGIN,
        fldAGEEND_M,
        fldAGEEND_F,
        fldAHV_FREERETIRED,
        fldAHV_FREESMALL,
        fldAN_AHV_RATE,
        fldAG_AHV_RATE,
        fldAG_ADMINRATE,
        fldALV_MAX,
        fldALZ_MAX,
        fldAN_ALV_RATE,
        fldAG_ALV_RATE,
        fldAN_ALZ_RATE,
        fldAG_ALZ_RATE,
        fldSUBNUMBERS,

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
    /// Starts as null behind the null-forgiving default, unlike the name and customer fields, which
    /// start empty. SetDefaults does not assign it, so readers of fldBRANCH must allow null.
    /// </summary>
    [ObjMember(EField.fldBRANCH, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldBRANCH = default!;

    [ObjMember(EField.fldCUSTOMER, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldCUSTOMER = string.Empty;

    /// <summary>
    /// The three age fields are held as int but tagged EBtonValue.Byte; the defaults 18, 65 and 64
    /// each fit in a byte.
    /// </summary>
    [ObjMember(EField.fldAGEBEGIN, EBtonSegment.Value, EBtonValue.Byte)]
    private int m_fldAGEBEGIN = default;

    [ObjMember(EField.fldAGEEND_M, EBtonSegment.Value, EBtonValue.Byte)]
    private int m_fldAGEEND_M = default;

    [ObjMember(EField.fldAGEEND_F, EBtonSegment.Value, EBtonValue.Byte)]
    private int m_fldAGEEND_F = default;

    /// <summary>
    /// Every decimal from here through m_fldAG_ALZ_RATE is tagged Money01 and stays zero until
    /// something assigns it.
    /// </summary>
    [ObjMember(EField.fldAHV_FREERETIRED, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAHV_FREERETIRED = default;

    [ObjMember(EField.fldAHV_FREESMALL, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAHV_FREESMALL = default;

    [ObjMember(EField.fldAN_AHV_RATE, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAN_AHV_RATE = default;

    [ObjMember(EField.fldAG_AHV_RATE, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAG_AHV_RATE = default;

    [ObjMember(EField.fldAG_ADMINRATE, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAG_ADMINRATE = default;

    [ObjMember(EField.fldALV_MAX, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldALV_MAX = default;

    [ObjMember(EField.fldALZ_MAX, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldALZ_MAX = default;

    [ObjMember(EField.fldAN_ALV_RATE, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAN_ALV_RATE = default;

    [ObjMember(EField.fldAG_ALV_RATE, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAG_ALV_RATE = default;

    [ObjMember(EField.fldAN_ALZ_RATE, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAN_ALZ_RATE = default;

    [ObjMember(EField.fldAG_ALZ_RATE, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldAG_ALZ_RATE = default;

    /// <summary>
    /// A string array packed as a container of String values; it starts as null and SetDefaults
    /// leaves it unset.
    /// </summary>
    [ObjMember(EField.fldSUBNUMBERS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
    private string[] m_fldSUBNUMBERS = default!;

    /// <summary>
    /// Both vrt members use the None segment and None value type, unlike every member above.
    /// </summary>
    [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtADRPRS_NAME = default!;

    [ObjMember(EField.vrtADRPRS_LOC1, EBtonSegment.None, EBtonValue.None)]
    private string m_vrtADRPRS_LOC1 = default!;

    //####################################################

    public SalAhvData()
    {
    }

    /// <summary>
    /// Field initializers run before this body, so ReadBtonTag starts from the same state the
    /// parameterless constructor leaves.
    /// </summary>
    public SalAhvData(byte[] rawBytes)
    {
        ReadBtonTag(rawBytes);
    }

    /// <summary>
    /// Assigns fixed literals through the public properties, so each one passes through
    /// SetObjPropValue. keyADRPRS, fldBRANCH, fldCUSTOMER, fldSUBNUMBERS and the vrt members keep
    /// whatever they held, and the branch check is not triggered.
    /// </summary>
    public void SetDefaults(int curYear)
    {
        fldNAME = "AHV";
        fldAGEBEGIN = 18;
        fldAGEEND_M = 65;
        fldAGEEND_F = 64;
        fldAHV_FREERETIRED = 16800M;
        fldAHV_FREESMALL = 2300M;
        fldAN_AHV_RATE = 5.3M;
        fldAG_AHV_RATE = 5.3M;
        fldAG_ADMINRATE = 0.1M;
        fldALV_MAX = 148200M;
        fldALZ_MAX = 0M;
        fldAN_ALV_RATE = 1.1M;
        fldAG_ALV_RATE = 1.1M;
        fldAN_ALZ_RATE = 0.5M;
        fldAG_ALZ_RATE = 0.5M;
    }

    #region Properties
    /// <summary>
    /// Every property reads its backing field directly and writes it by ref through SetObjPropValue
    /// with the matching EField id; only fldBRANCH adds logic after the write.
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

    [ObjProperty(EField.fldBRANCH, EObjFldDisplay.Default)]
    public string fldBRANCH
    {
        get => m_fldBRANCH;
        set
        {
            // The value is written first and the checks read the field afterwards. The setter
            // never refuses a value; it only records or clears an error for fldBRANCH.
            this.SetObjPropValue(EField.fldBRANCH, ref m_fldBRANCH, value);
            // Checks run only on the app client and only when StringExt.IsUsed accepts the stored
            // value. Otherwise neither AddError nor RemoveError is called, so an error from an
            // earlier assignment stays.
            if (CfgGlobal.Current.IsAppClient && StringExt.IsUsed(m_fldBRANCH))
            {
                // Example: "12345" fails the length test, "000123" passes it but fails the prefix
                // test, and "123456" clears the error.
                if(m_fldBRANCH.Length != 6)
                {
                    AddError("#", nameof(fldBRANCH));
                }
                else if (StringExt.Left(m_fldBRANCH, 3) == "000")
                {
                    AddError("first block cannot be 000", nameof(fldBRANCH));
                }
                else
                {
                    RemoveError(nameof(fldBRANCH));
                }
            }
        }
    }

    [ObjProperty(EField.fldCUSTOMER, EObjFldDisplay.Default)]
    public string fldCUSTOMER
    {
        get => m_fldCUSTOMER;
        set => this.SetObjPropValue(EField.fldCUSTOMER, ref m_fldCUSTOMER, value);
    }

    [ObjProperty(EField.fldAGEBEGIN, EObjFldDisplay.Default)]
    public int fldAGEBEGIN
    {
        get => m_fldAGEBEGIN;
        set => this.SetObjPropValue(EField.fldAGEBEGIN, ref m_fldAGEBEGIN, value);
    }

    [ObjProperty(EField.fldAGEEND_M, EObjFldDisplay.Default)]
    public int fldAGEEND_M
    {
        get => m_fldAGEEND_M;
        set => this.SetObjPropValue(EField.fldAGEEND_M, ref m_fldAGEEND_M, value);
    }

    [ObjProperty(EField.fldAGEEND_F, EObjFldDisplay.Default)]
    public int fldAGEEND_F
    {
        get => m_fldAGEEND_F;
        set => this.SetObjPropValue(EField.fldAGEEND_F, ref m_fldAGEEND_F, value);
    }

    [ObjProperty(EField.fldAHV_FREERETIRED, EObjFldDisplay.Default)]
    public decimal fldAHV_FREERETIRED
    {
        get => m_fldAHV_FREERETIRED;
        set => this.SetObjPropValue(EField.fldAHV_FREERETIRED, ref m_fldAHV_FREERETIRED, value);
    }

    [ObjProperty(EField.fldAHV_FREESMALL, EObjFldDisplay.Default)]
    public decimal fldAHV_FREESMALL
    {
        get => m_fldAHV_FREESMALL;
        set => this.SetObjPropValue(EField.fldAHV_FREESMALL, ref m_fldAHV_FREESMALL, value);
    }

    [ObjProperty(EField.fldAN_AHV_RATE, EObjFldDisplay.Default)]
    public decimal fldAN_AHV_RATE
    {
        get => m_fldAN_AHV_RATE;
        set => this.SetObjPropValue(EField.fldAN_AHV_RATE, ref m_fldAN_AHV_RATE, value);
    }

    [ObjProperty(EField.fldAG_AHV_RATE, EObjFldDisplay.Default)]
    public decimal fldAG_AHV_RATE
    {
        get => m_fldAG_AHV_RATE;
        set => this.SetObjPropValue(EField.fldAG_AHV_RATE, ref m_fldAG_AHV_RATE, value);
    }

    [ObjProperty(EField.fldAG_ADMINRATE, EObjFldDisplay.Default)]
    public decimal fldAG_ADMINRATE
    {
        get => m_fldAG_ADMINRATE;
        set => this.SetObjPropValue(EField.fldAG_ADMINRATE, ref m_fldAG_ADMINRATE, value);
    }

    [ObjProperty(EField.fldALV_MAX, EObjFldDisplay.Default)]
    public decimal fldALV_MAX
    {
        get => m_fldALV_MAX;
        set => this.SetObjPropValue(EField.fldALV_MAX, ref m_fldALV_MAX, value);
    }

    [ObjProperty(EField.fldALZ_MAX, EObjFldDisplay.Default)]
    public decimal fldALZ_MAX
    {
        get => m_fldALZ_MAX;
        set => this.SetObjPropValue(EField.fldALZ_MAX, ref m_fldALZ_MAX, value);
    }

    [ObjProperty(EField.fldAN_ALV_RATE, EObjFldDisplay.Default)]
    public decimal fldAN_ALV_RATE
    {
        get => m_fldAN_ALV_RATE;
        set => this.SetObjPropValue(EField.fldAN_ALV_RATE, ref m_fldAN_ALV_RATE, value);
    }

    [ObjProperty(EField.fldAG_ALV_RATE, EObjFldDisplay.Default)]
    public decimal fldAG_ALV_RATE
    {
        get => m_fldAG_ALV_RATE;
        set => this.SetObjPropValue(EField.fldAG_ALV_RATE, ref m_fldAG_ALV_RATE, value);
    }

    [ObjProperty(EField.fldAN_ALZ_RATE, EObjFldDisplay.Default)]
    public decimal fldAN_ALZ_RATE
    {
        get => m_fldAN_ALZ_RATE;
        set => this.SetObjPropValue(EField.fldAN_ALZ_RATE, ref m_fldAN_ALZ_RATE, value);
    }

    [ObjProperty(EField.fldAG_ALZ_RATE, EObjFldDisplay.Default)]
    public decimal fldAG_ALZ_RATE
    {
        get => m_fldAG_ALZ_RATE;
        set => this.SetObjPropValue(EField.fldAG_ALZ_RATE, ref m_fldAG_ALZ_RATE, value);
    }

    [ObjProperty(EField.fldSUBNUMBERS, EObjFldDisplay.Default)]
    public string[] fldSUBNUMBERS
    {
        get => m_fldSUBNUMBERS;
        set => this.SetObjPropValue(EField.fldSUBNUMBERS, ref m_fldSUBNUMBERS, value);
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
