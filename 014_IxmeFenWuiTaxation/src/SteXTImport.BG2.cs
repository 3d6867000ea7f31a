/*
 * Turns imported records, each carrying a Row, a Col and a Value, into form-field entries for the
 * key EDatZHN.BG2 and into message texts. GroupXTNat_BG2 walks the records in list order. It maps
 * each known row and column pair to one EFrm_ZHN_HBG field and queues one entry for every record,
 * whether or not the record was mapped. For selected rows it also builds a text from column 4 and
 * hands it to AddMsgValue under one fixed key while the loop runs. The collected entries reach
 * AddFrmList in a single call after the loop, so all message calls come before the entries are
 * passed on.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using IxmeFen;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {
  public partial class SteXTImport {
  

    /// <summary>
    /// Entries in the list handed to AddFrmList line up with xtItems by position, because every
    /// iteration adds exactly one entry. An empty list makes no AddMsgValue call and passes an
    /// empty list to AddFrmList once. A null list throws when Count is first read.
    /// </summary>
    private void GroupXTNat_BG2(List<XTRecord> xtItems) {
      
      // Every mapped entry below shares this key. The field itself comes from the EFrm_ZHN_HBG
      // argument, and every mapped entry also uses column Spa1 and the literal 0 as its second
      // argument.
      EDatZHN xtFrmISteKey = EDatZHN.BG2;
      XTRecord? xtRecItem = null;
      // Grows by one entry per input record and is passed on only once, after the loop.
      List<XTFrmData> frmList = new List<XTFrmData>();
      XTFrmData frmData = new XTFrmData();
      // Fixed key used for every AddMsgValue call this method makes, whether or not a text was
      // built.
      string msgItemKey = "Hilfsblatt G Seite 2";
      // Stays null for any record that has no message case, and null is still passed to
      // AddMsgValue.
      string msgItemValue = null;


      // Records are taken by index in order, so the entry list keeps the input order.
      for (int i = 0; i < xtItems.Count; i++) {

        xtRecItem = xtItems[i];
        // This reset is needed because rows whose column test fails assign nothing. Without it,
        // the Add below would queue the previous record's entry a second time instead of an empty
        // one.
        frmData = new XTFrmData();

        // Only the listed rows map anything. Most of them use only column 9, rows 18, 20 and 38
        // use column 10, and rows 24 to 27 spread columns 2, 5 and 9 over three fields. Example:
        // Row 4, Col 9 yields a BG2_2_1_a_0_9_Kul_Reb_txt1 entry, while Row 4, Col 4 keeps the
        // empty entry and produces only a message in the second switch.
        switch (xtRecItem.Row) {

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 3:
            if (xtRecItem.Col == 9) {
              // The record's Value is passed as it stands, typed as XTValType.Integer. Row 36
              // column 4 is the only mapping below that uses a different type.
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_a_0_9_Kul_Ack_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 4:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_a_0_9_Kul_Reb_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 5:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_a_0_9_Kul_Wal_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 6:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_a_0_9_Kul_Gru_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 8:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_b_0_9_Tis_Rin_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 9:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_b_0_9_Tis_Rin_txt2, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 10:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_b_0_9_Tis_Rin_txt3, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 12:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_b_0_9_Tis_Sch_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 13:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_b_0_9_Tis_Sch_txt2, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion        

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 15:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_b_0_9_Tis_Hue_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 16:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_2_1_b_0_9_Tis_Hue_txt2, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          // Row 18 reads column 10 instead of 9, as do rows 20 and 38. Column 9 in these rows
          // falls through with the empty entry.
          case 18:
            if (xtRecItem.Col == 10) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_4_0_a_0_9_Lkw_Lstw_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 20:
            if (xtRecItem.Col == 10) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_4_0_a_0_9_Lkw_Lstw_txt2, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          // One row feeds three sibling fields by column: 2 goes to the _Miet_ field, 5 to the
          // _Kap_ field and 9 to the _Ver_ field. Any other column keeps the empty entry. Rows 25,
          // 26 and 27 repeat this split with their own field sets.
          case 24:
            switch (xtRecItem.Col) {
              case 2: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_1_a_u_b_Wol_Miet_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 5: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_1_a_u_b_Wol_Kap_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 9: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_1_a_u_b_Wol_Ver_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 25:
            switch (xtRecItem.Col) {
              case 2: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_1_c_0_9_Whg_Nut_Miet_txt, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 5: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_1_c_0_9_Whg_Nut_Kap_txt, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 9: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_1_c_0_9_Whg_Nut_Ver_txt, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 26:
            switch (xtRecItem.Col) {
              case 2: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_2_a_u_b_Lwh_Miet_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 5: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_2_a_u_b_Lwh_Kap_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 9: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_2_a_u_b_Lwh_Ver_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 27:
            switch (xtRecItem.Col) {
              case 2: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_2_c_0_9_Lwh_Nut_Miet_txt, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 5: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_2_c_0_9_Lwh_Nut_Kap_txt, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
              case 9: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_5_2_c_0_9_Lwh_Nut_Ver_txt, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          // Rows 28, 30, 31, 33, 34 and 35 each map only column 9 to a single field. Rows 29 and
          // 32 have no case and reach the default.
          case 28:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_8_0_0_9_Sum_Ein_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 30:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_8_2_a_0_9_Sal_Beh_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 31:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_8_2_b_0_9_Sal_Ueb_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 33:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_8_3_0_9_Geg_Bei_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 34:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_9_0_0_9_Ihg_Fin_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 35:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_10_0_0_9_Rel_Fua_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          // Column 4 of row 36 is the only cell mapped with XTValType.String, and the only
          // column-4 cell that becomes form data. Row 36 has no message case, so no single record
          // yields both a field entry and a message.
          case 36:
            switch (xtRecItem.Col) {
              case 4: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_11_0_0_0_9_Wbk, EFrmCol.Spa1, xtRecItem.Value, XTValType.String);
                break;
              case 9: frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_11_1_0_9_Ava_Kas_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
                break;
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          // Row 38 uses column 10, like rows 18 and 20, so a value in column 9 of this row is not
          // imported.
          case 38:
            if (xtRecItem.Col == 10) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_11_2_0_0_9_Rep_Zah_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          // Rows 43 to 46 and 51 to 54 map column 9 to fields. Column 4 of these same rows feeds
          // the message texts built after the Add.
          case 43:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_1_a_0_9_Vib_Rin_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 44:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_1_b_0_9_Vib_Sch_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 45:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_1_c_0_9_Vib_Hue_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 46:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_1_e_0_9_Vib_Vor_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 51:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_2_a_0_9_Vab_Rin_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 52:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_2_b_0_9_Vab_Sch_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 53:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_2_c_0_9_Vab_Hue_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
          #endregion

          #region Feld B2 "" > CT 999 / Spalte 1 (Ausfüllhilfe, kann gelöscht werden, da bereits im Hilfsblatt G erfasst
          case 54:
            if (xtRecItem.Col == 9) {
              frmData = new XTFrmData(xtFrmISteKey, 0, EFrm_ZHN_HBG.BG2_12_2_e_0_9_Vab_Vor_txt1, EFrmCol.Spa1, xtRecItem.Value, XTValType.Integer);
            }
            break;
            #endregion


          // Rows without a case, for example 7, 11, 17 or 19, land here. Their empty entry is
          // still added to the list, so the list stays aligned with the input.
          default: frmData = new XTFrmData(); break;

        }//switch (xtRecItem.Row)

        // The Add is unconditional, so the list length equals the record count. Unmapped cells
        // appear in it as default-constructed entries.
        frmList.Add(frmData);


        #region Texte mit Feldtext im MsgText anzeigen
        // Cleared for each record so that a row without a matching column-4 case does not resend
        // the previous record's text.
        msgItemValue = null;
        // This second switch runs on the same record independently of the form mapping. It covers
        // only column 4 of rows 3, 4, 5, 6, 8, 9, 10, 12, 13, 15, 16, 30, 31, 43 to 46 and 51 to
        // 54. Example: Row 43, Col 4, Value "abc" gives "- (gelöscht) Pos 2.1.j) Endbestand Rind,
        // Text > abc".
        switch (xtRecItem.Row) {

          // Each text is a fixed label followed by the record's Value joined by string
          // concatenation. The label alone tells which row the text came from, since the row
          // number is not included.
          case 3:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.a) Ackerbau, Text > " + xtRecItem.Value; }
            break;
          case 4:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.a) Reb, Obst-/Gemüsebau, Text > " + xtRecItem.Value; }
            break;
          case 5:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.a) Waldbau, Text > " + xtRecItem.Value; }
            break;
          case 6:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.a) Heu, Gras, weiteres, Text > " + xtRecItem.Value; }
            break;
          case 8:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.b) Rind Milch/-produkte, Text > " + xtRecItem.Value; }
            break;
          case 9:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.b) Rind Fl./Tierverkauf, Text > " + xtRecItem.Value; }
            break;
          case 10:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.b) Rind ./. Tierzukauf, Text > " + xtRecItem.Value; }
            break;
          case 12:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.b) Schw Fl./Tierverkauf, Text > " + xtRecItem.Value; }
            break;
          case 13:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.b) Schw ./. Tierzukauf, Text > " + xtRecItem.Value; }
            break;
          case 15:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.b) Huhn Ei-/Tierverkauf, Text > " + xtRecItem.Value; }
            break;
          case 16:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.b) Huhn ./. Tierzukauf, Text > " + xtRecItem.Value; }
            break;
          case 30:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.f) Mietwert Whg Bleiter, Text > " + xtRecItem.Value; }
            break;
          case 31:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.f) Miet/Pachtzinsen, Text > " + xtRecItem.Value; }
            break;
          case 43:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.j) Endbestand Rind, Text > " + xtRecItem.Value; }
            break;
          case 44:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.j) Endbestand Schwein, Text > " + xtRecItem.Value; }
            break;
          case 45:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.j) Endbestand Huhn, Text > " + xtRecItem.Value; }
            break;
          case 46:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.j) Endbestand Vorräte, Text > " + xtRecItem.Value; }
            break;
          case 51:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.k) Anfbestand Rind, Text > " + xtRecItem.Value; }
            break;
          case 52:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.k) Anfbestand Schwein, Text > " + xtRecItem.Value; }
            break;
          case 53:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.k) Anfbestand Huhn, Text > " + xtRecItem.Value; }
            break;
          case 54:
            if (xtRecItem.Col == 4) { msgItemValue = "- (gelöscht) Pos 2.1.k) Anfbestand Vorräte, Text > " + xtRecItem.Value; }
            break;
          // Rows without a text case leave the value null, just as the reset above does for rows
          // whose column is not 4.
          default: msgItemValue = null;
            break;
        }//switch (xtRecItem.Row)

        // Called once per record with the same key, including records whose value is null. What
        // happens with null or repeated entries depends on AddMsgValue. All of these calls happen
        // before AddFrmList.
        AddMsgValue(msgItemKey, msgItemValue);
		#endregion

      }//for...

      // All entries are handed over in one call, only after every record has been grouped and
      // every message has been sent.
      AddFrmList(frmList);

    }//GroupXTNat_BG2

  }//SteXTImport

}//WuiTaxation
