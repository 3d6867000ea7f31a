/*
 * Defines a one-record sub-table form whose fifty items are declared in Setup and then wired into
 * calculations in Init. Items 001 to 014 hold text, dates and flags. Most of 015 to 050 are bold
 * integer cells linked into total chains, while 039 and 040 are computed by helper functions.
 * Setup must run before Init, because Init looks up the frame data that Setup created and only
 * then stores it in m_frmView, which RunClear relies on.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
	public class VM_ZHN_HPB : TaxFrmItem
	{

		FrmView m_frmView;

		/// <summary>
		/// Passes the display kind, two form identifiers and the values 3 and 1 to the base. The
		/// body turns off data forwarding and starts with one label slot, which InitFrmDefaults
		/// overwrites.
		/// </summary>
		public VM_ZHN_HPB()
			: base(ETaxFrmDisplay.SubTable, EFrmZHN.SteHPB, EFrmZHN.StePB1, 3, 1)
		{
			FormIsDataForward = false;
			FormLabels = new string[] { "20XX-20XX" };
		}

		public override void Setup()
		{
			var _TaxData = TaxData;
			var _Year = TaxData.TaxFormYear;
			var _Form = TaxForm;
			var _DspNm = DisplayName.Substring(2);


			// The view is kept only in a local here, so m_frmView stays unset until Init runs.
			var n_FrmView = TaxData.Frm.InitData(EDatZHN._034_ZHN_HPB,
			1, typeof(EFrm_ZHN_HPB)).Default;


			// Items 001 to 014 all use the String format, even where the value type is a date
			// (002) or a flag (003, 007, 008).
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._001, ECellFmts.String);
			n_FrmView.InitItm<ValDateOnly>(_Form, EFrm_ZHN_HPB._002, ECellFmts.String);
			n_FrmView.InitItm<ValBool>(_Form, EFrm_ZHN_HPB._003, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._004, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._005, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._006, ECellFmts.String);
			n_FrmView.InitItm<ValBool>(_Form, EFrm_ZHN_HPB._007, ECellFmts.String);
			n_FrmView.InitItm<ValBool>(_Form, EFrm_ZHN_HPB._008, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._009, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._010, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._011, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._012, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._013, ECellFmts.String);
			n_FrmView.InitItm<string>(_Form, EFrm_ZHN_HPB._014, ECellFmts.String);

			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._015, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._016, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._017, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._018, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._019, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._020, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._021, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._022, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._023, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._024, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._025, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._026, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._027, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._028, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._029, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._030, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._031, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._032, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._033, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._034, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._035, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._036, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._037, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._038, ECellFmts.Int32Bold);
			// 039 is the only 16-bit integer among the numeric items, and it uses String rather
			// than Int32Bold.
			n_FrmView.InitItm<ValInt16>(_Form, EFrm_ZHN_HPB._039, ECellFmts.String);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._040, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._041, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._042, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._043, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._044, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._045, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._046, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._047, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._048, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._049, ECellFmts.Int32Bold);
			n_FrmView.InitItm<ValInt32>(_Form, EFrm_ZHN_HPB._050, ECellFmts.Int32Bold);
		}

		public override void Init()
		{
			var _TaxData = TaxData;
			var _Year = TaxData.TaxFormYear;
			var _Form = TaxForm;

			// Every rule below reads items through m_frmView, so this assignment must come first.
			// Indexing by the data key depends on Setup having called InitData for it.
			m_frmView = _TaxData.Frm[EDatZHN._034_ZHN_HPB].Default;

			// 022 takes 020 through AddTotSum and 021 through SubTotSum. 023 then takes 022, and
			// 024 joins 015 to 019 with 023, so a change to 020 or 021 reaches 024 through two
			// links.
			m_frmView.Itm[EFrm_ZHN_HPB._022].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._020].CCol).SubTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._021].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._023].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._022].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._024].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._015].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._016].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._017].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._018].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._019].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._023].CCol);

			// A second chain has the same shape: 025 to 027 feed 028, 028 feeds 029, and 029 with
			// 030 to 033 feeds 034.
			m_frmView.Itm[EFrm_ZHN_HPB._028].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._025].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._026].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._027].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._029].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._028].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._034].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._029].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._030].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._031].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._032].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._033].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._035].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._024].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._036].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._034].CCol);

			// 035 and 036 carry the two chain ends 024 and 034. 037 takes 035 through AddTotSum
			// and 036 through SubTotSum, and 038 carries 037 on.
			m_frmView.Itm[EFrm_ZHN_HPB._037].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._035].CCol).SubTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._036].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._038].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._037].CCol);

			// CalcDayCount receives the flag cell 003 and the date cell 002, in that order.
			m_frmView.Itm[EFrm_ZHN_HPB._039].CCol.SetCalcFunc(true, new CalcFunc<ValInt16>(TaxHelper.CalcDayCount), false)
				.UseCells(m_frmView.Itm[EFrm_ZHN_HPB._003].CCol, m_frmView.Itm[EFrm_ZHN_HPB._002].CCol);

			// 040 depends on 038, 003 and the day count in 039, so it sits at the end of both the
			// total chains and the day-count calculation.
			m_frmView.Itm[EFrm_ZHN_HPB._040].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(TaxHelper.CalcYearTaxInt))
				.UseCells(
				m_frmView.Itm[EFrm_ZHN_HPB._038].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._003].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._039].CCol);

			// In a separate group, 041 to 043 feed 044 and then 045, 046 and 047 feed 048 and then
			// 049, and 050 takes 045 as added and 049 as subtracted.
			m_frmView.Itm[EFrm_ZHN_HPB._044].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._041].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._042].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._043].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._045].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._044].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._048].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._046].CCol,
				m_frmView.Itm[EFrm_ZHN_HPB._047].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._049].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._048].CCol);

			m_frmView.Itm[EFrm_ZHN_HPB._050].CCol.AddTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._045].CCol).SubTotSum(
				m_frmView.Itm[EFrm_ZHN_HPB._049].CCol);
		}

		public override void InitFocus()
		{
			// Passing null names no cell as the starting focus.
			SetInitCell(null);
		}

		public override void RunClear()
		{
			// Uses the view stored by Init and passes no table view.
			FrmClear(m_frmView, null);
		}

		public override bool CanClear => false;

		public override void InitFrmDefaults()
		{
			int n_TaxFormYr = TaxData.TaxYear;
			// The label covers seventeen years before the tax year; for a tax year of 2020 it
			// reads "2003-2020".
			int n_RefFormYr = n_TaxFormYr - 17;

			FormLabels[0] = $"{n_RefFormYr}-{n_TaxFormYr}";

			// Only element 0 was changed in place and the array was not replaced, so the change is
			// raised by property name.
			RaisePropChanged(nameof(FormLabels));
		}

		public override void EvalData()
		{
			// HasData copies the frame data's own flag without any further test.
			bool n_HasData = TaxData.Frm[EDatZHN._034_ZHN_HPB].HasData;

			HasData = n_HasData;
		}
	}
}
