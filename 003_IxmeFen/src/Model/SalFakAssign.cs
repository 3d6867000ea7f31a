/*
 * Defines a serializable assignment record whose values are declared twice: once as EField entries
 * that carry storage and editor attributes, and once as backing fields with properties that send
 * every write through SetObjPropValue from the ObjData base. The byte-array constructor fills the
 * object through ReadBtonTag. The parameterless constructor keeps the field initializers, such as
 * the current date for fldDATE1 and -1 for keyFAK_UNIT. The start and optional end dates are
 * exposed again through vrtDATE1 and vrtDATE2, whose setters pass values through DateHelper
 * against each other and against the bounds stored by SetDateRange. SetDateRange must run before
 * those setters for its bounds to apply.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.None, EObjEnum.SalFakAssign, false)]
    public class SalFakAssign : ObjData<SalFakAssign>, ISalDateRange
    {
        static SalFakAssign()
        {
        }

        public SalFakAssign()
        {
        }

        /// <summary>
        /// Field initializers have already run when ReadBtonTag receives the bytes, because C# runs
        /// them before any constructor body.
        /// </summary>
        public SalFakAssign(byte[] rawBytes) => ReadBtonTag(rawBytes);

        /// <summary>
        /// Only None is declared, and none of the EField entries below carry a relation attribute.
        /// </summary>
        public enum ERelation
        {
            None = 0,
        }

        /// <summary>
        /// Entries after LastDefault = 31 take the following numbers by C# enum rules: fldISRENEWAL
        /// is 32, fldDATE1 is 33, and so on up to fldQST_RELEVANT at 46. Inserting or reordering an
        /// entry shifts the numeric value of every entry after it.
        /// </summary>
        public enum EField
        {
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Default)]
            [EObjFciType(typeof(ESqlFciType), ESqlFciType.Default)]
            LastDefault = 31,

            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Bool)]
            [EObjEFType(typeof(EFCheckBox))]
            fldISRENEWAL,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Date)]
            [EObjEFType(typeof(EFDateTextBox))]
            fldDATE1,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Date), EObjEFType(typeof(EFDateTextBox), true, true)]
            [EObjEFType(typeof(EFDateTextBox))]
            [EObjValid(typeof(EObjectVal))]
            fldDATE2,

            [EObjFldType(typeof(ESqlFldType), ESqlFldType.String, 64), EObjEFType(typeof(EFTextBox))]
            fldMEMO,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Guid)]
            [EObjEFType(typeof(EFTextBox))]
            [EObjIdfDef("SIB_ASSIGN", typeof(Guid))]
            keySIB_ASSIGN,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Int), EObjEFType(typeof(EFTextBoxSearch), true, true)]
            [EObjValid(typeof(EObjectVal))]
            keyFAK_MODEL,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Int)]
            [EObjEFType(typeof(EFTextBox))]
            [EObjIdfDef("FAK_UNIT", typeof(int))]
            keyFAK_UNIT,

            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Date)]
            [EObjEFType(typeof(EFDateTextBox))]
            fldFAK_CONFIRMDATE,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Bool)]
            [EObjEFType(typeof(EFCheckBox))]
            fldFAK_PARTIAL,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            fldFAK_RATEPRC,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            fldFAK_RATEFIX,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Bool)]
            [EObjEFType(typeof(EFCheckBox))]
            fldFAK_BOUNDS,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            fldFAK_RATEFIRST,
            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Money01), EObjEFType(typeof(EFTextBox), true, true)]
            [EObjEFType(typeof(EFTextBoxNumeric))]
            fldFAK_RATELAST,

            [EObjFldType(typeof(ESqlFldType), ESqlFldType.Bool)]
            [EObjEFType(typeof(EFCheckBox))]
            fldQST_RELEVANT
        }

        /// <summary>
        /// This is the floor passed to DateHelper.Max in the vrtDATE1 setter. It stays
        /// DateOnly.MinValue until SetDateRange replaces it.
        /// </summary>
        private DateOnly m_minDate = DateOnly.MinValue;
        /// <summary>
        /// This is the ceiling passed to DateHelper.Min in the vrtDATE2 setter. It is null until
        /// SetDateRange supplies a value.
        /// </summary>
        private DateOnly? m_maxDate;
        private AdrPrsData m_adrPrsData;

        [EFldDefault(false)]
        [ObjMember(EField.fldISRENEWAL, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldISRENEWAL;
        [ObjProperty(EField.fldISRENEWAL)]
        public bool fldISRENEWAL
        {
            get => m_fldISRENEWAL;
            set => SetObjPropValue(EField.fldISRENEWAL, ref m_fldISRENEWAL, value);
        }
        /// <summary>
        /// The initializer reads Date.CurDateOnly when the object is constructed, while EFldDefault
        /// names EDefObject.CurDateOnly as the declared default.
        /// </summary>
        [EFldDefault(typeof(EDefObject), nameof(EDefObject.CurDateOnly))]
        [ObjMember(EField.fldDATE1, EBtonSegment.Value, EBtonValue.DateOnly)]
        private DateOnly m_fldDATE1 = Date.CurDateOnly;
        [ObjProperty(EField.fldDATE1)]
        public DateOnly fldDATE1
        {
            get => m_fldDATE1;
            set => SetObjPropValue(EField.fldDATE1, ref m_fldDATE1, value);
        }
        [ObjMember(EField.fldDATE2, EBtonSegment.Value, EBtonValue.NDateOnly)]
        private DateOnly? m_fldDATE2;
        [ObjProperty(EField.fldDATE2)]
        public DateOnly? fldDATE2
        {
            get => m_fldDATE2;
            set => SetObjPropValue(EField.fldDATE2, ref m_fldDATE2, value);
        }
        /// <summary>
        /// The field starts as an empty string, not null. The property's InputLength of 64 equals
        /// the String length 64 declared on the enum entry.
        /// </summary>
        [EFldDefault("")]
        [ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldMEMO = string.Empty;
        [ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
        public string fldMEMO
        {
            get => m_fldMEMO;
            set => SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value);
        }
        [ObjMember(EField.keySIB_ASSIGN, EBtonSegment.Value, EBtonValue.Guid)]
        private Guid m_keySIB_ASSIGN = Guid.Empty;
        [ObjProperty(EField.keySIB_ASSIGN)]
        public Guid keySIB_ASSIGN
        {
            get => m_keySIB_ASSIGN;
            set => SetObjPropValue(EField.keySIB_ASSIGN, ref m_keySIB_ASSIGN, value);
        }
        /// <summary>
        /// The value is held as the EAdm1CH enum but declared with the Int32 value kind and an Int
        /// SQL type.
        /// </summary>
        [ObjMember(EField.keyFAK_MODEL, EBtonSegment.Value, EBtonValue.Int32)]
        private EAdm1CH m_keyFAK_MODEL;
        [ObjProperty(EField.keyFAK_MODEL)]
        public EAdm1CH keyFAK_MODEL
        {
            get => m_keyFAK_MODEL;
            set => SetObjPropValue(EField.keyFAK_MODEL, ref m_keyFAK_MODEL, value);
        }
        /// <summary>
        /// The field starts at -1, not 0, so a new object reports -1 until a unit is assigned.
        /// </summary>
        [ObjMember(EField.keyFAK_UNIT, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyFAK_UNIT = -1;
        [ObjProperty(EField.keyFAK_UNIT)]
        public int keyFAK_UNIT
        {
            get => m_keyFAK_UNIT;
            set => SetObjPropValue(EField.keyFAK_UNIT, ref m_keyFAK_UNIT, value);
        }
        [ObjMember(EField.fldFAK_CONFIRMDATE, EBtonSegment.Value, EBtonValue.NDateOnly)]
        private DateOnly? m_fldFAK_CONFIRMDATE;
        [ObjProperty(EField.fldFAK_CONFIRMDATE)]
        public DateOnly? fldFAK_CONFIRMDATE
        {
            get => m_fldFAK_CONFIRMDATE;
            set => SetObjPropValue(EField.fldFAK_CONFIRMDATE, ref m_fldFAK_CONFIRMDATE, value);
        }
        [EFldDefault(false)]
        [ObjMember(EField.fldFAK_PARTIAL, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldFAK_PARTIAL;
        [ObjProperty(EField.fldFAK_PARTIAL)]
        public bool fldFAK_PARTIAL
        {
            get => m_fldFAK_PARTIAL;
            set => SetObjPropValue(EField.fldFAK_PARTIAL, ref m_fldFAK_PARTIAL, value);
        }
        [ObjMember(EField.fldFAK_RATEPRC, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldFAK_RATEPRC;
        [ObjProperty(EField.fldFAK_RATEPRC)]
        public decimal fldFAK_RATEPRC
        {
            get => m_fldFAK_RATEPRC;
            set => SetObjPropValue(EField.fldFAK_RATEPRC, ref m_fldFAK_RATEPRC, value);
        }
        [ObjMember(EField.fldFAK_RATEFIX, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldFAK_RATEFIX;
        [ObjProperty(EField.fldFAK_RATEFIX)]
        public decimal fldFAK_RATEFIX
        {
            get => m_fldFAK_RATEFIX;
            set => SetObjPropValue(EField.fldFAK_RATEFIX, ref m_fldFAK_RATEFIX, value);
        }
        [EFldDefault(false)]
        [ObjMember(EField.fldFAK_BOUNDS, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldFAK_BOUNDS;
        [ObjProperty(EField.fldFAK_BOUNDS)]
        public bool fldFAK_BOUNDS
        {
            get => m_fldFAK_BOUNDS;
            set => SetObjPropValue(EField.fldFAK_BOUNDS, ref m_fldFAK_BOUNDS, value);
        }
        [ObjMember(EField.fldFAK_RATEFIRST, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldFAK_RATEFIRST;
        [ObjProperty(EField.fldFAK_RATEFIRST)]
        public decimal fldFAK_RATEFIRST
        {
            get => m_fldFAK_RATEFIRST;
            set => SetObjPropValue(EField.fldFAK_RATEFIRST, ref m_fldFAK_RATEFIRST, value);
        }
        [ObjMember(EField.fldFAK_RATELAST, EBtonSegment.Value, EBtonValue.Money01)]
        private decimal m_fldFAK_RATELAST;
        [ObjProperty(EField.fldFAK_RATELAST)]
        public decimal fldFAK_RATELAST
        {
            get => m_fldFAK_RATELAST;
            set => SetObjPropValue(EField.fldFAK_RATELAST, ref m_fldFAK_RATELAST, value);
        }
        [ObjMember(EField.fldQST_RELEVANT, EBtonSegment.Value, EBtonValue.Boolean)]
        private bool m_fldQST_RELEVANT;
        [ObjProperty(EField.fldQST_RELEVANT)]
        public bool fldQST_RELEVANT
        {
            get => m_fldQST_RELEVANT;
            set => SetObjPropValue(EField.fldQST_RELEVANT, ref m_fldQST_RELEVANT, value);
        }

        #region ISalDateRange Members

        /// <summary>
        /// The getter returns the backing field directly. The setter passes the value first through
        /// DateHelper.Min with the current end date, then through DateHelper.Max with m_minDate,
        /// and writes the result through fldDATE1 so that the SetObjPropValue path runs. It then
        /// raises a change for vrtDATE2 so that anything bound to the end date reads it again after
        /// the start has moved.
        /// </summary>
        public DateOnly vrtDATE1
        {
            get => m_fldDATE1;
            set
            {
                DateOnly newDate = value;
                newDate = DateHelper.Min(newDate, vrtDATE2);
                newDate = DateHelper.Max(newDate, m_minDate);
                fldDATE1 = DateHelper.Max(newDate, m_minDate);
                RaisePropChanged(nameof(vrtDATE2));
            }
        }
        /// <summary>
        /// The setter passes the value through DateHelper.Max against the current vrtDATE1, with
        /// true as the third argument. It then passes the result through DateHelper.Min against
        /// m_maxDate, with false as the third argument. The result is written through fldDATE2.
        /// Because vrtDATE1 is read at the time of assignment, setting the start before the end
        /// lets the end be bounded by the new start.
        /// </summary>
        public DateOnly? vrtDATE2
        {
            get => m_fldDATE2;
            set
            {
                DateOnly? newDate = value;
                newDate = DateHelper.Max(newDate, vrtDATE1, true);
                newDate = DateHelper.Min(newDate, m_maxDate, false);
                fldDATE2 = newDate;
            }
        }

        /// <summary>
        /// This method only stores the two bounds. Dates already held are not adjusted, so the
        /// range affects only later assignments to vrtDATE1 or vrtDATE2.
        /// </summary>
        public void SetDateRange(DateOnly minDate, DateOnly? maxDate)
        {
            m_minDate = minDate;
            m_maxDate = maxDate;
        }

        #endregion ISalDateRange Members

        /// <summary>
        /// The method replaces m_adrPrsData with the given person exactly as passed, including
        /// null.
        /// </summary>
        public void ApplyPerson(AdrPrsData adrPrsData, SalAhvData salAhvModel)
        {
            m_adrPrsData = adrPrsData;
        }
    }
}
