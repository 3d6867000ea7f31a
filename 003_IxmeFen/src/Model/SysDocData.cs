/*
 * Describes a stored document record. Attributes tie each backing field to a numbered EField entry
 * and to display settings, and every public setter goes through SetObjPropValue. The record gives
 * the store three index strings: a tag built from owner and year, a code string and a full-text
 * string. The hidden flags vrtISTAXATION and vrtHASXMLSCHEMA are recomputed from fldDOCFILE and
 * fldXMLSCHEMA whenever they are read. Annex pages come from the tails of fldSUBANNEX and
 * fldSUBTITLE, and CalcCheckSum builds a 16-byte fingerprint of raw document bytes.
 */
using IxmeFen.Defines;
using IxmeFen.DocAnnex;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;
using System.Linq;

namespace IxmeFen.Model
{
    /// <summary>
    /// The RawTagIndex and RawFtsIndex flags here pair with the GetTagIndex and GetFtsIndex
    /// overrides further down.
    /// </summary>
    [RawStore(ERawStore.DOC, EObjEnum.SysDocData, RawTagIndex = true, RawFtsIndex = true)]
    public class SysDocData : ObjData<SysDocData>, IFileCache
    {
        /// <summary>
        /// Entries number on from LastDefault, so keyADRPRS is 32, fldOWNER 33 and so on in
        /// declaration order. Inserting or reordering an entry changes the number of every entry
        /// after it. The two vrt entries name derived flags, not stored values.
        /// </summary>
        public enum EField
        {
            LastDefault = 31,

            keyADRPRS,

            fldOWNER,

            fldMETA,

            fldTEXT, // max-length recommended: 16 chars
            
            fldCODES, // max-length recommended: 16 chars

            fldOVERLAY,

            fldDOCFILE,

            fldDOCGROUP, // max-length recommended: 16 chars

            fldDOCNAME, // max-length recommended: 16 chars

            fldDOCAPPLIED,

            fldINFOTYPE,

            fldINFOTEXT, // max-length recommended: 16 chars

            fldISATTACHMENT,

            fldISPERMANENT,

            fldYEAR,

            fldXMLSCHEMA,

            fldCHECKSUM,

            fldSUBANNEX,

            fldSUBTITLE,

            fldISPDF,

            vrtISTAXATION,

            vrtHASXMLSCHEMA,
        }

        public enum ERelation
        {
            None = 0
        }

        //---

        #region Keys

        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.fldOWNER, EBtonSegment.Value, EBtonValue.Guid)]
        private Guid m_fldOWNER = Guid.Empty;
        [ObjProperty(EField.fldOWNER, EObjFldDisplay.Guid)]
        public Guid fldOWNER { get { return m_fldOWNER; } set { SetObjPropValue(EField.fldOWNER, ref m_fldOWNER, value); } }

        /// <summary>
        /// Like fldOWNER, this key is indexed as HashDuplicate. It has no initializer, so a new
        /// record starts with 0.
        /// </summary>
        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyADRPRS;
        [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
        public int keyADRPRS { get { return m_keyADRPRS; } set { SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value); } }

        #endregion

        //---

        #region Fields

        [ObjMember(EField.fldMETA, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldMETA;
        [ObjProperty(EField.fldMETA, EObjFldDisplay.Default)]
        public byte[] fldMETA { get { return m_fldMETA; } set { SetObjPropValue(EField.fldMETA, ref m_fldMETA, value); } }

        [ObjMember(EField.fldTEXT, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldTEXT = String.Empty;
        /// <summary>
        /// fldTEXT is also the string returned by GetFtsIndex, so editing it changes this record's
        /// full-text index value.
        /// </summary>
        [ObjProperty(EField.fldTEXT, EObjFldDisplay.Left8, InputLength = 16)]
        public string fldTEXT { get { return m_fldTEXT; } set { SetObjPropValue(EField.fldTEXT, ref m_fldTEXT, value); } }

        [ObjMember(EField.fldCODES, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldCODES = String.Empty;
        /// <summary>
        /// GetFcsIndex returns this value unchanged.
        /// </summary>
        [ObjProperty(EField.fldCODES, EObjFldDisplay.Left8, InputLength = 16)]
        public string fldCODES { get { return m_fldCODES; } set { SetObjPropValue(EField.fldCODES, ref m_fldCODES, value); } }

        [ObjMember(EField.fldOVERLAY, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldOVERLAY;
        [ObjProperty(EField.fldOVERLAY, EObjFldDisplay.Default)]
        public byte[] fldOVERLAY { get { return m_fldOVERLAY; } set { SetObjPropValue(EField.fldOVERLAY, ref m_fldOVERLAY, value); } }

        [ObjMember(EField.fldDOCFILE, EBtonSegment.Value, EBtonValue.UInt32)]
        private ESysDocFile m_fldDOCFILE;
        /// <summary>
        /// ObjUpdating links this field to vrtISTAXATION, which is read from its Taxation flag.
        /// </summary>
        [ObjUpdating(EField.vrtISTAXATION)]
        [ObjProperty(EField.fldDOCFILE, EObjFldDisplay.Default)]
        public ESysDocFile fldDOCFILE { get { return m_fldDOCFILE; } set { SetObjPropValue(EField.fldDOCFILE, ref m_fldDOCFILE, value); } }

        [ObjMember(EField.vrtISTAXATION, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtISTAXATION;
        [ObjProperty(EField.vrtISTAXATION, EObjFldDisplay.Hidden)]
        public bool vrtISTAXATION
        {
            get
            {
                // The getter recomputes the flag from fldDOCFILE on every read and writes it back
                // to the backing field. A value stored through the setter therefore lasts only
                // until the next read.
                m_vrtISTAXATION = fldDOCFILE.HasFlag(ESysDocFile.Taxation);
                return m_vrtISTAXATION;
            }
            set { SetObjPropValue(EField.vrtISTAXATION, ref m_vrtISTAXATION, value); }
        }

        [ObjMember(EField.fldDOCGROUP, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldDOCGROUP = String.Empty;
        [ObjProperty(EField.fldDOCGROUP, EObjFldDisplay.Left8, InputLength = 16)]
        public string fldDOCGROUP { get { return m_fldDOCGROUP; } set { SetObjPropValue(EField.fldDOCGROUP, ref m_fldDOCGROUP, value); } }

        [ObjMember(EField.fldDOCNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldDOCNAME = String.Empty;
        [ObjProperty(EField.fldDOCNAME, EObjFldDisplay.Left8, InputLength = 16)]
        public string fldDOCNAME { get { return m_fldDOCNAME; } set { SetObjPropValue(EField.fldDOCNAME, ref m_fldDOCNAME, value); } }

        [ObjMember(EField.fldDOCAPPLIED, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldDOCAPPLIED;
        [ObjProperty(EField.fldDOCAPPLIED, EObjFldDisplay.Default)]
        public bool fldDOCAPPLIED { get { return m_fldDOCAPPLIED; } set { SetObjPropValue(EField.fldDOCAPPLIED, ref m_fldDOCAPPLIED, value); } }

        [ObjMember(EField.fldINFOTYPE, EBtonSegment.Value, EBtonValue.Byte)]
        private EDocInfo m_fldINFOTYPE;
        [ObjProperty(EField.fldINFOTYPE, EObjFldDisplay.Default)]
        public EDocInfo fldINFOTYPE { get { return m_fldINFOTYPE; } set { SetObjPropValue(EField.fldINFOTYPE, ref m_fldINFOTYPE, value); } }

        [ObjMember(EField.fldINFOTEXT, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldINFOTEXT = String.Empty;
        [ObjProperty(EField.fldINFOTEXT, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldINFOTEXT { get { return m_fldINFOTEXT; } set { SetObjPropValue(EField.fldINFOTEXT, ref m_fldINFOTEXT, value); } }

        [ObjMember(EField.fldISATTACHMENT, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldISATTACHMENT;
        [ObjProperty(EField.fldISATTACHMENT, EObjFldDisplay.Default)]
        public bool fldISATTACHMENT { get { return m_fldISATTACHMENT; } set { SetObjPropValue(EField.fldISATTACHMENT, ref m_fldISATTACHMENT, value); } }

        [ObjMember(EField.fldISPERMANENT, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldISPERMANENT;
        [ObjProperty(EField.fldISPERMANENT, EObjFldDisplay.Default)]
        public bool fldISPERMANENT { get { return m_fldISPERMANENT; } set { SetObjPropValue(EField.fldISPERMANENT, ref m_fldISPERMANENT, value); } }

        [ObjMember(EField.fldYEAR, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_fldYEAR;
        [ObjProperty(EField.fldYEAR, EObjFldDisplay.Default)]
        public int fldYEAR { get { return m_fldYEAR; } set { SetObjPropValue(EField.fldYEAR, ref m_fldYEAR, value); } }

        [ObjMember(EField.fldXMLSCHEMA, EBtonSegment.Value, EBtonValue.UInt32)]
        private EDocXmlSchema m_fldXMLSCHEMA;
        [ObjUpdating(EField.vrtHASXMLSCHEMA)]
        [ObjProperty(EField.fldXMLSCHEMA, EObjFldDisplay.Left16)]
        public EDocXmlSchema fldXMLSCHEMA { get { return m_fldXMLSCHEMA; } set { SetObjPropValue(EField.fldXMLSCHEMA, ref m_fldXMLSCHEMA, value); } }

        [ObjMember(EField.vrtHASXMLSCHEMA, EBtonSegment.None, EBtonValue.None)]
        private bool m_vrtHASXMLSCHEMA;
        [ObjProperty(EField.vrtHASXMLSCHEMA, EObjFldDisplay.Hidden)]
        public bool vrtHASXMLSCHEMA
        {
            get
            {
                // Any nonzero schema value reads true and zero reads false. As with vrtISTAXATION,
                // the stored flag is refreshed on each read, whatever the setter last wrote.
                m_vrtHASXMLSCHEMA = m_fldXMLSCHEMA != 0;
                return m_vrtHASXMLSCHEMA;
            }
            set { SetObjPropValue(EField.vrtHASXMLSCHEMA, ref m_vrtHASXMLSCHEMA, value); }
        }

        [ObjMember(EField.fldCHECKSUM, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldCHECKSUM;
        [ObjProperty(EField.fldCHECKSUM, EObjFldDisplay.Default)]
        public byte[] fldCHECKSUM { get { return m_fldCHECKSUM; } set { SetObjPropValue(EField.fldCHECKSUM, ref m_fldCHECKSUM, value); } }

        /// <summary>
        /// This is serialized as an Int32 array container. GetAnnexPages treats only the entries
        /// from index 3 on as annex pages.
        /// </summary>
        [ObjMember(EField.fldSUBANNEX, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[] m_fldSUBANNEX;
        [ObjProperty(EField.fldSUBANNEX, EObjFldDisplay.Hidden)]
        public int[] fldSUBANNEX { get { return m_fldSUBANNEX; } set { SetObjPropValue(EField.fldSUBANNEX, ref m_fldSUBANNEX, value); } }

        /// <summary>
        /// This runs parallel to fldSUBANNEX: the entries from index 3 on become the page names in
        /// GetAnnexPages.
        /// </summary>
        [ObjMember(EField.fldSUBTITLE, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
        private string[] m_fldSUBTITLE;
        [ObjProperty(EField.fldSUBTITLE, EObjFldDisplay.Hidden)]
        public string[] fldSUBTITLE { get { return m_fldSUBTITLE; } set { SetObjPropValue(EField.fldSUBTITLE, ref m_fldSUBTITLE, value); } }

        [ObjMember(EField.fldISPDF, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldISPDF;
        [ObjProperty(EField.fldISPDF, EObjFldDisplay.Default)]
        public bool fldISPDF { get { return m_fldISPDF; } set { SetObjPropValue(EField.fldISPDF, ref m_fldISPDF, value); } }

        #endregion

        //---

        public SysDocData() { }

        /// <summary>
        /// Fills the fields from a serialized BTON tag instead of leaving the defaults.
        /// </summary>
        public SysDocData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        //---

        public override string GetTagIndex()
        {
            // The owner part is the GUID as 32 hex digits without hyphens. Permanent documents put
            // 0 in place of the year, so all permanent documents of one owner share one tag, while
            // the others are split by fldYEAR.
            return $"{KeyOwner}|{(fldISPERMANENT ? 0 : fldYEAR)}";
        }

        public override string GetFcsIndex()
        {
            return fldCODES;
        }

        public override string GetFtsIndex()
        {
            return fldTEXT;
        }

        public AnnexMgr InitAnnex(Type annexType, int pageCount)
        {
            // The manager is created only on the first call. Later calls reuse it with the
            // annexType it was built with and only reinitialise its pages to the new count.
            if (m_annexMgr == null)
            {
                m_annexMgr = new AnnexMgr(annexType, this);
            }
            m_annexMgr.InitPages(pageCount);
            return m_annexMgr;
        }

        /// <summary>
        /// The owner string is rebuilt from fldOWNER on every use, so the tag index follows
        /// changes of the owner.
        /// </summary>
        private string KeyOwner { get { return this.fldOWNER.ToString("N"); } }

        private AnnexMgr m_annexMgr;

        /// <summary>
        /// Drops the first three entries of each array and returns the rest as a pages/names pair.
        /// A null array, or one with three or fewer entries, yields null for its part. If the two
        /// tails differ in length, both parts come back null. For example, five page numbers and
        /// five titles give two pages with two names, while five and four give nothing.
        /// </summary>
        public (int[] page, string[] name) GetAnnexPages()
        {
            (int[] page, string[] name) pagename = default((int[] page, string[] name));
            int[] newPage = null;
            string[] newName = null;
            if (this.fldSUBANNEX?.Length > 3)
            {
                newPage = this.fldSUBANNEX.Skip(3).ToArray();
            }
            if (this.fldSUBTITLE?.Length > 3)
            {
                newName = this.fldSUBTITLE.Skip(3).ToArray();
            }
            // Two null lengths compare equal, so with no tails at all the result still holds two
            // nulls. A null against a number compares unequal.
            if (newPage?.Length == newName?.Length)
            {
                pagename = (page: newPage, name: newName);
            }
            return pagename;
        }

        //---

        public static byte[] CalcCheckSum(byte[] rawBytes, int pageCount)
        {
            // Returns null unless the input has more than 128 bytes and at least one page. The
            // 16-byte result is laid out as: the length as a uint in bytes 0-3, the page count as
            // a ushort in 4-5, five bytes sampled every 16 bytes from offset 32, and five bytes
            // sampled at the same distances back from the end.
            byte[] checkSum = null;
            // The length check keeps every sampled index in range: at length 129, max - 96 is 33
            // and offset 96 is still below the length.
            if ((rawBytes != null) && (rawBytes.Length > 128) && (pageCount > 0))
            {
                try
                {
                    byte[] areaB = new byte[16];

                    int max = rawBytes.Length;
                    // BitConverter writes in the machine's byte order, so the first six bytes
                    // follow it. The ushort cast keeps only the low 16 bits of a page count above
                    // 65535.
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)max), 0, areaB, 0, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((ushort)pageCount), 0, areaB, 4, 2);

                    areaB[6] = rawBytes[32];
                    areaB[7] = rawBytes[48];
                    areaB[8] = rawBytes[64];
                    areaB[9] = rawBytes[80];
                    areaB[10] = rawBytes[96];

                    // For a 200-byte input, slots 11 to 15 take offsets 104, 120, 136, 152 and
                    // 168.
                    areaB[11] = rawBytes[max - 96];
                    areaB[12] = rawBytes[max - 80];
                    areaB[13] = rawBytes[max - 64];
                    areaB[14] = rawBytes[max - 48];
                    areaB[15] = rawBytes[max - 32];

                    checkSum = areaB.ToArray();
                }
                catch { }
            }
            return checkSum;
        }

        //---

        #region IFileCache

        public string NotifyPropName { get { return "DxDocumentSource"; } }

        /// <summary>
        /// Posts a notification to all IFileCache observers that their image (in the CacheFolder) needs to be refreshed.
        /// </summary>
        public void RefreshCache()
        {
            // The change is raised under the NotifyPropName string, not under a property of this
            // class.
            RaisePropChanged(NotifyPropName);
        }

        /// <summary>
        /// The folder is the Doc folder under user data plus the store GUID in 32-digit form,
        /// joined with a literal backslash, so each store gets its own folder.
        /// </summary>
        public string CacheFolder { get { return IxmeFenFolder.GetFolder(ECfgLocation.UserData, EAppFolder.Doc) + @"\" + this.RecSTORE.ToString("N"); } }

        /// <summary>
        /// Each record's cached image is named by its RecGUID with an .img extension inside that
        /// folder.
        /// </summary>
        public string CachePath { get { return this.CacheFolder + @"\" + this.RecGUID.ToString("N") + ".img"; } }

        #endregion
    }
}
