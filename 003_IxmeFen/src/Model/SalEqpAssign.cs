/*
 * Holds a record with a renewal flag, two optional dates, a memo, a key, valid-period flags,
 * renewal settings and a self-cost rate, each tagged through ObjMember and changed through
 * SetObjPropValue like the other ObjData models. Choosing any vrtEQP_SELFCOST other than
 * VehicleNormal clears the self-cost flag and rate. ApplyYear sets date bounds for a salary year.
 * vrtDATE1 and vrtDATE2 pass input through those bounds into fldDATE1 and fldDATE2, and vrtVALID1
 * and vrtVALID2 expose the bounds. ApplyYear has to run before vrtDATE1 or vrtVALID1 is used.
 */
using WinSys = System.Windows;

namespace IxmeFen.Model
{
	using Config;
	using Defines;
	using Objects;
	using Serializer;
	using Store;

	[RawStore(ERawStore.None, EObjEnum.SalEqpAssign, false)]
	public class SalEqpAssign : ObjData<SalEqpAssign>
	{
		public enum EField
		{
            /// <summary>
            /// Ids continue from 32: fldISRENEWAL is 32 and vrtEQP_SELFCOST is 42. The renewal
            /// fields here are therefore 38 and 39, not the 34 and 35 of SalCstAssign's own EField.
            /// </summary>
            LastDefault = 31,

			fldISRENEWAL,

			fldDATE1,
			fldDATE2,
			fldMEMO,

			keySALEQPDATA,

			fldVALIDPERIODS,

			fldPER_RENEWALMODE,
			fldPER_RENEWALMONTH,

			fldHAS_SELFCOST,
			fldSELFCOST_RATE,

			vrtEQP_SELFCOST
		}

		public enum ERelation
		{
			None
		}

		#region Members

		[ObjMember(EField.fldISRENEWAL, EBtonSegment.Value, EBtonValue.Boolean)]
		private bool m_fldISRENEWAL = false;

		[ObjMember(EField.fldDATE1, EBtonSegment.Value, EBtonValue.DateOnly)]
		private DateOnly? m_fldDATE1 = null;
		[ObjMember(EField.fldDATE2, EBtonSegment.Value, EBtonValue.DateOnly)]
		private DateOnly? m_fldDATE2 = null;
		[ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)]
		private string? m_fldMEMO = string.Empty;

		[ObjMember(	EField.keySALEQPDATA, EBtonSegment.Value, EBtonValue.Int32)]
		private int m_keySALEQPDATA = 0;
		[ObjMember(EField.fldVALIDPERIODS,	EBtonSegment.Value, EBtonValue.UInt32)]
		private EFlgPeriod m_fldVALIDPERIODS = EFlgPeriod.All;

		[ObjMember(	EField.fldPER_RENEWALMODE,	EBtonSegment.Value,
			EBtonValue.Byte)]
		private ESalYFwdMode m_fldPER_RENEWALMODE = ESalYFwdMode.None;
		[ObjMember(	EField.fldPER_RENEWALMONTH,	EBtonSegment.Value,
			EBtonValue.Byte)]
		private EPeriod m_fldPER_RENEWALMONTH = EPeriod.Dec;

		[ObjMember(	EField.fldHAS_SELFCOST,	EBtonSegment.Value,
			EBtonValue.Boolean)]
		private bool m_fldHAS_SELFCOST = false;

		[ObjMember(	EField.fldSELFCOST_RATE, EBtonSegment.Value,
			EBtonValue.Money01)]
		private decimal m_fldSELFCOST_RATE = decimal.Zero;

		/// <summary>
		/// Unlike the other members, this one uses EBtonSegment.None and gives no Bton value type.
		/// </summary>
		[ObjMember(EField.vrtEQP_SELFCOST, EBtonSegment.None)]
		private ESalEqpSelfCost m_vrtEQP_SELFCOST = ESalEqpSelfCost.None;

		#endregion
		public SalEqpAssign() : base()
		{}

		public SalEqpAssign(byte[] rawBytes)
		{
			this.ReadBtonTag(rawBytes);
		}

		#region Element-Properties
		[ObjProperty(EField.fldISRENEWAL, EObjFldDisplay.Default)]
		public bool fldISRENEWAL
		{
			get { return m_fldISRENEWAL; }
			set { this.SetObjPropValue(EField.fldISRENEWAL, ref m_fldISRENEWAL, value); }
		}

		[ObjProperty(EField.fldDATE1, EObjFldDisplay.Default)]
		public DateOnly? fldDATE1
		{
			get { return m_fldDATE1; }
			set { this.SetObjPropValue(EField.fldDATE1, ref m_fldDATE1, value); }
		}
		[ObjProperty(EField.fldDATE2, EObjFldDisplay.Default)]
		public DateOnly? fldDATE2
		{
			get { return m_fldDATE2; }
			set { this.SetObjPropValue(EField.fldDATE2, ref m_fldDATE2, value); }
		}
		[ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
		public string? fldMEMO
		{
			get { return m_fldMEMO; }
			set { this.SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value); }
		}

		[ObjProperty(EField.keySALEQPDATA, EObjFldDisplay.Default)]
		public int keySALEQPDATA
		{
			get { return m_keySALEQPDATA; }
			set { this.SetObjPropValue(EField.keySALEQPDATA, ref m_keySALEQPDATA, value); }
		}
		[ObjProperty(EField.fldVALIDPERIODS, EObjFldDisplay.Default)]
		public EFlgPeriod fldVALIDPERIODS
		{
			get { return m_fldVALIDPERIODS; }
			set { this.SetObjPropValue(EField.fldVALIDPERIODS, ref m_fldVALIDPERIODS, value); }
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

		[ObjProperty(EField.fldHAS_SELFCOST, EObjFldDisplay.Default)]
		public bool fldHAS_SELFCOST
		{
			get { return m_fldHAS_SELFCOST; }
			set { this.SetObjPropValue(EField.fldHAS_SELFCOST, ref m_fldHAS_SELFCOST, value); }
		}
		[ObjProperty(EField.fldSELFCOST_RATE, EObjFldDisplay.Default)]
		public decimal fldSELFCOST_RATE
		{
			get { return m_fldSELFCOST_RATE; }
			set { this.SetObjPropValue(EField.fldSELFCOST_RATE, ref m_fldSELFCOST_RATE, value); }
		}
		[ObjProperty(EField.vrtEQP_SELFCOST, EObjFldDisplay.Default)]
		public ESalEqpSelfCost vrtEQP_SELFCOST
		{
			get { return m_vrtEQP_SELFCOST; }
			set
			{
				this.SetObjPropValue(EField.vrtEQP_SELFCOST, ref m_vrtEQP_SELFCOST, value);
				// The check reads the field after it has been stored. Setting None, for example,
				// leaves fldHAS_SELFCOST false and fldSELFCOST_RATE zero, and both resets go
				// through their properties and so through SetObjPropValue.
				if(m_vrtEQP_SELFCOST != ESalEqpSelfCost.VehicleNormal)
				{
					fldHAS_SELFCOST = false;
					fldSELFCOST_RATE = decimal.Zero;
				}
			}
		}
		#endregion
		#region Date-Range / Params
		private int m_salaryYear = 0;
		private DateOnly m_minDate = DateOnly.MinValue;
		private DateOnly? m_maxDate = null;

		/// <summary>
		/// For salary year Y, the upper bound m_maxDate becomes 31 December of Y and m_minDate
		/// becomes 1 January of Y+1.
		/// </summary>
		public void ApplyYear(int salaryYear)
		{
			m_salaryYear	= salaryYear;

			m_minDate		= new DateOnly(m_salaryYear + 1,	1,	1);
			m_maxDate		= new DateOnly(m_salaryYear,		12, 31);
		}

		public DateOnly? vrtDATE1
		{
			get { return m_fldDATE1; }
			set
			{
				DateOnly?	d1	= value;
							// m_maxDate is null until ApplyYear runs, and calling .Value on it
							// before then throws InvalidOperationException.
							d1	= DateHelper.Min(d1, m_maxDate!.Value, true);

				// Writing through fldDATE1 keeps SetObjPropValue in the path, and the extra notice
				// lets anything bound to vrtDATE1 refresh as well.
				fldDATE1	= d1; RaisePropChanged(nameof(vrtDATE1));
			}
		}
		public DateOnly? vrtDATE2
		{
			get { return m_fldDATE2; }
			set
			{
				DateOnly?	d2	= value;
							// Before ApplyYear runs, m_minDate is DateOnly.MinValue rather than
							// null, so this setter does not throw the way vrtDATE1 does.
							d2	= DateHelper.Max(d2, m_minDate, true);

				fldDATE2 = d2; RaisePropChanged(nameof(vrtDATE2));
			}
		}
		public DateOnly vrtVALID1
		{
			// Returns the last day of the applied salary year, and throws like vrtDATE1 before
			// ApplyYear has run.
			get { return m_maxDate!.Value; }
		}
		public DateOnly vrtVALID2
		{
			// Returns the first day after the applied salary year, or DateOnly.MinValue before
			// ApplyYear has run.
			get { return m_minDate; }
		}
		#endregion
	}
}
