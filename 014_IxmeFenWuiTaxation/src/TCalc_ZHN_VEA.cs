using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Berechnung der Tabelle
	///   aufgeld
	/// </summary>
	public class TCalc_ZHN_VEA : TblCalc<TLine_ZHN_VEA>
	{
		/// <summary>
		/// Definteion der Translationsmaps
		/// </summary>
		internal static readonly DictIntOf<TblMeta> s_DictColMeta = new DictIntOf<TblMeta>() {
			{ 11, new TblMeta(typeof(ETaxGiftType), ECellFmts.BKG_Ed_Enum, (int)ETaxGiftType.None) },
			{ 14, new TblMeta(typeof(ValDateOnly), ECellFmts.Cel_RJst) },
			{ 15, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 16, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 17, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 18, new TblMeta(typeof(ValInt32), ECellFmts.Cel_RJst) },
		};

		/// <summary>
		/// Zwischenspeicher für Werte in der Calculation.
		/// </summary>
		private FrmItm m_frmItmTot519 = null; 

		/// <summary>
		/// Konstruktor des Summenblocks
		/// </summary>
		public TCalc_ZHN_VEA()
		{
			// Registers the column layout and the first column id with the base class, and hands
			// over RunInitLineData as the per-line hook, so every new line of this table passes
			// through it.
			InitMeta(s_DictColMeta, ECol_ZHN_VEA.AufBrhoId, RunInitLineData);
		}


		/// <summary>
		/// Initialisierung der TaxBinds in der Zeile
		/// </summary>
		/// <param name="tblLine">Zeile</param>
		public void RunInitLineData(TblLine tblLine)
		{
			// Only the first row is bound to the totals form field; all later rows keep their own
			// values.
			if (tblLine.TblRow == 0)
			{
				// The form item is looked up once and kept for later lines; if the lookup gives
				// null, it is retried on the next call for row 0.
				if (m_frmItmTot519 == null)
					m_frmItmTot519 = TaxData.Frm[EDatZHN.Aufgeld].Default.Itm[EFrm_ZHN_VEA.Abgabetarifziffer519];

				if (m_frmItmTot519 != null)
				{
					ITaxCell taxCel  = tblLine.GetColValCell(ECol_ZHN_VEA.AufBrhVam);

					// An existing binding is kept as it is, so calling this twice for the same
					// line never adds a second reference cell.
					if(taxCel.RefCells == null || taxCel.RefCells.Count == 0)
						taxCel.SetGetInfo(new ITaxCell[1] { m_frmItmTot519.CCol });
				}
			}
		}
	}
}
