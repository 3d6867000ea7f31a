using System.Diagnostics;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

#pragma warning disable CA1001 // Eventuell besitzt "[TaxPrsData]" Eigentumsrechte für die Felder, die von "Dispose" freigegeben werden können.

namespace IxmeFen.Model;
/// <summary>
/// <para>Client-Server application object of an assignment between taxpayer adrdata-object 
/// and taxform objects for all years</para>
/// <para>DataObject for taxpayer steering data</para>
/// </summary>
[DebuggerDisplay($"{{{nameof(GetObjDisplay)}(true)}}")]
[RawStore(ERawStore.TAX, EObjEnum.TaxPrsData, false, RawBlockSize = 128)]
public class TaxPrsData : ObjData<TaxPrsData>
{
    #region ObjMembers

    /// <summary>object fields enumeration for principal of main tax</summary>
    public enum EField
    {
        /// <summary>UpperLimit</summary>
        LastDefault = 31,

        /// <summary>FIELD - taxpayer address identifier</summary>
        keyADRPRS,

        /// <summary>FIELD - schema: object for storing tax per tax year</summary>
        fldTAXASSIGNS,

        /// <summary>FIELD - taxform year</summary>
        fldTAXYEAR,

        /// <summary>FIELD - produced min. tax form year</summary>
        fldMINYEAR,

        /// <summary>FIELD - produced max. tax form year</summary>
        fldMAXYEAR,

        /// <summary>FIELD - taxform canton</summary>
        fldTAXCANTON,

        /// <summary>FIELD - taxform type</summary>
        fldFORMTYPE,

        /// <summary>FIELD - is tax form a secondary object</summary>
        fldISSECONDARY,

        /// <summary>FIELD - bulk form setting</summary>
        fldTAXBFS,

        /// <summary>FIELD - taxcard for tax data reference</summary>
        fldISTAXREF,

        /// <summary>FIELD - organization reference</summary>
        keyFORMORG,

        /// <summary>FIELD - user reference indentifier</summary>
        keyFORMREF,

        /// <summary>FIELD - job reference indentifier</summary>
        keyFORMJOB,

        /// <summary>FIELD - address assignment key of specific databank format</summary>
        keyDBTASSIGN,

        /// <summary>FIELD - address location assignment key separate of main data object</summary>
        keyLOCASSIGN,

        /// <summary>FIELD - address messaging assignment key separate of main data object</summary>
        keyMSGASSIGN,

        /// <summary>FIELD - constraint type</summary>
        fldTAXCAT,

        /// <summary>FIELD - is private account, custom internal assignment</summary>
        fldISPRIVATE,

        /// <summary>FIELD - pass data</summary>
        fldPASS,

        /// <summary>FIELD - saved pdf password of current selected tax form</summary>
        fldPDFPASSWORD,

        /// <summary>FIELD - custom top salutation to the taxpayer</summary>
        fldPRSSALUTATION,

        /// <summary>FIELD - custom memo note to the taxpayer</summary>
        fldMEMO,

        /// <summary>VIRTUAL - foreign key reference (address gui key)</summary>
        vrtADRPRS_KEY,

        /// <summary>VIRTUAL - foreign key reference (address display name)</summary>
        vrtADRPRS_NAME,

        /// <summary>VIRTUAL - foreign key reference (spouse display name)</summary>
        vrtADRPRS_SPOUSE,

        /// <summary>VIRTUAL - foreign key reference (key array data)</summary>
        vrtADRPRS_LOCATIONS,

        /// <summary>City from location asisgnment key.</summary>
        vrtADRPRS_LOCCITY,

        /// <summary>VIRTUAL - foreign key reference (key array data)</summary>
        vrtADRPRS_MESSAGING,

        /// <summary>VIRTUAL - current Tax</summary>
        vrtTAX,

        /// <summary>VIRTUAL - current form state</summary>
        vrtTAX_STATE,

        /// <summary>VIRTUAL - current color of state</summary>
        vrtCLR_STATE,

        /// <summary>VIRTUAL - current form type</summary>
        vrtCLR_FORMTYPE,

        /// <summary>VIRTUAL -  current doc in date</summary>
        vrtTAX_DOCIN,

        /// <summary>VIRTUAL -  current doc out date</summary>
        vrtTAX_DOCOUT,

        /// <summary>VIRTUAL -  current doc incomplete attribute</summary>
        vrtTAX_DOCAWAIT,

        /// <summary>VIRTUAL -  current due date</summary>
        vrtTAX_DUEDATE,

        /// <summary>VIRTUAL -  last input date</summary>
        vrtTAX_FRM_INPUT,

        /// <summary>VIRTUAL -  last output date</summary>
        vrtTAX_FRM_OUTPUT,

        /// <summary>VIRTUAL -  ended flag</summary>
        vrtTAX_ENDED,

        /// <summary>VIRTUAL - organization key reference (username)</summary>
        vrtFORMORG_KEY,

        /// <summary>VIRTUAL - organization display name</summary>
        vrtFORMORG_NAME,

        /// <summary>VIRTUAL - user key reference (project-key)</summary>
        vrtFORMREF_KEY,

        /// <summary>VIRTUAL - user familyname</summary>
        vrtFORMREF_NAME,

        /// <summary>VIRTUAL - job key reference (user-job key)</summary>
        vrtFORMJOB_KEY,

        /// <summary>VIRTUAL - job function familyname</summary>
        vrtFORMJOB_NAME,

        vrtTAX_YEAR,
    }

    /// <summary>Relations to foreign objects</summary>
    public enum ERelation
    {
        /// <summary>No result attribute</summary>
        None,

        AdrPrsData,

        SysOrgRef,

        SysUsrRef,

        SysUsrJob,
    }

    /// <summary>FIELD - assinged taxes</summary>
    [ObjMember(EField.fldTAXASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
    private PrsTaxAssign[] m_fldTAXASSIGNS = [];

    /// <summary>FIELD - taxform year</summary>
    [ObjMember(EField.fldTAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
    private ETaxFormYear m_fldTAXYEAR;

    /// <summary>FIELD - taxform year</summary>
    [ObjMember(EField.fldMINYEAR, EBtonSegment.Value, EBtonValue.Int16)]
    private ETaxFormYear m_fldMINYEAR = ETaxFormYear.Tax2011;

    /// <summary>FIELD - last valid taxform year</summary>
    [ObjMember(EField.fldMAXYEAR, EBtonSegment.Value, EBtonValue.Int16)]
    private ETaxFormYear m_fldMAXYEAR;

    /// <summary>FIELD - taxpayer identifier</summary>
    [ObjIndex(EIndexType.HashDuplicate)]
    [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyADRPRS;

    /// <summary>VIRTUAL - address gui key</summary>
    [ObjMember(EField.vrtADRPRS_KEY, EBtonSegment.Decor)]
    private string m_vrtADRPRS_KEY;

    /// <summary>VIRTUAL - address display name</summary>
    [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.Decor)]
    private string m_vrtADRPRS_NAME;

    /// <summary>VIRTUAL - spouse display name</summary>
    [ObjMember(EField.vrtADRPRS_SPOUSE, EBtonSegment.Decor)]
    private string m_vrtADRPRS_SPOUSE;

    /// <summary>VIRTUAL - address locations</summary>
    [ObjMember(EField.vrtADRPRS_LOCATIONS, EBtonSegment.None)]
    private AdrLocAssign[] m_vrtADRPRS_LOCATIONS;

    /// <summary>VIRTUAL - city of the selected location</summary>
    [ObjMember(EField.vrtADRPRS_LOCCITY, EBtonSegment.Decor)]
    private string m_vrtADRPRS_LOCCITY;

    /// <summary>VIRTUAL - address messaging entries</summary>
    [ObjMember(EField.vrtADRPRS_MESSAGING, EBtonSegment.None)]
    private AdrLocAssign[] m_vrtADRPRS_MESSAGING;

    /// <summary>FIELD - taxform canton</summary>
    [ObjMember(EField.fldTAXCANTON, EBtonSegment.Value, EBtonValue.Byte)]
    private EAdm1CH m_fldTAXCANTON = EAdm1CH.ZH;

    /// <summary>FIELD - taxform type</summary>
    [ObjMember(EField.fldFORMTYPE, EBtonSegment.Value, EBtonValue.Byte)]
    private ETaxFormType m_fldFORMTYPE = ETaxFormType.Natural;

    /// <summary>FIELD - is tax form a secondary object</summary>
    [ObjMember(EField.fldISSECONDARY, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldISSECONDARY;

    /// <summary>FIELD - bulk form setting</summary>
    [ObjMember(EField.fldTAXBFS, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_fldTAXBFS;

    /// <summary>VIRTUAL - current tax</summary>
    [ObjMember(EField.vrtTAX, EBtonSegment.None)]
    private PrsTaxAssign m_vrtTAX;

    /// <summary>VIRTUAL - current tax year</summary>
    [ObjMember(EField.vrtTAX_YEAR, EBtonSegment.None)]
    private ETaxFormYear m_vrtTAX_YEAR;

    /// <summary>VIRTUAL - current form state</summary>
    [ObjMember(EField.vrtTAX_STATE, EBtonSegment.None)]
    private ETaxFormState m_vrtTAX_STATE;

    /// <summary>VIRTUAL - current color of state</summary>
    [ObjMember(EField.vrtCLR_STATE, EBtonSegment.None)]
    private string m_vrtCLR_STATE;

    /// <summary>VIRTUAL - current color of form type</summary>
    [ObjMember(EField.vrtCLR_FORMTYPE, EBtonSegment.None)]
    private string m_vrtCLR_FORMTYPE;

    /// <summary>VIRTUAL - current doc in date</summary>
    [ObjMember(EField.vrtTAX_DOCIN, EBtonSegment.None)]
    private DateOnly? m_vrtTAX_DOCIN;

    /// <summary>VIRTUAL - current doc out date</summary>
    [ObjMember(EField.vrtTAX_DOCOUT, EBtonSegment.None)]
    private DateOnly? m_vrtTAX_DOCOUT;

    /// <summary>VIRTUAL - current doc incomplete attribute</summary>
    [ObjMember(EField.vrtTAX_DOCAWAIT, EBtonSegment.None)]
    private bool m_vrtTAX_DOCAWAIT;

    /// <summary>VIRTUAL - current due date</summary>
    [ObjMember(EField.vrtTAX_DUEDATE, EBtonSegment.None)]
    private DateOnly? m_vrtTAX_DUEDATE;

    /// <summary>VIRTUAL - last input date</summary>
    [ObjMember(EField.vrtTAX_FRM_INPUT, EBtonSegment.None)]
    private DateTime? m_vrtTAX_FRM_INPUT;

    /// <summary>VIRTUAL - last output date</summary>
    [ObjMember(EField.vrtTAX_FRM_OUTPUT, EBtonSegment.None)]
    private DateTime? m_vrtTAX_FRM_OUTPUT;

    /// <summary>VIRTUAL - ended flag</summary>
    [ObjMember(EField.vrtTAX_ENDED, EBtonSegment.None)]
    private bool m_vrtTAX_ENDED;

    /// <summary>FIELD - taxcard for tax data reference</summary>
    [ObjMember(EField.fldISTAXREF, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldISTAXREF;

    /// <summary>FIELD - organization reference</summary>
    [ObjMember(EField.keyFORMORG, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyFORMORG;

    /// <summary>VIRTUAL - currently or soon selected adminstrator per client or last edited by</summary>
    [ObjMember(EField.vrtFORMORG_KEY, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFORMORG_KEY;

    /// <summary>VIRTUAL - currently or soon selected adminstrator per client or last edited by</summary>
    [ObjMember(EField.vrtFORMORG_NAME, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFORMORG_NAME;

    /// <summary>FIELD - user reference identifier</summary>
    [ObjMember(EField.keyFORMREF, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyFORMREF;

    /// <summary>VIRTUAL - currently or soon selected adminstrator per client or last edited by</summary>
    [ObjMember(EField.vrtFORMREF_KEY, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFORMREF_KEY;

    /// <summary>VIRTUAL - currently or soon selected adminstrator per client or last edited by</summary>
    [ObjMember(EField.vrtFORMREF_NAME, EBtonSegment.None)]
    private string m_vrtFORMREF_NAME;

    /// <summary>FIELD - job reference identifier</summary>
    [ObjMember(EField.keyFORMJOB, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyFORMJOB;

    /// <summary>VIRTUAL - currently or soon selected adminstrator per client or last edited by</summary>
    [ObjMember(EField.vrtFORMJOB_KEY, EBtonSegment.Decor, EBtonValue.String)]
    private string m_vrtFORMJOB_KEY;

    /// <summary>VIRTUAL - currently or soon selected adminstrator per client or last edited by</summary>
    [ObjMember(EField.vrtFORMJOB_NAME, EBtonSegment.None)]
    private string m_vrtFORMJOB_NAME;

    /// <summary>FIELD - foreign key reference (account assign key)</summary>
    [ObjMember(EField.keyDBTASSIGN, EBtonSegment.Value, EBtonValue.Byte)]
    private int m_keyDBTASSIGN;

    /// <summary>FIELD - selected location assigment on clients</summary>
    [ObjMember(EField.keyLOCASSIGN, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyLOCASSIGN;

    /// <summary>FIELD - selected messaging assigment on clients</summary>
    [ObjMember(EField.keyMSGASSIGN, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_keyMSGASSIGN;

    /// <summary>FIELD - default tax form legal or natural-person</summary>
    [ObjMember(EField.fldTAXCAT, EBtonSegment.Value, EBtonValue.Byte)]
    private ETaxFormCat m_fldTAXCAT;

    /// <summary>FIELD - is private account, custom internal assignment</summary>
    [ObjMember(EField.fldISPRIVATE, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_fldISPRIVATE;

    /// <summary>FIELD - pass data</summary>
    [ObjMember(EField.fldPASS, EBtonSegment.Value, EBtonValue.Bytes)]
    private byte[] m_fldPASS;

    /// <summary>FIELD - saved pdf password by current selected form</summary>
    [ObjMember(EField.fldPDFPASSWORD, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldPDFPASSWORD = string.Empty;

    /// <summary>FIELD - custom top salutation to the taxpayer</summary>
    [ObjMember(EField.fldPRSSALUTATION, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldPRSSALUTATION;

    /// <summary>FIELD - custom memo note to the taxpayer</summary>
    [ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldMEMO = string.Empty;

    #endregion
    #region ObjProperties

    /// <summary>Taxpayer address identifier.</summary>
    [ObjForeign(ERelation.AdrPrsData, typeof(AdrPrsData), null)]
    [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Int8)]
    public int keyADRPRS
    {
        get => m_keyADRPRS;
        // The taxpayer key is a hashed index that allows duplicates, so several records can point
        // to the same address.
        set => this.SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value, false);
    }

    /// <summary>Address gui key.</summary>
    [ObjProperty(EField.vrtADRPRS_KEY, EObjFldDisplay.Hidden)]
    [ObjResultAttribute(ERelation.AdrPrsData, AdrPrsData.EField.fldKEY)]
    public string vrtADRPRS_KEY
    {
        get => this.GetObjPropValue(EField.vrtADRPRS_KEY, ref m_vrtADRPRS_KEY);
        set => this.SetObjPropValue(EField.vrtADRPRS_KEY, ref m_vrtADRPRS_KEY, value, false);
    }

    /// <summary>Address display name.</summary>
    [ObjProperty(EField.vrtADRPRS_NAME, EObjFldDisplay.Hidden)]
    [ObjResultAttribute(ERelation.AdrPrsData, AdrPrsData.EField.vrtDISPLAYNAME)]
    public string vrtADRPRS_NAME
    {
        get => this.GetObjPropValue(EField.vrtADRPRS_NAME, ref m_vrtADRPRS_NAME);
        set => this.SetObjPropValue(EField.vrtADRPRS_NAME, ref m_vrtADRPRS_NAME, value, false);
    }

    /// <summary>Spouse display name.</summary>
    [ObjProperty(EField.vrtADRPRS_SPOUSE, EObjFldDisplay.Hidden)]
    [ObjResultAttribute(ERelation.AdrPrsData, AdrPrsData.EField.vrtSPOUSE_DISPLAYNAME)]
    public string vrtADRPRS_SPOUSE
    {
        get => this.GetObjPropValue(EField.vrtADRPRS_SPOUSE, ref m_vrtADRPRS_SPOUSE);
        set => this.SetObjPropValue(EField.vrtADRPRS_SPOUSE, ref m_vrtADRPRS_SPOUSE, value, false);
    }

    /// <summary>Locations of the taxpayer address.</summary>
    [ObjProperty(EField.vrtADRPRS_LOCATIONS, EObjFldDisplay.Hidden)]
    [ObjResultAttribute(ERelation.AdrPrsData, AdrPrsData.EField.fldLOCASSIGNS)]
    public AdrLocAssign[] vrtADRPRS_LOCATIONS
    {
        get => this.GetObjPropValue(EField.vrtADRPRS_LOCATIONS, ref m_vrtADRPRS_LOCATIONS);
        set => this.SetObjPropValue(EField.vrtADRPRS_LOCATIONS, ref m_vrtADRPRS_LOCATIONS, value, false);
    }

    /// <summary>City from location asisgnment key.</summary>
    [ObjProperty(EField.vrtADRPRS_LOCCITY, EObjFldDisplay.Hidden)]
    public string vrtADRPRS_LOCCITY
    {
        get
        {
            // On the client the city is the value that was set on the field; elsewhere it is
            // looked up through the selected location entry.
            if (CfgGlobal.Current.IsAppClient)
            {
                return m_vrtADRPRS_LOCCITY;
            }
            // Null when no location key is selected, no location list exists, or no entry has that
            // key.
            return GetAdrLocAssign()?.vrtLOC_CITY;
        }
        set => this.SetObjPropValue(EField.vrtADRPRS_LOCCITY, ref m_vrtADRPRS_LOCCITY, value, false);
    }

    /// <summary>Messaging entries of the taxpayer address.</summary>
    [ObjProperty(EField.vrtADRPRS_MESSAGING, EObjFldDisplay.Hidden)]
    [ObjResultAttribute(ERelation.AdrPrsData, AdrPrsData.EField.fldMSGASSIGNS)]
    public AdrLocAssign[] vrtADRPRS_MESSAGING
    {
        get => this.GetObjPropValue(EField.vrtADRPRS_MESSAGING, ref m_vrtADRPRS_MESSAGING);
        set => this.SetObjPropValue(EField.vrtADRPRS_MESSAGING, ref m_vrtADRPRS_MESSAGING, value, false);
    }

    /// <summary>Assigned taxes per tax year.</summary>
    [ObjProperty(EField.fldTAXASSIGNS, EObjFldDisplay.Hidden)]
    public PrsTaxAssign[] fldTAXASSIGNS
    {
        get => m_fldTAXASSIGNS;
        // Replacing the array does not clear the cached tax entry; vrtTAX refreshes only when the
        // selected year no longer matches it.
        set => this.SetObjPropValue(EField.fldTAXASSIGNS, ref m_fldTAXASSIGNS, value, false);
    }

    /// <summary>Taxform year.</summary>
    [ObjProperty(EField.fldTAXYEAR, EObjFldDisplay.Int4)]
    public ETaxFormYear fldTAXYEAR
    {
        get => m_fldTAXYEAR;
        set => this.SetObjPropValue(EField.fldTAXYEAR, ref m_fldTAXYEAR, value, false);
    }

    /// <summary>Produced min. tax form year.</summary>
    [ObjProperty(EField.fldMINYEAR, EObjFldDisplay.Hidden)]
    public ETaxFormYear fldMINYEAR
    {
        get => m_fldMINYEAR;
        set => this.SetObjPropValue(EField.fldMINYEAR, ref m_fldMINYEAR, value, false);
    }

    /// <summary>Produced max. tax form year.</summary>
    [ObjUpdating(EField.vrtTAX_ENDED, EField.vrtTAX_STATE, EField.vrtCLR_STATE)]
    [ObjProperty(EField.fldMAXYEAR, EObjFldDisplay.Hidden)]
    public ETaxFormYear fldMAXYEAR
    {
        get => m_fldMAXYEAR;
        // A change here also marks the ended flag, the state and the state colour for update,
        // because all three derive from this year.
        set => this.SetObjPropValue(EField.fldMAXYEAR, ref m_fldMAXYEAR, value, false);
    }

    /// <summary>Taxform canton.</summary>
    [ObjProperty(EField.fldTAXCANTON, EObjFldDisplay.Default)]
    public EAdm1CH fldTAXCANTON
    {
        get => m_fldTAXCANTON;
        set => this.SetObjPropValue(EField.fldTAXCANTON, ref m_fldTAXCANTON, value, false);
    }

    /// <summary>Taxform type.</summary>
    [ObjProperty(EField.fldFORMTYPE, EObjFldDisplay.Left8)]
    public ETaxFormType fldFORMTYPE
    {
        get => m_fldFORMTYPE;
        set => this.SetObjPropValue(EField.fldFORMTYPE, ref m_fldFORMTYPE, value, false);
    }

    /// <summary>Is tax form a secondary object.</summary>
    [ObjProperty(EField.fldISSECONDARY, EObjFldDisplay.Boolean)]
    public bool fldISSECONDARY
    {
        get => m_fldISSECONDARY;
        set => this.SetObjPropValue(EField.fldISSECONDARY, ref m_fldISSECONDARY, value, false);
    }

    /// <summary>Bulk form setting.</summary>
    [ObjProperty(EField.fldTAXBFS, EObjFldDisplay.Int8)]
    public int fldTAXBFS
    {
        get => m_fldTAXBFS;
        set => this.SetObjPropValue(EField.fldTAXBFS, ref m_fldTAXBFS, value, false);
    }

    /// <summary>Taxcard for tax data reference.</summary>
    [ObjProperty(EField.fldISTAXREF, EObjFldDisplay.Boolean)]
    public bool fldISTAXREF
    {
        get => m_fldISTAXREF;
        set => this.SetObjPropValue(EField.fldISTAXREF, ref m_fldISTAXREF, value, false);
    }

    /// <summary>Organization reference.</summary>
    [ObjProperty(EField.keyFORMORG, EObjFldDisplay.Int4)]
    [ObjForeign(ERelation.SysOrgRef, typeof(SysOrgData), null)]
    public int keyFORMORG
    {
        get => m_keyFORMORG;
        set => this.SetObjPropValue(EField.keyFORMORG, ref m_keyFORMORG, value, false);
    }

    /// <summary>Organization key reference.</summary>
    [ObjProperty(EField.vrtFORMORG_KEY, EObjFldDisplay.Left8)]
    [ObjResultAttribute(ERelation.SysOrgRef, SysOrgData.EField.vrtADRPRS_KEY)]
    public string vrtFORMORG_KEY
    {
        get => this.GetObjPropValue(EField.vrtFORMORG_KEY, ref m_vrtFORMORG_KEY);
        set => this.SetObjPropValue(EField.vrtFORMORG_KEY, ref m_vrtFORMORG_KEY, value, false);
    }

    /// <summary>Organization display name.</summary>
    [ObjProperty(EField.vrtFORMORG_NAME, EObjFldDisplay.Left8)]
    [ObjResultAttribute(ERelation.SysOrgRef, SysOrgData.EField.vrtADRPRS_NAME)]
    public string vrtFORMORG_NAME
    {
        get => this.GetObjPropValue(EField.vrtFORMORG_NAME, ref m_vrtFORMORG_NAME);
        set => this.SetObjPropValue(EField.vrtFORMORG_NAME, ref m_vrtFORMORG_NAME, value, false);
    }

    /// <summary>User reference identifier.</summary>
    [ObjProperty(EField.keyFORMREF, EObjFldDisplay.Int4)]
    [ObjForeign(ERelation.SysUsrRef, typeof(SysUsrData), null)]
    public int keyFORMREF
    {
        get => m_keyFORMREF;
        set => this.SetObjPropValue(EField.keyFORMREF, ref m_keyFORMREF, value, false);
    }

    /// <summary>User key reference.</summary>
    [ObjProperty(EField.vrtFORMREF_KEY, EObjFldDisplay.Left8)]
    [ObjResultAttribute(ERelation.SysUsrRef, SysUsrData.EField.fldKEY)]
    public string vrtFORMREF_KEY
    {
        get => this.GetObjPropValue(EField.vrtFORMREF_KEY, ref m_vrtFORMREF_KEY);
        set => this.SetObjPropValue(EField.vrtFORMREF_KEY, ref m_vrtFORMREF_KEY, value, false);
    }

    /// <summary>User familyname.</summary>
    [ObjProperty(EField.vrtFORMREF_NAME, EObjFldDisplay.Left8)]
    [ObjResultAttribute(ERelation.SysUsrRef, SysUsrData.EField.fldNAME)]
    public string vrtFORMREF_NAME
    {
        get => this.GetObjPropValue(EField.vrtFORMREF_NAME, ref m_vrtFORMREF_NAME);
        set => this.SetObjPropValue(EField.vrtFORMREF_NAME, ref m_vrtFORMREF_NAME, value, false);
    }

    /// <summary>Job reference identifier.</summary>
    [ObjProperty(EField.keyFORMJOB, EObjFldDisplay.Int4)]
    [ObjForeign(ERelation.SysUsrJob, typeof(SysUsrData), null)]
    public int keyFORMJOB
    {
        get => m_keyFORMJOB;
        set => this.SetObjPropValue(EField.keyFORMJOB, ref m_keyFORMJOB, value, false);
    }

    /// <summary>Job key reference.</summary>
    [ObjProperty(EField.vrtFORMJOB_KEY, EObjFldDisplay.Left8)]
    [ObjResultAttribute(ERelation.SysUsrJob, SysUsrData.EField.fldKEY)]
    public string vrtFORMJOB_KEY
    {
        get => this.GetObjPropValue(EField.vrtFORMJOB_KEY, ref m_vrtFORMJOB_KEY);
        set => this.SetObjPropValue(EField.vrtFORMJOB_KEY, ref m_vrtFORMJOB_KEY, value, false);
    }

    /// <summary>Job function familyname.</summary>
    [ObjProperty(EField.vrtFORMJOB_NAME, EObjFldDisplay.Left8)]
    [ObjResultAttribute(ERelation.SysUsrJob, SysUsrData.EField.fldNAME)]
    public string vrtFORMJOB_NAME
    {
        get => this.GetObjPropValue(EField.vrtFORMJOB_NAME, ref m_vrtFORMJOB_NAME);
        set => this.SetObjPropValue(EField.vrtFORMJOB_NAME, ref m_vrtFORMJOB_NAME, value, false);
    }

    /// <summary>Address assignment key of specific databank format.</summary>
    [ObjProperty(EField.keyDBTASSIGN, EObjFldDisplay.Int4)]
    public int keyDBTASSIGN
    {
        get => m_keyDBTASSIGN;
        // Stored as a single byte, so the value must fit that range even though the property is an
        // int.
        set => this.SetObjPropValue(EField.keyDBTASSIGN, ref m_keyDBTASSIGN, value, false);
    }

    /// <summary>Selected location assignment key.</summary>
    [ObjProperty(EField.keyLOCASSIGN, EObjFldDisplay.Int4)]
    public int keyLOCASSIGN
    {
        get => m_keyLOCASSIGN;
        set => this.SetObjPropValue(EField.keyLOCASSIGN, ref m_keyLOCASSIGN, value, false);
    }

    /// <summary>Selected messaging assignment key.</summary>
    [ObjProperty(EField.keyMSGASSIGN, EObjFldDisplay.Int4)]
    public int keyMSGASSIGN
    {
        get => m_keyMSGASSIGN;
        set => this.SetObjPropValue(EField.keyMSGASSIGN, ref m_keyMSGASSIGN, value, false);
    }

    /// <summary>Default tax form legal or natural-person.</summary>
    [ObjProperty(EField.fldTAXCAT, EObjFldDisplay.Default)]
    public ETaxFormCat fldTAXCAT
    {
        get => m_fldTAXCAT;
        set => this.SetObjPropValue(EField.fldTAXCAT, ref m_fldTAXCAT, value, false);
    }

    /// <summary>Is private account, custom internal assignment.</summary>
    [ObjProperty(EField.fldISPRIVATE, EObjFldDisplay.Boolean)]
    public bool fldISPRIVATE
    {
        get => m_fldISPRIVATE;
        set => this.SetObjPropValue(EField.fldISPRIVATE, ref m_fldISPRIVATE, value, false);
    }

    /// <summary>Pass data.</summary>
    [ObjProperty(EField.fldPASS, EObjFldDisplay.Hidden)]
    public byte[] fldPASS
    {
        get => m_fldPASS;
        set => this.SetObjPropValue(EField.fldPASS, ref m_fldPASS, value, false);
    }

    /// <summary>Saved pdf password by current selected form.</summary>
    [ObjProperty(EField.fldPDFPASSWORD, EObjFldDisplay.Hidden, InputLength = 16)]
    public string fldPDFPASSWORD
    {
        get => m_fldPDFPASSWORD;
        // Input is limited to 16 characters by the property attribute.
        set => this.SetObjPropValue(EField.fldPDFPASSWORD, ref m_fldPDFPASSWORD, value, false);
    }

    /// <summary>Custom top salutation to the taxpayer.</summary>
    [ObjProperty(EField.fldPRSSALUTATION, EObjFldDisplay.Default)]
    public string fldPRSSALUTATION
    {
        get => m_fldPRSSALUTATION;
        set => this.SetObjPropValue(EField.fldPRSSALUTATION, ref m_fldPRSSALUTATION, value, false);
    }

    /// <summary>Custom memo note to the taxpayer.</summary>
    [ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
    public string fldMEMO
    {
        get => m_fldMEMO;
        // Input is limited to 64 characters by the property attribute.
        set => this.SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value, false);
    }

    #endregion
    #region NoBtonProps

    /// <summary>Last forms current state as enumeration.</summary>
    [ObjProperty(EField.vrtTAX, EObjFldDisplay.Hidden)]
    public PrsTaxAssign? vrtTAX
    {
        get
        {
            // A set MAXYEAR takes priority over TAXYEAR, so a record with a last valid year always
            // shows that year's tax, not the working year.
            ETaxFormYear sel = m_fldMAXYEAR == ETaxFormYear.None ? fldTAXYEAR : fldMAXYEAR;
            // The cached entry is reused only while it still matches the selected year; a change
            // of TAXYEAR or MAXYEAR makes the next read search the array again.
            if (m_vrtTAX == null || m_vrtTAX.fldTAXYEAR != sel)
            {
                m_vrtTAX = GetPrsTaxAssign(sel);
            }
            return m_vrtTAX;
        }
        // The setter is empty on purpose: the value is always derived from fldTAXASSIGNS and the
        // year fields, so assignments from the serializer or view are ignored.
        set
        {
        }
    }

    /// <summary>Indicates the next form a year higher the current period.</summary>
    public bool IsNextYearApplied()
    {
        bool result = false;

        if (CfgGlobal.Current.IsAppClient)
        {
            // If the tax form’s year is only current, check wheter there is a profile for next year.
            if (m_fldTAXYEAR == Globals.Tax.PrvPeriod)
            {
                // If MaxYear is not set or less than current period,
                // then read state to decide whether form is finished
                if (fldMAXYEAR == ETaxFormYear.None || fldMAXYEAR > Globals.Tax.PrvPeriod)
                {
                    result = (vrtTAX?.fldTAXSTATE ?? ETaxFormState.None) > ETaxFormState.Todo;
                }
            }
        }

        return result;
    }

    /// <summary>Last forms current year enumeration.</summary>
    [ObjProperty(EField.vrtTAX_YEAR, EObjFldDisplay.Hidden)]
    public ETaxFormYear vrtTAX_YEAR
    {
        get
        {
            // Starts from the stored working year on every read, so the result never keeps a value
            // from an earlier read.
            m_vrtTAX_YEAR = m_fldTAXYEAR;
            if (IsNextYearApplied())
            {
                // The previous-period form is finished, so the current period is reported as this
                // taxpayer's year.
                m_vrtTAX_YEAR = Globals.Tax.CurPeriod;
            }
            return m_vrtTAX_YEAR;
        }
        set
        {
        }
    }

    /// <summary>Last forms current state as enumeration.</summary>
    [ObjProperty(EField.vrtTAX_STATE, EObjFldDisplay.Hidden)]
    public ETaxFormState vrtTAX_STATE
    {
        get
        {
            m_vrtTAX_STATE = vrtTAX?.fldTAXSTATE ?? ETaxFormState.Todo;
            if (IsNextYearApplied())
            {
                m_vrtTAX_STATE = ETaxFormState.Todo;
            }
            return m_vrtTAX_STATE;
        }
        set
        {
        }
    }

    /// <summary>Current color status description.</summary>
    [ObjProperty(EField.vrtCLR_STATE, EObjFldDisplay.Hidden)]
    public string vrtCLR_STATE
    {
        get
        {
            ETaxFormState state = vrtTAX_STATE;
            if (IsNextYearApplied())
            {
                state = ETaxFormState.None;
            }

            // Each value pairs a colour code with a symbol character, separated by a semicolon;
            // states without an entry, and None, give an empty string.
            m_vrtCLR_STATE = state switch
            {
                ETaxFormState.Todo => "clr#FFFF6347;\uF0C8",
                ETaxFormState.Work => "clr#FF0D6FF4;\uF14B",
                ETaxFormState.Done => "clr#FF6AA56A;\uF14A",
                ETaxFormState.Archive => "clr#FF5690C1;\uF14A",
                _ => string.Empty,
            };
            return m_vrtCLR_STATE;
        }
        set
        {
        }
    }

    /// <summary>Color of formtype.</summary>
    [ObjProperty(EField.vrtCLR_FORMTYPE, EObjFldDisplay.Hidden)]
    public string vrtCLR_FORMTYPE
    {
        get
        {
            m_vrtCLR_FORMTYPE = fldFORMTYPE switch
            {
                ETaxFormType.Natural => "clr#FF4955B8;\uF007",
                ETaxFormType.Legal => "clr#FF8A6363;\uF1AD",
                _ => string.Empty,
            };
            return m_vrtCLR_FORMTYPE;
        }
        set
        {
        }
    }

    /// <summary>Date value when doc (data sheet) was stored before tax input.</summary>
    [ObjProperty(EField.vrtTAX_DOCIN, EObjFldDisplay.Hidden)]
    public DateOnly? vrtTAX_DOCIN
    {
        get
        {
            m_vrtTAX_DOCIN = vrtTAX?.fldDOC_RECEIVED;
            if (IsNextYearApplied())
            {
                // The previous year's receipt date is hidden once the next year applies, because
                // it belongs to the finished form.
                m_vrtTAX_DOCIN = null;
            }
            return m_vrtTAX_DOCIN;
        }
        set
        {
        }
    }

    /// <summary>Date value the doc (data sheet) was stored after tax completion.</summary>
    [ObjProperty(EField.vrtTAX_DOCOUT, EObjFldDisplay.Hidden)]
    public DateOnly? vrtTAX_DOCOUT
    {
        get
        {
            m_vrtTAX_DOCOUT = vrtTAX?.fldTAX_COMPLETED;
            if (IsNextYearApplied())
            {
                m_vrtTAX_DOCOUT = null;
            }
            return m_vrtTAX_DOCOUT;
        }
        set
        {
        }
    }

    /// <summary>Sets attribute for "waiting for doc". </summary>
    [ObjProperty(EField.vrtTAX_DOCAWAIT, EObjFldDisplay.Hidden)]
    public bool vrtTAX_DOCAWAIT
    {
        get
        {
            m_vrtTAX_DOCAWAIT = vrtTAX?.fldDOC_INCOMPLETE ?? false;
            if (IsNextYearApplied())
            {
                m_vrtTAX_DOCAWAIT = false;
            }
            return m_vrtTAX_DOCAWAIT;
        }
        set
        {
        }
    }

    /// <summary>Date for informing taxpayer an tax due date.</summary>
    [ObjProperty(EField.vrtTAX_DUEDATE, EObjFldDisplay.Hidden)]
    public DateOnly? vrtTAX_DUEDATE
    {
        get
        {
            m_vrtTAX_DUEDATE = vrtTAX?.fldDUE_DATE;
            if (IsNextYearApplied())
            {
                // Unlike the other dates, the due date is not cleared but taken from the current
                // period's entry; it is null when no such entry exists.
                m_vrtTAX_DUEDATE = GetPrsTaxAssign(Globals.Tax.CurPeriod)?.fldDUE_DATE;
            }
            return m_vrtTAX_DUEDATE;
        }
        set
        {
        }
    }

    /// <summary>Last input date of the current form.</summary>
    [ObjProperty(EField.vrtTAX_FRM_INPUT, EObjFldDisplay.Hidden)]
    public DateTime? vrtTAX_FRM_INPUT
    {
        get
        {
            m_vrtTAX_FRM_INPUT = vrtTAX?.fldFRM_INPUT;
            if (IsNextYearApplied())
            {
                m_vrtTAX_FRM_INPUT = null;
            }
            return m_vrtTAX_FRM_INPUT;
        }
        set
        {
        }
    }

    /// <summary>Last output date of the current form.</summary>
    [ObjProperty(EField.vrtTAX_FRM_OUTPUT, EObjFldDisplay.Hidden)]
    public DateTime? vrtTAX_FRM_OUTPUT
    {
        get
        {
            m_vrtTAX_FRM_OUTPUT = vrtTAX?.fldFRM_OUTPUT;
            if (IsNextYearApplied())
            {
                m_vrtTAX_FRM_OUTPUT = null;
            }
            return m_vrtTAX_FRM_OUTPUT;
        }
        set
        {
        }
    }

    /// <summary>Flag indicating the taxpayer's last valid tax year.</summary>
    [ObjProperty(EField.vrtTAX_ENDED, EObjFldDisplay.Hidden)]
    public bool vrtTAX_ENDED
    {
        // Derived only from MAXYEAR: the flag is true whenever a last valid tax year is set,
        // whatever was assigned before.
        get => (m_vrtTAX_ENDED = fldMAXYEAR != ETaxFormYear.None);
        set
        {
            this.SetObjPropValue(EField.vrtTAX_ENDED, ref m_vrtTAX_ENDED, value, false);
            if (!m_vrtTAX_ENDED)
            {
                // Clearing the flag also clears the last valid year, which makes vrtTAX select by
                // TAXYEAR again.
                fldMAXYEAR = ETaxFormYear.None;
            }
            // Setting the flag without a last year sets the working tax year as the last valid
            // year; an existing MAXYEAR is kept.
            if (m_vrtTAX_ENDED && fldMAXYEAR == ETaxFormYear.None) // set last valid tax year flag from last tax year
            {
                fldMAXYEAR = fldTAXYEAR;
            }
        }
    }

    #endregion

    /// <summary>default constructors</summary>
    public TaxPrsData()
    {
    }

    /// <summary>Read byte data into object.</summary>
    public TaxPrsData(byte[] rawBytes) : this()
    {
        // The object keeps its defaults for anything not in the bytes.
        ReadBtonTag(rawBytes);
    }

    /// <summary>Client-Server
    /// For generic data record destruct server manager will validate for all foreign
    /// and or unique keys after status is DoDelete is set.</summary>
    public override bool ServerCheckRemoval(IObjRemoval objRemoval)
    {
        // Foreign keys are tracked only for an actual removal; otherwise only the current validity
        // of objRemoval is returned.
        if (objRemoval.IsRemove)
        {
            // foreign keys to this object
            for (int year = (int)fldMINYEAR; year <= (int)Globals.Tax.CurPeriod; year++)
            {
                // Form and document records of that year that refer to this record's key are
                // tracked as dependants of the removal.
                _ = objRemoval.TrackForeignKeys([ERecordFld.RecKEY], new EObjView(EObjEnum.TaxFrmData, year), [ERecordFld.RecKEY], false);
                _ = objRemoval.TrackForeignKeys([ERecordFld.RecKEY], new EObjView(EObjEnum.TaxDocData, year), [ERecordFld.RecKEY], false);
            }

            // Mark TAX fld in AdrPrs - new record to less than before.
            objRemoval.PostProcessCmdInfo(new(EObjEnum.AdrPrsData, 0), keyADRPRS, EObjCmdInfo.UpdateField, AdrPrsData.EField.vrtISTAX);
        }

        // The result reflects every tracking step above; false keeps the record from being
        // removed.
        return objRemoval.IsValid;
    }

    /// <summary>Display object's attributes and values with default formatting
    /// or as developer application information (debug state).</summary>
    public override string GetObjDisplay(bool isDebug = false)
    {
        if (isDebug)
        {
            // Debug display shows the record identity, canton, working year and taxpayer name.
            return $"{RecGUID:N} {RecKEY} | {fldTAXCANTON} {fldTAXYEAR} {vrtADRPRS_NAME}";
        }
        else
        {
            // The user display is in German and names the canton for all years, followed by the
            // taxpayer name.
            return $"[Ste {fldTAXCANTON}: alle Jahre] {vrtADRPRS_NAME}";
        }
    }

    /// <summary>Client-Server manual virtual property initialize on UDP get an generic data
    /// instance for display purpose only.</summary>
    public override void ManualPostProcessValues()
    {
        if (CfgGlobal.Current.IsAppClient)
        {
            // Dropping the cached tax entry forces the reads below to search fldTAXASSIGNS again
            // with the freshly received values.
            m_vrtTAX = null; // reset last current tax objects properties

            // The reads below fill the backing fields of the virtual properties, which are not
            // part of the transferred data, so the view gets current values.
            _ = vrtTAX_YEAR; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtTAX_STATE; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtCLR_STATE; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtTAX_DOCIN; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtTAX_DOCOUT; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtTAX_DOCAWAIT; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtTAX_DUEDATE; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtTAX_FRM_INPUT; // not a BTON attribute - collect all virtuals to write them back on view
            _ = vrtTAX_FRM_OUTPUT; // not a BTON attribute - collect all virtuals to write them back on view
        }
    }

    /// <summary>Assigned tax of the given tax year, searched from the last entry.</summary>
    public PrsTaxAssign GetPrsTaxAssign(ETaxFormYear taxYear)
    {
        // None never matches an entry; the result is null for it and for a year without an entry.
        if (taxYear != ETaxFormYear.None)
        {
            // Searches from the end, so when several entries share a year the last one wins.
            for (int idx = fldTAXASSIGNS.Length - 1; idx > -1; idx--)
            {
                if (fldTAXASSIGNS[idx].fldTAXYEAR == taxYear)
                {
                    return fldTAXASSIGNS[idx];
                }
            }
        }
        return null;
    }

    /// <summary>Location entry selected by the location assignment key.</summary>
    public AdrLocAssign GetAdrLocAssign()
    {
        // A key of zero or less means no location is selected, and the address locations are not
        // read at all.
        if (keyLOCASSIGN > 0)
        {
            AdrLocAssign[] locations = vrtADRPRS_LOCATIONS;
            // An empty or null location list gives null.
            if (ListExt.IsUsed(locations))
            {
                for (int idx = 0; idx < locations.Length; idx++)
                {
                    // Entries are matched by their record key; the first match is returned.
                    if (locations[idx].RecKEY == keyLOCASSIGN)
                    {
                        return locations[idx];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>Messaging entry selected by the messaging assignment key.</summary>
    public AdrLocAssign GetAdrMsgAssign()
    {
        // A key of zero or less means no messaging entry is selected.
        if (keyMSGASSIGN > 0)
        {
            AdrLocAssign[] messaging = vrtADRPRS_MESSAGING;
            // An empty or null messaging list gives null.
            if (ListExt.IsUsed(messaging))
            {
                for (int idx = 0; idx < messaging.Length; idx++)
                {
                    if (messaging[idx].RecKEY == keyMSGASSIGN)
                    {
                        return messaging[idx];
                    }
                }
            }
        }
        return null;
    }
}
