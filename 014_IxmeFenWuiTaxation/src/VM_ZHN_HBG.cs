using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
namespace IxmeFen.WuiTaxation;

public class VM_ZHN_HBG : TaxFrmItem {
   FrmView m_frmView;

   ITaxCell m_cellChkMain, m_cellChkSide, m_cellChkP1, m_cellChkP2;

   /// <summary>
   /// The page prints on both sides of the sheet.
   /// </summary>
   public VM_ZHN_HBG() : base( ETaxFrmDisplay.NamePrint, EFrmZHN.SteBG, EFrmZHN.SteBG1 ) {
      PrintDuplex = true; }

   public override void Setup() {
      var taxData = TaxData;
      var curTaxYear = TaxData.TaxYear;
      var form = TaxForm;
      // The first two characters of the display name are dropped before it labels the amount
      // fields. A name shorter than two characters would make Substring throw.
      var sTrimmedDisplayName = DisplayName.Substring( 2 );
      // Five spaces are the text shown for an unfilled decimal cell, so blank rows keep their
      // column width.
      var colUnfilled = new string( ' ', 5 );

      m_frmView = TaxData.Frm.InitData( EDatZHN._D_HBG, 1, typeof( EFrm_ZHN_HBG ) ).Default;

      // The four checkbox cells are kept as fields. Init pairs them into toggles, and
      // InheritIncome reads them when picking the field that receives the income.
      m_cellChkMain = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.본인2, ECellFmts.Chk_ ).CCol;
      m_cellChkSide = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.배우자2, ECellFmts.Chk_ ).CCol;
      m_cellChkP1 = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.세대주신고3, ECellFmts.Chk_ ).CCol;
      m_cellChkP2 = m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.세대원신고4, ECellFmts.Chk_ ).CCol;

      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상9 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상10 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상11 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상12 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상13 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상14 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상15 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상16 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상17 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상18 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상19 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상20 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상21 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상22 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상23 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상24 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상25 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상26 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상27 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상28 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상29 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상30 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상31 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상32 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상33 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상34 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상35 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상36 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상37 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상38 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상39 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상40 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상41 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상42 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상43 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상44 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상45 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상46 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상47 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상48 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상49 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상50 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상51 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상52 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상53 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상54 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상55 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상56 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상57 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상58 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상59 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상60 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상61 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상62 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상63 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상64 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상65 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상66 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상67 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상68 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상69 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상70 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상71 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상72 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상73 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상74 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상75 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상76 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상77 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상78 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상79 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상80 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상81 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상82 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상83 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상84 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상85 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상86 );
      // This row, like the other string rows in the sequence, takes text rather than an amount and
      // must not be added into any total.
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상87 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상88 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상89 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상90 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상91 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상92 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상93 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상94 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상95 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상96 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상97 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상98 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상99 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상100 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상101 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상102 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상103 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상104 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상105 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상106 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상107 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상108 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상109 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상110 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상111 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상112 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상113 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상114 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상115 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상116 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상117 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상118 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상119 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상120 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상121 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상122 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상123 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상124 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상125 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상126 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상127 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상128 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상129 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상130 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상131 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상132 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상133 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상134 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상135 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상136 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상137 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상138 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상139 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상140 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상141 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상142 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상143 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상144 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상145 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상146 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상147 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상148 );
      // Decimal rows in the repeating blocks share one display format and show the five-space
      // blank when empty.
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상149 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상150 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상151 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상152 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상153 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상154 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상155 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상156 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상157 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상158 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상159 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상160 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상161 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상162 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상163 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상164 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상165 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상166 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상167 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상168 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상169 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상170 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상171 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상172 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상173 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상174 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상175 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상176 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상177 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상178 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상179 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상180 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상181 );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상182 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상183 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValDblC01>( form, EFrm_ZHN_HBG.소득금액0세_6세공제대상184 ).CCol.SetValFmt( ETaxValString.GA7_, " ", colUnfilled );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.건강보험료특별소득공제_적용 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.연금보험료공제_사립학교교직원 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.연금보험료공제_공무원 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.연금보험료공제_군인 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.보험료공제_적용 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.개인연금저축_적용 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.주택저축_적용 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.주택마련저축_적용 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.문화_학교_대상 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.문화_학교_대상2 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.기부금_사회_대상 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.기부금_사회_대상2 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.신용카드_적용 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.세액감면 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.세액공제 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.국가유공자_장애인 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.우리시도 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.과세_종합_금속광업 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.과세_종합_석유가스 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.과세_종합_입지선정 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.과세_종합_고용창출 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.지침_신고대상자 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.지침_전산여부 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.지침_고지서발송대상자 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.지침_비송달자 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.지침_체납자 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.지침_비고 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.확인_신고대상자 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.확인_전산여부 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.확인_고지서발송대상자 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.확인_비송달자 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.확인_체납자 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.확인_비고 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.종교단체_대상 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.종교단체_대상2 );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.신고일 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.신고시 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.납부여부 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.납부일 );
      m_frmView.InitItm<ValBool>( form, EFrm_ZHN_HBG.추납여부 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.추납일 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.소득세_지정_직원 );
      m_frmView.InitItm<string>( form, EFrm_ZHN_HBG.주체_표시공무원 );

      // All four amount fields carry the trimmed page name as their label, and all of them are
      // filled by InheritIncome in Init.
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액본인1, ECellFmts.Num_, null, sTrimmedDisplayName );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액본인2, ECellFmts.Num_, null, sTrimmedDisplayName );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액배우자1, ECellFmts.Num_, null, sTrimmedDisplayName );
      m_frmView.InitItm<ValInt32>( form, EFrm_ZHN_HBG.소득금액배우자2, ECellFmts.Num_, null, sTrimmedDisplayName );
   }

   public override void Init() {
      var td = TaxData;
      var 올년도 = TaxData.TaxYear;
      var form = TaxForm;
      var view = m_frmView;
      var axNum = TaxData.Frm[ EDatZHN._D_HFE ].Default.Itm;
      var cNum1 = axNum[EFrm_ZHN_HFE.Val120];
      var cNum2 = axNum[EFrm_ZHN_HFE.Val121];
      var cNum3 = axNum[EFrm_ZHN_HFE.Val122];
      var cNum4 = axNum[EFrm_ZHN_HFE.Val123];

      // GetCommon yields a boxed value. It is unboxed as decimal first and then narrowed to int.
      // Casting a boxed decimal straight to int would throw InvalidCastException. Each limit is
      // looked up for the return's tax year, so the caps follow the year being filed.
      int _1명당_연금보험료공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnAdult, 올년도 );
      int _1명당_보험료공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnTeen, 올년도 );
      int _1명당_개인연금저축공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnChild, 올년도 );
      int _1명당_주택저축공제한도액 = ( int )( decimal )TaxConstants.GetCommon( ETaxConst.AgrarNaturalOwnInfant, 올년도 );

      // The toggle is applied in both directions so that checking either box clears the other.
      // Setting it on only one side would let both end up checked, and then two amount fields
      // would receive the income.
      m_cellChkMain.ApplyToggleTo( true, m_cellChkSide );
      m_cellChkSide.ApplyToggleTo( true, m_cellChkMain );

      // The household head and member boxes form a second exclusive pair, linked the same way as
      // the taxpayer and spouse pair.
      m_cellChkP1.ApplyToggleTo( true, m_cellChkP2 );
      m_cellChkP2.ApplyToggleTo( true, m_cellChkP1 );

      // Either box changing updates IsFormPerson and IsFormPartner. Both boxes carry the action,
      // because toggling one also flips the other.
      m_cellChkP1.SetChangeAction( SetFormBelonging );
      m_cellChkP2.SetChangeAction( SetFormBelonging );

      // Row 15 is rows 9 and 11 added, minus row 13. For example, 9 = 500, 11 = 300 and 13 = 200
      // give 600.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상15 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상9 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상11 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상15 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상13 ].CCol );

      // Row 19 builds on row 15, so it is row 15 minus row 17. With row 15 at 600 and row 17 at
      // 100, row 19 is 500.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상19 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상15 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상19 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상17 ].CCol );

      // This is the same pattern as rows 15 and 19, for the second column: row 16 is rows 10 and
      // 12 minus row 14.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상16 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상10 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상12 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상16 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상14 ].CCol );

      // Row 20 is row 16 minus row 18.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상20 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상16 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상20 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상18 ].CCol );

      // These four rows each add two inputs and subtract a third, in parallel columns 21 to 32.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상33 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상21 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상25 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상33 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상29 ].CCol );

      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상34 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상22 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상26 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상34 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상30 ].CCol );

      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상35 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상23 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상27 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상35 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상31 ].CCol );

      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상36 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상24 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상28 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상36 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상32 ].CCol );

      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상45 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상37 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상41 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상46 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상38 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상42 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상47 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상39 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상43 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상48 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상40 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상44 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상53 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상49 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상50 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상51 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상52 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상57 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상54 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상55 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상56 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상60 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상58 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상59 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상63 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상61 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상62 ].CCol
      );
      // Row 66 adds the subtotals from rows 53, 57, 60 and 63 to the two direct entries in rows 64
      // and 65. The subtotals must stay linked above for this total to be right.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상66 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상53 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상57 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상60 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상63 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상64 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상65 ].CCol
      );
      // This row is computed, not summed. The per-person pension limit goes in as the calculation
      // parameter, and rows 67 and 68 are the inputs. The three rows below follow the same
      // pattern, each with its own yearly limit.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상69 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_연금보험료공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상67 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상68 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상72 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_보험료공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상70 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상71 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상75 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_개인연금저축공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상73 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상74 ].CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상78 ].CCol.SetCalcFunc( true,
         VM_ZHN_HBB.CalcNaturalIncome, _1명당_주택저축공제한도액 ).UseCells(
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상76 ].CCol,
            view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상77 ].CCol );
      // Row 80 adds the four capped results. The capped rows feed in, not their raw inputs, so the
      // yearly limits carry into this total.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상80 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상69 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상72 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상75 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상78 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상79 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상83 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상81 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상82 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상89 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상84 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상85 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상86 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상88 ].CCol
      );
      // Row 91 gathers the group totals from rows 66, 80, 83 and 89 plus row 90. Row 97 then adds
      // row 96 on top.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상91 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상66 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상80 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상83 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상89 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상90 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상96 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상92 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상93 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상94 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상95 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상97 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상91 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상96 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상103 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상98 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상99 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상100 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상101 ].CCol
      );
      // Row 104 is row 97 minus row 103. For example, 97 = 10,000 and 103 = 2,500 give 7,500.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상104 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상97 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상104 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상103 ].CCol);
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상108 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상105 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상106 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상107 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상112 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상109 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상110 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상111 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상118 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상113 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상114 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상115 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상116 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상117 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상124 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상120 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상121 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상122 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상123 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상125 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상108 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상112 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상118 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상119 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상124 ].CCol
      );
      // Row 130 is left out of this sum. It has a different value type from its neighbours, even
      // though it sits among the summed rows.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상132 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상126 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상127 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상129 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상131 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상135 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상133 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상134 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상143 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상138 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상140 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상142 ].CCol
      );
      // Row 144 collects the deduction side: rows 125, 132, 135, 136 and 143.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상144 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상125 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상132 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상135 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상136 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상143 ].CCol
      );
      // Rows 145 and 146 mirror rows 104 and 144, so row 147 can be written as a single
      // subtraction.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상145 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상104 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상146 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상144 ].CCol
      );
      // Row 147 is row 104 minus row 144. For example, 7,500 - 3,000 = 4,500. This is the income
      // that InheritIncome hands to the selected person's amount field, and it can go below zero
      // when deductions exceed income.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상147 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상145 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상147 ].CCol.SubTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상146 ].CCol
      );
      // The three totals run down the repeating blocks at a stride of four rows. Row 172 takes the
      // first column of each block, row 173 the second and row 174 the third.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상172 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상149 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상153 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상157 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상161 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상165 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상169 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상173 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상150 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상154 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상158 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상162 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상166 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상170 ].CCol
      );
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상174 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상151 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상155 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상159 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상163 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상167 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상171 ].CCol
      );
      // Row 181 holds text and is skipped, so the sum jumps from row 180 to row 182.
      view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상183 ].CCol.AddTotSum(
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상175 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상176 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상177 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상178 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상179 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상180 ].CCol,
         view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상182 ].CCol
      );

      (view.Itm[ EFrm_ZHN_HBG.소득금액본인1 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkMain, m_cellChkP1, view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상147 ].CCol );
      (view.Itm[ EFrm_ZHN_HBG.소득금액본인2 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkMain, m_cellChkP2, view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상147 ].CCol );
      (view.Itm[ EFrm_ZHN_HBG.소득금액배우자1 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkSide, m_cellChkP1, view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상147 ].CCol );
      (view.Itm[ EFrm_ZHN_HBG.소득금액배우자2 ].CCol).SetCalcFunc( true, InheritIncome )
         .UseCells( m_cellChkSide, m_cellChkP2, view.Itm[ EFrm_ZHN_HBG.소득금액0세_6세공제대상147 ].CCol );

      // Each amount field is tied to a matching family-count field on the HFE page, numbered one
      // to four in the same order as the taxpayer and spouse fields.
      view.Itm[ EFrm_ZHN_HBG.소득금액본인1 ].CCol.SetRefInfo( cNum1.CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액본인2 ].CCol.SetRefInfo( cNum2.CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액배우자1 ].CCol.SetRefInfo( cNum3.CCol );
      view.Itm[ EFrm_ZHN_HBG.소득금액배우자2 ].CCol.SetRefInfo( cNum4.CCol );
   }

   public override void InitFocus() {
      SetInitCell();
   }

   public override void RunClear() {
      FrmClear();
   }

   /// <summary>
   /// This page always reports that it cannot be cleared, even though RunClear is implemented.
   /// </summary>
   public override bool CanClear { get {
         return false;
      } }

   public override void EvalData() {
      // HasData comes from the stored page data, not from the view cells.
      var hasData = TaxData.Frm[ EDatZHN._D_HBG ].HasData;
      HasData = hasData;
   }

   public override void InitFrmDefaults() {
      // If neither box of a pair is checked, one default is chosen, so InheritIncome always has
      // one side to fill. A pair that already has a selection is left as the user set it.
      if( m_cellChkMain.NotChecked && m_cellChkSide.NotChecked )
         m_cellChkMain.SetTaxVal( ValBool.True );
      if( m_cellChkP1.NotChecked && m_cellChkP2.NotChecked )
         m_cellChkP1.SetTaxVal( ValBool.True );
   }

   /// <summary>
   /// Returns the source amount only when both checkboxes passed with it are checked; otherwise it
   /// returns zero. Because each checkbox pair is mutually exclusive, at most one of the four
   /// amount fields carries the income at a time. The other three show zero rather than keeping a
   /// stale value.
   /// </summary>
   public ValInt32 InheritIncome( ValInt32 curValue, object?[] calcParams, ITaxCell[] calcCells ) {
      var value = ValInt32.Zero;

      var valTgtR = (( ITaxCell<ValBool> )calcCells[ 1 ]).GetValue();
      var valTgtS = (( ITaxCell<ValBool> )calcCells[ 2 ]).GetValue();
      var valSource = (( ITaxCell<ValInt32> )calcCells[ 3 ]).GetValue();

      // Both flags must be true. One tells whether this field is the taxpayer's or the spouse's,
      // the other whether it is the head's or the member's. If either is false, the field stays at
      // zero.
      if( valTgtR && valTgtS )
         value = valSource;

      return value;
   }

   /// <summary>
   /// Only the head and member boxes drive these two properties. The taxpayer and spouse pair does
   /// not affect them.
   /// </summary>
   private void SetFormBelonging() {
      IsFormPerson = m_cellChkP1.BooleanVal;
      IsFormPartner = m_cellChkP2.BooleanVal;
   }
}
