namespace IxmeFen.Model
{
	using Defines;
	using Objects;
	using Serializer;
	using Store;

	/// <summary>
	/// Assigns a salary table (SalTblData) to a person from a start date, for the periods set in
	/// fldVALIDPERIODS.
	/// </summary>
	[RawStore(ERawStore.None, EObjEnum.SalTblAssign, false)]
	public class SalTblAssign : ObjData<SalTblAssign>
	{
		public enum EField
		{
			/// <summary>
			/// Own field ids start at 32. Append new fields so stored ids stay stable.
			/// </summary>
			LastDefault = 31,

			fldDATE1,
			keySALTBLDATA,
			fldVALIDPERIODS
		}

		public enum ERelation
		{
			None
		}

		#region Members

		/// <summary>
		/// Without a start date the table applies from January.
		/// </summary>
		[ObjMember(EField.fldDATE1, EBtonSegment.Value, EBtonValue.DateOnly)]
		private DateOnly? m_fldDATE1 = null;

		[ObjMember(EField.keySALTBLDATA, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keySALTBLDATA = 0;
		[ObjMember(EField.fldVALIDPERIODS, EBtonSegment.Value, EBtonValue.UInt32)]
		private EFlgPeriod m_fldVALIDPERIODS = EFlgPeriod.All;

		#endregion
		public SalTblAssign() : base()
		{}

		public SalTblAssign(byte[] rawBytes)
		{
			this.ReadBtonTag(rawBytes);
		}

		#region Element-Properties
		[ObjProperty(EField.fldDATE1, EObjFldDisplay.Default)]
		public DateOnly? fldDATE1
		{
			get { return m_fldDATE1; }
			set { this.SetObjPropValue(EField.fldDATE1, ref m_fldDATE1, value); }
		}

		[ObjProperty(EField.keySALTBLDATA, EObjFldDisplay.Default)]
		public int keySALTBLDATA
		{
			get { return m_keySALTBLDATA; }
			set { this.SetObjPropValue(EField.keySALTBLDATA, ref m_keySALTBLDATA, value); }
		}
		[ObjProperty(EField.fldVALIDPERIODS, EObjFldDisplay.Default)]
		public EFlgPeriod fldVALIDPERIODS
		{
			get { return m_fldVALIDPERIODS; }
			set { this.SetObjPropValue(EField.fldVALIDPERIODS, ref m_fldVALIDPERIODS, value); }
		}
		#endregion
		#region Date-Range / Params
		private int m_salaryYear = 0;

		/// <summary>
		/// Keeps the salary year the assignment is edited in.
		/// </summary>
		public void ApplyYear(int salaryYear)
		{
			m_salaryYear	= salaryYear;
		}
		#endregion
	}
}
