/*
 * Defines a serializable payment assignment that follows the same pattern: EField entries carry
 * storage, editor, mask and relation attributes, and backing fields with properties send their
 * writes through SetObjPropValue. keyPAYSRC is a foreign key to SalPayData over
 * ERelation.SalPayData. The Calc entries vrtFINACC_KEY, vrtFINACC_NAME and vrtPAYSRC_KEY declare
 * results read along that relation. Of these three, only vrtPAYSRC_KEY has a backing field and a
 * property here, and its getter goes through GetObjPropValue. ApplyYear derives two date bounds
 * from a salary year, and vrtVALID1 and vrtVALID2 expose them. vrtVALID1 requires ApplyYear to
 * have run first.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.None, EObjEnum.SalPayAssign, false)]
    public class SalPayAssign : ObjData<SalPayAssign>
    {
        static SalPayAssign()
        {
        }

        public SalPayAssign()
        {
        }

        public SalPayAssign(byte[] rawBytes) => ReadBtonTag(rawBytes);

        /// <summary>
        /// SalPayData = 1 is the relation named by the foreign-key attributes on keyPAYSRC and by
        /// the result attributes of the three calculated entries.
        /// </summary>
        public enum ERelation
        {
            None = 0,
            SalPayData = 1
        }

        /// <summary>
        /// Entries after LastDefault = 31 take the following numbers: keyPAYSRC is 32, fldFCISO is
        /// 33, and so on up to fldRCVADR at 46. The calculated entries come last, at 47 to 49.
        /// </summary>
        public enum EField
        {
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Default)]
            [EObjFciType(typeof(ESqlFciType), ESqlFciType.Default)]
            LastDefault = 31,

            /// <summary>
            /// The SalPayData relation and the HashDuplicate index are declared here and again on
            /// the backing field and property of keyPAYSRC, so a change to one declaration should
            /// be made to the others. The search button targets vrtPAYSRC_KEY, the calculated key
            /// of the referenced source.
            /// </summary>
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Int), EObjEFType(typeof(EFTextBoxSearch), true, true)]
            [EObjForeign(ERelation.SalPayData, typeof(SalPayData))]
            [EObjSearchBtn(typeof(ECl1dc), nameof(vrtPAYSRC_KEY))]
            [EObjValid(typeof(EObjectVal))]
            [EObjIndex(EIndexType.HashDuplicate)]
            keyPAYSRC,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Int), EObjEFType(typeof(LayIndexComboBox))]
            [EObjEFLay(false, 6, -1, -1)]
            [EObjFldCom(typeof(EFmtCurrency))]
            fldFCISO,

            /// <summary>
            /// The regex accepts two capital letters, then 13 digits, then two characters from
            /// digits, capitals or underscore. That totals 2 + 13 + 2 = 17 characters, which
            /// matches InputLength on fldIBAN, while the SQL string length is 32.
            /// </summary>
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.String, 32), EObjEFType(typeof(EFTextBox))]
            [EObjMask("0000'0000'0000'0000'00'000'000'000'000", "0000000000000000", ".", DataFormatStr = "Regex:^[A-Z]{2}[0-9]{13}[0-9A-Z_]{2}$")]
            fldIBAN,
            /// <summary>
            /// The regex accepts 8 capitals or digits followed by an optional group of 3, so only
            /// lengths of 8 or 11 pass. The SQL length and the InputLength are both 16.
            /// </summary>
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.String, 16), EObjEFType(typeof(EFTextBox))]
            [EObjMask("CCCCCCCC_ccc", "________", ".", DataFormatStr = "Regex:^[A-Z0-9]{8}(?:[A-Z0-9]{3})?$")]
            fldBIC,
            [EFldDefault(0)]
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Int), EObjEFType(typeof(EFTextBoxNumeric), true, true)]
            fldPAYORDER,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Int), EObjEFType(typeof(EFIndexComboBoxEnum))]
            [EObjEFEnum(typeof(EFmtSalPayCalc))]
            [EObjEFLay(true, 8, 8, 3)]
            fldPAYCALC,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            [EObjFldCom(typeof(EFmtSalPayCalc), 0, EValueEnable.None)]
            fldVALMIN,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            fldVALMAX,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            fldVALFIX,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            fldVALPRC,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Date), EObjEFType(typeof(EFDateTextBox), true, true)]
            [EObjEFType(typeof(EFDateTextBox))]
            [EObjValid(typeof(EObjectVal))]
            fldVALDATE1,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Date), EObjEFType(typeof(EFDateTextBox), true, true)]
            [EObjEFType(typeof(EFDateTextBox))]
            [EObjValid(typeof(EObjectVal))]
            fldVALDATE2,

            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Bool)]
            [EObjEFType(typeof(EFCheckBox))]
            fldRCVOTHER,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.String, 64), EObjEFType(typeof(EFTextBox))]
            fldRCVNAME,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.String, 64), EObjEFType(typeof(EFTextBox))]
            fldRCVADR,

            /// <summary>
            /// Calculated fields are not stored; they are resolved by following SalPayData to the
            /// finance account's key and name.
            /// </summary>
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Calc),
                EObjFldLay(EObjFldLayAttribute.EFldLay.Right, 8)]
            [EObjEFType(typeof(EFTextBoxSearch), true, true)]
            [EObjResult(ERelation.SalPayData, SalPayData.EField.keyFINACC,
                SalPayData.ERelation.FinAccData, FinAccData.EField.fldKEY)]
            [EObjSearchBtn(typeof(EBnkAcc), nameof(vrtFINACC_KEY))]
            [EObjValid(typeof(EObjectVal))]
            vrtFINACC_KEY,
            /// <summary>
            /// This entry follows the same path as vrtFINACC_KEY but ends at FinAccData.vrtNAME
            /// instead of fldKEY. It also declares a maximum of 40 and Trim wrapping.
            /// </summary>
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Calc), EObjFldMax(40), EObjFldWrap(EObjFldWrapAttribute.EString.Trim)]
            [EObjFldLay(EObjFldLayAttribute.EFldLay.Left16, 20)]
            [EObjEFType(typeof(EFTextBox))]
            [EObjResult(ERelation.SalPayData, SalPayData.EField.keyFINACC,
                SalPayData.ERelation.FinAccData, FinAccData.EField.vrtNAME)]
            vrtFINACC_NAME,
            /// <summary>
            /// Resolved through the source on SalPayData: its key.
            /// </summary>
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Calc),
                EObjFldLay(EObjFldLayAttribute.EFldLay.Right, 4)]
            [EObjEFType(typeof(EFTextBoxSearch), true, true)]
            [EObjResult(ERelation.SalPayData, SalPayData.EField.fldKEY)]
            vrtPAYSRC_KEY,
        }

        /// <summary>
        /// The four string fields start as empty strings rather than null. Each carries an
        /// EFldDefault of "" to match.
        /// </summary>
        [EFldDefault("")]
        [ObjMember(EField.fldIBAN, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldIBAN = string.Empty;

        [EFldDefault("")]
        [ObjMember(EField.fldBIC, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldBIC = string.Empty;

        [EFldDefault("")]
        [ObjMember(EField.fldRCVNAME, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldRCVNAME = string.Empty;

        [EFldDefault("")]
        [ObjMember(EField.fldRCVADR, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldRCVADR = string.Empty;

        /// <summary>
        /// This field holds the year last passed to ApplyYear and is 0 until then.
        /// </summary>
        private int m_salaryYear;

        /// <summary>
        /// ApplyYear rewrites both bounds. Until it runs, m_minDate is DateOnly.MinValue and
        /// m_maxDate is null.
        /// </summary>
        private DateOnly m_minDate = DateOnly.MinValue;
        private DateOnly? m_maxDate;

        [ObjIndex(EIndexType.HashDuplicate)]
        [ObjMember(EField.keyPAYSRC, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyPAYSRC;
        [ObjProperty(EField.keyPAYSRC)]
        [ObjForeign(ERelation.SalPayData, typeof(SalPayData))]
        public int keyPAYSRC
        {
            get => m_keyPAYSRC;
            set => SetObjPropValue(EField.keyPAYSRC, ref m_keyPAYSRC, value);
        }
        /// <summary>
        /// This member sits in the Decor segment, while every stored field in this class uses the
        /// Value segment. It starts as null.
        /// </summary>
        [ObjMember(EField.vrtPAYSRC_KEY, EBtonSegment.Decor, EBtonValue.String)]
        private string m_vrtPAYSRC_KEY;
        /// <summary>
        /// Unlike the other properties, the getter calls GetObjPropValue with the backing field
        /// instead of returning it. This value is the SalPayData key named by ObjResult, declared
        /// as a Calc type.
        /// </summary>
        [ObjProperty(EField.vrtPAYSRC_KEY)]
        [ObjResult(ERelation.SalPayData, SalPayData.EField.fldKEY)]
        public string vrtPAYSRC_KEY { get => GetObjPropValue(EField.vrtPAYSRC_KEY, ref m_vrtPAYSRC_KEY); set => SetObjPropValue(EField.vrtPAYSRC_KEY, ref m_vrtPAYSRC_KEY, value); }
        /// <summary>
        /// The ECurrency value is declared with the Int16 value kind while its SQL type is Int.
        /// </summary>
        [ObjMember(EField.fldFCISO, EBtonSegment.Value, EBtonValue.Int16)]
        private ECurrency m_fldFCISO;
        [ObjProperty(EField.fldFCISO, EObjFldDisplay.Left4)]
        public ECurrency fldFCISO
        {
            get => m_fldFCISO;
            set => SetObjPropValue(EField.fldFCISO, ref m_fldFCISO, value);
        }
        /// <summary>
        /// The InputLength of 17 equals the length the IBAN regex on the enum entry accepts.
        /// </summary>
        [ObjProperty(EField.fldIBAN, EObjFldDisplay.Left8, InputLength = 17)]
        public string fldIBAN
        {
            get => m_fldIBAN;
            set => SetObjPropValue(EField.fldIBAN, ref m_fldIBAN, value);
        }
        [ObjProperty(EField.fldBIC, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldBIC
        {
            get => m_fldBIC;
            set => SetObjPropValue(EField.fldBIC, ref m_fldBIC, value);
        }
        /// <summary>
        /// The property is an int, but the member uses the Byte value kind. The default of 0
        /// declared on the enum entry is also the field's initial value.
        /// </summary>
        [ObjMember(EField.fldPAYORDER, EBtonSegment.Value, EBtonValue.Byte)]
        private int m_fldPAYORDER;
        [ObjProperty(EField.fldPAYORDER)]
        public int fldPAYORDER
        {
            get => m_fldPAYORDER;
            set => SetObjPropValue(EField.fldPAYORDER, ref m_fldPAYORDER, value);
        }
        /// <summary>
        /// The ESalPayCalc value is declared with the Byte value kind, and the editor lists the
        /// EFmtSalPayCalc values.
        /// </summary>
        [ObjMember(EField.fldPAYCALC, EBtonSegment.Value, EBtonValue.Byte)]
        private ESalPayCalc m_fldPAYCALC;
        [ObjProperty(EField.fldPAYCALC)]
        public ESalPayCalc fldPAYCALC
        {
            get => m_fldPAYCALC;
            set => SetObjPropValue(EField.fldPAYCALC, ref m_fldPAYCALC, value);
        }
        [ObjMember(EField.fldVALMIN, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldVALMIN;
        [ObjProperty(EField.fldVALMIN)]
        public decimal fldVALMIN
        {
            get => m_fldVALMIN;
            set => SetObjPropValue(EField.fldVALMIN, ref m_fldVALMIN, value);
        }
        [ObjMember(EField.fldVALMAX, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldVALMAX;
        [ObjProperty(EField.fldVALMAX)]
        public decimal fldVALMAX
        {
            get => m_fldVALMAX;
            set => SetObjPropValue(EField.fldVALMAX, ref m_fldVALMAX, value);
        }
        [ObjMember(EField.fldVALFIX, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldVALFIX;
        [ObjProperty(EField.fldVALFIX)]
        public decimal fldVALFIX
        {
            get => m_fldVALFIX;
            set => SetObjPropValue(EField.fldVALFIX, ref m_fldVALFIX, value);
        }
        [ObjMember(EField.fldVALPRC, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldVALPRC;
        [ObjProperty(EField.fldVALPRC)]
        public decimal fldVALPRC
        {
            get => m_fldVALPRC;
            set => SetObjPropValue(EField.fldVALPRC, ref m_fldVALPRC, value);
        }
        /// <summary>
        /// Both validity dates are nullable and have no initializer, so a new object starts with
        /// both set to null.
        /// </summary>
        [ObjMember(EField.fldVALDATE1, EBtonSegment.Value, EBtonValue.NDateOnly)]
        private DateOnly? m_fldVALDATE1;
        [ObjProperty(EField.fldVALDATE1)]
        public DateOnly? fldVALDATE1
        {
            get => m_fldVALDATE1;
            set => SetObjPropValue(EField.fldVALDATE1, ref m_fldVALDATE1, value);
        }
        [ObjMember(EField.fldVALDATE2, EBtonSegment.Value, EBtonValue.NDateOnly)]
        private DateOnly? m_fldVALDATE2;
        [ObjProperty(EField.fldVALDATE2)]
        public DateOnly? fldVALDATE2
        {
            get => m_fldVALDATE2;
            set => SetObjPropValue(EField.fldVALDATE2, ref m_fldVALDATE2, value);
        }
        [ObjMember(EField.fldRCVOTHER, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldRCVOTHER;
        [ObjProperty(EField.fldRCVOTHER)]
        public bool fldRCVOTHER
        {
            get => m_fldRCVOTHER;
            set => SetObjPropValue(EField.fldRCVOTHER, ref m_fldRCVOTHER, value);
        }
        [ObjProperty(EField.fldRCVNAME, EObjFldDisplay.Left16, InputLength = 64)]
        public string fldRCVNAME
        {
            get => m_fldRCVNAME;
            set => SetObjPropValue(EField.fldRCVNAME, ref m_fldRCVNAME, value);
        }
        [ObjProperty(EField.fldRCVADR, EObjFldDisplay.Left16, InputLength = 64)]
        public string fldRCVADR
        {
            get => m_fldRCVADR;
            set => SetObjPropValue(EField.fldRCVADR, ref m_fldRCVADR, value);
        }

        /// <summary>
        /// For a salary year Y, this method sets m_minDate to January 1 of Y + 1 and m_maxDate to
        /// December 31 of Y. m_salaryYear is written first, so if a DateOnly constructor throws
        /// ArgumentOutOfRangeException, the year is still updated. For example, Y = 9999 fails on Y
        /// + 1 and leaves both bounds unchanged, while Y = 0 fails on the second call after
        /// m_minDate has already changed.
        /// </summary>
        public void ApplyYear(int salaryYear)
        {
            m_salaryYear = salaryYear;
            m_minDate = new DateOnly(m_salaryYear + 1, 1, 1);
            m_maxDate = new DateOnly(m_salaryYear, 12, 31);
        }
        /// <summary>
        /// This property returns m_maxDate, which is December 31 of the salary year. Before
        /// ApplyYear runs, m_maxDate is null and .Value throws InvalidOperationException.
        /// </summary>
        public DateOnly vrtVALID1 => m_maxDate.Value;
        /// <summary>
        /// This property returns m_minDate, which is January 1 of the year after the salary year.
        /// It returns DateOnly.MinValue if ApplyYear has not run.
        /// </summary>
        public DateOnly vrtVALID2 => m_minDate;
    }
}
