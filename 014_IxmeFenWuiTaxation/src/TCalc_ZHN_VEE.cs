using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Berechnung der Tabelle
	///   Überträge
	/// </summary>
	public class TCalc_ZHN_VEE : TblCalc<TLine_ZHN_VEA>
	{
		/// <summary>
		/// Definteion der Translationsmaps
		/// </summary>
		internal static readonly DictIntOf<TblMeta> s_DictColMeta = new DictIntOf<TblMeta>() {
			{ 11, new TblMeta(typeof(ETaxGiftType), ECellFmts.BKG_Ed_Enum, (int)ETaxGiftType.None) },
			{ 14, new TblMeta(typeof(ValDateOnly), ECellFmts.BKG_RO_Edt | ECellFmts.Cel_RJst) },
			{ 15, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 16, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 17, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 18, new TblMeta(typeof(ValInt32), ECellFmts.BKG_RO_Edt | ECellFmts.Cel_RJst) },
		};

		/// <summary>
		/// Zwischenspeicher für Werte in der Calculation.
		/// </summary>
		private FrmItm m_frmItmTot516 = null; 

		/// <summary>
		/// Konstruktor des Summenblocks
		/// </summary>
		public TCalc_ZHN_VEE()
		{
			// Same setup as the premium table, with the carry-over columns and its own first
			// column id; RunInitLineData is called for each line.
			InitMeta(s_DictColMeta, ECol_ZHN_VEE.UebTypeId, RunInitLineData);
		}


		/// <summary>
		/// Initialisierung der TaxBinds in der Zeile
		/// </summary>
		/// <param name="tblLine">Zeile</param>
		public void RunInitLineData(TblLine tblLine)
		{
			// Only row 0 takes its value from the totals form field; the other rows are left
			// alone.
			if (tblLine.TblRow == 0)
			{
				// The lookup is done lazily and cached in the field; a null result leaves the
				// field null, so the binding is skipped for now.
				if (m_frmItmTot516 == null)
					m_frmItmTot516 = TaxData.Frm[EDatZHN.Uebertraege].Default.Itm[EFrm_ZHN_VEE.Abgabetarifziffer516];

				if (m_frmItmTot516 != null)
				{
					ITaxCell taxCel    = tblLine.GetColValCell(ECol_ZHN_VEE.UebTyp510);

					// The reference is set only when the cell has none, so a binding made earlier
					// is neither replaced nor doubled.
					if(taxCel.RefCells == null || taxCel.RefCells.Count == 0)
						taxCel.SetGetInfo(new ITaxCell[1] { m_frmItmTot516.CCol });
				}
			}
		}
	}
}
