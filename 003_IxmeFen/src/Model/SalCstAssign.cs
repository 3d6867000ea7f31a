/*
 * Holds an integer key, a per-period decimal array and two renewal settings as an ObjData object.
 * Each private field carries an ObjMember attribute with its EField id and Bton value type, and
 * each public property carries ObjProperty and sends its setter through SetObjPropValue. An
 * instance is built empty or filled from raw bytes by ReadBtonTag.
 */
using WinSys = System.Windows;

namespace IxmeFen.Model
{
	using Config;
	using Defines;
	using Objects;
	using Serializer;
	using Store;

	[RawStore(ERawStore.None, EObjEnum.SalCstAssign, false)]
	public class SalCstAssign : ObjData<SalCstAssign>
	{
		public enum EField
		{
            /// <summary>
            /// Members after LastDefault number on from 32, so keyCSTDATA is 32 and
            /// fldPER_RENEWALMONTH is 35; inserting a member shifts the ids of every member that
            /// follows it.
            /// </summary>
            LastDefault = 31,

			keyCSTDATA,

			fldPER_CSTVALUE,

			fldPER_RENEWALMODE,
			fldPER_RENEWALMONTH
		}
		public enum ERelation
		{
			None
		}
		#region Member

		[ObjMember(EField.keyCSTDATA, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keyCSTDATA = 0;

		[ObjMember(	EField.fldPER_CSTVALUE, EBtonSegment.Value, EBtonValue.Container,
					ObjContent = EBtonContent.Array, SubValType = EBtonValue.Money1K)]
		private decimal[] m_fldPER_CSTVALUE = new decimal[ePeriod.Count];

		[ObjMember(	EField.fldPER_RENEWALMODE,	EBtonSegment.Value,
												EBtonValue.Byte)]
		private ESalYFwdMode m_fldPER_RENEWALMODE = ESalYFwdMode.None;
		[ObjMember(	EField.fldPER_RENEWALMONTH,	EBtonSegment.Value,
												EBtonValue.Byte)]
		private EPeriod m_fldPER_RENEWALMONTH = EPeriod.Dec;
		#endregion

		public SalCstAssign() : base()
		{}

		public SalCstAssign(byte[] rawBytes)
		{
			// Field initializers have already run at this point, so any field ReadBtonTag does not
			// set keeps its default.
			this.ReadBtonTag(rawBytes);
		}

		#region Element-Properties
		[ObjProperty(EField.keyCSTDATA, EObjFldDisplay.Default)]
		public int keyCSTDATA
		{
			get { return m_keyCSTDATA; }
			set { this.SetObjPropValue(EField.keyCSTDATA, ref m_keyCSTDATA, value); }
		}

		[ObjProperty(EField.fldPER_CSTVALUE, EObjFldDisplay.Hidden)]
		public decimal[] fldPER_CSTVALUE
		{
			// Changing an element of the returned array bypasses SetObjPropValue; only assigning a
			// whole new array goes through it.
			get { return m_fldPER_CSTVALUE; }
			set { this.SetObjPropValue(EField.fldPER_CSTVALUE, ref m_fldPER_CSTVALUE, value); }
		}

		[ObjProperty(EField.fldPER_RENEWALMODE, EObjFldDisplay.Default)]
		public ESalYFwdMode fldPER_RENEWALMODE
		{
			get { return m_fldPER_RENEWALMODE; }
			set { this.SetObjPropValue(EField.fldPER_RENEWALMODE, ref m_fldPER_RENEWALMODE, value); }
		}
		[ObjProperty(EField.fldPER_RENEWALMONTH, EObjFldDisplay.Default)]
		public EPeriod fldPER_RENEWALMONTH
		{
			get { return m_fldPER_RENEWALMONTH; }
			set { this.SetObjPropValue(EField.fldPER_RENEWALMONTH, ref m_fldPER_RENEWALMONTH, value); }
		}

		#endregion
	}
}
