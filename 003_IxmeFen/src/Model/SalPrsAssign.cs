using IxmeFen.Objects;
using System;
using IxmeFen.Serializer;
using System.Linq;
using IxmeFen.Defines;
using IxmeFen.Store;
using static IxmeFen.Model.SalPrsAssign;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CA1823
#pragma warning disable CA1007
#pragma warning disable CA1031
#pragma warning disable CA1305
#pragma warning disable CA1416
#pragma warning disable CA1419
#pragma warning disable CS8629

namespace IxmeFen.Model
{
	/// <summary>
	/// Assignment class for SAL-person relations.
	/// </summary>
	[RawStore(ERawStore.None, EObjEnum.SalPrsAssign)]
	public class SalPrsAssign : IxmeFen.Objects.ObjData<SalPrsAssign>, ISalDateRange
	{
		#region Protected properties

		private DateOnly m_firstDate;
		private DateOnly? m_lastDate;
		private bool m_noUIDateCheck;
		private DateOnly? m_maxDate;
		private DateOnly? m_ahvAfter;
		private AdrPrsData m_adrPrsData;
		private IObjList m_salAhvList;
		private ESalAHVAssign m_defCodeAHV;
		private ESalALVAssign m_defCodeALV;
		private ESalFAKAssign m_defCodeFAK;
		private bool m_isRetiring;

		// Enum with all field names of this class.
		public enum EField
		{
			LastDefault = (int)ObjData<SalPrsAssign>.EField.LastDefault,
			fldISRENEWAL,
			fldDATE1,
			fldDATE2,
			fldEMPLOYMENT,
			fldMEMO,
			keyAHV_MODEL,
			keyAHV_UNIT,
			fldAHV_CODE,
			fldALV_CODE,
			fldFAK_CODE,
			fldAHV_FARMING,
			keyUVG_MODEL,
			keyUVG_UNIT,
			fldUVG_CODE,
			fldUVZ_ACTIVE,
			keyUVZ_MODEL,
			fldUVZ_CODES,
			fldKVG_ACTIVE,
			keyKVG_MODEL,
			fldKVG_CODES,
			fldBVG_ACTIVE,
			keyBVG_MODEL,
			keyBVG_UNIT,
			fldBVG_CODES,
			fldQST_ACTIVE,
			keyQST_MODEL,
			keyQST_UNIT,
			fldQST_TAXOWNER,
			fldQST_TOWNID,
			fldQST_CODE,
			fldQST_TAXCHURCH,
			fldQST_RENTTAKE,
			fldQST_EMPLOYMENT,
			fldQST_SIDEEMPLOYS,
			fldQST_AGREEMENT,
			vrtAHV_SPECIAL,
			vrtALV_SPECIAL,
			vrtFAK_SPECIAL,
			vrtAHV_DEFAULT,
		}

		// Enums for external relations.
		public enum ERelation
		{
			None,
		}

		// Protected properties.

		[ObjMember(EField.fldISRENEWAL, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldISRENEWAL = false;

		[ObjMember(EField.fldDATE1, EBtonSegment.Value, EBtonValue.DateOnly)]
		private DateOnly m_fldDATE1 = Date.CurDateOnly;

		[ObjMember(EField.fldDATE2, EBtonSegment.Value, EBtonValue.NDateOnly)]
		private DateOnly? m_fldDATE2 = null;

		[ObjMember(EField.fldEMPLOYMENT, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalEmployment m_fldEMPLOYMENT = ESalEmployment.Employment;

		[ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldMEMO = String.Empty;

		// AHV pattern.

		[ObjMember(EField.keyAHV_MODEL, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyAHV_MODEL = 0;

		[ObjMember(EField.keyAHV_UNIT, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyAHV_UNIT = -1;

		[ObjMember(EField.fldAHV_CODE, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalAHVAssign m_fldAHV_CODE = ESalAHVAssign.None;

		[ObjMember(EField.fldALV_CODE, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalALVAssign m_fldALV_CODE = ESalALVAssign.None;

		[ObjMember(EField.fldFAK_CODE, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalFAKAssign m_fldFAK_CODE = ESalFAKAssign.None;

		[ObjMember(EField.fldAHV_FARMING, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldAHV_FARMING = false;

		[ObjMember(EField.vrtAHV_SPECIAL, EBtonSegment.None, EBtonValue.None)]
		private bool m_vrtAHV_SPECIAL;

		[ObjMember(EField.vrtALV_SPECIAL, EBtonSegment.None, EBtonValue.None)]
		private bool m_vrtALV_SPECIAL;

		[ObjMember(EField.vrtFAK_SPECIAL, EBtonSegment.None, EBtonValue.None)]
		private bool m_vrtFAK_SPECIAL;

		[ObjMember(EField.vrtAHV_DEFAULT, EBtonSegment.None, EBtonValue.None)]
		private ESalAHVAssign m_vrtAHV_DEFAULT;

		// UVG pattern.

		[ObjMember(EField.keyUVG_MODEL, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyUVG_MODEL = 0;

		/// <summary>
		/// The char is stored as a Byte, so only values up to 255 can be kept.
		/// </summary>
		[ObjMember(EField.keyUVG_UNIT, EBtonSegment.Value, EBtonValue.Byte)]
		private char m_keyUVG_UNIT;

		[ObjMember(EField.fldUVG_CODE, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalUVGAssign m_fldUVG_CODE = ESalUVGAssign.NBU1;

		[ObjMember(EField.fldUVZ_ACTIVE, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldUVZ_ACTIVE = true;

		[ObjMember(EField.keyUVZ_MODEL, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyUVZ_MODEL = 0;

		[ObjMember(EField.fldUVZ_CODES, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
		private int[] m_fldUVZ_CODES = null;

		// KVG pattern.

		[ObjMember(EField.fldKVG_ACTIVE, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldKVG_ACTIVE = true;

		[ObjMember(EField.keyKVG_MODEL, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyKVG_MODEL = 0;

		[ObjMember(EField.fldKVG_CODES, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
		private int[] m_fldKVG_CODES = null;

		// BVG pattern.

		[ObjMember(EField.fldBVG_ACTIVE, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldBVG_ACTIVE = true;

		[ObjMember(EField.keyBVG_MODEL, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyBVG_MODEL = 0;

		[ObjMember(EField.keyBVG_UNIT, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyBVG_UNIT = -1;

		[ObjMember(EField.fldBVG_CODES, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
		private int[] m_fldBVG_CODES = null;

		// QST pattern.

		[ObjMember(EField.fldQST_ACTIVE, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldQST_ACTIVE = false;

		[ObjMember(EField.keyQST_MODEL, EBtonSegment.Value, EBtonValue.Int32)]
		private EAdm1CH m_keyQST_MODEL;

		[ObjMember(EField.keyQST_UNIT, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyQST_UNIT = -1;

		[ObjMember(EField.fldQST_TAXOWNER, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalQSTTaxCity m_fldQST_TAXOWNER;

		[ObjMember(EField.fldQST_TOWNID, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldQST_TOWNID = String.Empty;

		[ObjMember(EField.fldQST_CODE, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalQSTCode m_fldQST_CODE;

		[ObjMember(EField.fldQST_TAXCHURCH, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldQST_TAXCHURCH;

		[ObjMember(EField.fldQST_RENTTAKE, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalQSTRentTake m_fldQST_RENTTAKE;

		[ObjMember(EField.fldQST_EMPLOYMENT, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalQSTEmployment m_fldQST_EMPLOYMENT;

		[ObjMember(EField.fldQST_SIDEEMPLOYS, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalQSTSideEmploys m_fldQST_SIDEEMPLOYS;

		[ObjMember(EField.fldQST_AGREEMENT, EBtonSegment.Value, EBtonValue.Byte)]
		private ESalQSTAgreement m_fldQST_AGREEMENT;

		#endregion

		#region Constructors

		public SalPrsAssign()
		{
		}

		public SalPrsAssign( byte[] rawBytes )
		{
			// The object is filled from the serialized bytes. Age-based defaults are not applied
			// until ApplyPerson is called.
			ReadBtonTag(rawBytes); // Deserializing.
		}

		#endregion

		#region Exposed properties

		// Exposed ESalAssign properties.

		/// <summary>
		/// Gets or sets the value, if this assignment is a renewal.
		/// </summary>
		[ObjProperty(EField.fldISRENEWAL)]
		public bool fldISRENEWAL
		{
			get
			{
				return m_fldISRENEWAL;
			}
			set
			{
				SetObjPropValue(EField.fldISRENEWAL, ref m_fldISRENEWAL, value);
			}
		}

		/// <summary>
		/// Gets or sets the date, when this assignment starts.
		/// </summary>
		[ObjProperty(EField.fldDATE1)]
		public DateOnly fldDATE1
		{
			get
			{
				return m_fldDATE1;
			}
			set
			{
				SetObjPropValue(EField.fldDATE1, ref m_fldDATE1, value);
			}
		}

		/// <summary>
		/// Gets or sets, optionally, the date, when this assignment ends.
		/// </summary>
		[ObjProperty(EField.fldDATE2)]
		public DateOnly? fldDATE2
		{
			get
			{
				return m_fldDATE2;
			}
			set
			{
				SetObjPropValue(EField.fldDATE2, ref m_fldDATE2, value);
			}
		}

		/// <summary>
		/// Gets or sets the employment value.
		/// </summary>
		[ObjProperty(EField.fldEMPLOYMENT)]
		public ESalEmployment fldEMPLOYMENT
		{
			get
			{
				return m_fldEMPLOYMENT;
			}
			set
			{
				SetObjPropValue(EField.fldEMPLOYMENT, ref m_fldEMPLOYMENT, value);
			}
		}

		/// <summary>
		/// Gets or sets the memo for the assignment pattern.
		/// </summary>
		[ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
		public string fldMEMO
		{
			get
			{
				return m_fldMEMO;
			}
			set
			{
				SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value);
			}
		}

		// AHV pattern.

		/// <summary>
		/// Gets or sets the key value for the AHV pattern.
		/// </summary>
		[ObjProperty(EField.keyAHV_MODEL)]
		public int keyAHV_MODEL
		{
			get
			{
				return m_keyAHV_MODEL;
			}
			set
			{
				SetObjPropValue(EField.keyAHV_MODEL, ref m_keyAHV_MODEL, value);
				// Setting a new model recomputes the default codes at once, which can overwrite
				// fldAHV_CODE, fldALV_CODE and fldFAK_CODE.
				ApplyAHVModel(m_keyAHV_MODEL);
			}
		}

		/// <summary>
		/// Gets or sets the group key cache value for the AHV pattern.
		/// </summary>
		[ObjProperty(EField.keyAHV_UNIT)]
		public int keyAHV_UNIT
		{
			get
			{
				return m_keyAHV_UNIT;
			}
			set
			{
				SetObjPropValue(EField.keyAHV_UNIT, ref m_keyAHV_UNIT, value);
			}
		}

		/// <summary>
		/// Gets or sets the code for the AHV rate.
		/// </summary>
		[ObjProperty(EField.fldAHV_CODE)]
		public ESalAHVAssign fldAHV_CODE
		{
			get
			{
				return m_fldAHV_CODE;
			}
			set
			{
				SetObjPropValue(EField.fldAHV_CODE, ref m_fldAHV_CODE, value);
			}
		}

		/// <summary>
		/// Gets or sets the code for the ALV rate.
		/// </summary>
		[ObjProperty(EField.fldALV_CODE)]
		public ESalALVAssign fldALV_CODE
		{
			get
			{
				return m_fldALV_CODE;
			}
			set
			{
				SetObjPropValue(EField.fldALV_CODE, ref m_fldALV_CODE, value);
			}
		}

		/// <summary>
		/// Gets or sets the code for the FAK rate.
		/// </summary>
		[ObjProperty(EField.fldFAK_CODE)]
		public ESalFAKAssign fldFAK_CODE
		{
			get
			{
				return m_fldFAK_CODE;
			}
			set
			{
				SetObjPropValue(EField.fldFAK_CODE, ref m_fldFAK_CODE, value);
			}
		}

		/// <summary>
		/// Gets or sets the value, if the farming checkbox is applied.
		/// </summary>
		[ObjProperty(EField.fldAHV_FARMING)]
		public bool fldAHV_FARMING
		{
			get
			{
				return m_fldAHV_FARMING;
			}
			set
			{
				SetObjPropValue(EField.fldAHV_FARMING, ref m_fldAHV_FARMING, value);
			}
		}

		/// <summary>
		/// Gets or sets, if a special rate for all AHV/ALV/FAK codes is applied.
		/// </summary>
		[ObjProperty(EField.vrtAHV_SPECIAL)]
		public bool vrtAHV_SPECIAL
		{
			get
			{
				return m_vrtAHV_SPECIAL;
			}
			set
			{
				SetObjPropValue(EField.vrtAHV_SPECIAL, ref m_vrtAHV_SPECIAL, value);
				// Turning AHV special on also turns ALV and FAK special on. Turning it off does
				// not clear them; it only reapplies the defaults to the codes that are not
				// special.
				if (m_vrtAHV_SPECIAL)
				{
					vrtALV_SPECIAL = value;
					vrtFAK_SPECIAL = value;
					// Set after the ALV and FAK flags, so all three codes end up as Special.
					fldAHV_CODE = ESalAHVAssign.Special;
				}
				else
				{
					ApplyAHVDefaults();
				}
			}
		}

		/// <summary>
		/// Gets or sets, if a special rate for the ALV code is applied.
		/// </summary>
		[ObjProperty(EField.vrtALV_SPECIAL)]
		public bool vrtALV_SPECIAL
		{
			get
			{
				return m_vrtALV_SPECIAL;
			}
			set
			{
				SetObjPropValue(EField.vrtALV_SPECIAL, ref m_vrtALV_SPECIAL, value);
				if (m_vrtALV_SPECIAL)
				{
					fldALV_CODE = ESalALVAssign.Special;
				}
				else
				{
					ApplyAHVDefaults();
				}
			}
		}

		/// <summary>
		/// Gets or sets, if a special rate for the FAK code is applied.
		/// </summary>
		[ObjProperty(EField.vrtFAK_SPECIAL)]
		public bool vrtFAK_SPECIAL
		{
			get
			{
				return m_vrtFAK_SPECIAL;
			}
			set
			{
				SetObjPropValue(EField.vrtFAK_SPECIAL, ref m_vrtFAK_SPECIAL, value);
				if (m_vrtFAK_SPECIAL)
				{
					fldFAK_CODE = ESalFAKAssign.Special;
				}
				else
				{
					ApplyAHVDefaults();
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of a pre-selected AHV/ALV/FAK code.
		/// </summary>
		[ObjProperty(EField.vrtAHV_DEFAULT)]
		public ESalAHVAssign vrtAHV_DEFAULT
		{
			get
			{
				return m_vrtAHV_DEFAULT;
			}
			set
			{
				SetObjPropValue(EField.vrtAHV_DEFAULT, ref m_vrtAHV_DEFAULT, value);
			}
		}

		// UVG/UVZ pattern.

		/// <summary>
		/// Gets or sets the key value for the UVG pattern.
		/// </summary>
		[ObjProperty(EField.keyUVG_MODEL)]
		public int keyUVG_MODEL
		{
			get
			{
				return m_keyUVG_MODEL;
			}
			set
			{
				SetObjPropValue(EField.keyUVG_MODEL, ref m_keyUVG_MODEL, value);
			}
		}

		/// <summary>
		/// Gets or sets the group cache value for the UVG pattern.
		/// </summary>
		[ObjProperty(EField.keyUVG_UNIT)]
		public char keyUVG_UNIT
		{
			get
			{
				return m_keyUVG_UNIT;
			}
			set
			{
				SetObjPropValue(EField.keyUVG_UNIT, ref m_keyUVG_UNIT, value);
			}
		}

		/// <summary>
		/// Gets or sets the code value for the UVG VVG pattern.
		/// </summary>
		[ObjProperty(EField.fldUVG_CODE)]
		public ESalUVGAssign fldUVG_CODE
		{
			get
			{
				return m_fldUVG_CODE;
			}
			set
			{
				SetObjPropValue(EField.fldUVG_CODE, ref m_fldUVG_CODE, value);
			}
		}

		/// <summary>
		/// Gets or sets the value, if the UVZ pattern is active.
		/// </summary>
		[ObjProperty(EField.fldUVZ_ACTIVE)]
		public bool fldUVZ_ACTIVE
		{
			get
			{
				return m_fldUVZ_ACTIVE;
			}
			set
			{
				SetObjPropValue(EField.fldUVZ_ACTIVE, ref m_fldUVZ_ACTIVE, value);
			}
		}

		/// <summary>
		/// Gets or sets the key value for the UVZ pattern.
		/// </summary>
		[ObjProperty(EField.keyUVZ_MODEL)]
		public int keyUVZ_MODEL
		{
			get
			{
				return m_keyUVZ_MODEL;
			}
			set
			{
				SetObjPropValue(EField.keyUVZ_MODEL, ref m_keyUVZ_MODEL, value);
			}
		}

		/// <summary>
		/// Gets or sets the additional UVZ codes for the UVZ
		/// pattern list.
		/// </summary>
		[ObjProperty(EField.fldUVZ_CODES, EObjFldDisplay.Hidden)]
		public int[] fldUVZ_CODES
		{
			get
			{
				return m_fldUVZ_CODES;
			}
			set
			{
				SetObjPropValue(EField.fldUVZ_CODES, ref m_fldUVZ_CODES, value);
			}
		}

		// KVG pattern.

		/// <summary>
		/// Gets or sets the value, if the KVG pattern is active.
		/// </summary>
		[ObjProperty(EField.fldKVG_ACTIVE)]
		public bool fldKVG_ACTIVE
		{
			get
			{
				return m_fldKVG_ACTIVE;
			}
			set
			{
				SetObjPropValue(EField.fldKVG_ACTIVE, ref m_fldKVG_ACTIVE, value);
			}
		}

		/// <summary>
		/// Gets or sets the key value for the KVG pattern.
		/// </summary>
		[ObjProperty(EField.keyKVG_MODEL)]
		public int keyKVG_MODEL
		{
			get
			{
				return m_keyKVG_MODEL;
			}
			set
			{
				SetObjPropValue(EField.keyKVG_MODEL, ref m_keyKVG_MODEL, value);
			}
		}

		/// <summary>
		/// Gets or sets the KVG codes for the KVG
		/// pattern list.
		/// </summary>
		[ObjProperty(EField.fldKVG_CODES, EObjFldDisplay.Hidden)]
		public int[] fldKVG_CODES
		{
			get
			{
				return m_fldKVG_CODES;
			}
			set
			{
				SetObjPropValue(EField.fldKVG_CODES, ref m_fldKVG_CODES, value);
			}
		}

		// BVG pattern.

		/// <summary>
		/// Gets or sets the value, if the BVG pattern is active.
		/// </summary>
		[ObjProperty(EField.fldBVG_ACTIVE)]
		public bool fldBVG_ACTIVE
		{
			get
			{
				return m_fldBVG_ACTIVE;
			}
			set
			{
				// Turning BVG off clears its model, its unit (back to -1) and its codes, so no
				// stale BVG assignment is left behind.
				SetObjPropValue(EField.fldBVG_ACTIVE, ref m_fldBVG_ACTIVE, value);
				// Cleaning already assigned assigned bvg codes.
				if (!m_fldBVG_ACTIVE)
				{
					keyBVG_MODEL = 0;
					keyBVG_UNIT = -1;
					// An empty array is used here, not null, unlike the field's initial value.
					fldBVG_CODES = new int[] { };
				}
			}
		}

		/// <summary>
		/// Gets or sets the key value for the BVG pattern.
		/// </summary>
		[ObjProperty(EField.keyBVG_MODEL)]
		public int keyBVG_MODEL
		{
			get
			{
				return m_keyBVG_MODEL;
			}
			set
			{
				SetObjPropValue(EField.keyBVG_MODEL, ref m_keyBVG_MODEL, value);
			}
		}

		/// <summary>
		/// Gets or sets the group cache value for the BVG pattern.
		/// </summary>
		[ObjProperty(EField.keyBVG_UNIT)]
		public int keyBVG_UNIT
		{
			get
			{
				return m_keyBVG_UNIT;
			}
			set
			{
				SetObjPropValue(EField.keyBVG_UNIT, ref m_keyBVG_UNIT, value);
			}
		}

		/// <summary>
		/// Gets or sets the BVG codes for the BVG
		/// pattern list.
		/// </summary>
		[ObjProperty(EField.fldBVG_CODES, EObjFldDisplay.Hidden)]
		public int[] fldBVG_CODES
		{
			get
			{
				return m_fldBVG_CODES;
			}
			set
			{
				SetObjPropValue(EField.fldBVG_CODES, ref m_fldBVG_CODES, value);
			}
		}

		// QST pattern.

		/// <summary>
		/// Gets or sets the value, if the QST pattern is active.
		/// </summary>
		[ObjProperty(EField.fldQST_ACTIVE)]
		public bool fldQST_ACTIVE
		{
			get
			{
				return m_fldQST_ACTIVE;
			}
			set
			{
				SetObjPropValue(EField.fldQST_ACTIVE, ref m_fldQST_ACTIVE, value);
			}
		}

		/// <summary>
		/// Gets or sets the key value for the QST pattern.
		/// </summary>
		[ObjProperty(EField.keyQST_MODEL)]
		public EAdm1CH keyQST_MODEL
		{
			get
			{
				return m_keyQST_MODEL;
			}
			set
			{
				SetObjPropValue(EField.keyQST_MODEL, ref m_keyQST_MODEL, value);
			}
		}

		/// <summary>
		/// Gets or sets the group cache value for the QST pattern.
		/// </summary>
		[ObjProperty(EField.keyQST_UNIT)]
		public int keyQST_UNIT
		{
			get
			{
				return m_keyQST_UNIT;
			}
			set
			{
				SetObjPropValue(EField.keyQST_UNIT, ref m_keyQST_UNIT, value);
			}
		}

		[ObjProperty(EField.fldQST_TAXOWNER)]
		public ESalQSTTaxCity fldQST_TAXOWNER
		{
			get
			{
				return m_fldQST_TAXOWNER;
			}
			set
			{
				SetObjPropValue(EField.fldQST_TAXOWNER, ref m_fldQST_TAXOWNER, value);
				// A tax owner set together with a blank town id resets the QST model to None.
				CheckQSTValues();
			}
		}

		[ObjProperty(EField.fldQST_TOWNID)]
		public string fldQST_TOWNID
		{
			get
			{
				return m_fldQST_TOWNID;
			}
			set
			{
				SetObjPropValue(EField.fldQST_TOWNID, ref m_fldQST_TOWNID, value);
			}
		}

		[ObjProperty(EField.fldQST_CODE)]
		public ESalQSTCode fldQST_CODE
		{
			get
			{
				return m_fldQST_CODE;
			}
			set
			{
				SetObjPropValue(EField.fldQST_CODE, ref m_fldQST_CODE, value);
			}
		}

		[ObjProperty(EField.fldQST_TAXCHURCH)]
		public bool fldQST_TAXCHURCH
		{
			get
			{
				return m_fldQST_TAXCHURCH;
			}
			set
			{
				SetObjPropValue(EField.fldQST_TAXCHURCH, ref m_fldQST_TAXCHURCH, value);
			}
		}

		[ObjProperty(EField.fldQST_RENTTAKE)]
		public ESalQSTRentTake fldQST_RENTTAKE
		{
			get
			{
				return m_fldQST_RENTTAKE;
			}
			set
			{
				SetObjPropValue(EField.fldQST_RENTTAKE, ref m_fldQST_RENTTAKE, value);
			}
		}

		[ObjProperty(EField.fldQST_EMPLOYMENT)]
		public ESalQSTEmployment fldQST_EMPLOYMENT
		{
			get
			{
				return m_fldQST_EMPLOYMENT;
			}
			set
			{
				SetObjPropValue(EField.fldQST_EMPLOYMENT, ref m_fldQST_EMPLOYMENT, value);
			}
		}

		[ObjProperty(EField.fldQST_SIDEEMPLOYS)]
		public ESalQSTSideEmploys fldQST_SIDEEMPLOYS
		{
			get
			{
				return m_fldQST_SIDEEMPLOYS;
			}
			set
			{
				SetObjPropValue(EField.fldQST_SIDEEMPLOYS, ref m_fldQST_SIDEEMPLOYS, value);
			}
		}

		[ObjProperty(EField.fldQST_AGREEMENT)]
		public ESalQSTAgreement fldQST_AGREEMENT
		{
			get
			{
				return m_fldQST_AGREEMENT;
			}
			set
			{
				SetObjPropValue(EField.fldQST_AGREEMENT, ref m_fldQST_AGREEMENT, value);
			}
		}

		#endregion

		#region ISalDateRange implementation

		/// <summary>
		/// Gets the lower limit for the begin date.
		/// </summary>
		private DateOnly? m_minDate = default(DateOnly);

		/// <summary>
		/// Gets or sets the date, when this assignment starts.
		/// </summary>
		public DateOnly vrtDATE1
		{
			get
			{
				return m_fldDATE1;
			}
			set
			{
				var date1 = value;
				// While retiring, the upper limit is the salary's end date instead of vrtDATE2.
				// This lets the start move past the retirement day, which switches the model to
				// retired.
				date1 = DateHelper.Min(date1, m_isRetiring ? m_lastDate : vrtDATE2);
				// The lower limit is applied last, so m_minDate wins if the limits cross.
				date1 = DateHelper.Max(date1, m_minDate);
				fldDATE1 = date1;
				RaisePropChanged("vrtDATE1");
				if (m_isRetiring)
				{
					// The new start date can change whether the assignment counts as retired and
					// where it must end, so the model is evaluated again.
					ApplyAHVModel(keyAHV_MODEL);
					// Passing m_firstDate and m_lastDate again because of changes in ApplyAHVModel.
					SetDateRange(m_firstDate, m_lastDate);
				}
			}
		}

		/// <summary>
		/// Gets or sets, optionally, the date, when this assignment ends.
		/// </summary>
		public DateOnly? vrtDATE2
		{
			get
			{
				return m_fldDATE2;
			}
			set
			{
				var date2 = value;
				// The end date is kept at or after the start and is then limited by m_maxDate.
				date2 = DateHelper.Max(date2, vrtDATE1, true);
				date2 = DateHelper.Min(date2, m_maxDate);
				fldDATE2 = date2;
				RaisePropChanged("vrtDATE2");
			}
		}

		/// <summary>
		/// The first call with a non-default m_firstDate stores the salary range for good. Later
		/// calls reuse it in the retiring branch and in the vrtDATE1 setter.
		/// </summary>
		public void SetDateRange(DateOnly minDate, DateOnly? maxDate)
		{
			m_noUIDateCheck = false;
			if (m_firstDate == default(DateOnly))
			{
				m_firstDate = minDate;
				m_lastDate = maxDate;
			}
			if (m_isRetiring)
			{
				// This person will retire within the year, so the end date for the assignments must
				// be one day before the person retires. If the current assignment starts after the
				// retirement, the end day will be the end date of the salary, so the model will switch
				// from retired to normal because of the date limitation.
				m_maxDate = m_fldDATE1 <= m_ahvAfter.Value ? DateHelper.Min(m_ahvAfter.Value, m_lastDate) : m_lastDate;
				// We have to refresh the UI values.
				RaisePropChanged("vrtDATE1_MIN");
				// The limit properties are only computed values, so the UI has to be told
				// explicitly.
				RaisePropChanged("vrtDATE1_MAX");
				RaisePropChanged("vrtDATE2_MIN");
				RaisePropChanged("vrtDATE2_MAX");
				// The original DateRangePicker shows the actual set values completely inside the boundaries of
				// min and max, so the invalid interval vrtDATE1 >= vrtDATE2 we have to adapt those values, too.
				// This adapting of the value has to happen after increasing un decreasing the boundaries!
				if ((vrtDATE2 == null && m_maxDate != null)
					|| (vrtDATE2 != null && m_maxDate != null && vrtDATE2.Value > m_maxDate.Value)
					|| (vrtDATE2 != null && m_maxDate != null && vrtDATE1 > vrtDATE2.Value)
					|| (vrtDATE2 != null && m_maxDate == null && vrtDATE1 >= vrtDATE2.Value))
				{
					vrtDATE2 = m_maxDate;
				}
			}
			else
			{
				// The most common way to set the boundaries.
				m_minDate = minDate;
				// In this branch both limits come straight from the caller and m_minDate is
				// updated. The retiring branch leaves m_minDate unchanged.
				m_maxDate = maxDate;
				// We have to refresh the UI values.
				RaisePropChanged("vrtDATE1_MIN");
				RaisePropChanged("vrtDATE1_MAX");
				RaisePropChanged("vrtDATE2_MIN");
				RaisePropChanged("vrtDATE2_MAX");
			}
			// Applying some person changes, too.
			ApplyPerson(m_adrPrsData, m_salAhvList);
		}

		/// <summary>
		/// Turns off all four limits, which then return null, until SetDateRange is called again.
		/// </summary>
		public void ResetDateRange()
		{
			m_noUIDateCheck = true;
			RaisePropChanged("vrtDATE1_MIN");
			RaisePropChanged("vrtDATE1_MAX");
			RaisePropChanged("vrtDATE2_MIN");
			RaisePropChanged("vrtDATE2_MAX");
		}

		// Specials for UI - from here on.

		/// <summary>
		/// Gets the lower limit for the begin date.
		/// </summary>
		public DateOnly? vrtDATE1_MIN
		{
			get
			{
				return m_noUIDateCheck ? null : m_minDate;
			}
		}

		/// <summary>
		/// Gets the upper limit for the begin date.
		/// </summary>
		public DateOnly? vrtDATE1_MAX
		{
			get
			{
				// The start may not pass the current end date or the range maximum.
				return m_noUIDateCheck ? null : DateHelper.Min(m_maxDate, m_fldDATE2, true);
			}
		}

		/// <summary>
		/// Gets the lower limit for the end date.
		/// </summary>
		public DateOnly? vrtDATE2_MIN
		{
			get
			{
				// The end may not fall before the current start date or the range minimum.
				return m_noUIDateCheck ? null : DateHelper.Max(m_minDate, m_fldDATE1, true);
			}
		}

		/// <summary>
		/// Gets the upper limit for the end date.
		/// </summary>
		public DateOnly? vrtDATE2_MAX
		{
			get
			{
				return m_noUIDateCheck ? null : m_maxDate;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The person and list are kept for the later calls made by SetDateRange and vrtDATE1.
		/// </summary>
		public void ApplyPerson(AdrPrsData adrPrsData, IObjList salAhvList)
		{
			m_adrPrsData = adrPrsData;
			m_salAhvList = salAhvList;
			ApplyAHVModel(keyAHV_MODEL);
		}

		private int m_idxAhvModel = -1;

		/// <summary>
		/// Derives the default AHV/ALV/FAK codes from the person's age in the salary year and from
		/// the model's age limits, then reapplies them to every code not flagged as special.
		/// Nothing happens until a list has been given through ApplyPerson.
		/// </summary>
		private void ApplyAHVModel(int newIndex)
		{
			// The same model index is normally skipped. While the person is retiring, the result
			// also depends on fldDATE1, so the work is repeated even when the index is unchanged.
			if (m_salAhvList != null && (m_idxAhvModel != newIndex || m_isRetiring))
			{
				m_idxAhvModel = newIndex;
				var salAhv = m_salAhvList
					.Where<SalAhvData>(itm => itm.RecKEY == newIndex, true)
					.FirstOrDefault();
				// Changing the default AHV/ALV/FAK code depending on the
				// date of birth of the person.
				ESalAHVAssign newAHVType = m_defCodeAHV;
				// Without a matching model or a birth date, the branch below resets every special
				// flag and falls back to Normal for all three codes.
				if (salAhv != null && m_adrPrsData.fldBIRTHDATE != null)
				{
					int ageb = salAhv.fldAGEBEGIN;
					int ages = m_adrPrsData.fldENTITY == EAdrSex.Male ?
						salAhv.fldAGEEND_M : salAhv.fldAGEEND_F;
					// The age is taken by year only and ignores the month. For example, a birth
					// year 65 years before the salary year gives 65, whatever the birth month.
					int diff = Globals.Salary.SalaryYear - m_adrPrsData.fldBIRTHDATE.Value.Year;
					var setDefault = m_fldAHV_CODE == ESalAHVAssign.None;
					// A person younger than the model's starting age gets the Youth code.
					if (diff < ageb)
					{
						newAHVType = ESalAHVAssign.Youth;
					}
					else
					{
						bool isRetired = false;
						if (diff >= ages)
						{
							// This flag is cleared before the check below and is set again only in
							// the year the retirement age is reached.
							m_isRetiring = false;
							if (diff == ages)
							{
								// A birth month of 12 is excluded because Month + 1 would be 13,
								// which DateOnly does not accept. A person born in December is
								// therefore never treated as retiring within the year.
								if (m_adrPrsData.fldBIRTHDATE.Value.Month < 12)
								{
									m_isRetiring = true;
									// The result is the last day of the birth month in the salary
									// year. For example, birth month 5 gives the first day of
									// month 6 minus one day, which is the last day of month 5.
									m_ahvAfter = new DateOnly(Globals.Salary.SalaryYear,
										m_adrPrsData.fldBIRTHDATE.Value.Month + 1, 1).AddDays(-1);
									// An assignment starting on or after that day already counts
									// as retired. One starting earlier stays Normal and is later
									// limited to end on that day.
									if (m_fldDATE1 >= m_ahvAfter.Value)
									{
										isRetired = true;
									}
								}
							}
							else
							{
								// Reached only when the age is above the model's end age, so the
								// person is retired for the whole year.
								isRetired = true;
							}
						}
						newAHVType = isRetired ? ESalAHVAssign.Retired : ESalAHVAssign.Normal;
					}
					m_defCodeAHV = newAHVType;
					// Setting the default value for AHV/ALV/FAK - we also have to
					// set the current value, otherwise the UI will show wrong values.
					if (setDefault || (m_fldAHV_CODE != newAHVType && m_fldAHV_CODE > ESalAHVAssign.Normal))
					{
						fldAHV_CODE = m_defCodeAHV;
						// The ALV and FAK defaults are taken by the numeric value of the AHV code.
						// This works only while the three enums share the same numeric values.
						fldALV_CODE = m_defCodeALV = EnumExt.ToEnum<ESalALVAssign>(EnumExt.ToInt32(m_defCodeAHV));
						fldFAK_CODE = m_defCodeFAK = EnumExt.ToEnum<ESalFAKAssign>(EnumExt.ToInt32(m_defCodeAHV));
					}
					// Checking, if any of the assigned values are diffent from the default.
					m_vrtAHV_SPECIAL = m_fldAHV_CODE == ESalAHVAssign.Special;
					m_vrtALV_SPECIAL = m_fldALV_CODE == ESalALVAssign.Special;
					m_vrtFAK_SPECIAL = m_fldFAK_CODE == ESalFAKAssign.Special;
				}
				else
				{
					m_vrtAHV_SPECIAL = false;
					m_vrtALV_SPECIAL = false;
					m_vrtFAK_SPECIAL = false;
					m_defCodeAHV = ESalAHVAssign.Normal;
					m_defCodeALV = EnumExt.ToEnum<ESalALVAssign>(EnumExt.ToInt32(m_defCodeAHV));
					m_defCodeFAK = EnumExt.ToEnum<ESalFAKAssign>(EnumExt.ToInt32(m_defCodeAHV));
				}
				ApplyAHVDefaults();
			}
		}

		/// <summary>
		/// Writes the defaults only into codes not flagged as special, then tells the UI about the
		/// flags and the default.
		/// </summary>
		private void ApplyAHVDefaults()
		{
			// Automatically apply default values.
			if (!vrtAHV_SPECIAL)
			{
				fldAHV_CODE = m_defCodeAHV;
			}
			if (!vrtALV_SPECIAL)
			{
				fldALV_CODE = m_defCodeALV;
			}
			if (!vrtFAK_SPECIAL)
			{
				fldFAK_CODE = m_defCodeFAK;
			}
			m_vrtAHV_DEFAULT = m_defCodeAHV;
			RaisePropChanged("vrtAHV_SPECIAL");
			RaisePropChanged("vrtALV_SPECIAL");
			RaisePropChanged("vrtFAK_SPECIAL");
			RaisePropChanged("vrtAHV_DEFAULT");
		}

		#endregion

		#region Private methods

		private void CheckQSTValues()
		{
			// The check is made only when the tax owner changes; a later change of fldQST_TOWNID
			// does not repeat it.
			if (fldQST_TAXOWNER != ESalQSTTaxCity.None && fldQST_TOWNID.IsBlank())
			{
				keyQST_MODEL = EAdm1CH.None;
			}
		}

		#endregion
	}
}
