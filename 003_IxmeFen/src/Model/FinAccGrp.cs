/*
 * Defines the FinAccGrp record in the FIN raw store, whose vrtNAME is the field that FinAccData's
 * three group relations name in their ObjResult attributes. It follows the same pattern: a unique
 * string key checked by a validator registered in the static constructor, a multi-culture lngNAME,
 * and a vrtNAME cache that the two name setters keep in step. The EField enum lists more ids than
 * the class backs with members; the class itself declares members only for fldKEY, lngNAME and
 * vrtNAME.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.FIN, EObjEnum.FinAccGrp)]
    [ObjLocalize()]
    public class FinAccGrp : ObjData<FinAccGrp>
    {
        public enum EField
        {
            /// <summary>
            /// Numbering counts on from 31: fldKEY is 32, lngNAME 33, vrtNAME 37 and vrtDAD_NAME
            /// 47.
            /// </summary>
            LastDefault = 31,
            fldKEY,
            lngNAME,
            recTYPE,
            keyDAD,
            fldENTRYPOINT,
            /* cache fields */
            vrtNAME,
            vrtGRP1_NAME,   //NAME Cache-Felder parallel zu IxmeFenApi.ObjResultAttribute
            vrtGRP2_NAME,
            vrtGRP3_NAME,
            vrtGRP4_NAME,
            vrtGRP5_NAME,
            vrtGRP6_NAME,
            vrtGRP7_NAME,
            vrtGRP8_NAME,
            vrtGRP9_NAME,
            vrtDAD_NAME,
        };  //EField

        public enum ERelation
        {
            /// <summary>
            /// With only None declared, no member of this class carries ObjForeign or ObjResult.
            /// </summary>
            None = 0,
        };  //ERelation

        [ObjIndex(EIndexType.SortUnique)]      //primary Key
        [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldKEY = string.Empty;
        [ObjMember(EField.lngNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_lngNAME = string.Empty;
        [ObjMember(EField.vrtNAME, EBtonSegment.None, EBtonValue.None)]
        private string m_vrtNAME = string.Empty;

        [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldKEY
        {
            get { return m_fldKEY; }
            set { SetObjPropValue(EField.fldKEY, ref m_fldKEY, value); SetObjPropError(EField.fldKEY); }
        }
        [ObjProperty(EField.lngNAME, EObjFldDisplay.Default, IsCultureText = true)]
        public string lngNAME
        {
            get { return m_lngNAME; }
            // The cache is assigned directly after the multi-culture text is stored.
            set { SetObjPropValue(EField.lngNAME, ref m_lngNAME, value); m_vrtNAME = StringLngExt.GetTextCulture(m_lngNAME, RecCULTURE); }
        }
        [ObjProperty(EField.vrtNAME, EObjFldDisplay.Default)]
        public string vrtNAME
        {
            get { return m_vrtNAME; }
            // vrtNAME is stored first, merged into lngNAME for RecCULTURE, and written back
            // through SetObjPropValue rather than the lngNAME setter.
            set { SetObjPropValue(EField.vrtNAME, ref m_vrtNAME, value); string lng = StringLngExt.SetTextCulture(m_lngNAME, RecCULTURE, m_vrtNAME); SetObjPropValue(EField.lngNAME, ref m_lngNAME, lng); }
        }

        static FinAccGrp()
        {
            // The static constructor runs once, so the key validator exists before the first
            // FinAccGrp is created.
            SetValidators();
        }
        public FinAccGrp() : base()
        {
        }
        public FinAccGrp(byte[] rawBytes)
        {
            // Initializer defaults stay in any member that ReadBtonTag does not set.
            ReadBtonTag(rawBytes);
        }
        private static void SetValidators()
        {
            AddValidator(EObjEnum.FinAccGrp, EField.fldKEY, true, ObjValidate.CheckUniqueIndex, "err_NonUniqueKey");
        }
    }; //class FinAccGrp
} //namespace IxmeFen.Model
