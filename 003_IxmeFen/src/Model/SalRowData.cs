/*
 * Holds one salary row definition as a flat record of typed fields that the shared object
 * framework stores, displays and edits through attributes. Each stored field carries an ObjMember
 * tag giving its EField id and encoding, and each public property pairs with an ObjProperty tag
 * and writes through SetObjPropValue. The vrt fields are derived: their getters recompute from
 * stored fields on every read, most of their setters discard input, and each stored property they
 * read names them in an ObjUpdating tag. Four parallel groups, COUNT, UNIT, RATE and VALUE, repeat
 * the same entry settings, and lngNAME and vrtNAME are kept in step through RecCULTURE.
 */
using System;
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
    /// <summary>
    /// The class-level tags register this type under ERawStore.SAL and EObjEnum.SalRowData.
    /// ReadBtonTag and RecCULTURE, used below, are not declared in this class and come from
    /// ObjData&lt;SalRowData&gt;.
    /// </summary>
    [ObjLocalize()]
    [RawStore(ERawStore.SAL, EObjEnum.SalRowData, true)]
    public class SalRowData : ObjData<SalRowData>
    {
        #region fields

        /// <summary>
        /// Each ObjMember tag gives the EField id, the segment and the encoded width; this row type
        /// is written as a Byte. Using new on an enum yields its zero value, so a fresh row starts
        /// at whatever member equals 0, as do the other enum fields initialised the same way.
        /// </summary>
        [ObjMember(EField.fldSALROWTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalRowType m_fldSALROWTYPE = new ESalRowType();

        /// <summary>
        /// Fields tagged with EBtonSegment.None and EBtonValue.None, like this one, hold derived
        /// values. The matching getter overwrites the field on each read, so the field only caches
        /// the last result and is never a source of truth.
        /// </summary>
        [ObjMember(EField.vrtSHOWCALCDEF, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtSHOWCALCDEF = new bool();

        /// <summary>
        /// No initialiser, so fldKEY is null on a new row until assigned. vrtKEY still works in
        /// that case because string concatenation treats null as empty.
        /// </summary>
        [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldKEY;

        [ObjMember(EField.vrtKEY, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtKEY;

        /// <summary>
        /// Both name fields start empty rather than null. lngNAME holds the culture-tagged text
        /// that GetTextCulture and SetTextCulture read and rewrite, and vrtNAME holds the part for
        /// RecCULTURE; only their setters link them.
        /// </summary>
        [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME = string.Empty;

        [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME = string.Empty;

        /// <summary>
        /// COPYFLAG, VALIDPERIODS, FIXSYSTEM and SYSFORMULA are read by no other member of this
        /// class, so changing one has no side effect here.
        /// </summary>
        [ObjMember(EField.fldCOPYFLAG, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalPFwdMode m_fldCOPYFLAG = new ESalPFwdMode();

        /// <summary>
        /// The only enum field with a non-zero default: a new row starts with EFlgPeriod.All rather
        /// than the zero value. It is encoded as UInt32, like the other EFlg fields further down.
        /// </summary>
        [ObjMember(EField.fldVALIDPERIODS, EBtonSegment.Value, EBtonValue.UInt32)]
        private EFlgPeriod m_fldVALIDPERIODS = EFlgPeriod.All;

        [ObjMember(EField.fldFIXSYSTEM, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldFIXSYSTEM = new bool();

        /// <summary>
        /// The only single enum encoded as Int32; the other single-value enums in this class use
        /// Byte.
        /// </summary>
        [ObjMember(EField.fldSYSFORMULA, EBtonSegment.Value, EBtonValue.Int32)]
        private ESalItmFormula m_fldSYSFORMULA = new ESalItmFormula();

        /// <summary>
        /// These two flags are kept from both being true only by their property setters; writing
        /// the fields directly bypasses that rule.
        /// </summary>
        [ObjMember(EField.fldHASMULTILINES, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldHASMULTILINES = new bool();

        [ObjMember(EField.fldHASCORRECTLINE, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldHASCORRECTLINE = new bool();

        [ObjMember(EField.vrtISINPUT, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtISINPUT = new bool();

        [ObjMember(EField.vrtISFORMULA, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtISFORMULA = new bool();

        /// <summary>
        /// Start of the COUNT group. UNIT, RATE and VALUE repeat this order: mode, scale, SALVAL
        /// key, value type, table type, filter, table search, sum and user totals, variable, row
        /// check and two check arrays. RATE has no table search, and VALUE has neither scale nor
        /// table search.
        /// </summary>
        [ObjMember(EField.fldCOUNT_MODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalEntryMode m_fldCOUNT_MODE = new ESalEntryMode();

        [ObjMember(EField.fldCOUNT_SCALE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalEntryScale m_fldCOUNT_SCALE = new ESalEntryScale();

        /// <summary>
        /// SALVAL keys are plain Int32 values with a 0 default; the property shows them in Int4
        /// format.
        /// </summary>
        [ObjMember(EField.keyCOUNT_SALVAL, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyCOUNT_SALVAL = new int();

        [ObjMember(EField.fldCOUNT_VALTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalValType m_fldCOUNT_VALTYPE = new ESalValType();

        [ObjMember(EField.fldCOUNT_TBLTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalTblType m_fldCOUNT_TBLTYPE = new ESalTblType();

        [ObjMember(EField.fldCOUNT_TBLFILTER, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldCOUNT_TBLFILTER = new bool();

        /// <summary>
        /// The COUNT table search is typed ESalTblSearchUnit, while the UNIT group uses
        /// ESalTblSearchCount; both are encoded as Byte.
        /// </summary>
        [ObjMember(EField.fldCOUNT_TBLSEARCH, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalTblSearchUnit m_fldCOUNT_TBLSEARCH = new ESalTblSearchUnit();

        [ObjMember(EField.fldCOUNT_SUMTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalSumTotal m_fldCOUNT_SUMTOTAL = new ESalSumTotal();

        [ObjMember(EField.fldCOUNT_USRTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalUsrTotal m_fldCOUNT_USRTOTAL = new ESalUsrTotal();

        [ObjMember(EField.fldCOUNT_VARIABLE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalVariable m_fldCOUNT_VARIABLE = new ESalVariable();

        [ObjMember(EField.fldCOUNT_ROWCHECK, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalRowCheck m_fldCOUNT_ROWCHECK = new ESalRowCheck();

        /// <summary>
        /// The check arrays have no initialiser and stay null until assigned, unlike the arr fields
        /// at the end, which start empty, so code reading them must allow for null. The totals are
        /// stored as a Container with Byte entries.
        /// </summary>
        [ObjMember(EField.fldCOUNT_CHKTOTALS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Byte)]
        private ESalSumTotal[] m_fldCOUNT_CHKTOTALS;

        /// <summary>
        /// The matching parameter array is a Container whose decimal entries use the Money1K
        /// sub-value encoding.
        /// </summary>
        [ObjMember(EField.fldCOUNT_CHKPARAMS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Money1K)]
        private decimal[] m_fldCOUNT_CHKPARAMS;

        /// <summary>
        /// UNIT group, laid out like COUNT.
        /// </summary>
        [ObjMember(EField.fldUNIT_MODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalEntryMode m_fldUNIT_MODE = new ESalEntryMode();

        [ObjMember(EField.fldUNIT_SCALE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalEntryScale m_fldUNIT_SCALE = new ESalEntryScale();

        [ObjMember(EField.keyUNIT_SALVAL, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyUNIT_SALVAL = new int();

        [ObjMember(EField.fldUNIT_VALTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalValType m_fldUNIT_VALTYPE = new ESalValType();

        [ObjMember(EField.fldUNIT_TBLTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalTblType m_fldUNIT_TBLTYPE = new ESalTblType();

        [ObjMember(EField.fldUNIT_TBLFILTER, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldUNIT_TBLFILTER = new bool();

        /// <summary>
        /// Typed ESalTblSearchCount, unlike the COUNT group's ESalTblSearchUnit, so values cannot
        /// move between the two without a cast.
        /// </summary>
        [ObjMember(EField.fldUNIT_TBLSEARCH, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalTblSearchCount m_fldUNIT_TBLSEARCH = new ESalTblSearchCount();

        [ObjMember(EField.fldUNIT_SUMTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalSumTotal m_fldUNIT_SUMTOTAL = new ESalSumTotal();

        [ObjMember(EField.fldUNIT_USRTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalUsrTotal m_fldUNIT_USRTOTAL = new ESalUsrTotal();

        [ObjMember(EField.fldUNIT_VARIABLE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalVariable m_fldUNIT_VARIABLE = new ESalVariable();

        [ObjMember(EField.fldUNIT_ROWCHECK, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalRowCheck m_fldUNIT_ROWCHECK = new ESalRowCheck();

        [ObjMember(EField.fldUNIT_CHKTOTALS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Byte)]
        private ESalSumTotal[] m_fldUNIT_CHKTOTALS;

        [ObjMember(EField.fldUNIT_CHKPARAMS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Money1K)]
        private decimal[] m_fldUNIT_CHKPARAMS;

        /// <summary>
        /// RATE group: the COUNT layout without a table search field.
        /// </summary>
        [ObjMember(EField.fldRATE_MODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalEntryMode m_fldRATE_MODE = new ESalEntryMode();

        [ObjMember(EField.fldRATE_SCALE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalEntryScale m_fldRATE_SCALE = new ESalEntryScale();

        [ObjMember(EField.keyRATE_SALVAL, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyRATE_SALVAL = new int();

        [ObjMember(EField.fldRATE_VALTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalValType m_fldRATE_VALTYPE = new ESalValType();

        [ObjMember(EField.fldRATE_TBLTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalTblType m_fldRATE_TBLTYPE = new ESalTblType();

        [ObjMember(EField.fldRATE_TBLFILTER, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldRATE_TBLFILTER = new bool();

        [ObjMember(EField.fldRATE_SUMTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalSumTotal m_fldRATE_SUMTOTAL = new ESalSumTotal();

        [ObjMember(EField.fldRATE_USRTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalUsrTotal m_fldRATE_USRTOTAL = new ESalUsrTotal();

        [ObjMember(EField.fldRATE_VARIABLE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalVariable m_fldRATE_VARIABLE = new ESalVariable();

        [ObjMember(EField.fldRATE_ROWCHECK, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalRowCheck m_fldRATE_ROWCHECK = new ESalRowCheck();

        [ObjMember(EField.fldRATE_CHKTOTALS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Byte)]
        private ESalSumTotal[] m_fldRATE_CHKTOTALS;

        [ObjMember(EField.fldRATE_CHKPARAMS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Money1K)]
        private decimal[] m_fldRATE_CHKPARAMS;

        /// <summary>
        /// VALUE group: no scale or table search. Its mode alone drives vrtVALUE_ISNONE and
        /// vrtVALUE_ISUSED, and vrtISINPUT and vrtISFORMULA do not consult it.
        /// </summary>
        [ObjMember(EField.fldVALUE_MODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalEntryMode m_fldVALUE_MODE = new ESalEntryMode();

        [ObjMember(EField.keyVALUE_SALVAL, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyVALUE_SALVAL = new int();

        [ObjMember(EField.fldVALUE_VALTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalValType m_fldVALUE_VALTYPE = new ESalValType();

        [ObjMember(EField.fldVALUE_TBLTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalTblType m_fldVALUE_TBLTYPE = new ESalTblType();

        [ObjMember(EField.fldVALUE_TBLFILTER, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldVALUE_TBLFILTER = new bool();

        [ObjMember(EField.fldVALUE_SUMTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalSumTotal m_fldVALUE_SUMTOTAL = new ESalSumTotal();

        [ObjMember(EField.fldVALUE_USRTOTAL, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalUsrTotal m_fldVALUE_USRTOTAL = new ESalUsrTotal();

        [ObjMember(EField.fldVALUE_VARIABLE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalVariable m_fldVALUE_VARIABLE = new ESalVariable();

        [ObjMember(EField.fldVALUE_ROWCHECK, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalRowCheck m_fldVALUE_ROWCHECK = new ESalRowCheck();

        [ObjMember(EField.fldVALUE_CHKTOTALS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Byte)]
        private ESalSumTotal[] m_fldVALUE_CHKTOTALS;

        [ObjMember(EField.fldVALUE_CHKPARAMS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Money1K)]
        private decimal[] m_fldVALUE_CHKPARAMS;

        /// <summary>
        /// Two cached derived flags that are negations of each other once their getters have run.
        /// </summary>
        [ObjMember(EField.vrtVALUE_ISNONE, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtVALUE_ISNONE = new bool();

        [ObjMember(EField.vrtVALUE_ISUSED, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtVALUE_ISUSED = new bool();

        /// <summary>
        /// The settings from here to the arr fields are read by no setter or derived getter in this
        /// class.
        /// </summary>
        [ObjMember(EField.fldCALCPERDAYS, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalPerDays m_fldCALCPERDAYS = new ESalPerDays();

        [ObjMember(EField.fldISIRREGULAR, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldISIRREGULAR = new bool();

        [ObjMember(EField.fldSUMTOT, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalSumTot m_fldSUMTOT = new ESalSumTot();

        [ObjMember(EField.fldSUMCAT, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalSumCat m_fldSUMCAT = new ESalSumCat();

        /// <summary>
        /// The EFlg totals and insurance fields are encoded as UInt32, while the single codes
        /// around them use Byte.
        /// </summary>
        [ObjMember(EField.fldSUMTOTALS, EBtonSegment.Value, EBtonValue.UInt32)]
        private EFlgSalSumTotal m_fldSUMTOTALS = new EFlgSalSumTotal();

        [ObjMember(EField.fldUSRTOTALS, EBtonSegment.Value, EBtonValue.UInt32)]
        private EFlgSalUsrTotal m_fldUSRTOTALS = new EFlgSalUsrTotal();

        [ObjMember(EField.fldINSURANCES, EBtonSegment.Value, EBtonValue.UInt32)]
        private EFlgSalInsurance m_fldINSURANCES = new EFlgSalInsurance();

        [ObjMember(EField.fldBVGCALC, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalBVGCode m_fldBVGCALC = new ESalBVGCode();

        [ObjMember(EField.fldQSTSUM, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalQSTSum m_fldQSTSUM = new ESalQSTSum();

        [ObjMember(EField.fldNLACODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalNLACode m_fldNLACODE = new ESalNLACode();

        [ObjMember(EField.fldLSECODE, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalLSECode m_fldLSECODE = new ESalLSECode();

        /// <summary>
        /// Starts empty; the property declares InputLength 64 for it.
        /// </summary>
        [ObjMember(EField.fldNLAMEMO, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldNLAMEMO = string.Empty;

        /// <summary>
        /// The three arr fields start as zero-length arrays, so a new row can be iterated without a
        /// null check.
        /// </summary>
        [ObjMember(EField.arrFINMODE, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[] m_arrFINMODE = new int[0];

        [ObjMember(EField.arrFINKEYS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[] m_arrFINKEYS = new int[0];

        [ObjMember(EField.arrSALFINS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[] m_arrSALFINS = new int[0];


        #endregion

        /// <summary>
        /// Declares no relation other than None.
        /// </summary>
        public enum ERelation
        {
            None
        }

        /// <summary>
        /// Field identifiers used by every ObjMember and ObjProperty tag and by ObjUpdating. The
        /// values are positional, so inserting, removing or reordering a member renumbers every
        /// member after it and changes the ids those tags carry.
        /// </summary>
        public enum EField
        {
            /// <summary>
            /// The listed fields count on from here: fldSALROWTYPE is 32, fldKEY is 33, and so on
            /// up to arrSALFINS at 104.
            /// </summary>
            LastDefault = 31,
            fldSALROWTYPE,
            fldKEY,
            lngNAME,
            fldCOPYFLAG,
            fldVALIDPERIODS,
            fldFIXSYSTEM,
            fldSYSFORMULA,
            fldHASMULTILINES,
            fldHASCORRECTLINE,
            fldCOUNT_MODE,
            fldCOUNT_SCALE,
            keyCOUNT_SALVAL,
            fldCOUNT_VALTYPE,
            fldCOUNT_TBLTYPE,
            fldCOUNT_TBLFILTER,
            fldCOUNT_TBLSEARCH,
            fldCOUNT_SUMTOTAL,
            fldCOUNT_USRTOTAL,
            fldCOUNT_VARIABLE,
            fldCOUNT_ROWCHECK,
            fldCOUNT_CHKTOTALS,
            fldCOUNT_CHKPARAMS,
            fldUNIT_MODE,
            fldUNIT_SCALE,
            keyUNIT_SALVAL,
            fldUNIT_VALTYPE,
            fldUNIT_TBLTYPE,
            fldUNIT_TBLFILTER,
            fldUNIT_TBLSEARCH,
            fldUNIT_SUMTOTAL,
            fldUNIT_USRTOTAL,
            fldUNIT_VARIABLE,
            fldUNIT_ROWCHECK,
            fldUNIT_CHKTOTALS,
            fldUNIT_CHKPARAMS,
            fldRATE_MODE,
            fldRATE_SCALE,
            keyRATE_SALVAL,
            fldRATE_VALTYPE,
            fldRATE_TBLTYPE,
            fldRATE_TBLFILTER,
            fldRATE_SUMTOTAL,
            fldRATE_USRTOTAL,
            fldRATE_VARIABLE,
            fldRATE_ROWCHECK,
            fldRATE_CHKTOTALS,
            fldRATE_CHKPARAMS,
            fldVALUE_MODE,
            keyVALUE_SALVAL,
            fldVALUE_VALTYPE,
            fldVALUE_TBLTYPE,
            fldVALUE_TBLFILTER,
            fldVALUE_SUMTOTAL,
            fldVALUE_USRTOTAL,
            fldVALUE_VARIABLE,
            fldVALUE_ROWCHECK,
            fldVALUE_CHKTOTALS,
            fldVALUE_CHKPARAMS,
            fldCALCPERDAYS,
            fldISIRREGULAR,
            fldSUMTOT,
            fldSUMCAT,
            fldSUMTOTALS,
            fldUSRTOTALS,
            fldINSURANCES,
            fldBVGCALC,
            fldQSTSUM,
            fldNLACODE,
            fldLSECODE,
            fldNLAMEMO,
            arrFINMODE,
            arrFINKEYS,
            arrSALFINS,
            /// <summary>
            /// The derived fields come last, at 105 to 111, so adding a stored field in the block
            /// above shifts their ids as well.
            /// </summary>
            vrtSHOWCALCDEF,
            vrtKEY,
            vrtNAME,
            vrtISINPUT,
            vrtISFORMULA,
            vrtVALUE_ISNONE,
            vrtVALUE_ISUSED,
        }
        /// <summary>
        /// Empty; this class declares no static state.
        /// </summary>
        static SalRowData() { }

        /// <summary>
        /// Leaves every field at its initialiser value.
        /// </summary>
        public SalRowData() { }

        /// <summary>
        /// Field initialisers run before this body, so the defaults above, such as EFlgPeriod.All
        /// and the empty names and arr arrays, are already set when ReadBtonTag receives the bytes.
        /// </summary>
        public SalRowData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        /// <summary>
        /// A change notifies vrtSHOWCALCDEF, whose value depends only on this type, and vrtKEY,
        /// whose prefix depends on it.
        /// </summary>
        [ObjProperty(EField.fldSALROWTYPE, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtSHOWCALCDEF, EField.vrtKEY)]
        public ESalRowType fldSALROWTYPE
        {
            get => m_fldSALROWTYPE;
            // Each stored setter passes its EField id and a ref to the backing field to
            // SetObjPropValue instead of assigning the field. Any ObjUpdating list on the property
            // belongs with that call.
            set => this.SetObjPropValue(EField.fldSALROWTYPE, ref m_fldSALROWTYPE, value);
        }

        [ObjProperty(EField.vrtSHOWCALCDEF, EObjFldDisplay.Default)]
        public bool vrtSHOWCALCDEF
        {
            get
            {
                // True when the row type is Income or Expense, as tested by IsAnyOf, and false
                // otherwise. Because it is recomputed from fldSALROWTYPE on every read, it cannot
                // fall behind a change of type.
                m_vrtSHOWCALCDEF = fldSALROWTYPE.IsAnyOf(ESalRowType.Income, ESalRowType.Expense);

                return m_vrtSHOWCALCDEF;
            }
            // Assignments are ignored, as they are for each vrt property except vrtNAME.
            set { }
        }

        /// <summary>
        /// Shown left-aligned in the Left16 format with InputLength 16; vrtKEY adds a one-letter
        /// prefix to this value.
        /// </summary>
        [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
        [ObjUpdating(EField.vrtKEY)]
        public string fldKEY
        {
            get => m_fldKEY;
            set => this.SetObjPropValue(EField.fldKEY, ref m_fldKEY, value);
        }

        [ObjProperty(EField.vrtKEY, EObjFldDisplay.Default)]
        public string vrtKEY
        {
            get
            {
                // Prefixes the key with a letter chosen by row type. For an Income row with fldKEY
                // "100", the result is "E100". Expense and Summary both map to "S". Any other type
                // maps to null, which concatenation treats as empty, so the bare fldKEY is
                // returned. If fldKEY is also null, the result is an empty string.
                m_vrtKEY = (fldSALROWTYPE switch
                {
                    ESalRowType.Income => "E",
                    ESalRowType.Deduct => "A",
                    ESalRowType.Expense => "S",
                    ESalRowType.Company => "F",
                    ESalRowType.Account => "K",
                    ESalRowType.Time => "Z",
                    ESalRowType.Total => "T",
                    ESalRowType.Summary => "S",
                    _ => null
                }) + fldKEY;

                return m_vrtKEY;
            }
            // Ignored; the value depends only on fldSALROWTYPE and fldKEY.
            set { }
        }

        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME
        {
            get => m_lngNAME;
            set
            {
                // Stores the full culture-tagged text first, then refreshes the cached vrtNAME
                // from it for RecCULTURE. The cache is written directly rather than through
                // SetObjPropValue, so vrtNAME gets none of that path's handling here.
                this.SetObjPropValue(EField.lngNAME, ref m_lngNAME, value);
                m_vrtNAME = m_lngNAME.GetTextCulture(RecCULTURE);
            }
        }

        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Default)]
        public string vrtNAME
        {
            get => m_vrtNAME;
            set
            {
                // Stores the new single-culture text, then merges it into lngNAME under RecCULTURE
                // with SetTextCulture. lngNAME is written through SetObjPropValue on its field
                // rather than through its property, because that property's setter would derive
                // m_vrtNAME again from the merged text.
                this.SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value);
                var strLngValue = m_lngNAME.SetTextCulture(RecCULTURE, m_vrtNAME);
                this.SetObjPropValue(EField.lngNAME, ref m_lngNAME, strLngValue);
            }
        }

        [ObjProperty(EField.fldCOPYFLAG, EObjFldDisplay.Default)]
        public ESalPFwdMode fldCOPYFLAG
        {
            get => m_fldCOPYFLAG;
            set => this.SetObjPropValue(EField.fldCOPYFLAG, ref m_fldCOPYFLAG, value);
        }

        [ObjProperty(EField.fldVALIDPERIODS, EObjFldDisplay.Default)]
        public EFlgPeriod fldVALIDPERIODS
        {
            get => m_fldVALIDPERIODS;
            set => this.SetObjPropValue(EField.fldVALIDPERIODS, ref m_fldVALIDPERIODS, value);
        }

        [ObjProperty(EField.fldFIXSYSTEM, EObjFldDisplay.Default)]
        public bool fldFIXSYSTEM
        {
            get => m_fldFIXSYSTEM;
            set => this.SetObjPropValue(EField.fldFIXSYSTEM, ref m_fldFIXSYSTEM, value);
        }

        [ObjProperty(EField.fldSYSFORMULA, EObjFldDisplay.Default)]
        public ESalItmFormula fldSYSFORMULA
        {
            get => m_fldSYSFORMULA;
            set => this.SetObjPropValue(EField.fldSYSFORMULA, ref m_fldSYSFORMULA, value);
        }

        /// <summary>
        /// Setting true also clears fldHASCORRECTLINE through its property. That setter then sees
        /// false and stops, so the pair does not recurse. Setting false leaves the other flag as it
        /// is, so both may be false.
        /// </summary>
        [ObjProperty(EField.fldHASMULTILINES, EObjFldDisplay.Default)]
        public bool fldHASMULTILINES
        {
            get => m_fldHASMULTILINES;
            set
            {
                this.SetObjPropValue(EField.fldHASMULTILINES, ref m_fldHASMULTILINES, value);

                if (m_fldHASMULTILINES)
                {
                    fldHASCORRECTLINE = false;
                }
            }
        }

        /// <summary>
        /// Mirrors fldHASMULTILINES: setting true here clears that flag, so through these setters
        /// at most one of the two is set.
        /// </summary>
        [ObjProperty(EField.fldHASCORRECTLINE, EObjFldDisplay.Default)]
        public bool fldHASCORRECTLINE
        {
            get => m_fldHASCORRECTLINE;
            set
            {
                this.SetObjPropValue(EField.fldHASCORRECTLINE, ref m_fldHASCORRECTLINE, value);

                if (m_fldHASCORRECTLINE)
                {
                    fldHASMULTILINES = false;
                }
            }
        }

        [ObjProperty(EField.vrtISINPUT, EObjFldDisplay.Default)]
        public bool vrtISINPUT
        {
            get
            {
                // Starts from false and ORs in each group, so the result is true when any of the
                // COUNT, UNIT or RATE modes is Input. The VALUE mode is not consulted. Example:
                // COUNT None, UNIT Input and RATE None give true.
                m_vrtISINPUT = false;
                m_vrtISINPUT |= fldCOUNT_MODE == ESalEntryMode.Input;
                m_vrtISINPUT |= fldUNIT_MODE == ESalEntryMode.Input;
                m_vrtISINPUT |= fldRATE_MODE == ESalEntryMode.Input;

                return m_vrtISINPUT;
            }
            set { }
        }

        [ObjProperty(EField.vrtISFORMULA, EObjFldDisplay.Default)]
        public bool vrtISFORMULA
        {
            get
            {
                // True when any of the three modes is other than None, so any Input mode also
                // makes this true, and only all three at None gives false. vrtISINPUT is therefore
                // never true while this is false.
                m_vrtISFORMULA = false;
                m_vrtISFORMULA |= fldCOUNT_MODE != ESalEntryMode.None;
                m_vrtISFORMULA |= fldUNIT_MODE != ESalEntryMode.None;
                m_vrtISFORMULA |= fldRATE_MODE != ESalEntryMode.None;

                return m_vrtISFORMULA;
            }
            set { }
        }

        /// <summary>
        /// Names the two derived flags whose getters read this mode. The UNIT and RATE mode
        /// properties carry the same list, so a new getter that reads these modes needs adding to
        /// all three.
        /// </summary>
        [ObjProperty(EField.fldCOUNT_MODE, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtISINPUT, EField.vrtISFORMULA)]
        public ESalEntryMode fldCOUNT_MODE
        {
            get => m_fldCOUNT_MODE;
            set => this.SetObjPropValue(EField.fldCOUNT_MODE, ref m_fldCOUNT_MODE, value);
        }

        [ObjProperty(EField.fldCOUNT_SCALE, EObjFldDisplay.Default)]
        public ESalEntryScale fldCOUNT_SCALE
        {
            get => m_fldCOUNT_SCALE;
            set => this.SetObjPropValue(EField.fldCOUNT_SCALE, ref m_fldCOUNT_SCALE, value);
        }

        /// <summary>
        /// Shown in Int4 format; the value is an Int32 key that defaults to 0.
        /// </summary>
        [ObjProperty(EField.keyCOUNT_SALVAL, EObjFldDisplay.Int4)]
        public int keyCOUNT_SALVAL
        {
            get => m_keyCOUNT_SALVAL;
            set => this.SetObjPropValue(EField.keyCOUNT_SALVAL, ref m_keyCOUNT_SALVAL, value);
        }

        [ObjProperty(EField.fldCOUNT_VALTYPE, EObjFldDisplay.Default)]
        public ESalValType fldCOUNT_VALTYPE
        {
            get => m_fldCOUNT_VALTYPE;
            set => this.SetObjPropValue(EField.fldCOUNT_VALTYPE, ref m_fldCOUNT_VALTYPE, value);
        }

        [ObjProperty(EField.fldCOUNT_TBLTYPE, EObjFldDisplay.Default)]
        public ESalTblType fldCOUNT_TBLTYPE
        {
            get => m_fldCOUNT_TBLTYPE;
            set => this.SetObjPropValue(EField.fldCOUNT_TBLTYPE, ref m_fldCOUNT_TBLTYPE, value);
        }

        [ObjProperty(EField.fldCOUNT_TBLFILTER, EObjFldDisplay.Default)]
        public bool fldCOUNT_TBLFILTER
        {
            get => m_fldCOUNT_TBLFILTER;
            set => this.SetObjPropValue(EField.fldCOUNT_TBLFILTER, ref m_fldCOUNT_TBLFILTER, value);
        }

        [ObjProperty(EField.fldCOUNT_TBLSEARCH, EObjFldDisplay.Default)]
        public ESalTblSearchUnit fldCOUNT_TBLSEARCH
        {
            get => m_fldCOUNT_TBLSEARCH;
            set => this.SetObjPropValue(EField.fldCOUNT_TBLSEARCH, ref m_fldCOUNT_TBLSEARCH, value);
        }

        [ObjProperty(EField.fldCOUNT_SUMTOTAL, EObjFldDisplay.Default)]
        public ESalSumTotal fldCOUNT_SUMTOTAL
        {
            get => m_fldCOUNT_SUMTOTAL;
            set => this.SetObjPropValue(EField.fldCOUNT_SUMTOTAL, ref m_fldCOUNT_SUMTOTAL, value);
        }

        [ObjProperty(EField.fldCOUNT_USRTOTAL, EObjFldDisplay.Default)]
        public ESalUsrTotal fldCOUNT_USRTOTAL
        {
            get => m_fldCOUNT_USRTOTAL;
            set => this.SetObjPropValue(EField.fldCOUNT_USRTOTAL, ref m_fldCOUNT_USRTOTAL, value);
        }

        [ObjProperty(EField.fldCOUNT_VARIABLE, EObjFldDisplay.Default)]
        public ESalVariable fldCOUNT_VARIABLE
        {
            get => m_fldCOUNT_VARIABLE;
            set => this.SetObjPropValue(EField.fldCOUNT_VARIABLE, ref m_fldCOUNT_VARIABLE, value);
        }

        [ObjProperty(EField.fldCOUNT_ROWCHECK, EObjFldDisplay.Default)]
        public ESalRowCheck fldCOUNT_ROWCHECK
        {
            get => m_fldCOUNT_ROWCHECK;
            set => this.SetObjPropValue(EField.fldCOUNT_ROWCHECK, ref m_fldCOUNT_ROWCHECK, value);
        }

        /// <summary>
        /// Hidden from display. The setter takes the array reference as given, so later writes to
        /// its elements do not pass through SetObjPropValue.
        /// </summary>
        [ObjProperty(EField.fldCOUNT_CHKTOTALS, EObjFldDisplay.Hidden)]
        public ESalSumTotal[] fldCOUNT_CHKTOTALS
        {
            get => m_fldCOUNT_CHKTOTALS;
            set => this.SetObjPropValue(EField.fldCOUNT_CHKTOTALS, ref m_fldCOUNT_CHKTOTALS, value);
        }

        [ObjProperty(EField.fldCOUNT_CHKPARAMS, EObjFldDisplay.Hidden)]
        public decimal[] fldCOUNT_CHKPARAMS
        {
            get => m_fldCOUNT_CHKPARAMS;
            set => this.SetObjPropValue(EField.fldCOUNT_CHKPARAMS, ref m_fldCOUNT_CHKPARAMS, value);
        }

        /// <summary>
        /// Same ObjUpdating list as fldCOUNT_MODE, because both derived getters read this mode too.
        /// </summary>
        [ObjProperty(EField.fldUNIT_MODE, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtISINPUT, EField.vrtISFORMULA)]
        public ESalEntryMode fldUNIT_MODE
        {
            get => m_fldUNIT_MODE;
            set => this.SetObjPropValue(EField.fldUNIT_MODE, ref m_fldUNIT_MODE, value);
        }

        [ObjProperty(EField.fldUNIT_SCALE, EObjFldDisplay.Default)]
        public ESalEntryScale fldUNIT_SCALE
        {
            get => m_fldUNIT_SCALE;
            set => this.SetObjPropValue(EField.fldUNIT_SCALE, ref m_fldUNIT_SCALE, value);
        }

        [ObjProperty(EField.keyUNIT_SALVAL, EObjFldDisplay.Int4)]
        public int keyUNIT_SALVAL
        {
            get => m_keyUNIT_SALVAL;
            set => this.SetObjPropValue(EField.keyUNIT_SALVAL, ref m_keyUNIT_SALVAL, value);
        }

        [ObjProperty(EField.fldUNIT_VALTYPE, EObjFldDisplay.Default)]
        public ESalValType fldUNIT_VALTYPE
        {
            get => m_fldUNIT_VALTYPE;
            set => this.SetObjPropValue(EField.fldUNIT_VALTYPE, ref m_fldUNIT_VALTYPE, value);
        }

        [ObjProperty(EField.fldUNIT_TBLTYPE, EObjFldDisplay.Default)]
        public ESalTblType fldUNIT_TBLTYPE
        {
            get => m_fldUNIT_TBLTYPE;
            set => this.SetObjPropValue(EField.fldUNIT_TBLTYPE, ref m_fldUNIT_TBLTYPE, value);
        }

        [ObjProperty(EField.fldUNIT_TBLFILTER, EObjFldDisplay.Default)]
        public bool fldUNIT_TBLFILTER
        {
            get => m_fldUNIT_TBLFILTER;
            set => this.SetObjPropValue(EField.fldUNIT_TBLFILTER, ref m_fldUNIT_TBLFILTER, value);
        }

        [ObjProperty(EField.fldUNIT_TBLSEARCH, EObjFldDisplay.Default)]
        public ESalTblSearchCount fldUNIT_TBLSEARCH
        {
            get => m_fldUNIT_TBLSEARCH;
            set => this.SetObjPropValue(EField.fldUNIT_TBLSEARCH, ref m_fldUNIT_TBLSEARCH, value);
        }

        [ObjProperty(EField.fldUNIT_SUMTOTAL, EObjFldDisplay.Default)]
        public ESalSumTotal fldUNIT_SUMTOTAL
        {
            get => m_fldUNIT_SUMTOTAL;
            set => this.SetObjPropValue(EField.fldUNIT_SUMTOTAL, ref m_fldUNIT_SUMTOTAL, value);
        }

        [ObjProperty(EField.fldUNIT_USRTOTAL, EObjFldDisplay.Default)]
        public ESalUsrTotal fldUNIT_USRTOTAL
        {
            get => m_fldUNIT_USRTOTAL;
            set => this.SetObjPropValue(EField.fldUNIT_USRTOTAL, ref m_fldUNIT_USRTOTAL, value);
        }

        [ObjProperty(EField.fldUNIT_VARIABLE, EObjFldDisplay.Default)]
        public ESalVariable fldUNIT_VARIABLE
        {
            get => m_fldUNIT_VARIABLE;
            set => this.SetObjPropValue(EField.fldUNIT_VARIABLE, ref m_fldUNIT_VARIABLE, value);
        }

        [ObjProperty(EField.fldUNIT_ROWCHECK, EObjFldDisplay.Default)]
        public ESalRowCheck fldUNIT_ROWCHECK
        {
            get => m_fldUNIT_ROWCHECK;
            set => this.SetObjPropValue(EField.fldUNIT_ROWCHECK, ref m_fldUNIT_ROWCHECK, value);
        }

        [ObjProperty(EField.fldUNIT_CHKTOTALS, EObjFldDisplay.Hidden)]
        public ESalSumTotal[] fldUNIT_CHKTOTALS
        {
            get => m_fldUNIT_CHKTOTALS;
            set => this.SetObjPropValue(EField.fldUNIT_CHKTOTALS, ref m_fldUNIT_CHKTOTALS, value);
        }

        [ObjProperty(EField.fldUNIT_CHKPARAMS, EObjFldDisplay.Hidden)]
        public decimal[] fldUNIT_CHKPARAMS
        {
            get => m_fldUNIT_CHKPARAMS;
            set => this.SetObjPropValue(EField.fldUNIT_CHKPARAMS, ref m_fldUNIT_CHKPARAMS, value);
        }

        /// <summary>
        /// Same ObjUpdating list as the COUNT and UNIT modes.
        /// </summary>
        [ObjProperty(EField.fldRATE_MODE, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtISINPUT, EField.vrtISFORMULA)]
        public ESalEntryMode fldRATE_MODE
        {
            get => m_fldRATE_MODE;
            set => this.SetObjPropValue(EField.fldRATE_MODE, ref m_fldRATE_MODE, value);
        }

        [ObjProperty(EField.fldRATE_SCALE, EObjFldDisplay.Default)]
        public ESalEntryScale fldRATE_SCALE
        {
            get => m_fldRATE_SCALE;
            set => this.SetObjPropValue(EField.fldRATE_SCALE, ref m_fldRATE_SCALE, value);
        }

        [ObjProperty(EField.keyRATE_SALVAL, EObjFldDisplay.Int4)]
        public int keyRATE_SALVAL
        {
            get => m_keyRATE_SALVAL;
            set => this.SetObjPropValue(EField.keyRATE_SALVAL, ref m_keyRATE_SALVAL, value);
        }

        [ObjProperty(EField.fldRATE_VALTYPE, EObjFldDisplay.Default)]
        public ESalValType fldRATE_VALTYPE
        {
            get => m_fldRATE_VALTYPE;
            set => this.SetObjPropValue(EField.fldRATE_VALTYPE, ref m_fldRATE_VALTYPE, value);
        }

        [ObjProperty(EField.fldRATE_TBLTYPE, EObjFldDisplay.Default)]
        public ESalTblType fldRATE_TBLTYPE
        {
            get => m_fldRATE_TBLTYPE;
            set => this.SetObjPropValue(EField.fldRATE_TBLTYPE, ref m_fldRATE_TBLTYPE, value);
        }

        [ObjProperty(EField.fldRATE_TBLFILTER, EObjFldDisplay.Default)]
        public bool fldRATE_TBLFILTER
        {
            get => m_fldRATE_TBLFILTER;
            set => this.SetObjPropValue(EField.fldRATE_TBLFILTER, ref m_fldRATE_TBLFILTER, value);
        }

        [ObjProperty(EField.fldRATE_SUMTOTAL, EObjFldDisplay.Default)]
        public ESalSumTotal fldRATE_SUMTOTAL
        {
            get => m_fldRATE_SUMTOTAL;
            set => this.SetObjPropValue(EField.fldRATE_SUMTOTAL, ref m_fldRATE_SUMTOTAL, value);
        }

        [ObjProperty(EField.fldRATE_USRTOTAL, EObjFldDisplay.Default)]
        public ESalUsrTotal fldRATE_USRTOTAL
        {
            get => m_fldRATE_USRTOTAL;
            set => this.SetObjPropValue(EField.fldRATE_USRTOTAL, ref m_fldRATE_USRTOTAL, value);
        }

        [ObjProperty(EField.fldRATE_VARIABLE, EObjFldDisplay.Default)]
        public ESalVariable fldRATE_VARIABLE
        {
            get => m_fldRATE_VARIABLE;
            set => this.SetObjPropValue(EField.fldRATE_VARIABLE, ref m_fldRATE_VARIABLE, value);
        }

        [ObjProperty(EField.fldRATE_ROWCHECK, EObjFldDisplay.Default)]
        public ESalRowCheck fldRATE_ROWCHECK
        {
            get => m_fldRATE_ROWCHECK;
            set => this.SetObjPropValue(EField.fldRATE_ROWCHECK, ref m_fldRATE_ROWCHECK, value);
        }

        [ObjProperty(EField.fldRATE_CHKTOTALS, EObjFldDisplay.Hidden)]
        public ESalSumTotal[] fldRATE_CHKTOTALS
        {
            get => m_fldRATE_CHKTOTALS;
            set => this.SetObjPropValue(EField.fldRATE_CHKTOTALS, ref m_fldRATE_CHKTOTALS, value);
        }

        [ObjProperty(EField.fldRATE_CHKPARAMS, EObjFldDisplay.Hidden)]
        public decimal[] fldRATE_CHKPARAMS
        {
            get => m_fldRATE_CHKPARAMS;
            set => this.SetObjPropValue(EField.fldRATE_CHKPARAMS, ref m_fldRATE_CHKPARAMS, value);
        }

        /// <summary>
        /// Only this mode feeds vrtVALUE_ISNONE and vrtVALUE_ISUSED, so it names those two rather
        /// than vrtISINPUT and vrtISFORMULA.
        /// </summary>
        [ObjProperty(EField.fldVALUE_MODE, EObjFldDisplay.Default)]
        [ObjUpdating(EField.vrtVALUE_ISNONE, EField.vrtVALUE_ISUSED)]
        public ESalEntryMode fldVALUE_MODE
        {
            get => m_fldVALUE_MODE;
            set => this.SetObjPropValue(EField.fldVALUE_MODE, ref m_fldVALUE_MODE, value);
        }

        [ObjProperty(EField.keyVALUE_SALVAL, EObjFldDisplay.Int4)]
        public int keyVALUE_SALVAL
        {
            get => m_keyVALUE_SALVAL;
            set => this.SetObjPropValue(EField.keyVALUE_SALVAL, ref m_keyVALUE_SALVAL, value);
        }

        [ObjProperty(EField.fldVALUE_VALTYPE, EObjFldDisplay.Default)]
        public ESalValType fldVALUE_VALTYPE
        {
            get => m_fldVALUE_VALTYPE;
            set => this.SetObjPropValue(EField.fldVALUE_VALTYPE, ref m_fldVALUE_VALTYPE, value);
        }

        [ObjProperty(EField.fldVALUE_TBLTYPE, EObjFldDisplay.Default)]
        public ESalTblType fldVALUE_TBLTYPE
        {
            get => m_fldVALUE_TBLTYPE;
            set => this.SetObjPropValue(EField.fldVALUE_TBLTYPE, ref m_fldVALUE_TBLTYPE, value);
        }

        [ObjProperty(EField.fldVALUE_TBLFILTER, EObjFldDisplay.Default)]
        public bool fldVALUE_TBLFILTER
        {
            get => m_fldVALUE_TBLFILTER;
            set => this.SetObjPropValue(EField.fldVALUE_TBLFILTER, ref m_fldVALUE_TBLFILTER, value);
        }

        [ObjProperty(EField.fldVALUE_SUMTOTAL, EObjFldDisplay.Default)]
        public ESalSumTotal fldVALUE_SUMTOTAL
        {
            get => m_fldVALUE_SUMTOTAL;
            set => this.SetObjPropValue(EField.fldVALUE_SUMTOTAL, ref m_fldVALUE_SUMTOTAL, value);
        }

        [ObjProperty(EField.fldVALUE_USRTOTAL, EObjFldDisplay.Default)]
        public ESalUsrTotal fldVALUE_USRTOTAL
        {
            get => m_fldVALUE_USRTOTAL;
            set => this.SetObjPropValue(EField.fldVALUE_USRTOTAL, ref m_fldVALUE_USRTOTAL, value);
        }

        [ObjProperty(EField.fldVALUE_VARIABLE, EObjFldDisplay.Default)]
        public ESalVariable fldVALUE_VARIABLE
        {
            get => m_fldVALUE_VARIABLE;
            set => this.SetObjPropValue(EField.fldVALUE_VARIABLE, ref m_fldVALUE_VARIABLE, value);
        }

        [ObjProperty(EField.fldVALUE_ROWCHECK, EObjFldDisplay.Default)]
        public ESalRowCheck fldVALUE_ROWCHECK
        {
            get => m_fldVALUE_ROWCHECK;
            set => this.SetObjPropValue(EField.fldVALUE_ROWCHECK, ref m_fldVALUE_ROWCHECK, value);
        }

        [ObjProperty(EField.fldVALUE_CHKTOTALS, EObjFldDisplay.Hidden)]
        public ESalSumTotal[] fldVALUE_CHKTOTALS
        {
            get => m_fldVALUE_CHKTOTALS;
            set => this.SetObjPropValue(EField.fldVALUE_CHKTOTALS, ref m_fldVALUE_CHKTOTALS, value);
        }

        [ObjProperty(EField.fldVALUE_CHKPARAMS, EObjFldDisplay.Hidden)]
        public decimal[] fldVALUE_CHKPARAMS
        {
            get => m_fldVALUE_CHKPARAMS;
            set => this.SetObjPropValue(EField.fldVALUE_CHKPARAMS, ref m_fldVALUE_CHKPARAMS, value);
        }

        [ObjProperty(EField.vrtVALUE_ISNONE, EObjFldDisplay.Hidden)]
        public bool vrtVALUE_ISNONE
        {
            get
            {
                // True when the VALUE mode is None. It is the exact negation of vrtVALUE_ISUSED
                // below, and both are recomputed from fldVALUE_MODE on each read.
                m_vrtVALUE_ISNONE = fldVALUE_MODE == ESalEntryMode.None;

                return m_vrtVALUE_ISNONE;
            }
            set { }
        }

        [ObjProperty(EField.vrtVALUE_ISUSED, EObjFldDisplay.Hidden)]
        public bool vrtVALUE_ISUSED
        {
            get
            {
                // True for any VALUE mode other than None, including Input.
                m_vrtVALUE_ISUSED = fldVALUE_MODE != ESalEntryMode.None;

                return m_vrtVALUE_ISUSED;
            }
            set { }
        }

        [ObjProperty(EField.fldCALCPERDAYS, EObjFldDisplay.Default)]
        public ESalPerDays fldCALCPERDAYS
        {
            get => m_fldCALCPERDAYS;
            set => this.SetObjPropValue(EField.fldCALCPERDAYS, ref m_fldCALCPERDAYS, value);
        }

        [ObjProperty(EField.fldISIRREGULAR, EObjFldDisplay.Default)]
        public bool fldISIRREGULAR
        {
            get => m_fldISIRREGULAR;
            set => this.SetObjPropValue(EField.fldISIRREGULAR, ref m_fldISIRREGULAR, value);
        }

        [ObjProperty(EField.fldSUMTOT, EObjFldDisplay.Default)]
        public ESalSumTot fldSUMTOT
        {
            get => m_fldSUMTOT;
            set => this.SetObjPropValue(EField.fldSUMTOT, ref m_fldSUMTOT, value);
        }

        [ObjProperty(EField.fldSUMCAT, EObjFldDisplay.Default)]
        public ESalSumCat fldSUMCAT
        {
            get => m_fldSUMCAT;
            set => this.SetObjPropValue(EField.fldSUMCAT, ref m_fldSUMCAT, value);
        }

        /// <summary>
        /// Encoded as UInt32 like the other EFlg fields; no other member of this class reads it.
        /// </summary>
        [ObjProperty(EField.fldSUMTOTALS, EObjFldDisplay.Default)]
        public EFlgSalSumTotal fldSUMTOTALS
        {
            get => m_fldSUMTOTALS;
            set => this.SetObjPropValue(EField.fldSUMTOTALS, ref m_fldSUMTOTALS, value);
        }

        [ObjProperty(EField.fldUSRTOTALS, EObjFldDisplay.Default)]
        public EFlgSalUsrTotal fldUSRTOTALS
        {
            get => m_fldUSRTOTALS;
            set => this.SetObjPropValue(EField.fldUSRTOTALS, ref m_fldUSRTOTALS, value);
        }

        [ObjProperty(EField.fldINSURANCES, EObjFldDisplay.Default)]
        public EFlgSalInsurance fldINSURANCES
        {
            get => m_fldINSURANCES;
            set => this.SetObjPropValue(EField.fldINSURANCES, ref m_fldINSURANCES, value);
        }

        [ObjProperty(EField.fldBVGCALC, EObjFldDisplay.Default)]
        public ESalBVGCode fldBVGCALC
        {
            get => m_fldBVGCALC;
            set => this.SetObjPropValue(EField.fldBVGCALC, ref m_fldBVGCALC, value);
        }

        [ObjProperty(EField.fldQSTSUM, EObjFldDisplay.Default)]
        public ESalQSTSum fldQSTSUM
        {
            get => m_fldQSTSUM;
            set => this.SetObjPropValue(EField.fldQSTSUM, ref m_fldQSTSUM, value);
        }

        [ObjProperty(EField.fldNLACODE, EObjFldDisplay.Default)]
        public ESalNLACode fldNLACODE
        {
            get => m_fldNLACODE;
            set => this.SetObjPropValue(EField.fldNLACODE, ref m_fldNLACODE, value);
        }

        [ObjProperty(EField.fldLSECODE, EObjFldDisplay.Default)]
        public ESalLSECode fldLSECODE
        {
            get => m_fldLSECODE;
            set => this.SetObjPropValue(EField.fldLSECODE, ref m_fldLSECODE, value);
        }

        /// <summary>
        /// Same Left16 display as fldKEY, but with InputLength 64.
        /// </summary>
        [ObjProperty(EField.fldNLAMEMO, EObjFldDisplay.Left16, InputLength = 64)]
        public string fldNLAMEMO
        {
            get => m_fldNLAMEMO;
            set => this.SetObjPropValue(EField.fldNLAMEMO, ref m_fldNLAMEMO, value);
        }

        /// <summary>
        /// Hidden Int32 array. No code in this class checks or aligns its length with arrFINKEYS or
        /// arrSALFINS.
        /// </summary>
        [ObjProperty(EField.arrFINMODE, EObjFldDisplay.Hidden)]
        public int[] arrFINMODE
        {
            get => m_arrFINMODE;
            set => this.SetObjPropValue(EField.arrFINMODE, ref m_arrFINMODE, value);
        }

        [ObjProperty(EField.arrFINKEYS, EObjFldDisplay.Hidden)]
        public int[] arrFINKEYS
        {
            get => m_arrFINKEYS;
            set => this.SetObjPropValue(EField.arrFINKEYS, ref m_arrFINKEYS, value);
        }

        /// <summary>
        /// Hidden like the other arr properties; assigning replaces the whole array reference.
        /// </summary>
        [ObjProperty(EField.arrSALFINS, EObjFldDisplay.Hidden)]
        public int[] arrSALFINS
        {
            get => m_arrSALFINS;
            set => this.SetObjPropValue(EField.arrSALFINS, ref m_arrSALFINS, value);
        }
    }
}
