/*
 * Builds a tax-form page whose cells hold asset, liability, taxable-wealth and benefit amounts,
 * and turns them into eZH XML objects. Setup registers the page's cells in TaxData under
 * EDatZHN.HFV. Init reads the view that Setup created, so Setup must run first. Init then links
 * those cells to cells of other forms and defines the subtotal chain Itm14, Itm16 and Itm19 over
 * the S, P1, P2 and P3 columns. GetXml0119 reads the resulting column values and several detail
 * tables, fills mainForm and extContent, and appends validation messages to errResult.
 */
using System;
using System.Collections.Generic;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.List;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
/// <summary>
/// Form page model: the base constructor receives the full display mode and the page identifier,
/// and the overrides below supply setup, linking, clearing and export behaviour.
/// </summary>
public class VM_ZHN_HFV : TaxFrmItem {

/// <summary>
/// Default view of the HFV form data, assigned in Setup; Init and GetXml0119 fetch the same view
/// again from TaxData instead of using this field.
/// </summary>
IxmeFen.WpfTax.FrmView m_frmView;


public VM_ZHN_HFV():base(ETaxFrmDisplay.Full,EFrmZHN.SteHFV) {

// IsFormOutput is set to false in the constructor, before any Setup or Init call on the instance.
IsFormOutput = false;

}

#region Init

/// <summary>
/// Registers the page's cells one by one; each InitItm call fixes the cell's value type, cell
/// format, code string and label.
/// </summary>
public override void Setup() {

	// TaxForm is boxed once into an object and passed as the first argument to every InitItm call
	// below.
	object frmNo=TaxForm;

	// Creates the HFV form data keyed by the EFrm_ZHN_HFV enum; this must come before the Default
	// lookup on the next line and before every InitItm call.
	TaxData.Frm.InitData(EDatZHN.HFV,1,new Type[] {typeof(EFrm_ZHN_HFV)});
	m_frmView=TaxData.Frm[EDatZHN.HFV].Default;

	// Each value cell gets the ValInt32 type, a code string and a label that repeats the code in
	// brackets; GetXml0119 later reads these cells by enum member, not by code.
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm01_Val,ECellFmts.VALUE,"400","[400] Wertschriften");
	// Text cells such as this one are registered with neither a code nor a label.
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm02_Txt,ECellFmts.LABEL,null,null);
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm03_Val,ECellFmts.VALUE,"404","[404] Bargeld, Gold und andere Edelmetalle");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm04_Val,ECellFmts.VALUE,"406","[406] Lebens- und Rentenversicherungen");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm05_Val,ECellFmts.VALUE,"412","[412] Motorfahrzeuge");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm06_Val,ECellFmts.VALUE,"414","[414] Anteile an unverteilten Erbschaften");
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm07_Txt,ECellFmts.LABEL,null,null);
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm08_Val,ECellFmts.VALUE,"416","[416] Übriges Vermögen");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm09_Val,ECellFmts.VALUE,"9020","[9020] Diff. Bewertung");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm10_Val,ECellFmts.VALUE,"420","[420] EFH/Stockwerkeigentum");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm11_Val,ECellFmts.VALUE,"421","[421] Lsch zum Verkehrswort");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm12_Val,ECellFmts.VALUE,"422","[422] Lsch zum Ertragswert");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm13_Val,ECellFmts.VALUE,"430","[430] Eigenkapital");
	// Itm14 receives the asset total in Init; it has a code but a null label, as do the totals
	// Itm16 and Itm19.
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm14_Val,ECellFmts.VALUE,"460",null);
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm15_Val,ECellFmts.VALUE,"470","[470] Schulden");
	// VALUE_TOT is used only for Itm16 and Itm19, both of which Init fills through AddTotSum and
	// SubTotSum chains rather than through links to other forms.
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm16_Val,ECellFmts.VALUE_TOT,"490",null);

	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm17_Val,ECellFmts.VALUE,"494","[494] Steuerbares Vermögen andere Kantone");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm18_Val,ECellFmts.VALUE,"496","[496] Steuerbares Vermögen Ausland");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm19_Val,ECellFmts.VALUE_TOT,"498",null);
	
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm20_Val,ECellFmts.VALUE,"510","[510] Kapitalleistungen");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm21_Val,ECellFmts.VALUE,"516","[516] Leistungen (erhalten)");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.Itm22_Val,ECellFmts.VALUE,"519","[519] Leistungen (ausgerichtet)");
	// WeFinal_28 and ParkRateSum use the ColS_ format and carry a label but no code string.
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.WeFinal_28,ECellFmts.ColS_,null,"Total Nachzahlung");
	m_frmView.InitItm<ValInt32>(frmNo,EFrm_ZHN_HFV.ParkRateSum,ECellFmts.ColS_,null,"Vermögenswert Vorjahr");

	// Itm23 to Itm42 are centred text cells; GetXml0119 reads Itm23 as the commentary, Itm24 and
	// Itm25 as attachment texts, and Itm31 to Itm38 through CCol.BooleanVal as attachment flags.
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm23_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm24_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm25_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm26_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm27_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm28_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm29_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm30_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm31_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm32_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm33_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm34_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm35_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm36_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm37_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm38_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm39_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm40_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm41_Txt,ECellFmts.LABEL_CENTER,null,null);
	m_frmView.InitItm<string>(frmNo,EFrm_ZHN_HFV.Itm42_Txt,ECellFmts.LABEL_CENTER,null,null);

	// The page's only ValBool cell, registered with the centred label format and with no code or
	// label.
	m_frmView.InitItm<ValBool>(frmNo,EFrm_ZHN_HFV.Itm43_Chk,ECellFmts.LABEL_CENTER,null,null);
	}

/// <summary>
/// Builds the calculation graph: each value cell's S column is bound to a column of another form,
/// and Itm14, Itm16 and Itm19 are derived from the page's own cells. Every lookup indexes views and
/// items that the other forms must already have created.
/// </summary>
public override void Init() {

	FrmView frmHFV=TaxData.Frm[EDatZHN.HFV].Default;

	/* views */
	FrmView frmICT=TaxData.Frm[EDatZHN.ICT].Default;
	FrmView frmEST=TaxData.Frm[EDatZHN.EST].Default;
	FrmView frmDBT=TaxData.Frm[EDatZHN.DBT].Default;
	// HAB, HAV and MSE are each read through two views, View[0] and View[1], so that Itm13 can
	// reference the same item in both.
	FrmView frmHAB=TaxData.Frm[EDatZHN.HAB].View[0];
	FrmView frmHABResult=TaxData.Frm[EDatZHN.HAB].View[1];
	FrmView frmHAV=TaxData.Frm[EDatZHN.HAV].View[0];
	FrmView frmHAVResult=TaxData.Frm[EDatZHN.HAV].View[1];
	FrmView frmMSE=TaxData.Frm[EDatZHN.MSE].View[0];
	FrmView frmMSEResult=TaxData.Frm[EDatZHN.MSE].View[1];
	FrmView frmFENLEVEL=TaxData.Frm[EDatZHN.FENLEVEL].Default;
	FrmView frmMEK=TaxData.Frm[EDatZHN.MEK].Default;
	FrmView frmVBM=TaxData.Frm[EDatZHN.VBM].Default;
	FrmView frmVLV=TaxData.Frm[EDatZHN.VLV].Default;
	FrmView frmVFZ=TaxData.Frm[EDatZHN.VFZ].Default;
	FrmView frmVKL=TaxData.Frm[EDatZHN.VKL].Default;
	FrmView frmVEE=TaxData.Frm[EDatZHN.VEE].Default;
	FrmView frmVEA=TaxData.Frm[EDatZHN.VEA].Default;
	// IKA is read from View[0] for Itm26 and Itm27, and from View[8] for Col09_Val, which is
	// indexed by the ECol_ZHN_IKA column enum rather than by a form enum.
	FrmView frmIKA=TaxData.Frm[EDatZHN.IKA].View[0];
	FrmView frmIKAResult=TaxData.Frm[EDatZHN.IKA].View[8];

	/* items */
	FrmItm itmHFV1=frmHFV.Itm[EFrm_ZHN_HFV.Itm01_Val];
	FrmItm itmHFV3=frmHFV.Itm[EFrm_ZHN_HFV.Itm03_Val];
	FrmItm itmHFV4=frmHFV.Itm[EFrm_ZHN_HFV.Itm04_Val];
	FrmItm itmHFV5=frmHFV.Itm[EFrm_ZHN_HFV.Itm05_Val];
	FrmItm itmHFV6=frmHFV.Itm[EFrm_ZHN_HFV.Itm06_Val];
	FrmItm itmHFV8=frmHFV.Itm[EFrm_ZHN_HFV.Itm08_Val];
	FrmItm itmHFV9=frmHFV.Itm[EFrm_ZHN_HFV.Itm09_Val];
	FrmItm itmHFV10=frmHFV.Itm[EFrm_ZHN_HFV.Itm10_Val];
	FrmItm itmHFV11=frmHFV.Itm[EFrm_ZHN_HFV.Itm11_Val];
	FrmItm itmHFV12=frmHFV.Itm[EFrm_ZHN_HFV.Itm12_Val];
	FrmItm itmHFV13=frmHFV.Itm[EFrm_ZHN_HFV.Itm13_Val];
	FrmItm itmHFV14=frmHFV.Itm[EFrm_ZHN_HFV.Itm14_Val];
	FrmItm itmHFV15=frmHFV.Itm[EFrm_ZHN_HFV.Itm15_Val];
	FrmItm itmHFV16=frmHFV.Itm[EFrm_ZHN_HFV.Itm16_Val];
	FrmItm itmHFV17=frmHFV.Itm[EFrm_ZHN_HFV.Itm17_Val];
	FrmItm itmHFV18=frmHFV.Itm[EFrm_ZHN_HFV.Itm18_Val];
	FrmItm itmHFV19=frmHFV.Itm[EFrm_ZHN_HFV.Itm19_Val];
	FrmItm itmHFV20=frmHFV.Itm[EFrm_ZHN_HFV.Itm20_Val];
	FrmItm itmHFV21=frmHFV.Itm[EFrm_ZHN_HFV.Itm21_Val];
	FrmItm itmHFV22=frmHFV.Itm[EFrm_ZHN_HFV.Itm22_Val];

	// ICT, EST and DBT items are addressed with EFrm_CHN_* enums, while the other forms use
	// EFrm_ZHN_* enums.
	FrmItm itmICT5=frmICT.Itm[EFrm_CHN_ICT.Itm05_Val];
	FrmItm itmEST4=frmEST.Itm[EFrm_CHN_EST.Itm04_Val];
	FrmItm itmEST5=frmEST.Itm[EFrm_CHN_EST.Itm05_Val];
	FrmItm itmEST6=frmEST.Itm[EFrm_CHN_EST.Itm06_Val];
	FrmItm itmEST8=frmEST.Itm[EFrm_CHN_EST.Itm08_Val];
	FrmItm itmDBT3=frmDBT.Itm[EFrm_CHN_DBT.Itm03_Val];

	FrmItm itmHAB61=frmHAB.Itm[EFrm_ZHN_HAB.Itm61_Val];
	FrmItm itmHABResult61=frmHABResult.Itm[EFrm_ZHN_HAB.Itm61_Val];
	FrmItm itmHAV93=frmHAV.Itm[EFrm_ZHN_HAV.Itm93_Val];
	FrmItm itmHAVResult93=frmHAVResult.Itm[EFrm_ZHN_HAV.Itm93_Val];
	FrmItm itmMSE7=frmMSE.Itm[EFrm_ZHN_MSE.Itm07_Txt];
	FrmItm itmMSEResult7=frmMSEResult.Itm[EFrm_ZHN_MSE.Itm07_Txt];
	FrmItm itmFENLEVEL4=frmFENLEVEL.Itm[EFrm_ZHN_FENLEVEL.Itm04_Val];
	FrmItm itmMEK3=frmMEK.Itm[EFrm_ZHN_MEK.Itm03_Val];
	FrmItm itmVBM2=frmVBM.Itm[EFrm_ZHN_VBM.Itm02_Val];
	FrmItm itmVLV2=frmVLV.Itm[EFrm_ZHN_VLV.Itm02_Val];
	FrmItm itmVFZ2=frmVFZ.Itm[EFrm_ZHN_VFZ.Itm02_Val];
	FrmItm itmVKL2=frmVKL.Itm[EFrm_ZHN_VKL.Itm02_Val];
	FrmItm itmVEE2=frmVEE.Itm[EFrm_ZHN_VEE.Itm02_Val];
	FrmItm itmVEA2=frmVEA.Itm[EFrm_ZHN_VEA.Itm02_Val];
	FrmItm itmIKA26=frmIKA.Itm[EFrm_ZHN_IKA.Itm26_Val];
	FrmItm itmIKA27=frmIKA.Itm[EFrm_ZHN_IKA.Itm27_Val];
	FrmItm itmIKAResult9=frmIKAResult.Itm[ECol_ZHN_IKA.Col09_Val];

//-----------------------------------------------

	itmHFV1.SCol.AddRefSum(true,itmICT5.CCol);

	// Each AddRefSum call registers the listed columns as sources of the target S column; the
	// first argument is true for most links and false for Itm09, Itm20, Itm21 and Itm22.
	itmHFV3.SCol.AddRefSum(true,itmVBM2.CCol);

	itmHFV4.SCol.AddRefSum(true,itmVLV2.CCol);

	itmHFV5.SCol.AddRefSum(true,itmVFZ2.CCol);

	itmHFV6.SCol.AddRefSum(true,itmMEK3.CCol);

	itmHFV8.SCol.AddRefSum(true,itmFENLEVEL4.CCol);

	// Itm09 is the only asset cell fed from the IKA result view, and it is also part of the Itm14
	// total below.
	itmHFV9.SCol.AddRefSum(false,itmIKAResult9.CCol);

	itmHFV10.SCol.AddRefSum(true,itmEST4.CCol);

	itmHFV11.SCol.AddRefSum(true,itmEST5.CCol);

	itmHFV12.SCol.AddRefSum(true,itmEST6.CCol);

	// Itm13 draws on six sources: item 61 of both HAB views, item 93 of both HAV views and item 7
	// of both MSE views.
	itmHFV13.SCol.AddRefSum(true,
		itmHAB61.CCol,
		itmHABResult61.CCol,
		itmHAV93.CCol,
		itmHAVResult93.CCol,
		itmMSE7.CCol,
		itmMSEResult7.CCol
		);

		// Itm14 adds the eleven cells Itm01, Itm03 to Itm06 and Itm08 to Itm13, leaving out the
		// text cells Itm02 and Itm07. For example, securities 50000, cash 5000 and house 400000
		// with all other cells empty give 455000.
		itmHFV14.SCol.AddTotSum(
			itmHFV1.SCol,
			itmHFV3.SCol,
			itmHFV4.SCol,
			itmHFV5.SCol,
			itmHFV6.SCol,
			itmHFV8.SCol,
			itmHFV9.SCol,
			itmHFV10.SCol,
			itmHFV11.SCol,
			itmHFV12.SCol,
			itmHFV13.SCol
			);
		// The same eleven-cell total is repeated for P1, P2 and P3, so each of the four columns
		// carries its own asset total; a cell added to one list must be added to all four to keep
		// them aligned.
		itmHFV14.P1Col.AddTotSum(
			itmHFV1.P1Col,
			itmHFV3.P1Col,
			itmHFV4.P1Col,
			itmHFV5.P1Col,
			itmHFV6.P1Col,
			itmHFV8.P1Col,
			itmHFV9.P1Col,
			itmHFV10.P1Col,
			itmHFV11.P1Col,
			itmHFV12.P1Col,
			itmHFV13.P1Col
			);
		itmHFV14.P2Col.AddTotSum(
			itmHFV1.P2Col,
			itmHFV3.P2Col,
			itmHFV4.P2Col,
			itmHFV5.P2Col,
			itmHFV6.P2Col,
			itmHFV8.P2Col,
			itmHFV9.P2Col,
			itmHFV10.P2Col,
			itmHFV11.P2Col,
			itmHFV12.P2Col,
			itmHFV13.P2Col
			);
		itmHFV14.P3Col.AddTotSum(
			itmHFV1.P3Col,
			itmHFV3.P3Col,
			itmHFV4.P3Col,
			itmHFV5.P3Col,
			itmHFV6.P3Col,
			itmHFV8.P3Col,
			itmHFV9.P3Col,
			itmHFV10.P3Col,
			itmHFV11.P3Col,
			itmHFV12.P3Col,
			itmHFV13.P3Col
			);

	// Liabilities combine EST item 8 and DBT item 3.
	itmHFV15.SCol.AddRefSum(true,
		itmEST8.CCol,
		itmDBT3.CCol);

	// Itm16 equals Itm14 minus Itm15 in each of the four columns; for example, 455000 in assets
	// minus 300000 in debts gives 155000.
	itmHFV16.SCol.AddTotSum(itmHFV14.SCol);
	itmHFV16.SCol.SubTotSum(itmHFV15.SCol);
	itmHFV16.P1Col.AddTotSum(itmHFV14.P1Col);
	itmHFV16.P1Col.SubTotSum(itmHFV15.P1Col);
	itmHFV16.P2Col.AddTotSum(itmHFV14.P2Col);
	itmHFV16.P2Col.SubTotSum(itmHFV15.P2Col);
	itmHFV16.P3Col.AddTotSum(itmHFV14.P3Col);
	itmHFV16.P3Col.SubTotSum(itmHFV15.P3Col);

	// Unlike the other links, Itm17 and Itm18 take the IKA items' S column, and only their own S
	// column gets a source; their P1 to P3 columns have no source here.
	itmHFV17.SCol.AddRefSum(true,itmIKA26.SCol);
	itmHFV18.SCol.AddRefSum(true,itmIKA27.SCol);

	// Only Itm19's S column is bounded to the range ValInt32.Zero to ValInt32.Max; the P1 to P3
	// columns below get no such bounds.
	itmHFV19.SCol.SetMinMax(ValInt32.Zero,ValInt32.Max,true);
	// Itm19 is Itm16 minus Itm17 and Itm18; for example, 155000 − 30000 − 20000 = 105000.
	itmHFV19.SCol.AddTotSum(itmHFV16.SCol);
	itmHFV19.SCol.SubTotSum(itmHFV17.SCol,itmHFV18.SCol);
	itmHFV19.P1Col.AddTotSum(itmHFV16.P1Col);
	itmHFV19.P1Col.SubTotSum(itmHFV17.P1Col,itmHFV18.P1Col);
	itmHFV19.P2Col.AddTotSum(itmHFV16.P2Col);
	itmHFV19.P2Col.SubTotSum(itmHFV17.P2Col,itmHFV18.P2Col);
	itmHFV19.P3Col.AddTotSum(itmHFV16.P3Col);
	itmHFV19.P3Col.SubTotSum(itmHFV17.P3Col,itmHFV18.P3Col);

	// The three benefit cells are linked with false as the first argument, and none of them enters
	// the asset totals.
	itmHFV20.SCol.AddRefSum(false,
		itmVKL2.CCol);

	itmHFV21.SCol.AddRefSum(false,
		itmVEE2.CCol);

	itmHFV22.SCol.AddRefSum(false,
		itmVEA2.CCol);
}

/// <summary>
/// SetInitCell receives null, so no specific cell is named as the initial focus.
/// </summary>
public override void InitFocus() { SetInitCell(null); }

/// <summary>
/// FrmClear is called with null, while CanClear below still reports false.
/// </summary>
public override void RunClear() {
	FrmClear(null);
}

public override bool CanClear { get { return false; } }

/// <summary>
/// The page's HasData mirrors the HasData flag of the HFV form data in TaxData.
/// </summary>
public override void EvalData() {
	bool hasData=TaxData.Frm[EDatZHN.HFV].HasData;
	HasData=hasData;
	}

/// <summary>
/// After the base handling, a change notice for IsFormInterim is raised each time the page is
/// shown, so bound views can read the property again.
/// </summary>
public override void EnterFrmDisplay() {
	base.EnterFrmDisplay();

	RaisePropChanged("IsFormInterim");
}


#endregion

/// <summary>
/// Fills mainForm's asset, benefit, attachedForms and cantonExtension parts and
/// extContent.commentary from the page's cells and from the VLV, VFZ, EST, VKL, VEE, VEA and MEK
/// tables. Problems found in table rows are appended to errResult as text lines, and processing
/// continues after them. mainForm.asset and mainForm.benefit are replaced with new objects on every
/// call.
/// </summary>
public void GetXml0119(
		ref List<string> errResult,
		ref IxmeFen.eZH.mainFormType mainForm,
		ref IxmeFen.eZH.contentExtensionType extContent
	) {

	// Both flags are reset at the start of the benefit and attachment sections; bExtSig decides
	// whether a canton extension object is attached.
	bool bHasData=false;
	bool bExtSig=false;

	// The form year, which is cast to int below and compared with life-insurance expiry years.
	Defines.ETaxFormYear taxFormYear=TaxData.TaxFormYear;

	FrmView frmHFV=TaxData.Frm[EDatZHN.HFV].Default;

	// These row-level tables feed the detail lists, while the page's own cells supply only the
	// totals.
	TblView tblVLV=TaxData.Tbl[ETblZHN.VLV].Default; // life insurances
	TblView tblVFZ=TaxData.Tbl[ETblZHN.VFZ].Default; // vehicles
	TblView tblEST=TaxData.Tbl[ETblZHN.EST].Default; // real estate
	TblView tblVKL=TaxData.Tbl[ETblZHN.VKL].Default; // capital benefits
	TblView tblVEE=TaxData.Tbl[ETblZHN.VEE].Default; // benefits received
	TblView tblVEA=TaxData.Tbl[ETblZHN.VEA].Default; // benefits paid out
	TblView tblMEK=TaxData.Tbl[ETblZHN.MEK].Default; // inheritance shares

	FrmItm itmHFV1=frmHFV.Itm[EFrm_ZHN_HFV.Itm01_Val];
	FrmItm itmHFV3=frmHFV.Itm[EFrm_ZHN_HFV.Itm03_Val];
	FrmItm itmHFV4=frmHFV.Itm[EFrm_ZHN_HFV.Itm04_Val];
	FrmItm itmHFV5=frmHFV.Itm[EFrm_ZHN_HFV.Itm05_Val];
	FrmItm itmHFV6=frmHFV.Itm[EFrm_ZHN_HFV.Itm06_Val];
	FrmItm itmHFV7=frmHFV.Itm[EFrm_ZHN_HFV.Itm07_Txt];
	FrmItm itmHFV8=frmHFV.Itm[EFrm_ZHN_HFV.Itm08_Val];
	FrmItm itmHFV9=frmHFV.Itm[EFrm_ZHN_HFV.Itm09_Val];
	FrmItm itmHFV10=frmHFV.Itm[EFrm_ZHN_HFV.Itm10_Val];
	FrmItm itmHFV11=frmHFV.Itm[EFrm_ZHN_HFV.Itm11_Val];
	FrmItm itmHFV12=frmHFV.Itm[EFrm_ZHN_HFV.Itm12_Val];
	FrmItm itmHFV13=frmHFV.Itm[EFrm_ZHN_HFV.Itm13_Val];
	FrmItm itmHFV14=frmHFV.Itm[EFrm_ZHN_HFV.Itm14_Val];
	FrmItm itmHFV15=frmHFV.Itm[EFrm_ZHN_HFV.Itm15_Val];
	FrmItm itmHFV16=frmHFV.Itm[EFrm_ZHN_HFV.Itm16_Val];
	FrmItm itmHFV17=frmHFV.Itm[EFrm_ZHN_HFV.Itm17_Val];
	FrmItm itmHFV18=frmHFV.Itm[EFrm_ZHN_HFV.Itm18_Val];
	FrmItm itmHFV19=frmHFV.Itm[EFrm_ZHN_HFV.Itm19_Val];
	FrmItm itmHFV20=frmHFV.Itm[EFrm_ZHN_HFV.Itm20_Val];
	FrmItm itmHFV21=frmHFV.Itm[EFrm_ZHN_HFV.Itm21_Val];
	FrmItm itmHFV22=frmHFV.Itm[EFrm_ZHN_HFV.Itm22_Val];
	FrmItm itmHFV31=frmHFV.Itm[EFrm_ZHN_HFV.Itm31_Txt];
	FrmItm itmHFV32=frmHFV.Itm[EFrm_ZHN_HFV.Itm32_Txt];
	FrmItm itmHFV33=frmHFV.Itm[EFrm_ZHN_HFV.Itm33_Txt];
	FrmItm itmHFV34=frmHFV.Itm[EFrm_ZHN_HFV.Itm34_Txt];
	FrmItm itmHFV35=frmHFV.Itm[EFrm_ZHN_HFV.Itm35_Txt];
	FrmItm itmHFV36=frmHFV.Itm[EFrm_ZHN_HFV.Itm36_Txt];
	FrmItm itmHFV37=frmHFV.Itm[EFrm_ZHN_HFV.Itm37_Txt];
	FrmItm itmHFV38=frmHFV.Itm[EFrm_ZHN_HFV.Itm38_Txt];
	FrmItm itmHFV24=frmHFV.Itm[EFrm_ZHN_HFV.Itm24_Txt];
	FrmItm itmHFV25=frmHFV.Itm[EFrm_ZHN_HFV.Itm25_Txt];
	FrmItm itmHFV23=frmHFV.Itm[EFrm_ZHN_HFV.Itm23_Txt];

	mainForm.asset=new eZH.assetType();

	// mainFormExt collects the valuation difference and the inheritance details, and is attached
	// only at the very end.
	eZH.mainFormExtensionType mainFormExt=new eZH.mainFormExtensionType();

	// Most asset amounts go through privateBusinessType.Create with false as the second argument;
	// only the two subtotals Itm16 and Itm19 pass true.
	mainForm.asset.movablePropertySecuritiesAndAssets=eZH.privateBusinessType.Create(itmHFV1.SCol,false);

	mainForm.asset.movablePropertyCashValue=eZH.privateBusinessType.Create(itmHFV3.SCol,false);

	// The life-insurance total is written as a plain string from GetXmlIntString rather than as a
	// privateBusinessType.
	mainForm.asset.moveablePropertyLifeInsurancesTotal=itmHFV4.SCol.GetXmlIntString(false);

	mainForm.asset.movablePropertyVehicle=eZH.privateBusinessType.Create(itmHFV5.SCol,false);

	mainForm.asset.movablePropertyHeritageEtc=eZH.privateBusinessType.Create(itmHFV6.SCol,false);


	// The free-text label comes from the Itm07 text cell, while its amount is set only when Itm08
	// is used and is left unset otherwise.
	mainForm.asset.movablePropertyFreeText=itmHFV7.SCol.GetXmlString();
	if(itmHFV8.SCol.IsUsed) {
	mainForm.asset.movablePropertyFreeTextAmount=eZH.privateBusinessType.Create(itmHFV8.SCol,false);
	}

	// Immobilien
	if (tblEST.Page[0].Row[0].IsActive) {
		// Town and street come only from the first row of page 0 in EST, and only when that row is
		// active.
		mainForm.asset.propertyHouseOrFlatTown=tblEST.Page[0].Row[0].GetXmlString(ECol_CHN_EST.Col17_Txt);
		mainForm.asset.propertyHouseOrFlatStreet=tblEST.Page[0].Row[0].GetXmlString(ECol_CHN_EST.Col18_Txt);
		}
		
	mainForm.asset.propertyHouseOrFlat=eZH.privateBusinessType.Create(itmHFV10.SCol,false);

	mainForm.asset.propertyMarketValue=eZH.privateBusinessType.Create(itmHFV11.SCol,false);

	mainForm.asset.propertyCapitalizedValue=eZH.privateBusinessType.Create(itmHFV12.SCol,false);

	mainForm.asset.selfEmployedbusinessCapital=eZH.privateBusinessType.Create(itmHFV13.SCol,false);
	
	// hasVal stays in scope past this block, because it later forces the main-form extension to be
	// attached even when no inheritance details exist; the value is stored as text, so -1200
	// becomes "-1200".
	bool hasVal;
	Int32 value;
	hasVal=itmHFV9.SCol.IsUsed;
	value=itmHFV9.SCol.Int32Val;
	if (hasVal) mainFormExt.valuationDifference=value.ToString();

	mainForm.asset.totalAmountAssets=eZH.privateBusinessType.Create(itmHFV14.SCol,false);

	mainForm.asset.totalAmountLiabilities=eZH.privateBusinessType.Create(itmHFV15.SCol,false);

	mainForm.asset.totalAmountFiscalAssets=eZH.privateBusinessType.Create(itmHFV16.SCol,true);

	mainForm.asset.fiscalAssetsOtherCanton=eZH.privateBusinessType.Create(itmHFV17.SCol,false);

	mainForm.asset.fiscalAssetsAbroad=eZH.privateBusinessType.Create(itmHFV18.SCol,false);

	mainForm.asset.resultingFiscalAssets=eZH.privateBusinessType.Create(itmHFV19.SCol,true);

	// vehicles
	int cntVehicles=tblVFZ.Calc.ActiveRowCount;
	// Details of a single vehicle are written only when the active count is 1 and that active row
	// is Row[0]. With two vehicles, or with one active vehicle in Row[1] and Row[0] inactive, only
	// the fixed description "Aufstellung" is written, and price and year stay unset.
	if (cntVehicles==1 && tblVFZ.Row[0].IsActive) {
		mainForm.asset.moveablePropertyVehicleDescription=tblVFZ.Row[0].GetXmlString(ECol_ZHN_VFZ.Col11_Txt);
		mainForm.asset.moveablePropertyVehiclePurchasePrice=tblVFZ.Row[0].GetXmlIntString(ECol_ZHN_VFZ.Col14_Val);
		mainForm.asset.moveablePropertyVehicleYear=tblVFZ.Row[0].GetXmlString(ECol_ZHN_VFZ.Col12_Txt);
	} else if (cntVehicles>0) {
		mainForm.asset.moveablePropertyVehicleDescription="Aufstellung";
		}

	// life insurances
	if (itmHFV4.SCol.IsUsed && !itmHFV4.SCol.IsManualEntry) {
		// Per-insurance lines are exported only when Itm04 has a value that was not entered by
		// hand; a manually entered total is sent without detail lines.
		NotifyUICollection<ITblLine> uiLines=tblVLV.Calc.TblLines;
		List<eZH.moveablePropertyLifeInsuranceType> lstInsurance=new List<eZH.moveablePropertyLifeInsuranceType>();
		// i runs over all lines, inactive ones included, so the message line number is i+1 of the
		// full table: the third line reads Zeile 3 even if the first line is inactive.
		for (int i=0;i<uiLines.Count;i++) {
			if (!uiLines[i].IsActive) continue;
			eZH.moveablePropertyLifeInsuranceType insurance=eZH.moveablePropertyLifeInsuranceType.Create(uiLines[i]);
			if ((object)insurance==null) continue;
			// An expiry year below the form year's integer value adds a message, yet the insurance
			// is still added to the list; an unused expiry year is not checked.
			if (StringExt.IsUsed(insurance.lifeInsuranceExpirationYear) && IntegerExt.ToInteger(insurance.lifeInsuranceExpirationYear)<(int)taxFormYear) {
				errResult.Add($"- [Lebensversicherungen] Zeile {i+1}: Ablauf vor Steuerperiode");
				}
			lstInsurance.Add(insurance);
			}
		// The array is set only when ListExt.IsUsed accepts the collected list.
		if (ListExt.IsUsed(lstInsurance)) mainForm.asset.movablePropertyLifeInsurances=lstInsurance.ToArray();
		}

	// benefits
	eZH.benefitType benefit=mainForm.benefit=new eZH.benefitType();
	// benefit is assigned to mainForm at once, so the later field assignments go straight into the
	// exported object; benefitExt is attached only if bExtSig becomes true.
	eZH.benefitExtensionType benefitExt=new eZH.benefitExtensionType();
	bExtSig=false;

	// Capital payments from VKL go into the standard benefit part and do not set bExtSig; the
	// per-row Create receives errResult for its own messages and may return null, in which case
	// the row is skipped.
	if (tblVKL.Calc.HasData) {
		NotifyUICollection<ITblLine> uiLines=tblVKL.Calc.TblLines;
		List<eZH.paymentType> lstPayment=new List<eZH.paymentType>();
		for (int i=0;i<uiLines.Count;i++) {
			if (!uiLines[i].IsActive) continue;
			eZH.paymentType payment=eZH.paymentType.Create(ref errResult,uiLines[i]);
			if ((object)payment!=null) lstPayment.Add(payment);
			}
		if (ListExt.IsUsed(lstPayment)) benefit.payment=lstPayment.ToArray();
		}

	// The payment total comes from Itm20, which Init links to VKL item 2, and it is written
	// whether or not any payment lines exist.
	benefit.paymentAmountTotal=itmHFV20.SCol.GetXmlIntString(false);

	// Received (VEE) and paid-out (VEA) detail lists go only into the canton extension, so either
	// list being stored sets bExtSig.
	if (tblVEE.Calc.HasData) {
		NotifyUICollection<ITblLine> uiLines=tblVEE.Calc.TblLines;
		List<eZH.restBenefitType> lstReceived=new List<eZH.restBenefitType>();
		for (int i=0;i<uiLines.Count;i++) {
			if (!uiLines[i].IsActive) continue;
			eZH.restBenefitType restBenefit=eZH.restBenefitType.CreateVEE(ref errResult,uiLines[i]);
			if ((object)restBenefit!=null) lstReceived.Add(restBenefit);
			}
		if (ListExt.IsUsed(lstReceived)) {
			bExtSig=true;
			benefitExt.restBenefitPaymentReceivedDetail=lstReceived.ToArray();
			}
		}

	if (tblVEA.Calc.HasData) {
		NotifyUICollection<ITblLine> uiLines=tblVEA.Calc.TblLines;
		List<eZH.restBenefitType> lstPaidOut=new List<eZH.restBenefitType>();
		for (int i=0;i<uiLines.Count;i++) {
			if (!uiLines[i].IsActive) continue;
			eZH.restBenefitType restBenefit=eZH.restBenefitType.CreateVEA(ref errResult,uiLines[i]);
			if ((object)restBenefit!=null) lstPaidOut.Add(restBenefit);
			}
		if (ListExt.IsUsed(lstPaidOut)) {
			bExtSig=true;
			benefitExt.restBenefitPaidOutDetail=lstPaidOut.ToArray();
			}
		}

	// The summary amounts for received and paid-out benefits come from Itm21 and Itm22 through the
	// single-column Create overload, unlike the row-based CreateVEE and CreateVEA.
	benefit.restBenefitPaymentReceived=eZH.restBenefitType.Create(itmHFV21.SCol);
	benefit.restBenefitPaidOut=eZH.restBenefitType.Create(itmHFV22.SCol);
	// benefit.cantonExtension stays null unless a VEE or VEA detail list was stored.
	benefit.cantonExtension=bExtSig?eZH.XmlHelper.GetZHExtension<eZH.benefitExtensionType>(benefitExt):null;

	// attachments
	eZH.attachedFormsType attForms=new eZH.attachedFormsType();
	eZH.attachedFormsExtensionType attFormsExt=new eZH.attachedFormsExtensionType();
	// Resetting the flags here keeps the benefit section's bExtSig out of the attachments;
	// bHasData decides whether attachedForms is attached at all.
	bHasData=false;
	bExtSig=false;

	attForms.locationAndDate=FrmSignLine;
	// Each checkbox value is assigned to both the field and its Specified companion, so an
	// unticked box gives false for both; any ticked box or used text sets bHasData.
	attForms.attachedListOfAssets=attForms.attachedListOfAssetsSpecified=itmHFV31.CCol.BooleanVal;
	bHasData|=attForms.attachedListOfAssetsSpecified;
	attForms.attachedWageStatement=attForms.attachedWageStatementSpecified=itmHFV32.CCol.BooleanVal;
	bHasData|=attForms.attachedWageStatementSpecified;
	attForms.attachedExpenses=attForms.attachedExpensesSpecified=itmHFV33.CCol.BooleanVal;
	bHasData|=attForms.attachedExpensesSpecified;
	attForms.attachedColumn3a=attForms.attachedColumn3aSpecified=itmHFV34.CCol.BooleanVal;
	bHasData|=attForms.attachedColumn3aSpecified;
	attForms.attachedQuestionnaire=attForms.attachedQuestionnaireSpecified=itmHFV35.CCol.BooleanVal;
	bHasData|=attForms.attachedQuestionnaireSpecified;
	string questionnaireText=itmHFV24.CCol.StringVal;
	// The questionnaire text is passed to StringExt.Left with 2 only when it is not null; a null
	// text leaves the field null.
	attForms.attachedQuestionnaireText=questionnaireText==null?null:StringExt.Left(questionnaireText,2);
	bHasData|=StringExt.IsUsed(attForms.attachedQuestionnaireText);
	attForms.attachedBalance=attForms.attachedBalanceSpecified=itmHFV36.CCol.BooleanVal;
	bHasData|=attForms.attachedBalanceSpecified;
	attForms.attachedFreeTextCheckbox=attForms.attachedFreeTextCheckboxSpecified=itmHFV37.CCol.BooleanVal;
	bHasData|=attForms.attachedFreeTextCheckboxSpecified;
	attForms.attachedFreeText=itmHFV25.CCol.StringVal;
	bHasData|=StringExt.IsUsed(attForms.attachedFreeText);

	// Itm38 has no field in attachedForms and is carried only in the extension, so ticking it both
	// marks data and requires the extension.
	if (itmHFV38.CCol.BooleanVal) {
		bHasData=true;
		bExtSig=true;
		attFormsExt.attachedFreeTextNumber=true;
		attFormsExt.attachedFreeTextNumberSpecified=true;
		}

	// When no box is ticked and no text is used, attachedForms is not assigned, and the
	// locationAndDate set above is dropped with it.
	if (bHasData) {
		attForms.cantonExtension=bExtSig?eZH.XmlHelper.GetZHExtension<eZH.attachedFormsExtensionType>(attFormsExt):null;
		mainForm.attachedForms=attForms;
		}

	// inheritance shares
	if (tblMEK.Calc.HasData) {
		// Inheritance detail rows from MEK go into mainFormExt, and a stored list sets bExtSig.
		NotifyUICollection<ITblLine> uiLines=tblMEK.Calc.TblLines;
		List<eZH.inheritanceEtcDetailType> lstInheritance=new List<eZH.inheritanceEtcDetailType>();
		for (int i=0;i<uiLines.Count;i++) {
			if (!uiLines[i].IsActive) continue;
			eZH.inheritanceEtcDetailType inheritance=eZH.inheritanceEtcDetailType.Create(ref errResult,uiLines[i]);
			if ((object)inheritance!=null) lstInheritance.Add(inheritance);
			}
		if (ListExt.IsUsed(lstInheritance)) {
			bExtSig=true;
			mainFormExt.inheritanceEtcDetail=lstInheritance.ToArray();
			}
		}

	// Anmerkungen
	string commentary=itmHFV23.CCol.StringVal;
	// The commentary from Itm23 is placed in extContent, outside mainForm, and only when the text
	// is used; otherwise extContent.commentary is left as it was.
	if (StringExt.IsUsed(commentary)) {
		extContent.commentary=new eZH.commentaryType();
		extContent.commentary.commentary=commentary;
		}

	// The main-form extension is built from mainFormExt when bExtSig is set or a valuation
	// difference was stored; otherwise cantonExtension is set to null.
	mainForm.cantonExtension=(bExtSig || hasVal)?eZH.XmlHelper.GetZHExtension<eZH.mainFormExtensionType>(mainFormExt):null;
}

}
}
