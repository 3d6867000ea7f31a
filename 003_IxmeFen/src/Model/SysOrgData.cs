/*
 * SysOrgData is a stored record of organisation-level settings: a link to one AdrPrsData record
 * through keyADRPRS, an array of FinBanAssign entries, three raw byte payloads and three document
 * layout measures. Each value lives in a private field tagged with ObjMember for serialization.
 * Each is exposed through a property whose setter routes through SetObjPropValue. The two vrt
 * properties are decorations resolved from the linked AdrPrsData record via ERelation.AdrPrsData,
 * and they are read through GetObjPropValue instead of straight from the field. ServerCheckRemoval
 * decides whether a record may be deleted, based on references from TaxPrsData.
 */
using System;
using IxmeFen.Objects;
using IxmeFen.Defines;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.MEM, EObjEnum.SysOrgData, false)]
    public class SysOrgData : ObjData<SysOrgData>
    {
        /// <summary>
        /// Members after LastDefault take consecutive numbers, so keyADRPRS is 32 and
        /// vrtADRPRS_NAME is 41; inserting or reordering a name shifts every later value used by
        /// the attributes below.
        /// </summary>
        public enum EField { LastDefault = 31, keyADRPRS, fldBANASSIGNS, fldPAPERWORK1, fldPAPERWORK2, fldPAPERWORK3, fldDOCMARGIN_L, fldDOCMARGIN_R, fldDOCTABINDENT, vrtADRPRS_KEY, vrtADRPRS_NAME }
        public enum ERelation
        {
            None
            , AdrPrsData
        }

        public SysOrgData() : base() { }
        public SysOrgData(Guid storeId) : base(storeId) { }
        /// <summary>
        /// The implicit base() call runs first, then ReadBtonTag fills the fields from rawBytes.
        /// </summary>
        public SysOrgData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        /// <summary>
        /// Passes this record's RecKEY to CheckForeignKeys against TaxPrsData's keyFORMORG field,
        /// then returns objRemoval.IsValid as it stands after that single check.
        /// </summary>
        public override bool ServerCheckRemoval(IObjRemoval objRemoval)
        {
            objRemoval.CheckForeignKeys(new object[] { ERecordFld.RecKEY },
                new EObjView(EObjEnum.TaxPrsData, 0),
                new object[] { TaxPrsData.EField.keyFORMORG },
                false
            );

            return objRemoval.IsValid;
        }

        [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
        [ObjIndex(EIndexType.HashDuplicate)]
        private int m_keyADRPRS = 0;
        [ObjForeign(ERelation.AdrPrsData, typeof(AdrPrsData))]
        [ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
        public int keyADRPRS
        {
            get => m_keyADRPRS;
            set => this.SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value);
        }

        /// <summary>
        /// Decor-segment string filled through the AdrPrsData relation from that record's fldKEY,
        /// unlike the Value-segment keyADRPRS it decorates.
        /// </summary>
        [ObjMember(EField.vrtADRPRS_KEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtADRPRS_KEY = null;
        [ObjResult(ERelation.AdrPrsData, AdrPrsData.EField.fldKEY)]
        [ObjProperty(EField.vrtADRPRS_KEY, EObjFldDisplay.Left8)]
        public string vrtADRPRS_KEY
        {
            // Unlike the plain properties, the getter goes through GetObjPropValue rather than
            // returning the field directly.
            get => this.GetObjPropValue(EField.vrtADRPRS_KEY, ref m_vrtADRPRS_KEY);
            set => this.SetObjPropValue(EField.vrtADRPRS_KEY, ref m_vrtADRPRS_KEY, value);
        }
        [ObjMember(EField.vrtADRPRS_NAME, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtADRPRS_NAME = null;
        /// <summary>
        /// Second decoration from the same relation, taken from AdrPrsData's vrtDISPLAYNAME and
        /// marked Hidden for display.
        /// </summary>
        [ObjResult(ERelation.AdrPrsData, AdrPrsData.EField.vrtDISPLAYNAME)]
        [ObjProperty(EField.vrtADRPRS_NAME, EObjFldDisplay.Hidden)]
        public string vrtADRPRS_NAME
        {
            get => this.GetObjPropValue(EField.vrtADRPRS_NAME, ref m_vrtADRPRS_NAME);
            set => this.SetObjPropValue(EField.vrtADRPRS_NAME, ref m_vrtADRPRS_NAME, value);
        }

        [ObjMember(EField.fldBANASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
        private FinBanAssign[] m_fldBANASSIGNS = new FinBanAssign[0];
        [ObjProperty(EField.fldBANASSIGNS, EObjFldDisplay.Default)]
        public FinBanAssign[] fldBANASSIGNS
        {
            get => m_fldBANASSIGNS;
            set => this.SetObjPropValue(EField.fldBANASSIGNS, ref m_fldBANASSIGNS, value);
        }

        [ObjMember(EField.fldPAPERWORK1, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldPAPERWORK1 = null;
        [ObjProperty(EField.fldPAPERWORK1, EObjFldDisplay.Default)]
        public byte[] fldPAPERWORK1
        {
            get => m_fldPAPERWORK1;
            set => this.SetObjPropValue(EField.fldPAPERWORK1, ref m_fldPAPERWORK1, value);
        }

        [ObjMember(EField.fldPAPERWORK2, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldPAPERWORK2 = null;
        [ObjProperty(EField.fldPAPERWORK2, EObjFldDisplay.Default)]
        public byte[] fldPAPERWORK2
        {
            get => m_fldPAPERWORK2;
            set => this.SetObjPropValue(EField.fldPAPERWORK2, ref m_fldPAPERWORK2, value);
        }

        [ObjMember(EField.fldPAPERWORK3, EBtonSegment.Value, EBtonValue.Bytes)]
        private byte[] m_fldPAPERWORK3 = null;
        [ObjProperty(EField.fldPAPERWORK3, EObjFldDisplay.Default)]
        public byte[] fldPAPERWORK3
        {
            get => m_fldPAPERWORK3;
            set => this.SetObjPropValue(EField.fldPAPERWORK3, ref m_fldPAPERWORK3, value);
        }

        [ObjMember(EField.fldDOCMARGIN_L, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldDOCMARGIN_L = 20.0M;
        [ObjProperty(EField.fldDOCMARGIN_L, EObjFldDisplay.Default)]
        public decimal fldDOCMARGIN_L
        {
            get => m_fldDOCMARGIN_L;
            set => this.SetObjPropValue(EField.fldDOCMARGIN_L, ref m_fldDOCMARGIN_L, value);
        }

        [ObjMember(EField.fldDOCMARGIN_R, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldDOCMARGIN_R = 10.0M;
        [ObjProperty(EField.fldDOCMARGIN_R, EObjFldDisplay.Default)]
        public decimal fldDOCMARGIN_R
        {
            get => m_fldDOCMARGIN_R;
            set => this.SetObjPropValue(EField.fldDOCMARGIN_R, ref m_fldDOCMARGIN_R, value);
        }

        [ObjMember(EField.fldDOCTABINDENT, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldDOCTABINDENT = 10.0M;
        [ObjProperty(EField.fldDOCTABINDENT, EObjFldDisplay.Default)]
        public decimal fldDOCTABINDENT
        {
            get => m_fldDOCTABINDENT;
            set => this.SetObjPropValue(EField.fldDOCTABINDENT, ref m_fldDOCTABINDENT, value);
        }
    }
}
