namespace IxmeFen.Model;

using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

[RawStore(ERawStore.None, EObjEnum.PrsTaxAssign)]
public class PrsTaxAssign : ObjData<PrsTaxAssign>
{
    public enum EField
    {
        /// <summary>
        /// Field numbers continue after LastDefault (31), so fldTAXYEAR is 32 and the rest follow
        /// in order. Inserting or reordering entries shifts every later number, which the store
        /// attributes use as keys.
        /// </summary>
        LastDefault = 31, fldTAXYEAR, fldTAXSTATE, fldTAXISINTERIM, fldTAXIMPORTED,
        fldTAXBFS, fldTAXBFS_SEC, fldTAXADM_NO, fldTAXADM_PIN, fldTAXFED_NO, fldTAXFED_PIN,
        fldDOC_RECEIVED, fldTAX_COMPLETED, fldDOC_INCOMPLETE, fldTAX_INVCHECKED, fldFRM_INPUT, keyUSR_INPUT, fldFRM_OUTPUT, fldDUE_DATE, fldEXT_DATE,
        fldINV_NUM, fldINV_VAL, fldINV_DTE, fldTSK_COUNT,
        fldMEMO,
        /// <summary>
        /// The vrt prefix marks a value derived from other fields; its member is declared with
        /// EBtonSegment.None.
        /// </summary>
        vrtDOC_MISSING,
    }

    public enum ERelation
    {
        /// <summary>
        /// This type has no relations; None is the only entry.
        /// </summary>
        None = 0,
    }

    /// <summary> Referenz: Table; vgl.: eTaxFormYear </summary>
    [ObjMember(EField.fldTAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
    private ETaxFormYear m_fldTAXYEAR;

    /// <summary> Referenz: Table </summary>
    [ObjMember(EField.fldTAXSTATE, EBtonSegment.Value, EBtonValue.Byte)]
    private ETaxFormState m_fldTAXSTATE = ETaxFormState.Todo;

    /// <summary> Referenz: </summary>
    [ObjMember(EField.fldTAXISINTERIM, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldTAXISINTERIM;

    /// <summary> Referenz: </summary>
    [ObjMember(EField.fldTAXIMPORTED, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldTAXIMPORTED;

    /// <summary> Referenz: Table </summary>
    [ObjMember(EField.fldTAXBFS, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_fldTAXBFS;

    /// <summary> Referenz: Table </summary>
    [ObjMember(EField.fldTAXBFS_SEC, EBtonSegment.Value, EBtonValue.Byte)]
    private byte m_fldTAXBFS_SEC;

    /// <summary> Referenz: Table; Nummer der Steuerfall-Abrechnung Bund </summary>
    [ObjMember(EField.fldTAXADM_NO, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldTAXADM_NO;

    /// <summary> Referenz: Table </summary>
    [ObjMember(EField.fldTAXADM_PIN, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldTAXADM_PIN = string.Empty;

    /// <summary> Referenz: Table; LSt.-Anmeldung-Nr </summary>
    [ObjMember(EField.fldTAXFED_NO, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldTAXFED_NO = string.Empty;

    /// <summary> Referenz: Table </summary>
    [ObjMember(EField.fldTAXFED_PIN, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldTAXFED_PIN = string.Empty;

    /// <summary> eingereicht von SB / eingegangen für Forderungsmgt.; (erst) befüllter hat vorhandene Daten überschrieben </summary>
    [ObjMember(EField.fldDOC_RECEIVED, EBtonSegment.Value, EBtonValue.Date)]
    private DateOnly? m_fldDOC_RECEIVED;

    /// <summary> Bearbeitung durch SB / erfasst in Forderungsmgt. </summary>
    [ObjMember(EField.fldTAX_COMPLETED, EBtonSegment.Value, EBtonValue.Date)]
    private DateOnly? m_fldTAX_COMPLETED;

    /// <summary> Unvollständige Unterlagen: Bearbeitung durch SB / erfasst in Forderungsmgt. </summary>
    [ObjMember(EField.fldDOC_INCOMPLETE, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldDOC_INCOMPLETE;

    /// <summary> Alle Unterlagen erhalten?; (erst) befüllter hat vorhandene Daten überschrieben </summary>
    [ObjMember(EField.fldTAX_INVCHECKED, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldTAX_INVCHECKED;

    /// <summary>
    /// Starts as DateTime.MinValue rather than null, so a new record holds a set but minimal
    /// timestamp.
    /// </summary>
    [ObjMember(EField.fldFRM_INPUT, EBtonSegment.Value, EBtonValue.DbTimestamp)]
    private DateTime? m_fldFRM_INPUT = DateTime.MinValue;

    /// <summary>
    /// Keeps a user key as an int; the matching name is held in vrtUSRNAME_INPUT, which carries no
    /// store attribute.
    /// </summary>
    [ObjMember(EField.keyUSR_INPUT, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyUSR_INPUT;

    /// <summary>
    /// Starts as DateTime.MinValue rather than null, like fldFRM_INPUT.
    /// </summary>
    [ObjMember(EField.fldFRM_OUTPUT, EBtonSegment.Value, EBtonValue.DbTimestamp)]
    private DateTime? m_fldFRM_OUTPUT = DateTime.MinValue;

    /// <summary> Referenz: Table; Soll-Datum an Berater für vorbereitende Arbeiten oder im Digitaldokument Einreichfrist </summary>
    [ObjMember(EField.fldDUE_DATE, EBtonSegment.Value, EBtonValue.Date)]
    private DateOnly? m_fldDUE_DATE;

    /// <summary> Referenz: Table; Einreichfrist bei gewährten Verlängerungen </summary>
    [ObjMember(EField.fldEXT_DATE, EBtonSegment.Value, EBtonValue.Date)]
    private DateOnly? m_fldEXT_DATE;

    /// <summary> Leistungsverrechnung Inventory-Nummer (auch Digitaldokument: Inventory-Nummer) </summary>
    [ObjMember(EField.fldINV_NUM, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldINV_NUM = string.Empty;

    /// <summary> Selbstgebucht </summary>
    [ObjMember(EField.fldINV_VAL, EBtonSegment.Value, EBtonValue.Money01)]
    private decimal m_fldINV_VAL;

    /// <summary> Selbstgebucht </summary>
    [ObjMember(EField.fldINV_DTE, EBtonSegment.Value, EBtonValue.Date)]
    private DateOnly? m_fldINV_DTE;

    /// <summary> offene TODOs </summary>
    [ObjMember(EField.fldTSK_COUNT, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_fldTSK_COUNT;

    /// <summary>
    /// Free text, entered with up to 64 characters as set on the property.
    /// </summary>
    [ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldMEMO = string.Empty;

    /// <summary> DOC_INCOMPLETE || TSK_COUNT > 0 </summary>
    [ObjMember(EField.vrtDOC_MISSING, EBtonSegment.None)]
    private bool m_vrtDOC_MISSING;



    public PrsTaxAssign() { }
    /// <summary>
    /// Builds the record from its stored byte form.
    /// </summary>
    public PrsTaxAssign(byte[] rawBytes) { this.ReadBtonTag(rawBytes); }


    /// <summary> Referenz: Table; vgl.: eTaxFormYear </summary>
    [ObjProperty(EField.fldTAXYEAR)]
    public ETaxFormYear fldTAXYEAR { get => m_fldTAXYEAR; set => this.SetObjPropValue(EField.fldTAXYEAR, ref m_fldTAXYEAR, value); }

    /// <summary> Referenz: Table </summary>
    [ObjProperty(EField.fldTAXSTATE)]
    public ETaxFormState fldTAXSTATE { get => m_fldTAXSTATE; set => this.SetObjPropValue(EField.fldTAXSTATE, ref m_fldTAXSTATE, value); }

    /// <summary> Referenz: </summary>
    [ObjProperty(EField.fldTAXISINTERIM, EObjFldDisplay.Boolean)]
    public bool fldTAXISINTERIM { get => m_fldTAXISINTERIM; set => this.SetObjPropValue(EField.fldTAXISINTERIM, ref m_fldTAXISINTERIM, value); }

    /// <summary> Referenz: </summary>
    [ObjProperty(EField.fldTAXIMPORTED, EObjFldDisplay.Boolean)]
    public bool fldTAXIMPORTED { get => m_fldTAXIMPORTED; set => this.SetObjPropValue(EField.fldTAXIMPORTED, ref m_fldTAXIMPORTED, value); }

    /// <summary> Referenz: Table </summary>
    [ObjProperty(EField.fldTAXBFS)]
    public int fldTAXBFS { get => m_fldTAXBFS; set => this.SetObjPropValue(EField.fldTAXBFS, ref m_fldTAXBFS, value); }

    /// <summary> Referenz: Table </summary>
    [ObjProperty(EField.fldTAXBFS_SEC)]
    public byte fldTAXBFS_SEC { get => m_fldTAXBFS_SEC; set => this.SetObjPropValue(EField.fldTAXBFS_SEC, ref m_fldTAXBFS_SEC, value); }

    /// <summary> Referenz: Table; Nummer der Steuerfall-Abrechnung Bund </summary>
    [ObjProperty(EField.fldTAXADM_NO, EObjFldDisplay.Left16, InputLength = 8)]
    public string fldTAXADM_NO { get => m_fldTAXADM_NO; set => this.SetObjPropValue(EField.fldTAXADM_NO, ref m_fldTAXADM_NO, value); }

    /// <summary> Referenz: Table </summary>
    [ObjProperty(EField.fldTAXADM_PIN, EObjFldDisplay.Left16, InputLength = 8)]
    public string fldTAXADM_PIN { get => m_fldTAXADM_PIN; set => this.SetObjPropValue(EField.fldTAXADM_PIN, ref m_fldTAXADM_PIN, value); }

    /// <summary> Referenz: Table; LSt.-Anmeldung-Nr </summary>
    [ObjProperty(EField.fldTAXFED_NO, EObjFldDisplay.Left16, InputLength = 8)]
    public string fldTAXFED_NO { get => m_fldTAXFED_NO; set => this.SetObjPropValue(EField.fldTAXFED_NO, ref m_fldTAXFED_NO, value); }

    /// <summary> Referenz: Table </summary>
    [ObjProperty(EField.fldTAXFED_PIN, EObjFldDisplay.Left16, InputLength = 8)]
    public string fldTAXFED_PIN { get => m_fldTAXFED_PIN; set => this.SetObjPropValue(EField.fldTAXFED_PIN, ref m_fldTAXFED_PIN, value); }

    /// <summary> eingereicht von SB / eingegangen für Forderungsmgt.; (erst) befüllter hat vorhandene Daten überschrieben </summary>
    [ObjProperty(EField.fldDOC_RECEIVED, EObjFldDisplay.DateOnly)]
    public DateOnly? fldDOC_RECEIVED { get => m_fldDOC_RECEIVED; set => this.SetObjPropValue(EField.fldDOC_RECEIVED, ref m_fldDOC_RECEIVED, value); }

    /// <summary> Bearbeitung durch SB / erfasst in Forderungsmgt. </summary>
    [ObjProperty(EField.fldTAX_COMPLETED, EObjFldDisplay.DateOnly)]
    public DateOnly? fldTAX_COMPLETED { get => m_fldTAX_COMPLETED; set => this.SetObjPropValue(EField.fldTAX_COMPLETED, ref m_fldTAX_COMPLETED, value); }

    /// <summary> Unvollständige Unterlagen: Bearbeitung durch SB / erfasst in Forderungsmgt. </summary>
    [ObjProperty(EField.fldDOC_INCOMPLETE, EObjFldDisplay.Boolean)]
    [ObjUpdating(EField.vrtDOC_MISSING)]
    public bool fldDOC_INCOMPLETE { get => m_fldDOC_INCOMPLETE; set => this.SetObjPropValue(EField.fldDOC_INCOMPLETE, ref m_fldDOC_INCOMPLETE, value); }

    /// <summary> Alle Unterlagen erhalten?; (erst) befüllter hat vorhandene Daten überschrieben </summary>
    [ObjProperty(EField.fldTAX_INVCHECKED, EObjFldDisplay.Boolean)]
    public bool fldTAX_INVCHECKED { get => m_fldTAX_INVCHECKED; set => this.SetObjPropValue(EField.fldTAX_INVCHECKED, ref m_fldTAX_INVCHECKED, value); }

    /// <summary>
    /// Stored as a database timestamp but shown as a date only.
    /// </summary>
    [ObjProperty(EField.fldFRM_INPUT, EObjFldDisplay.DateOnly)]
    public DateTime? fldFRM_INPUT { get => m_fldFRM_INPUT; set => this.SetObjPropValue(EField.fldFRM_INPUT, ref m_fldFRM_INPUT, value); }

    /// <summary>
    /// Key of the user who entered the form; shown as a plain number.
    /// </summary>
    [ObjProperty(EField.keyUSR_INPUT)]
    public int keyUSR_INPUT { get => m_keyUSR_INPUT; set => this.SetObjPropValue(EField.keyUSR_INPUT, ref m_keyUSR_INPUT, value); }

    /// <summary>
    /// Stored as a database timestamp but shown as a date only.
    /// </summary>
    [ObjProperty(EField.fldFRM_OUTPUT, EObjFldDisplay.DateOnly)]
    public DateTime? fldFRM_OUTPUT { get => m_fldFRM_OUTPUT; set => this.SetObjPropValue(EField.fldFRM_OUTPUT, ref m_fldFRM_OUTPUT, value); }

    /// <summary> Referenz: Table; Soll-Datum an Berater für vorbereitende Arbeiten oder im Digitaldokument Einreichfrist </summary>
    [ObjProperty(EField.fldDUE_DATE, EObjFldDisplay.DateOnly)]
    public DateOnly? fldDUE_DATE { get => m_fldDUE_DATE; set => this.SetObjPropValue(EField.fldDUE_DATE, ref m_fldDUE_DATE, value); }

    /// <summary> Referenz: Table; Einreichfrist bei gewährten Verlängerungen </summary>
    [ObjProperty(EField.fldEXT_DATE, EObjFldDisplay.DateOnly)]
    public DateOnly? fldEXT_DATE { get => m_fldEXT_DATE; set => this.SetObjPropValue(EField.fldEXT_DATE, ref m_fldEXT_DATE, value); }

    /// <summary> Leistungsverrechnung Inventory-Nummer (auch Digitaldokument: Inventory-Nummer) </summary>
    [ObjProperty(EField.fldINV_NUM, EObjFldDisplay.Left8, InputLength = 8)]
    public string fldINV_NUM { get => m_fldINV_NUM; set => this.SetObjPropValue(EField.fldINV_NUM, ref m_fldINV_NUM, value); }

    /// <summary> Selbstgebucht </summary>
    [ObjProperty(EField.fldINV_VAL)]
    public decimal fldINV_VAL { get => m_fldINV_VAL; set => this.SetObjPropValue(EField.fldINV_VAL, ref m_fldINV_VAL, value); }

    /// <summary> Selbstgebucht </summary>
    [ObjProperty(EField.fldINV_DTE, EObjFldDisplay.DateOnly)]
    public DateOnly? fldINV_DTE { get => m_fldINV_DTE; set => this.SetObjPropValue(EField.fldINV_DTE, ref m_fldINV_DTE, value); }

    /// <summary> offene TODOs </summary>
    [ObjProperty(EField.fldTSK_COUNT)]
    [ObjUpdating(EField.vrtDOC_MISSING)]
    public int fldTSK_COUNT { get => m_fldTSK_COUNT; set => this.SetObjPropValue(EField.fldTSK_COUNT, ref m_fldTSK_COUNT, value); }

    /// <summary>
    /// Shown 16 wide but accepts 64 characters.
    /// </summary>
    [ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
    public string fldMEMO { get => m_fldMEMO; set => this.SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value); }

    /// <summary> DOC_INCOMPLETE || TSK_COUNT > 0 </summary>
    [ObjProperty(EField.vrtDOC_MISSING, EObjFldDisplay.Hidden)]
    public bool vrtDOC_MISSING
    {
        // vrtDOC_MISSING is hidden from display; fldDOC_INCOMPLETE and fldTSK_COUNT carry
        // ObjUpdating for it, so a change to either one also updates this field.
        get
        {
            // Recomputed on every read from the two source fields, so the stored member never lags
            // behind them. Example: DOC_INCOMPLETE false and TSK_COUNT 3 gives true; false and 0
            // gives false.
            this.m_vrtDOC_MISSING = (this.fldDOC_INCOMPLETE || this.fldTSK_COUNT > 0);
            return this.m_vrtDOC_MISSING;
        }
        // Writes are ignored on purpose: the value is derived only, and a setter is kept so the
        // property can still be handled like the other members.
        set { }
    }



    /// <summary>
    /// Not persisted; it carries no ObjProperty attribute and has to be filled by the caller.
    /// </summary>
    public string vrtUSRNAME_INPUT { get; set; }



    /// <summary>
    /// Fills master data of a new yearly record from the previous year's record. Only fields that
    /// are still empty (zero or blank) are taken over, so values already entered for this year are
    /// never overwritten. With a null previous record nothing changes, not even the BFS fallback.
    /// </summary>
    public void CopyCatDataFrom(PrsTaxAssign? prvAssign, int personBfsNo)
    {
        if (prvAssign != null)
        {
            // Falls back to the person's BFS number when the previous year has none. Example:
            // current 0, previous 0, personBfsNo 261 gives 261; previous 230 gives 230.
            if (fldTAXBFS == 0)
            { fldTAXBFS = prvAssign.fldTAXBFS > 0 ? prvAssign.fldTAXBFS : personBfsNo; }

            // No fallback here: a zero in the previous year stays zero.
            if (fldTAXBFS_SEC == 0)
            { fldTAXBFS_SEC = prvAssign.fldTAXBFS_SEC; }

            // fldTAXADM_NO has no initial value, unlike the other strings, so for a new record
            // this check meets a null field.
            if (fldTAXADM_NO.IsBlank())
            { fldTAXADM_NO = prvAssign.fldTAXADM_NO; }
            if (fldTAXADM_PIN.IsBlank())
            { fldTAXADM_PIN = prvAssign.fldTAXADM_PIN; }

            if (fldTAXFED_NO.IsBlank())
            { fldTAXFED_NO = prvAssign.fldTAXFED_NO; }
            if (fldTAXFED_PIN.IsBlank())
            { fldTAXFED_PIN = prvAssign.fldTAXFED_PIN; }

            if (fldINV_NUM.IsBlank())
            { fldINV_NUM = prvAssign.fldINV_NUM; }

            // A value of zero counts as empty, so an invoice amount of zero this year is replaced
            // by last year's amount.
            if (fldINV_VAL.IsNullVal())
            { fldINV_VAL = prvAssign.fldINV_VAL; }
        }
    }
}
