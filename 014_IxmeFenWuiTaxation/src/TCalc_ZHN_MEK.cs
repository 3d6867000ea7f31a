using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using DecTax = IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Calculation logic for the shares table.
	/// </summary>
	public class TCalc_ZHN_MEK : TblCalc<TLine_ZHN_MEK>
	{
		#region Tax table META DATA | 税收表格元数据 =============

		/// <summary>
		/// Hides the base column map for the shares table only.
		/// </summary>
		internal static new DictIntOf<TblMeta> s_DictColMeta;

		static TCalc_ZHN_MEK()
		{
			s_DictColMeta = new DictIntOf<TblMeta>();
			s_DictColMeta.MapValue((int)DecTax.ECol_ZHN_MEK.Date, new TblMeta(typeof(ValDateOnly), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_ZHN_MEK.ShareType, new TblMeta(typeof(ETaxShareType), ECellFmts.Checks | ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_ZHN_MEK.Address, new TblMeta(typeof(string), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_ZHN_MEK.Progeny, new TblMeta(typeof(string), ECellFmts.TxtLine));
			s_DictColMeta.MapValue((int)DecTax.ECol_ZHN_MEK.ValIncome, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine));
			// The rate holds an integer value shown with the percent format. Only the display
			// changes, not the stored number.
			s_DictColMeta.MapValue((int)DecTax.ECol_ZHN_MEK.ValProperty, new TblMeta(typeof(ValInt32), ECellFmts.TxtLine | ECellFmts.Percent));
		}

		#endregion Tax table META DATA ========================

		/// <summary>
		/// A <see cref="TblCalc{T}"/> offering the data calculation logic for the shares
		/// table. This constructor invokes <see cref="TblCalc{T}.InitMeta"/>
		/// with <see cref="s_DictColMeta"/> and <see cref="RunInitLineData"/>
		/// </summary>
		public TCalc_ZHN_MEK()
		{
			// The third argument is called for each line as it is initialised, so the first line
			// can be linked to the form totals.
			this.InitMeta(s_DictColMeta, DecTax.ECol_ZHN_MEK.Date, tblLine => RunInitLineData(tblLine));
		}

		/// <summary>
		/// The form items are cached after the first successful lookup and reused by later
		/// first-line initialisations of this instance.
		/// </summary>
		FrmItm m_frmItmTot162;
		FrmItm m_frmItmTot414;

		/// <summary>
		/// Initialises a <see cref="TLine_ZHN_MEK"/> line. On the first line, the rate columns
		/// without references are linked to the totals of the form.
		/// </summary>
		public void RunInitLineData(TblLine tblLine)
		{
			// Only row 0 is linked to the form totals; other rows keep their own values.
			if (tblLine.TblRow == 0)
			{
				// This local is never read.
				var rootForm = this.KeyView;

				if (m_frmItmTot162 == null)
				{ m_frmItmTot162 = this.TaxData.Frm[EDatZHN.FrmZHN_MEK].Default.Itm[EFrm_ZHN_MEK.Tot162]; }

				if (m_frmItmTot414 == null)
				{
					m_frmItmTot414 = this.TaxData.Frm[EDatZHN.FrmZHN_MEK].Default.Itm[EFrm_ZHN_MEK.Tot414];
				}

				// If the form item lookup returned null, the column is left unlinked and no error
				// is raised.
				if (null != m_frmItmTot162)
				{
					var cCol = tblLine.GetColValCell(ECol_ZHN_MEK.ValIncome);
					// Only a cell without existing references is bound, so a link already set up
					// is never overwritten when a line is initialised again.
					if (cCol.RefCells == null || cCol.RefCells.Count == 0)
					{
						cCol.SetGetInfo(m_frmItmTot162.CCol);
					}
				}

				if (null != m_frmItmTot414)
				{
					var cCol = tblLine.GetColValCell(ECol_ZHN_MEK.ValProperty);
					if (cCol.RefCells == null || cCol.RefCells.Count == 0)
					{
						cCol.SetGetInfo(m_frmItmTot414.CCol);
					}
				}
			}
		}
	}
}
