/*
 * Holds one location assignment record: a category, a postal address, a coded fld CHBUR value, a
 * cost number and two decimal amounts, each stored through its ObjMember field and exposed through
 * a property whose setter goes through SetObjPropValue. A static constructor registers the single
 * field validator once for the type. The vrtLOC_* properties are not stored values: each getter
 * rebuilds its text from the address fields on every read and writes the result into its backing
 * field. vrtLOC_PLACE joins the outputs of vrtLOC_CITY and vrtLOC_STREET, so it depends on both.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using System;

namespace IxmeFen.Model
{
	[IxmeFen.Store.RawStore(ERawStore.None, EObjEnum.AdrLocAssign, false)]
	public class AdrLocAssign : ObjData<AdrLocAssign>
	{
		[ObjMember(EField.fldLOCCAT, EBtonSegment.Value, EBtonValue.Byte)]
		private ELocCat m_fldLOCCAT;
		[ObjMember(EField.fldCOUNTRY, EBtonSegment.Value, EBtonValue.Int16)]
		private ECountry m_fldCOUNTRY;
		[ObjMember(EField.fldREGION, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldREGION = string.Empty;
		[ObjMember(EField.fldZIP, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldZIP = string.Empty;
		[ObjMember(EField.fldCITY, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldCITY = string.Empty;
		[ObjMember(EField.fldSTREET, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldSTREET = string.Empty;
		[ObjMember(EField.fldBUILDING, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldBUILDING = string.Empty;
		[ObjMember(EField.fldPOSTBOX, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldPOSTBOX = string.Empty;
		[ObjMember(EField.fldMANUALZIP, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldMANUALZIP;
		/// <summary>
		/// Unlike the other string fields this one has no initializer, so it starts as null until
		/// set or read from raw bytes.
		/// </summary>
		[ObjMember(EField.fldCHBUR, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldCHBUR;
		[ObjMember(EField.fldCOSTNR, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldCOSTNR = string.Empty;
		[ObjMember(EField.fldLSEHOURS, EBtonSegment.Value, EBtonValue.Money01)]
		private decimal m_fldLSEHOURS;
		[ObjMember(EField.fldLSELESSONS,EBtonSegment.Value, EBtonValue.Money01)]
		private decimal m_fldLSELESSONS;

		/// <summary>
		/// The vrt* members use EBtonSegment.None and EBtonValue.None, unlike the fld* members,
		/// which all carry a Value segment and a concrete value type.
		/// </summary>
		[ObjMember(EField.vrtZIPGUID, EBtonSegment.None, EBtonValue.None)]
		private Guid m_vrtZIPGUID = Guid.Empty;
		[ObjMember(EField.vrtTOWNID, EBtonSegment.None, EBtonValue.None)]
		private string m_vrtTOWNID = string.Empty;
		[ObjMember(EField.vrtLOC_CITY, EBtonSegment.None, EBtonValue.None)]
		private string m_vrtLOC_CITY = string.Empty;
		[ObjMember(EField.vrtLOC_STREET, EBtonSegment.None, EBtonValue.None)]
		private string m_vrtLOC_STREET = string.Empty;
		[ObjMember(EField.vrtLOC_PLACE, EBtonSegment.None, EBtonValue.None)]
		private string m_vrtLOC_PLACE = string.Empty;


		public enum ERelation
		{
			None
		}

		public enum EField
		{
			/// <summary>
			/// Field numbers of this class start at 32, directly after LastDefault; the ObjMember
			/// and ObjProperty attributes refer to these values, so renumbering changes which field
			/// each attribute points to.
			/// </summary>
			LastDefault		= 31,
			fldLOCCAT		= 32,
			fldCOUNTRY		= 33,
			fldREGION		= 34,
			fldZIP			= 35,
			fldCITY			= 36,
			fldSTREET		= 37,
			fldBUILDING		= 38,
			fldPOSTBOX		= 39,
			fldMANUALZIP	= 40,
			fldCHBUR		= 41,
			fldCOSTNR		= 42,
			fldLSEHOURS		= 43,
			fldLSELESSONS	= 44,
			vrtZIPGUID		= 45,
			vrtTOWNID		= 46,
			vrtLOC_CITY		= 47,
			vrtLOC_STREET	= 48,
			vrtLOC_PLACE	= 49,
		}


		//-----------------------------------------------------------------------------------------------private -
		static AdrLocAssign()
		{
			// Runs once per type, before the first instance is created or a static member is used,
			// so the validator is registered before any object exists.
			SetValidators();
		}

		//----------------------------------------------------------------------------------------------- Create -
		public AdrLocAssign() : base() { }
		public AdrLocAssign(Guid storeId) : base(storeId) { }
		/// <summary>
		/// This overload names no base constructor, so the parameterless base constructor and the
		/// field initializers run first, and ReadBtonTag then fills the fields from the raw bytes.
		/// </summary>
		public AdrLocAssign(byte[] rawBytes)
		{
			ReadBtonTag(rawBytes);
		}

		//---------------------------------------------------------------------------------------------- static -
		private static void SetValidators()
		{
			// The only validator in this class: fldCHBUR is checked by
			// ObjValidate.CheckStringModulo11 with the argument 8 and the seven-number array, and
			// err_BurFormat is the key for a failed check.
			AddValidator(EObjEnum.AdrLocAssign, EField.fldCHBUR, false, ObjValidate.CheckStringModulo11, "err_BurFormat", 8, new int[] { 5, 4, 3, 2, 7, 6, 5 });
		}

		//-------------------------------------------------------------------------------------------------- Get -
		[ObjProperty(EField.fldLOCCAT, EObjFldDisplay.Default)]
		public ELocCat fldLOCCAT { get { return m_fldLOCCAT; } set { SetObjPropValue(EField.fldLOCCAT, ref m_fldLOCCAT, value); } }

		[ObjProperty(EField.fldCOUNTRY, EObjFldDisplay.Default)]
		[ObjUpdating(EField.vrtLOC_CITY, EField.vrtLOC_PLACE)]
		public ECountry fldCOUNTRY { get { return m_fldCOUNTRY; } set { SetObjPropValue(EField.fldCOUNTRY, ref m_fldCOUNTRY, value); } }

		[ObjProperty(EField.fldREGION, EObjFldDisplay.Left6, InputLength = 32)]
		public string fldREGION { get { return m_fldREGION; } set { SetObjPropValue(EField.fldREGION, ref m_fldREGION, value); } }

		[ObjProperty(EField.fldZIP, EObjFldDisplay.Left8, InputLength = 16)]
		[ObjUpdating(EField.vrtLOC_CITY, EField.vrtLOC_PLACE)]
		public string fldZIP { get { return m_fldZIP; } set { SetObjPropValue(EField.fldZIP, ref m_fldZIP, value); } }

		[ObjProperty(EField.fldCITY, EObjFldDisplay.Left24, InputLength = 64)]
		[ObjUpdating(EField.vrtLOC_CITY, EField.vrtLOC_PLACE)]
		public string fldCITY { get { return m_fldCITY; } set { SetObjPropValue(EField.fldCITY, ref m_fldCITY, value); } }

		[ObjProperty(EField.fldSTREET, EObjFldDisplay.Left24, InputLength = 64)]
		[ObjUpdating(EField.vrtLOC_STREET, EField.vrtLOC_PLACE)]
		public string fldSTREET { get { return m_fldSTREET; } set { SetObjPropValue(EField.fldSTREET, ref m_fldSTREET, value); } }

		[ObjProperty(EField.fldBUILDING, EObjFldDisplay.Left24, InputLength = 64)]
		[ObjUpdating(EField.vrtLOC_STREET)]
		public string fldBUILDING { get { return m_fldBUILDING; } set { SetObjPropValue(EField.fldBUILDING, ref m_fldBUILDING, value); } }

		[ObjProperty(EField.fldPOSTBOX, EObjFldDisplay.Left24, InputLength = 64)]
		public string fldPOSTBOX { get { return m_fldPOSTBOX; } set { SetObjPropValue(EField.fldPOSTBOX, ref m_fldPOSTBOX, value); } }

		[ObjProperty(EField.fldMANUALZIP, EObjFldDisplay.Default)]
		public bool fldMANUALZIP { get { return m_fldMANUALZIP; } set { SetObjPropValue(EField.fldMANUALZIP, ref m_fldMANUALZIP, value); } }


		/// <summary>
		/// After storing the value, the setter also calls SetObjPropError, so that call sees the
		/// new value; it is the only setter here that does so, matching the only field that has a
		/// validator.
		/// </summary>
		[ObjProperty(EField.fldCHBUR, EObjFldDisplay.Left8, InputLength = 8)]
		public string fldCHBUR { get { return m_fldCHBUR; } set { SetObjPropValue(EField.fldCHBUR, ref m_fldCHBUR, value); SetObjPropError(EField.fldCHBUR); } }

		[ObjProperty(EField.fldCOSTNR, EObjFldDisplay.Left8, InputLength = 8)]
		public string fldCOSTNR { get { return m_fldCOSTNR; } set { SetObjPropValue(EField.fldCOSTNR, ref m_fldCOSTNR, value); } }

		[ObjProperty(EField.fldLSEHOURS, EObjFldDisplay.Default)]
		public decimal fldLSEHOURS { get { return m_fldLSEHOURS; } set { SetObjPropValue(EField.fldLSEHOURS, ref m_fldLSEHOURS, value); } }

		[ObjProperty(EField.fldLSELESSONS, EObjFldDisplay.Default)]
		public decimal fldLSELESSONS { get { return m_fldLSELESSONS; } set { SetObjPropValue(EField.fldLSELESSONS, ref m_fldLSELESSONS, value); } }

		[ObjProperty(EField.vrtZIPGUID, EObjFldDisplay.Hidden)]
		public Guid vrtZIPGUID { get { return m_vrtZIPGUID; } set { SetObjPropValue(EField.vrtZIPGUID, ref m_vrtZIPGUID, value); } }

		[ObjProperty(EField.vrtTOWNID, EObjFldDisplay.Hidden)]
		public string vrtTOWNID { get { return m_vrtTOWNID; } set { SetObjPropValue(EField.vrtTOWNID, ref m_vrtTOWNID, value); } }

		[ObjProperty(EField.vrtLOC_CITY, EObjFldDisplay.Hidden)]
		public string vrtLOC_CITY
		{
			get
			{
				// The text is built when the country is nonzero or when the zip or city is in use;
				// otherwise it is empty. The region is appended in brackets only when it is in
				// use, for example zip "1234", city "Town" and region "R" give the country name,
				// then "-1234 Town [R]".
				if (m_fldCOUNTRY != 0 || m_fldZIP.IsUsed() || m_fldCITY.IsUsed())
				{
					if (m_fldREGION.IsUsed())					m_vrtLOC_CITY = $"{m_fldCOUNTRY.ToString()}-{m_fldZIP} {m_fldCITY} [{m_fldREGION}]";
					else										m_vrtLOC_CITY = $"{m_fldCOUNTRY.ToString()}-{m_fldZIP} {m_fldCITY}";
				}
				else											m_vrtLOC_CITY = string.Empty;

				return m_vrtLOC_CITY;
			}
			// Assignments are discarded; the value always comes from the getter's rebuild.
			set { }
		}

		[ObjProperty(EField.vrtLOC_STREET, EObjFldDisplay.Hidden)]
		public string vrtLOC_STREET
		{
			get
			{
				// Street and building are joined by one space even when one of them is empty, so
				// street "Main" with no building gives "Main " with a trailing space.
				if (m_fldSTREET.IsUsed() || m_fldBUILDING.IsUsed())			m_vrtLOC_STREET = m_fldSTREET + " " + m_fldBUILDING;
				else														m_vrtLOC_STREET = string.Empty;

				return m_vrtLOC_STREET;
			}
			set { }
		}

		[ObjProperty(EField.vrtLOC_PLACE, EObjFldDisplay.Hidden)]
		public string vrtLOC_PLACE
		{
			get
			{
				// Reads both computed properties, so every read of this one also rebuilds and
				// stores vrtLOC_CITY and vrtLOC_STREET.
				m_vrtLOC_PLACE =
				  vrtLOC_CITY
				+ ", "
				+ vrtLOC_STREET;
				// Trim removes outer whitespace but not the comma: an empty city with street "Main
				// 5" gives ", Main 5", and city text with an empty street ends in a bare comma.
				m_vrtLOC_PLACE = m_vrtLOC_PLACE.Trim();
				// With both parts empty the join is ", ", which trims to ",", and this line turns
				// it into an empty string.
				if (m_vrtLOC_PLACE == ",") m_vrtLOC_PLACE = string.Empty;
				return m_vrtLOC_PLACE;
			}
			set { }
		}

	}
}
