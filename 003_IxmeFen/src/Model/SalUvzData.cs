/*
 * Holds a named record with a linked key, three text fields for insurance, customer and contract,
 * a category list and two hidden vrt text fields. It follows the same ObjData pattern of
 * ObjMember-tagged fields and SetObjPropValue setters. Unlike the assignment models, its RawStore
 * attribute names ERawStore.SAL with true as the last argument, and it implements ISalYear.
 */
using WinSys = System.Windows;

namespace IxmeFen.Model
{
	using Config;
	using Defines;
	using Objects;
	using Serializer;
	using Store;

	[RawStore(ERawStore.SAL, EObjEnum.SalUvzData, true)]
	public class SalUvzData : ObjData<SalUvzData>,
		ISalYear
	{
		public enum EField
		{
			/// <summary>
			/// Ids run from 32 (fldNAME) to 39 (vrtADRPRS_LOC1).
			/// </summary>
			LastDefault = 31,

			fldNAME,
			keyADRPRS,
			fldINSURANCE,
			fldCUSTOMER,
			fldCONTRACT,

			fldCATEGORIES,

			vrtADRPRS_NAME,
			vrtADRPRS_LOC1
		}

		public enum ERelation
		{
			None
		}

		[ObjMember(EField.fldNAME, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldNAME = string.Empty;

		[ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyADRPRS = 0;

		[ObjMember(EField.fldINSURANCE, EBtonSegment.Value, EBtonValue.String)]
		private string m_fldINSURANCE = string.Empty;
		[ObjMember(EField.fldCUSTOMER,	EBtonSegment.Value, EBtonValue.String)]
		private string m_fldCUSTOMER = string.Empty;
		[ObjMember(EField.fldCONTRACT,	EBtonSegment.Value, EBtonValue.String)]
		private string m_fldCONTRACT = string.Empty;

		/// <summary>
		/// Starts as null rather than empty, so readers of fldCATEGORIES must handle null until an
		/// array is assigned or read in.
		/// </summary>
		[ObjMember(EField.fldCATEGORIES,EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.String)]
		private string[] m_fldCATEGORIES = null;

		/// <summary>
		/// Both vrt fields use EBtonSegment.None, start as null and are shown as Hidden by their
		/// properties.
		/// </summary>
		[ObjMember(EField.vrtADRPRS_NAME,EBtonSegment.None)]
		private string m_vrtADRPRS_NAME = null;
		[ObjMember(EField.vrtADRPRS_LOC1, EBtonSegment.None)]
		private string m_vrtADRPRS_LOC1 = null;

		public SalUvzData() : base()
		{}

		public SalUvzData(byte[] rawBytes)
		{
			// Any field ReadBtonTag does not set keeps its initializer, so fldCATEGORIES and the
			// vrt fields can stay null.
			this.ReadBtonTag(rawBytes);
		}

		public void SetDefaults(int curYear)
		{
			// Only the name is set here; every other field keeps the value from its initializer.
			fldNAME = "UVGZ";
		}

		#region Element-Properties
		[ObjProperty(EField.fldNAME, EObjFldDisplay.Default)]
		public string fldNAME
		{
			get { return m_fldNAME; }
			set { this.SetObjPropValue(EField.fldNAME, ref m_fldNAME, value); }
		}

		[ObjProperty(EField.keyADRPRS, EObjFldDisplay.Default)]
		public int keyADRPRS
		{
			get { return m_keyADRPRS; }
			set { this.SetObjPropValue( EField.keyADRPRS, ref m_keyADRPRS, value); }
		}

		[ObjProperty(EField.fldINSURANCE, EObjFldDisplay.Default)]
		public string fldINSURANCE
		{
			get { return m_fldINSURANCE; }
			set { this.SetObjPropValue(EField.fldINSURANCE, ref m_fldINSURANCE, value); }
		}
		[ObjProperty(EField.fldCUSTOMER, EObjFldDisplay.Default)]
		public string fldCUSTOMER
		{
			get { return m_fldCUSTOMER; }
			set { this.SetObjPropValue(EField.fldCUSTOMER, ref m_fldCUSTOMER, value); }
		}
		[ObjProperty(EField.fldCONTRACT, EObjFldDisplay.Default)]
		public string fldCONTRACT
		{
			get { return m_fldCONTRACT; }
			set { this.SetObjPropValue(EField.fldCONTRACT, ref m_fldCONTRACT, value); }
		}
		[ObjProperty(EField.fldCATEGORIES, EObjFldDisplay.Default)]
		public string[] fldCATEGORIES
		{
			get { return m_fldCATEGORIES; }
			// Assigning a new array goes through SetObjPropValue; editing elements of the current
			// array does not.
			set { this.SetObjPropValue(EField.fldCATEGORIES, ref m_fldCATEGORIES, value); }
		}
		#endregion
		#region Virtual-Properties
		[ObjProperty(EField.vrtADRPRS_NAME, EObjFldDisplay.Hidden)]
		public string vrtADRPRS_NAME
		{
			get { return m_vrtADRPRS_NAME; }
			set { this.SetObjPropValue(EField.vrtADRPRS_NAME, ref m_vrtADRPRS_NAME, value); }
		}
		[ObjProperty(EField.vrtADRPRS_LOC1, EObjFldDisplay.Hidden)]
		public string vrtADRPRS_LOC1
		{
			get { return m_vrtADRPRS_LOC1; }
			set { this.SetObjPropValue(EField.vrtADRPRS_LOC1, ref m_vrtADRPRS_LOC1, value); }
		}
		#endregion
	}
}
