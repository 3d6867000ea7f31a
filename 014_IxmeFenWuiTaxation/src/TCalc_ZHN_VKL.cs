using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Berechnung der Tabelle
	///   Kapitalteuer
	/// </summary>
	public class TCalc_ZHN_VKL : TblCalc<TblLine>
	{
		/// <summary>
		/// Definteion der Translationsmaps
		/// </summary>
		internal static readonly DictIntOf<TblMeta> s_DictColMeta = new DictIntOf<TblMeta>() {
			{ 11, new TblMeta(typeof(ETaxCapitalType), ECellFmts.BKG_Ed_Enum, (int)ETaxCapitalType.None) },
			{ 13, new TblMeta(typeof(ValDateOnly), ECellFmts.BKG_RO_Edt | ECellFmts.Cel_RJst) },
			{ 15, new TblMeta(typeof(string), ECellFmts.Cel_LJst) },
			{ 18, new TblMeta(typeof(ValInt32), ECellFmts.BKG_RO_Edt | ECellFmts.Cel_RJst) },
		};
		/// <summary>
		/// Zwischenspeicher für Werte in der Calculation.
		/// </summary>
		private FrmItm m_frmItmTot510 = null; 

		/// <summary>
		/// Konstruktor des Summenblocks
		/// </summary>
		public TCalc_ZHN_VKL()
		{
			// The capital table also binds its first row to a totals field, so RunInitLineData is
			// passed as the line hook.
			InitMeta(s_DictColMeta, ECol_ZHN_VKL.KapAntl, RunInitLineData);
		}


		/// <summary>
		/// Initialisierung der TaxBinds in der Zeile
		/// </summary>
		/// <param name="tblLine">Zeile</param>
		public void RunInitLineData(TblLine tblLine)
		{
			// Row 0 only: its total cell reads the value from the form item for tariff number 510.
			if (tblLine.TblRow == 0)
			{
				if (m_frmItmTot510 == null)
					m_frmItmTot510 = TaxData.Frm[EDatZHN.Kapitalverkehrsteuer].Default.Itm[EFrm_ZHN_VKL.Abgabetarifziffer510];

				if (m_frmItmTot510 != null)
				{
					ITaxCell taxCel =  tblLine.GetColValCell(ECol_ZHN_VKL.KapTot510);

					// Guarded so that a cell that already has reference cells keeps them, and a
					// repeated init does not rebind it.
					if(taxCel.RefCells == null || taxCel.RefCells.Count == 0)
						taxCel.SetGetInfo(new ITaxCell[1] { m_frmItmTot510.CCol });
				}
			}
		}
	}
}
