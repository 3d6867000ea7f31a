/*
 * Sets up one multi-section tax form page and builds its totals. Setup declares every cell, and
 * Init ties those cells into running totals so that entered amounts roll up into section
 * subtotals, two grand totals and their difference. Setup must run before Init, InitFrmDefaults or
 * SetFormBelonging, because it creates the frame view and the four checkbox cells they all use.
 * InheritIncome copies the final difference into each of four output cells whose two checkboxes,
 * one from the Main/Side pair and one from the P1/P2 pair, are both checked; the rest get zero.
 * Those outputs are related to four cells of the _D_HFE form data. The P1/P2 pair also drives the
 * IsFormPerson and IsFormPartner flags whenever either box changes.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
namespace IxmeFen.WuiTaxation;

/// <summary>
/// Form item for the _D_HBG data. It keeps its frame view and both checkbox pairs in fields because
/// Init, InitFrmDefaults and SetFormBelonging read them after Setup has returned.
/// </summary>
public class VM_ZHN_HBG : TaxFrmItem {
   /// <summary>
   /// Default view over the _D_HBG data. It is assigned in Setup, and Init looks up every cell
   /// through it by EFrm_ZHN_HBG value. It is null until Setup runs.
   /// </summary>
   FrmView m_frmView;

   /// <summary>
   /// The Main/Side pair and the P1/P2 pair, kept as cells so Init can link each pair and pass them
   /// to InheritIncome. Every output cell uses one box from each pair.
   /// </summary>
   ITaxCell m_cellChkMain, m_cellChkSide, m_cellChkP1, m_cellChkP2;

   /// <summary>
   /// Hands the NamePrint display mode and the two EFrmZHN values to TaxFrmItem and turns
   /// PrintDuplex on for this form.
   /// </summary>
   public VM_ZHN_HBG() : base( ETaxFrmDisplay.NamePrint, EFrmZHN.SteBG, EFrmZHN.SteBG1 ) {
      PrintDuplex = true; }

   /// <summary>
   /// Registers every cell of the form with the frame view and gives each a value type: ValInt32,
   /// ValDblC01, string or ValBool. Registration follows the form's section numbering. Init fetches
   /// these cells again through view.Itm with the same enum values, so every enum value Init uses
   /// needs its matching registration here.
   /// </summary>
   public override void Setup() {
      var taxData = TaxData;
      var curTaxYear = TaxData.TaxYear;
      var form = TaxForm;
      // Drops the first two characters of DisplayName and passes the rest to the four output cells
      // at the end of Setup. String.Substring throws ArgumentOutOfRangeException when DisplayName
      // has fewer than two characters.
      var sTrimmedDisplayName = DisplayName.Substring( 2 );
      // Five spaces, passed as the last argument of every SetValFmt call on the ValDblC01 cells of
      // section 03.
      var colUnfilled = new string( ' ', 5 );

      // Asks TaxData.Frm to set up the _D_HBG data with a count of 1 and the EFrm_ZHN_HBG layout,
      // and keeps its Default view. Every later cell lookup in this class goes through this view.
      m_frmView = TaxData.Frm.InitData( EDatZHN._D_HBG, 1, typeof( EFrm_ZHN_HBG ) ).Default;

      // Registers the four checkboxes with the Chk_ format and keeps their CCol cells in fields.
      // Init links and reads them, and InitFrmDefaults sets their starting state.
      m_cellChkMain = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.ChkMain, ECellFmts.Chk_ ).CCol;
      m_cellChkSide = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.ChkSide, ECellFmts.Chk_ ).CCol;
      m_cellChkP1 = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.ChkP1, ECellFmts.Chk_ ).CCol;
      m_cellChkP2 = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.ChkP2, ECellFmts.Chk_ ).CCol;

      // Section 01 uses columns a and b for rows 010101 to 010106, then columns a to d for rows
      // 010201 to 010207. Init turns the Sum rows among them into totals of the Pos rows, so only
      // the Pos rows are plain inputs.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010101a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010101b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010102a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010102b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010103a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010103b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010104a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010104b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010105a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010105b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010106a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010106b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010201a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010201b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010201c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010201d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010202a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010202b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010202c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010202d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010203a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010203b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010203c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010203d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010204a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010204b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010204c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010204d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010205a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010205b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010205c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010205d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010206a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010206b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010206c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos010206d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010207a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010207b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010207c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum010207d );
      // Section 0201 cells. Several Sum cells here, such as Sum0201d and Sum0201h, later total
      // other Sum cells rather than only Pos rows.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201a01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201a02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201a03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201a04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201b01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201b02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201b03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201b03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201b04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201b05 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201b05 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201b06 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201b07 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201b07 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201c );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201d );
      // Each Num/Val pair from e01 to e04 is given to CalcNaturalIncome in Init as the two input
      // cells for the matching Pos0201e row, so those Pos rows are computed values. Pos0201e05 has
      // no such pair.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num0201e01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Val0201e01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201e01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num0201e02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Val0201e02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201e02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num0201e03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Val0201e03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201e03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num0201e04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Val0201e04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201e04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201e05 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201e );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201f01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201f02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201f );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201g01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201g02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201g03 );
      // Text cell next to Pos0201g04. Only the ValInt32 amount enters Sum0201g.
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt0201g04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201g04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201g );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201h );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201h );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201i01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201i02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201i03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201i04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201i );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201j );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201k01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201k02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201k03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0201k04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201k04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0201k );
      // Tot0201 becomes Sum0201j minus Sum0201k in Init, and Pos020301 copies it.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Tot0201 );
      // Section 0202 cells. Their totals build up to Tot0202, which Pos020302 copies.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202b01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202b02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202b03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202b03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202b04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202b05 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202b06 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202b07 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202c01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202c02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202c03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202c04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202c05 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202c05 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202d );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202e01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202e02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202e03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202e04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202e04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202e );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202f01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202f02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num0202f03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202f03 );
      // Prc0202f04 is a ValDblC01 cell with no SetValFmt call, unlike the ValDblC01 cells of
      // section 03.
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Prc0202f04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202f04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202f04 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202g01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202g02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202g02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202h );
      // The Txt0202i text cells sit beside Pos0202i01 to Pos0202i03. Only the amounts go into
      // Sum0202i03.
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt0202i01 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202i01 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt0202i02 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202i02 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt0202i03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos0202i03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum0202i03 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Tot0202 );
      // Pos020301, Pos020302 and Tot0203 are all set up in Init: the first two copy Tot0201 and
      // Tot0202, and Tot0203 is their difference.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos020301 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos020302 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Tot0203 );
      // In section 03, every ValDblC01 cell gets SetValFmt with ETaxValString.GA7_, a single space
      // and colUnfilled. The ValInt32 c column and the string labels are registered without
      // SetValFmt.
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030101 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030101a ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030101b ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030101c );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030102 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030102a ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030102b ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030102c );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030103 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030103a ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030103b ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030103c );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030104 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030104a ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030104b ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030104c );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030105 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030105a ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030105b ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030105c );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030106 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030106a ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Pos030106b ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030106c );
      // Sum030107a, b and c each total rows 030101 to 030106 of their own column in Init. The a
      // and b totals use the same format as the rows they add.
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Sum030107a ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Sum030107b ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Sum030107c );
      // Num030201 to Num030207 feed Sum030208 in Init. Num030209 and Num030210 are not part of
      // that sum.
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030201 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030202 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030203 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030204 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030205 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030206 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030207 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030207 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Sum030208 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.Num030209 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030210 );
      // Cells from Num030301 through the memo texts are given no formula in Init. They take their
      // values only from input.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030301 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030302 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030303 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030304 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030305 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030306 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030307 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030308 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030309a );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030309a );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030309b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030309b );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Num030310 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030401 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030402 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030403 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030404 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030405 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030406 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Pos030407 );
      // These ValBool cells are registered without the Chk_ format argument used for the four
      // field checkboxes, and Init neither links nor reads them.
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030501 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030502 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030503 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030504 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030505 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030506 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030601 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030602 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030603 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030604 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030605 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030701 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Val030701 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030702 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.Val030702 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030801 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030801 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.Txt030802 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.Chk030802 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.TxtMemoa );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.TxtMemob );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.TxtMemoc );

      // Four output cells, registered with the Num_ format, a null argument and the trimmed
      // display name. Init makes each a calculated copy of Tot0203 through InheritIncome and
      // relates it to one _D_HFE cell.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.TotMainP1, ECellFmts.Num_, null, sTrimmedDisplayName );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.TotMainP2, ECellFmts.Num_, null, sTrimmedDisplayName );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.TotSideP1, ECellFmts.Num_, null, sTrimmedDisplayName );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.TotSideP2, ECellFmts.Num_, null, sTrimmedDisplayName );
   }

   /// <summary>
   /// Wires the formulas. It links the checkbox pairs, then attaches running totals and calculation
   /// functions to cells created in Setup, which must have run first. Inner sums are declared
   /// before the sums that use them: section 01, then 0201, 0202, 0203 and section 03, and finally
   /// the four output cells.
   /// </summary>
   public override void Init() {
      var td = TaxData;
      var 올년도 = TaxData.TaxYear;
      var form = TaxForm;
      var view = m_frmView;
      // Reads the Val120 to Val123 cells from the default view of the _D_HFE form data. They are
      // tied to the four output cells at the end of Init.
      var axNum = TaxData.Frm[ EDatZHN._D_HFE ].Default.Itm;
      var cNum1 = axNum[EFrm_ZHN_HFE.Val120];
      var cNum2 = axNum[EFrm_ZHN_HFE.Val121];
      var cNum3 = axNum[EFrm_ZHN_HFE.Val122];
      var cNum4 = axNum[EFrm_ZHN_HFE.Val123];

      // Reads four values from TaxConstants for the form's tax year; each becomes the parameter of
      // one CalcNaturalIncome call below. Converting the decimal to int drops any fraction toward
      // zero, so 1234.9 becomes 1234. Values outside the int range throw OverflowException.
      int _1명당_연금보험료공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnAdult, 올년도 );
      int _1명당_보험료공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnTeen, 올년도 );
      int _1명당_개인연금저축공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnChild, 올년도 );
      int _1명당_주택저축공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnInfant, 올년도 );

      // Each box of a pair is registered against the other in both directions, so the link is in
      // place whichever box is clicked. Main/Side form one pair and P1/P2 the other.
      m_cellChkMain.ApplyToggleTo( true, m_cellChkSide );
      m_cellChkSide.ApplyToggleTo( true, m_cellChkMain );

      m_cellChkP1.ApplyToggleTo( true, m_cellChkP2 );
      m_cellChkP2.ApplyToggleTo( true, m_cellChkP1 );

      // Only the P1/P2 pair has a change action. Main and Side influence the output cells through
      // InheritIncome alone.
      m_cellChkP1.SetChangeAction( SetFormBelonging );
      m_cellChkP2.SetChangeAction( SetFormBelonging );

      // Sum010104a is Pos010101a plus Pos010102a minus Pos010103a, built from one AddTotSum call
      // and one SubTotSum call. For example, 100 + 50 − 30 gives 120.
      view.Itm[ EFrm_ZHN_HBG.Sum010104a ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010101a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010102a ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010104a ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010103a ].CCol );

      // Sum010106a starts from Sum010104a rather than the Pos rows and subtracts Pos010105a. With
      // 120 from above and 20 here, it is 100.
      view.Itm[ EFrm_ZHN_HBG.Sum010106a ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum010104a ].CCol );
      view.Itm[ EFrm_ZHN_HBG.Sum010106a ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010105a ].CCol );

      // Column b repeats the column a chain: Sum010104b is built from Pos010101b, Pos010102b and
      // Pos010103b, and Sum010106b is built from that minus Pos010105b.
      view.Itm[ EFrm_ZHN_HBG.Sum010104b ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010101b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010102b ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010104b ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010103b ].CCol );

      view.Itm[ EFrm_ZHN_HBG.Sum010106b ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum010104b ].CCol );
      view.Itm[ EFrm_ZHN_HBG.Sum010106b ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010105b ].CCol );

      // For each column from a to d, Sum010204 is Pos010201 plus Pos010202 minus Pos010203 of that
      // column.
      view.Itm[ EFrm_ZHN_HBG.Sum010204a ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010201a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010202a ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010204a ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010203a ].CCol );

      view.Itm[ EFrm_ZHN_HBG.Sum010204b ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010201b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010202b ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010204b ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010203b ].CCol );

      view.Itm[ EFrm_ZHN_HBG.Sum010204c ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010201c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010202c ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010204c ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010203c ].CCol );

      view.Itm[ EFrm_ZHN_HBG.Sum010204d ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010201d ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010202d ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010204d ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010203d ].CCol );

      // For each column from a to d, Sum010207 adds only Pos010205 and Pos010206 of that column.
      // It does not include Sum010204.
      view.Itm[ EFrm_ZHN_HBG.Sum010207a ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010205a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010206a ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010207b ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010205b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010206b ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010207c ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010205c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010206c ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum010207d ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos010205d ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos010206d ].CCol
      );
      // Sum0201a adds rows a01 to a04. The b rows are split into three groups, b01 to b03, b04 to
      // b05 and b06 to b07, each totalled in the Sum cell named after its last row.
      view.Itm[ EFrm_ZHN_HBG.Sum0201a ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201a01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201a02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201a03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201a04 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum0201b03 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201b01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201b02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201b03 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum0201b05 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201b04 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201b05 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum0201b07 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201b06 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201b07 ].CCol
      );
      // Sum0201d adds the four subtotals above plus the entered Pos0201c and Pos0201d. For
      // example, a = 10, b03 = 20, b05 = 5, b07 = 5, c = 3 and d = 2 give 45.
      view.Itm[ EFrm_ZHN_HBG.Sum0201d ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum0201a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0201b03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0201b05 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0201b07 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201d ].CCol
      );
      // Pos0201e01 to Pos0201e04 are calculated, not entered. Each calls
      // VM_ZHN_HBB.CalcNaturalIncome with one TaxConstants value as its parameter and reads its
      // own Num and Val cells. The four calls differ only in which constant and which pair they
      // use.
      view.Itm[ EFrm_ZHN_HBG.Pos0201e01 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_연금보험료공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.Num0201e01 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.Val0201e01 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.Pos0201e02 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_보험료공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.Num0201e02 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.Val0201e02 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.Pos0201e03 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_개인연금저축공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.Num0201e03 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.Val0201e03 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.Pos0201e04 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_주택저축공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.Num0201e04 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.Val0201e04 ].CCol );
      // Sum0201e adds the four calculated e rows and the entered Pos0201e05.
      view.Itm[ EFrm_ZHN_HBG.Sum0201e ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201e01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201e02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201e03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201e04 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201e05 ].CCol
      );
      // Sum0201f adds the two f rows.
      view.Itm[ EFrm_ZHN_HBG.Sum0201f ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201f01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201f02 ].CCol
      );
      // Sum0201g adds the four g amounts. The Txt0201g04 text cell plays no part.
      view.Itm[ EFrm_ZHN_HBG.Sum0201g ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201g01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201g02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201g03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201g04 ].CCol
      );
      // Sum0201h adds the d, e, f and g subtotals and the entered Pos0201h. This makes it the
      // widest subtotal of section 0201 before the i rows are added.
      view.Itm[ EFrm_ZHN_HBG.Sum0201h ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum0201d ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0201e ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0201f ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0201g ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201h ].CCol
      );
      // Sum0201i adds rows i01 to i04, which are kept apart from Sum0201h until Sum0201j.
      view.Itm[ EFrm_ZHN_HBG.Sum0201i ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201i01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201i02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201i03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201i04 ].CCol
      );
      // Sum0201j is Sum0201h plus Sum0201i.
      view.Itm[ EFrm_ZHN_HBG.Sum0201j ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum0201h ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0201i ].CCol
      );
      // Sum0201k adds rows k01 to k04 directly. Tot0201 then subtracts it.
      view.Itm[ EFrm_ZHN_HBG.Sum0201k ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0201k01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201k02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201k03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0201k04 ].CCol
      );
      // Tot0201 is Sum0201j minus Sum0201k, built from one AddTotSum call and one SubTotSum call.
      // With j = 300 and k = 40, it is 260.
      view.Itm[ EFrm_ZHN_HBG.Tot0201 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum0201j ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Tot0201 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum0201k ].CCol);
      // Sum0202b03 adds b01 to b03, and Sum0202b07 adds b04 to b06, even though its name ends in
      // b07.
      view.Itm[ EFrm_ZHN_HBG.Sum0202b03 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0202b01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202b02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202b03 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum0202b07 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0202b04 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202b05 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202b06 ].CCol
      );
      // Sum0202c05 adds the five c rows.
      view.Itm[ EFrm_ZHN_HBG.Sum0202c05 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0202c01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202c02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202c03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202c04 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202c05 ].CCol
      );
      // Sum0202e04 adds e01 to e04. It is then used again as one term of Sum0202e.
      view.Itm[ EFrm_ZHN_HBG.Sum0202e04 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0202e01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202e02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202e03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202e04 ].CCol
      );
      // Sum0202e combines the b03, b07 and c05 subtotals, the entered Pos0202d and the e04
      // subtotal.
      view.Itm[ EFrm_ZHN_HBG.Sum0202e ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum0202b03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0202b07 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0202c05 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202d ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0202e04 ].CCol
      );
      // Sum0202f04 adds the four f amounts. Num0202f03 and Prc0202f04 are not terms of this sum.
      view.Itm[ EFrm_ZHN_HBG.Sum0202f04 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0202f01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202f02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202f03 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202f04 ].CCol
      );
      // Sum0202g02 adds the two g rows.
      view.Itm[ EFrm_ZHN_HBG.Sum0202g02 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0202g01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202g02 ].CCol
      );
      // Sum0202i03 adds the three i amounts. Their text labels are not included.
      view.Itm[ EFrm_ZHN_HBG.Sum0202i03 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos0202i01 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202i02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202i03 ].CCol
      );
      // Tot0202 is Sum0202e plus Sum0202f04 plus Sum0202g02 plus the entered Pos0202h plus
      // Sum0202i03. For example, 50 + 20 + 10 + 5 + 15 gives 100.
      view.Itm[ EFrm_ZHN_HBG.Tot0202 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Sum0202e ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0202f04 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0202g02 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos0202h ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Sum0202i03 ].CCol
      );
      // Pos020301 and Pos020302 each have a single source, so they copy Tot0201 and Tot0202 into
      // section 0203.
      view.Itm[ EFrm_ZHN_HBG.Pos020301 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Tot0201 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Pos020302 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Tot0202 ].CCol
      );
      // Tot0203 is Pos020301 minus Pos020302; for example, 260 − 100 = 160. This is the amount
      // InheritIncome passes to the output cells.
      view.Itm[ EFrm_ZHN_HBG.Tot0203 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos020301 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Tot0203 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos020302 ].CCol
      );
      // Sum030107a, b and c each add rows 030101 to 030106 of their own column. The a and b
      // columns are ValDblC01 cells, while c is ValInt32.
      view.Itm[ EFrm_ZHN_HBG.Sum030107a ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos030101a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030102a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030103a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030104a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030105a ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030106a ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum030107b ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos030101b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030102b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030103b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030104b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030105b ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030106b ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.Sum030107c ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Pos030101c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030102c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030103c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030104c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030105c ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Pos030106c ].CCol
      );
      // Sum030208 adds the seven ValDblC01 cells Num030201 to Num030207.
      view.Itm[ EFrm_ZHN_HBG.Sum030208 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.Num030201 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Num030202 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Num030203 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Num030204 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Num030205 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Num030206 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.Num030207 ].CCol
      );

      (view.Itm[ EFrm_ZHN_HBG.TotMainP1 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkMain, m_cellChkP1, view.Itm[ EFrm_ZHN_HBG.Tot0203 ].CCol );
      (view.Itm[ EFrm_ZHN_HBG.TotMainP2 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkMain, m_cellChkP2, view.Itm[ EFrm_ZHN_HBG.Tot0203 ].CCol );
      (view.Itm[ EFrm_ZHN_HBG.TotSideP1 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkSide, m_cellChkP1, view.Itm[ EFrm_ZHN_HBG.Tot0203 ].CCol );
      (view.Itm[ EFrm_ZHN_HBG.TotSideP2 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkSide, m_cellChkP2, view.Itm[ EFrm_ZHN_HBG.Tot0203 ].CCol );

      // Just above, each output cell gets InheritIncome together with one Main/Side box, one P1/P2
      // box and Tot0203. Here each output is related through SetRefInfo to one _D_HFE cell: MainP1
      // to Val120, MainP2 to Val121, SideP1 to Val122 and SideP2 to Val123.
      view.Itm[ EFrm_ZHN_HBG.TotMainP1 ].CCol.SetRefInfo( cNum1.CCol );
      view.Itm[ EFrm_ZHN_HBG.TotMainP2 ].CCol.SetRefInfo( cNum2.CCol );
      view.Itm[ EFrm_ZHN_HBG.TotSideP1 ].CCol.SetRefInfo( cNum3.CCol );
      view.Itm[ EFrm_ZHN_HBG.TotSideP2 ].CCol.SetRefInfo( cNum4.CCol );
   }

   /// <summary>
   /// Passes initial focus placement to SetInitCell and picks no cell of its own.
   /// </summary>
   public override void InitFocus() {
      SetInitCell();
   }

   /// <summary>
   /// Clearing goes through FrmClear. CanClear, below, reports false regardless.
   /// </summary>
   public override void RunClear() {
      FrmClear();
   }

   /// <summary>
   /// Returns false whatever the form currently holds.
   /// </summary>
   public override bool CanClear { get {
         return false;
      } }

   /// <summary>
   /// HasData copies the _D_HBG data set's own HasData flag without looking at individual cells.
   /// </summary>
   public override void EvalData() {
      var hasData = TaxData.Frm[ EDatZHN._D_HBG ].HasData;
      HasData = hasData;
   }

   /// <summary>
   /// Ensures each pair starts with a checked box. If neither Main nor Side is checked, Main is
   /// checked; if neither P1 nor P2 is checked, P1 is checked. A pair that already has a checked
   /// box is left unchanged. It relies on the fields set in Setup.
   /// </summary>
   public override void InitFrmDefaults() {
      if( m_cellChkMain.NotChecked && m_cellChkSide.NotChecked )
         m_cellChkMain.SetTaxVal( ValBool.True );
      if( m_cellChkP1.NotChecked && m_cellChkP2.NotChecked )
         m_cellChkP1.SetTaxVal( ValBool.True );
   }

   /// <summary>
   /// Calculation function for the four output cells. It casts positions 1, 2 and 3 of calcCells to
   /// the two checkbox cells and the ValInt32 total, matching the order passed to UseCells in Init,
   /// and never reads position 0. A cell of another type at those positions makes the cast throw
   /// InvalidCastException. curValue and calcParams are not used.
   /// </summary>
   public ValInt32 InheritIncome( ValInt32 curValue, object?[] calcParams, ITaxCell[] calcCells ) {
      var value = ValInt32.Zero;

      var valTgtR = (( ITaxCell<ValBool> )calcCells[ 1 ]).GetValue();
      var valTgtS = (( ITaxCell<ValBool> )calcCells[ 2 ]).GetValue();
      var valSource = (( ITaxCell<ValInt32> )calcCells[ 3 ]).GetValue();

      // The total passes through only when both boxes are checked. For example, with Main and P2
      // checked, Side and P1 unchecked and Tot0203 = 160, TotMainP2 shows 160 and the other three
      // show 0.
      if( valTgtR && valTgtS )
         value = valSource;

      return value;
   }

   /// <summary>
   /// Change handler for P1 and P2. It reads both boxes regardless of which one changed, so
   /// IsFormPerson and IsFormPartner always match the current state of the whole pair.
   /// </summary>
   private void SetFormBelonging() {
      IsFormPerson = m_cellChkP1.BooleanVal;
      IsFormPartner = m_cellChkP2.BooleanVal;
   }
}
