/*
 * Turns cell records (row, column, value) from several import sheets into tax data, with one
 * method per sheet. Two kinds of output are used. LBR, LUK and VAL write straight into the shared
 * dictionaries DictEstData and DictValData: each method works out an entry key from the record's
 * row and a property from its column. VAP, VA1, DAP and AF1 build one person list and/or form list
 * with one element per input record, then hand them to AddPrsList and AddFrmList. AF1 also adds to
 * the running totals Tot_HFA280S and Tot_HFA280F, so repeated calls add up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  public partial class SteXTImport
  {
    /// <summary>
    /// Fills the rent-income lines for one entry of DictEstData, chosen by estRow. Each record in
    /// the row band starting at 11 becomes one line of that entry's DictInc, and its column picks
    /// the property set from the cleaned cell text.
    /// </summary>
    private void GroupXTNat_LBR (List<XTRecord> xtItems, int estRow)
    {
      // An estRow outside the IsWithin range of 0 to 30 makes the method return before DictEstData
      // is touched, so none of the records are used.
      if (!estRow.IsWithin (0, 30))
        return;

      var estData = DictEstData;
      XTRecord xtRec = null;
      
      XTLschInc lschInc = null;

      string xtVal = null;

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        if (xtRec.Row.IsWithin (11, 35))
        {
          xtVal = CleanText (xtRec.Value);
          // The lookup runs before the column switch, so any record in the row band reaches
          // GetValue for its entry and line, even when its column is ignored. The lambdas supply
          // the XTLschData (owner type None) and XTLschInc objects used when no entry exists yet
          // for the key.
          lschInc = estData.GetValue (estRow,
                                      () => new XTLschData (EOwnType_ZHN_EST.None)).DictInc.GetValue (
                    xtRec.Row - 11,
                    () => new XTLschInc ());
          switch (xtRec.Col)
          {
            case 2:
              lschInc.Etage = xtVal;
              break;

            case 3:
              lschInc.Zimmer = xtVal;
              break;
            
            case 4:
              lschInc.Mieter = xtVal;
              break;

            case 10:
              lschInc.Dauer = xtVal;
              break;

            // PErtrag and GErtrag are stored as ToRndInt results of the cleaned text. The other
            // mapped columns keep the text unchanged.
            case 11:
              lschInc.PErtrag = xtVal.ToRndInt ();
              break;

            // Column 12 is matched and dropped, the same as any column not listed here.
            case 12:
              break;

            case 13:
              lschInc.GErtrag = xtVal.ToRndInt ();
              break;
          }
        }
      }
    }

    /// <summary>
    /// Fills the cost blocks for one entry of DictEstData. The rows from 6 on form blocks of four
    /// sheet rows, and each block becomes one XTLschCst in DictCst. Only the first and third row of
    /// a block carry values.
    /// </summary>
    private void GroupXTNat_LUK (List<XTRecord> xtItems, int estRow)
    {
      // This is the same guard as in the LBR method: an estRow outside 0 to 30 ends the method
      // with no changes.
      if (!estRow.IsWithin (0, 30))
        return;

      var estData = DictEstData;
      XTRecord xtRec = null;
      
      XTLschCst lschCst = null;
      int cstIndex = -1;
      int modIndex = -1;

      string xtVal = null;

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        if (xtRec.Row.IsWithin (6, 84))
        {
          // Splits the row offset into a block number and a position within the block. For
          // example, row 16 gives offset 10, block 2 (floor of 10 / 4) and position 10 − 8 = 2.
          // Row 14 gives block 2 at position 0, and row 15 gives block 2 at position 1.
          modIndex = xtRec.Row - 6;
          cstIndex = (int)Math.Floor ((double)modIndex / 4);
          modIndex -= cstIndex * 4;

          xtVal = CleanText (xtRec.Value);
          // The block is looked up before the position switch. So records at positions 1 and 3,
          // which set nothing, still reach GetValue for their block.
          lschCst = estData.GetValue (estRow,
                                      () => new XTLschData (EOwnType_ZHN_EST.None)).DictCst.GetValue (
                    cstIndex,
                    () => new XTLschCst ());
          // Position 0 holds the date and type (columns 3 and 5). Position 2 holds name, amount,
          // percentage and deduction. Positions 1 and 3 fall through without a matching case.
          switch (modIndex)
          {
            case 0:
              switch (xtRec.Col)
              {
                case 3:
                  lschCst.Datum = xtVal.ToDateTime (cDTEFmt);
                  break;

                case 5:
                  lschCst.Art = xtVal;
                  break;
              }
              break;

            case 2:
              switch (xtRec.Col)
              {
                case 5:
                  lschCst.Name = xtVal;
                  break;

                case 9:
                  lschCst.Betrag = xtVal.ToRndInt ();
                  break;

                case 10:
                  // unbeachtet
                  break;

                case 11:
                  lschCst.Prozent = xtVal.ToDouble ();
                  break;

                case 12:
                  lschCst.Abzug = xtVal.ToRndInt ();
                  break;
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// Fills DictValData with one XTValData per sheet row from 10 on, indexed by row minus 10.
    /// Every mapped column is stored as cleaned text with no numeric conversion.
    /// </summary>
    private void GroupXTNat_VAL (List<XTRecord> xtItems)
    {
      var valData = DictValData;
      XTRecord xtRec  = null;
      
      XTValData xtVal = null;
      int valIndex = -1;

      string xtString = null;

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        // Row 10 becomes index 0. The IsWithin upper bound of 288 therefore corresponds to index
        // 278.
        if (xtRec.Row.IsWithin (10, 288))
        {
          valIndex = xtRec.Row - 10;

          xtString = CleanText (xtRec.Value);
          // As in the methods above, the entry is fetched before the column is checked. A record
          // in an unmapped column, such as 14 or anything above 19, still reaches GetValue for its
          // row.
          xtVal = valData.GetValue (valIndex, () => new XTValData ());

          switch (xtRec.Col)
          {
            case 3:
              xtVal.XTCode = xtString;
              break;

            case 4:
              xtVal.XTWrg = xtString;
              break;

            case 5:
              xtVal.XTStk = xtString;
              break;

            case 6:
              xtVal.XTValor = xtString;
              break;

            case 7:
              xtVal.XTBez = xtString;
              break;

            case 8:
              xtVal.XTSTEWert = xtString;
              break;

            case 9:
              xtVal.XTErtragA = xtString;
              break;

            case 10:
              xtVal.XTErtragB = xtString;
              break;

            case 11:
              xtVal.XTZugang = xtString;
              break;

            case 12:
              xtVal.XTAbgang = xtString;
              break;

            case 13:
              xtVal.XTProzent = xtString;
              break;

            case 15:
              xtVal.XTStaat = xtString;
              break;

            case 16:
              xtVal.XTQuote = xtString;
              break;

            case 17:
              xtVal.XTSteuer = xtString; 
              break;

            case 18:
              xtVal.XTBezug = xtString;
              break;

            case 19:
              xtVal.XTQBPrz = xtString;
              break;
          }
        }
      }
    }

    /// <summary>
    /// Reads the two person identifiers from this sheet and one integer form field, then submits
    /// both lists.
    /// </summary>
    private void GroupXTNat_VAP (List<XTRecord> xtItems)
    {
      EDatZHN datZHN = EDatZHN.VAP;
      XTRecord xtRec  = null;

      // Each loop adds exactly one element per input record. Records that match nothing get a
      // default-constructed placeholder, so each list keeps the same length and order as xtItems.
      List<XTPrsData> xtPrsList = new List<XTPrsData> ();
      XTPrsData xtPrs;
      List<XTFrmData> xtFrmList = new List<XTFrmData> ();
      XTFrmData xtFrm;

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        // Only column 7 of rows 30 and 32 yields real person data (in_gpe and in_lpe). Their raw
        // Value is passed as a String, and CleanText is not applied here.
        switch (xtRec.Row)
        {
          case 30:
            if (xtRec.Col == 7)
              xtPrs = new XTPrsData (EPrsZHN.in_gpe, EPrsCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
            xtPrs = new XTPrsData ();
            break;

          case 32:
            if (xtRec.Col == 7)
              xtPrs = new XTPrsData (EPrsZHN.in_lpe, EPrsCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtPrs = new XTPrsData ();
            break;

          default:
            xtPrs = new XTPrsData ();
            break;
        }
        xtPrsList.Add (xtPrs);
      }

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        switch (xtRec.Row)
        {
          // Row 57, column 2 becomes the form field hbs_grp_ant for index 0 of the VAP data. Its
          // value is typed as Integer.
          case 57:
            if (xtRec.Col == 2)
            xtFrm = new XTFrmData (datZHN, 0, EFrm_ZHN_WVT.hbs_grp_ant, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          default:
            xtFrm = new XTFrmData ();
            break;
        }
        xtFrmList.Add (xtFrm);
      }

      // Persons are submitted before forms.
      AddPrsList (xtPrsList);
      AddFrmList (xtFrmList);
    }

    /// <summary>
    /// Reads two text fields from rows 17 and 19 (column 3) into a form list, with one element per
    /// record, placeholders included.
    /// </summary>
    private void GroupXTNat_VA1 (List<XTRecord> xtItems)
    {
      // The form entries of this method are tagged with EDatZHN.VAP, the same data type used by
      // the VAP method.
      EDatZHN datZHN = EDatZHN.VAP;
      XTRecord xtRec  = null;

      List<XTFrmData> xtFrmList = new List<XTFrmData> ();
      XTFrmData xtFrm;

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        switch (xtRec.Row)
        {
          case 17:
            if (xtRec.Col == 3)
              xtFrm = new XTFrmData (datZHN, 0, EFrm_ZHN_WVT.hbs_str_bez, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 19:
            if (xtRec.Col == 3)
              xtFrm = new XTFrmData (datZHN, 0, EFrm_ZHN_WVT.hbs_str_anl, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          default:
            xtFrm = new XTFrmData ();
            break;
        }
        xtFrmList.Add (xtFrm);
      }

      AddFrmList (xtFrmList);
    }

    /// <summary>
    /// Reads two person identifiers (rows 10 and 16, column 2). It also reads several DAT form
    /// fields into a form list, aligned one to one with xtItems, for the DAP data.
    /// </summary>
    private void GroupXTNat_DAP (List<XTRecord> xtItems)
    {
      XTRecord xtRec = null;

      EDatZHN datZHN = EDatZHN.DAP;

      List<XTPrsData> xtPrsList = new List<XTPrsData> ();
      XTPrsData xtPrs;
      List<XTFrmData> xtFrmList = new List<XTFrmData> ();
      XTFrmData xtFrm;

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        switch (xtRec.Row)
        {
          case 10:
            if (xtRec.Col == 2)
            xtPrs = new XTPrsData (EPrsZHN.in_gpe_dap, EPrsCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtPrs = new XTPrsData ();
            break;

          case 16:
            if (xtRec.Col == 2)
              xtPrs = new XTPrsData (EPrsZHN.in_lpe_dap, EPrsCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtPrs = new XTPrsData ();
            break;

          default:
            xtPrs = new XTPrsData ();
            break;
        }
        xtPrsList.Add (xtPrs);
      }

      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        switch (xtRec.Row)
        {
          case 20:
            if (xtRec.Col == 11)
            xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_beg, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 22:
            if (xtRec.Col == 11)
              xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_end, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;
          
          // Columns 6 and 9 of row 41 both target at_rv1. They differ only in the function type
          // (EToggleVal1 or EToggleVal2), so the two cells feed one field through XTValType.Func.
          case 41:
            switch (xtRec.Col)
            {
              case 6:
                xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_rv1, EFrmCol.cVal, xtRec.Value, XTValType.Func, XTFuncType.EToggleVal1);
                break;

              case 9:
                xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_rv1, EFrmCol.cVal, xtRec.Value, XTValType.Func, XTFuncType.EToggleVal2);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          case 44:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_rv2, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 46:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_wig, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          // Row 53 repeats that toggle pattern for at_rb1 on columns 6 and 9. Column 15 of the
          // same row is a separate text field, at_rb2.
          case 53:
            switch (xtRec.Col)
            {
              case 6:
                xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_rb1, EFrmCol.cVal, xtRec.Value, XTValType.Func, XTFuncType.EToggleVal1);
                break;

              case 9:
                xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_rb1, EFrmCol.cVal, xtRec.Value, XTValType.Func, XTFuncType.EToggleVal2);
                break;

              case 15:
                xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_rb2, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          // Row 58, column 2 is the only DAP form value typed as Integer.
          case 58:
            if (xtRec.Col == 2)
              xtFrm = new XTFrmData (EDatZHN.DAP, 0, EFrm_ZHN_DAT.at_fkt, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          default:
            xtFrm = new XTFrmData ();
            break;
        }
        xtFrmList.Add (xtFrm);
      }

      // Persons are submitted before forms, as in the VAP method.
      AddPrsList (xtPrsList);
      AddFrmList (xtFrmList);
    }

    /// <summary>
    /// Reads one person's AF1 sheet into a form list, with one element per record, and submits it.
    /// The person is chosen by prsIdx.
    /// </summary>
    private void GroupXTNat_AF1 (List<XTRecord> xtItems, EPrsCol prsIdx)
    {
      EDatZHN    datZHN = EDatZHN.AF1;
      // cGPe maps to person index 0, and any other EPrsCol value maps to 1. Most rows below use
      // this index.
      var        prsNmbr = prsIdx == EPrsCol.cGPe ? 0 : 1;
      List<XTFrmData> xtFrmList = new List<XTFrmData> ();
      XTFrmData      xtFrm;
      XTRecord       xtRec = null;
      
      for (int i = 0; i < xtItems.Count; i++)
      {
        xtRec = xtItems [i];
        // Row 49, column 16 is also mapped to hab_acg in the switch below. In addition, a nonzero
        // ToRndInt result is added to both running totals. These are fields, so calling the method
        // for both persons sums their values: for example, results of 1200 and 300 add 1500 to
        // each total.
        if (xtRec.Row == 49 && xtRec.Col == 16)
          if (xtRec.Value.ToRndInt () != 0)
          {
            Tot_HFA280S += xtRec.Value.ToRndInt ();
            Tot_HFA280F += xtRec.Value.ToRndInt ();
          }
        
        switch (xtRec.Row)
        {
					// Rows 7 and 8 ignore prsIdx. Column 7 always writes index 0 and column 11
					// always writes index 1, and the value is typed as BoolTrue.
					case 7:
            switch (xtRec.Col)
            {
              case 7:
                xtFrm = new XTFrmData (datZHN, 0, EFrm_ZHN_HAB.hab_sum, EFrmCol.cVal, xtRec.Value, XTValType.BoolTrue, XTFuncType.None);
                break;

              case 11:
                xtFrm = new XTFrmData (datZHN, 1, EFrm_ZHN_HAB.hab_sum, EFrmCol.cVal, xtRec.Value, XTValType.BoolTrue, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

					case 8:
            switch (xtRec.Col)
            {
              case 7:
                xtFrm = new XTFrmData (datZHN, 0, EFrm_ZHN_HAB.hab_otr, EFrmCol.cVal, xtRec.Value, XTValType.BoolTrue, XTFuncType.None);
                break;

              case 11:
                xtFrm = new XTFrmData (datZHN, 1, EFrm_ZHN_HAB.hab_otr, EFrmCol.cVal, xtRec.Value, XTValType.BoolTrue, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          // Rows 10 to 22 each map one cell to a text field for the selected person. Row 10 reads
          // column 9, and the others read column 6.
          case 10:
            if (xtRec.Col == 9)
            xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_cod, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
            xtFrm = new XTFrmData ();
            break;

          case 12:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_num, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 14:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_anz, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 16:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_grd, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 18:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_lue, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 20:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_schl, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 22:
            if (xtRec.Col == 6)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_vol, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          // Row 26 holds two Date fields side by side: column 6 is hab_eds and column 10 is
          // hab_sds.
          case 26:
            switch (xtRec.Col)
            {
              case 6:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_eds, EFrmCol.cVal, xtRec.Value, XTValType.Date, XTFuncType.None);
                break;

              case 10:
                  xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_sds, EFrmCol.cVal, xtRec.Value, XTValType.Date, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          // From row 28 on, column 16 carries Integer amounts. On rows 41, 45 and 53, column 6
          // adds a text field next to the amount.
          case 28:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_rtv, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 30:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_rtc, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 32:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_abh, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 35:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_arc, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 37:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_ac1, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 39:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_ac2, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 41:
            switch (xtRec.Col)
            {
              case 6:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_aci, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
                break;
              
              case 16:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_acv, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          case 43:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_ach, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 45:
            switch (xtRec.Col)
            {
              case 6:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_acd, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
                break;

              case 16:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_acn, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          case 49:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_acg, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 51:
            if (xtRec.Col == 16)
              xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_acl, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
            else
              xtFrm = new XTFrmData ();
            break;

          case 53:
            switch (xtRec.Col)
            {
              case 6:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_acf, EFrmCol.cVal, xtRec.Value, XTValType.String, XTFuncType.None);
                break;

              case 16:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hab_acm, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          // Rows 58 and 59 read the hvw_ Integer fields from columns 14 and 18 rather than column
          // 16.
          case 58:
            switch (xtRec.Col)
            {
              case 14:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hvw_hfk, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
									break;

              case 18:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hvw_hfr, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          case 59:
            switch (xtRec.Col)
            {
              case 14:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hvw_smt, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
                break;

              case 18:
                xtFrm = new XTFrmData (datZHN, prsNmbr, EFrm_ZHN_HAB.hvw_sum, EFrmCol.cVal, xtRec.Value, XTValType.Integer, XTFuncType.None);
                break;

              default:
                xtFrm = new XTFrmData ();
                break;
            }
            break;

          // Any row not listed gives a placeholder, which keeps the form list aligned with
          // xtItems.
          default:
            xtFrm = new XTFrmData ();
            break;
        }
        xtFrmList.Add (xtFrm);
      }
      
      // Only form data is submitted here. The totals above are changed directly and are not part
      // of the list.
      AddFrmList (xtFrmList);
    }
  }
}
