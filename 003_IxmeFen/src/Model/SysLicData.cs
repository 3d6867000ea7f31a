/*
 * Describes a licence record in the memory store: a module, a year, a count of valid days, a
 * quantity and two hidden strings. ValidUntil turns the year and day count into a date, with day 1
 * as the first day of fldYEAR. For example, 32 valid days end on the first day of the second
 * month, and 0 ends on the last day of the previous year. A fldYEAR of 0, or a result outside the
 * range DateOnly accepts, makes ValidUntil throw. Unlike the document and image records, it
 * overrides no index method and has no file cache.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.MEM, EObjEnum.SysLicData)]
    public class SysLicData : ObjData<SysLicData>
    {
        /// <summary>
        /// Entries number on from LastDefault, so fldMODULE is 32 and fldOPTIONS is 37. Reordering
        /// the entries renumbers every later one.
        /// </summary>
        public enum EField
        {
            LastDefault = 31,

            fldMODULE,

            fldYEAR,

            fldVALIDDAYS,

            fldQUANTITY,

            fldUIDNUM,

            fldOPTIONS,
        }

        public enum ERelation
        {
            None = 0
        }

        //---

        #region Fields

        [ObjMember(EField.fldMODULE, EBtonSegment.Value, EBtonValue.Byte)]
        private ELicModule m_fldMODULE;
        [ObjProperty(EField.fldMODULE, EObjFldDisplay.Left8)]
        public ELicModule fldMODULE { get { return m_fldMODULE; } set { SetObjPropValue(EField.fldMODULE, ref m_fldMODULE, value); } }

        [ObjMember(EField.fldYEAR, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_fldYEAR;
        [ObjProperty(EField.fldYEAR, EObjFldDisplay.Default)]
        public int fldYEAR { get { return m_fldYEAR; } set { SetObjPropValue(EField.fldYEAR, ref m_fldYEAR, value); } }

        [ObjMember(EField.fldVALIDDAYS, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_fldVALIDDAYS;
        [ObjProperty(EField.fldVALIDDAYS, EObjFldDisplay.Default)]
        public int fldVALIDDAYS { get { return m_fldVALIDDAYS; } set { SetObjPropValue(EField.fldVALIDDAYS, ref m_fldVALIDDAYS, value); } }

        [ObjMember(EField.fldQUANTITY, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_fldQUANTITY;
        [ObjProperty(EField.fldQUANTITY, EObjFldDisplay.Default)]
        public int fldQUANTITY { get { return m_fldQUANTITY; } set { SetObjPropValue(EField.fldQUANTITY, ref m_fldQUANTITY, value); } }

        [ObjMember(EField.fldUIDNUM, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldUIDNUM = String.Empty;
        /// <summary>
        /// The UID number and the options are free strings, hidden from display.
        /// </summary>
        [ObjProperty(EField.fldUIDNUM, EObjFldDisplay.Hidden)]
        public string fldUIDNUM { get { return m_fldUIDNUM; } set { SetObjPropValue(EField.fldUIDNUM, ref m_fldUIDNUM, value); } }

        [ObjMember(EField.fldOPTIONS, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldOPTIONS = String.Empty;
        [ObjProperty(EField.fldOPTIONS, EObjFldDisplay.Hidden)]
        public string fldOPTIONS { get { return m_fldOPTIONS; } set { SetObjPropValue(EField.fldOPTIONS, ref m_fldOPTIONS, value); } }

        #endregion

        /// <summary>The last day the licence is valid: its valid days counted from the start of its year.</summary>
        public DateOnly ValidUntil => new DateOnly(fldYEAR, 1, 1).AddDays(fldVALIDDAYS - 1);

        //---

        public SysLicData() { }
        /// <summary>
        /// Loads every field from serialized bytes. ValidUntil is computed from them on demand and
        /// is not stored.
        /// </summary>
        public SysLicData(byte[] rawBytes) { ReadBtonTag(rawBytes); }
    }
}
