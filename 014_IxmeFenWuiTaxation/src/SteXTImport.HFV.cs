/*
 * Maps the cell records of one tax-form sheet, each addressed by Row and Col, into table entries,
 * form fields, shared vlv and est dictionary entries and info messages, then hands the lists to
 * AddTblList and AddFrmList. A pre-scan over rows 19 to 21 fixes two amounts first. It also
 * decides whether the row-19 amount must be moved into the row-21 slot, because the main pass
 * needs that result at positions that may come before those cells in xtItems. The main pass then
 * handles every record on its own by its position. Texts gathered from rows 64 to 70 are turned
 * into a remark field once all records are done.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IxmeFen.List;

using IxmeFen.Defines;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation {
   public partial class SteXTImport {

      /// <summary>
      /// Each record is matched only by its Row/Col pair, and the blocks below are independent, so
      /// one cell can yield a table entry, a form field, an extra yearly field and a message at the
      /// same time. Every record adds at least one XTFrmData to frmLst, even when its position is
      /// not listed.
      /// </summary>
      void GroupXTNat_HFV(List<XTRecord> xtItems) {
         // edat tags the form fields of this sheet; only the copy fields built after the loop use
         // EDatZHN.Exe instead.
         var edat = EDatZHN.HFV;
         XTRecord rec = null;
         var frmLst = new List<XTFrmData>();
         var frm = new XTFrmData();
         var tblLst = new List<XTTblData>();
         var tbl = new XTTblData();

         // vlvItms and estItms are the class-level dictionaries; what is written to their entries
         // never goes into tblLst or frmLst.
         var vlvItms = DictVlvData;
         var vlvDt = default(XTVlvData);
         var estItms = DictEstData;
         var estDt = default(XTLschData);

         string s = null;
         string[] arr = null;
         string msg = "Ste Vermögen";
         string str = null;
         // Keyed by row minus 63, so keys 1 to 7 for rows 64 to 70; slot 0 holds the column-11
         // text and slot 1 the column-22 text.
         var addDict = new DictIntOf<string[]>();
         int idx = 0;
         string cel = null;
         string[] arrAdd = null;
         bool isTkLand = false;
         int sWertIst = 0;
         int sWertSoll = 0;
         // isRepOverride is set only by the pre-scan and is read by the row 19 and row 21
         // handling, both for estItms and for the form fields.
         bool isRepOverride = false;
         bool isItem = false;
         // Pre Scan
         for (int i = 0; i < xtItems.Count; i++) {
            rec = xtItems[i];
            if (rec.Row.IsWithin(19, 21)) {
               s = CleanText(rec.Value);
               switch (rec.Row) {
                  case 19:
                     switch (rec.Col) {
                        // A cleaned row-19 column-20 text longer than five characters sets
                        // isTkLand; if that cell is missing it stays false.
                        case 20: isTkLand = s.Length > 5; break;
                        case 25: sWertIst = s.ToRndInt(); break;
                     }
                     break;
                  case 21:
                     switch (rec.Col) {
                        case 25: sWertSoll = s.ToRndInt(); break;
                     }
                     break;
               }
            }
         }
         // Example: row 19 col 20 reads "abc" (length 3, so isTkLand is false), row 19 col 25
         // gives 50000 and row 21 col 25 is missing or 0. Then sWertSoll becomes 50000, sWertIst
         // becomes 0 and isRepOverride is set. If row 21 already has a value, or sWertIst is 0,
         // nothing moves.
         if (!isTkLand && sWertSoll == 0 && sWertIst > 0) {
            isRepOverride = true;
            sWertSoll = sWertIst;
            sWertIst = 0;
         }
         // PreScan End
         for (int i = 0; i < xtItems.Count; i++) {
            rec = xtItems[i];
            if (rec.Row.IsWithin(64, 70)) {
               if (rec.Col.IsAnyOf(11, 22)) {
                  cel = CleanText(rec.Value);
                  if (cel.IsUsed()) {
                     // Row 64 maps to key 1 and row 70 to key 7; only cells whose cleaned text
                     // passes IsUsed create an entry, so addDict can stay empty.
                     idx = rec.Row - 63;
                     arrAdd = addDict.GetValue(idx, () => new string[2]);
                     // A second record for the same row and column overwrites the text stored
                     // before it.
                     arrAdd[rec.Col == 11 ? 0 : 1] = cel;
                  }
               }
            }

            // POS 5
            if (rec.Row == 5) {
               // Every record in row 5 adds exactly one entry: column 25 becomes the integer ScLfs
               // cell of SteVbm row 0, and any other column adds an empty XTTblData.
               if (rec.Col == 25) {
                  tbl = new XTTblData(ETblZHN.SteVbm, 0, 0, ECol_ZHN_VBM.ScLfs, rec.Value, XTValType.Integer, XTFuncType.None, false);
               } else {
                  tbl = new XTTblData();
               }
               tblLst.Add(tbl);
            }

            //POS 8-10 VLV
            if (rec.Row.IsWithin(8, 10)) {
               // Rows 8, 9 and 10 map to keys 0, 1 and 2, and the entry is created on first use.
               // Each column fills one property, so the cells of a row may arrive in any order.
               // Years go through ToInteger and amounts through ToRndInt.
               vlvDt = vlvItms.GetValue(rec.Row - 8, () => new XTVlvData());
               s = CleanText(rec.Value);
               switch (rec.Col) {
                  case 5: vlvDt.Description = s; break;
                  case 17: vlvDt.YearStart = s.ToInteger(); break;
                  case 19: vlvDt.YearEnd = s.ToInteger(); break;
                  case 22: vlvDt.ValProperty = s.ToRndInt(); break;
                  case 29: vlvDt.ValPrv1 = s.ToRndInt(); break;
                  case 30: vlvDt.ValPrv2 = s.ToRndInt(); break;
                  case 31: vlvDt.ValPrv3 = s.ToRndInt(); break;
               }
            }

            // POS 13 SCHF
            if (rec.Row == 13) {
               s = CleanText(rec.Value);
               if (s.IsUsed()) {
                  // A cell may carry several items separated by ';', ',', ':', '/' or '|'; each
                  // part that is kept becomes its own SteZhD row.
                  arr = s.Split(';', ',', ':', '/', '|');
                  if (arr != null && arr.Length > 0) {
                     // idxScf restarts at 0 for every cell. The n-th kept description from column
                     // 9 and the n-th positive amounts from columns 18 and 23 therefore land in
                     // the same table row n. Example: column 9 "Bank A; Bank B" with column 18
                     // "1000/2000" gives row 0 (Bank A, 1000) and row 1 (Bank B, 2000).
                     int idxScf = 0;
                     switch (rec.Col) {
                        case 9:
                           // Konto
                           for (int i2 = 0; i2 < arr.Length; i2++) {
                              if (arr[i2].Trim().IsUsed()) {
                                 tbl = new XTTblData(ETblZHN.SteZhD, 0, idxScf, ECol_ZHN_VFZ.Desc, arr[i2].Trim(), XTValType.String, XTFuncType.None, false);
                                 tblLst.Add(tbl);
                                 idxScf++;
                              }
                           }
                           break;
                        case 18:
                           // BWertEinkommen
                           for (int i2 = 0; i2 < arr.Length; i2++) {
                              // Parts whose rounded value is not above 0 are skipped. This moves
                              // later amounts up one row, so they pair with an earlier
                              // description.
                              if (arr[i2].Trim().ToRndInt() > 0) {
                                 tbl = new XTTblData(ETblZHN.SteZhD, 0, idxScf, ECol_ZHN_VFZ.BGIst, arr[i2].Trim(), XTValType.Integer, XTFuncType.None, false);
                                 tblLst.Add(tbl);
                                 idxScf++;
                              }
                           }
                           break;
                        case 23:
                           // BWertEinkommen Steuerwert
                           for (int i2 = 0; i2 < arr.Length; i2++) {
                              if (arr[i2].Trim().ToRndInt() > 0) {
                                 tbl = new XTTblData(ETblZHN.SteZhD, 0, idxScf, ECol_ZHN_VFZ.BGSoll, arr[i2].Trim(), XTValType.Integer, XTFuncType.None, false);
                                 tblLst.Add(tbl);
                                 idxScf++;
                              }
                           }
                           break;
                        case 25:
                           // Column 25 takes the whole cleaned text rather than the split parts,
                           // and it always goes to row 0 because idxScf is still 0 here.
                           tbl = new XTTblData(ETblZHN.SteZhD, 0, idxScf, ECol_ZHN_VFZ.SSteuerwert, s, XTValType.Integer, XTFuncType.None, false);
                           tblLst.Add(tbl);
                           break;
                     }
                  }
               }

            }

            // POS 15 MEK
            if (rec.Row == 15) {
               if (rec.Col == 25) {
                  tbl = new XTTblData(ETblZHN.SteMek, 0, 0, ECol_ZHN_MEK.Steuerwert, rec.Value, XTValType.Integer, XTFuncType.None, false);
               } else {
                  tbl = new XTTblData();
               }
               tblLst.Add(tbl);
            }

            // POS 17 MSV
            if (rec.Row == 17) {
               if (rec.Col == 25) {
                  // Unlike rows 5 and 15, the MSV value goes to table row 1 and uses an
                  // ECol_ZHN_FENLEVEL column.
                  tbl = new XTTblData(ETblZHN.SteMsv, 0, 1, ECol_ZHN_FENLEVEL.Steuerwert, rec.Value, XTValType.Integer, XTFuncType.None, false);
               } else {
                  tbl = new XTTblData();
               }
               tblLst.Add(tbl);
            }

            // POS 19-21 Erraz
            if (rec.Row.IsWithin(19, 21)) {
               // All cells in rows 19 to 21 share the single estItms entry under key 0, created
               // with LandRealEst on first access, so row 19 and row 21 fill one record.
               estDt = estItms.GetValue(0, () => new XTLschData(EOwnType_ZHN_EST.LandRealEst));
               s = CleanText(rec.Value);
               switch (rec.Row) {
                  case 19:
                     switch (rec.Col) {
                        case 10:
                           // A text found in cIKAAUSLAND sets Ausland and forces Kanton to
                           // Unknown; any other text is parsed as an EAdm1CH value.
                           estDt.Ausland = cIKAAUSLAND.Contains(s);
                           estDt.Kanton = estDt.Ausland ? EAdm1CH.Unknown : s.ToEnum<EAdm1CH>();
                           break;
                        case 12:
                           // Only the exact cleaned text "Landw Rep.wert" sets RepLand; any other
                           // text in this cell sets it false.
                           estDt.RepLand = s == "Landw Rep.wert";
                           break;
                        case 17:
                           estDt.RepWert = s.ToRndInt();
                           break;
                        case 25:
                           // Rows 19 and 21 both target SWert. Under isRepOverride, row 19 writes
                           // sWertSoll and row 21 keeps what is there; otherwise row 19 keeps it
                           // and row 21 writes sWertSoll. Either way SWert ends up as sWertSoll if
                           // the writing cell is present, in any record order.
                           estDt.SWert = isRepOverride ? sWertSoll : estDt.SWert;
                           break;
                     }
                     break;

                  case 21:
                     switch (rec.Col) {
                        case 8:
                           // The same cleaned cell goes through CreateValue twice, once with
                           // TextPlz and once with TextOrt; a null result leaves that property
                           // null.
                           estDt.Plz = CreateValue(XTValType.Func, XTFuncType.TextPlz, s)?.ToString();
                           estDt.Ort = CreateValue(XTValType.Func, XTFuncType.TextOrt, s)?.ToString();
                           break;
                        case 18:
                           estDt.Str = s;
                           break;
                        case 25:
                           estDt.SWert = isRepOverride ? estDt.SWert : sWertSoll;
                           break;
                     }
                     break;
               }
            }

            // POS 51 - 62
            if (rec.Row.IsWithin(51, 62)) {
               switch (rec.Row) {
                  // Every record in rows 51 to 62 adds exactly two entries to tblLst. One comes
                  // from this switch (the column-26 Steuerwert of rows 55, 60 and 62) and one from
                  // the second switch below. Each is an empty XTTblData when nothing matches.
                  case 55 when rec.Col == 26:
                     tbl = new XTTblData(ETblZHN.SteVkl, 0, 0, ECol_ZHN_VKL.Steuerwert, rec.Value, XTValType.Integer, XTFuncType.None, false); break;
                  case 60 when rec.Col == 26:
                     tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.Steuerwert, rec.Value, XTValType.Integer, XTFuncType.None, false); break;
                  case 62 when rec.Col == 26:
                     tbl = new XTTblData(ETblZHN.SteVea, 0, 0, ECol_ZHN_VEA.Steuerwert, rec.Value, XTValType.Integer, XTFuncType.None, false); break;
                  default:
                     tbl = new XTTblData(); break;
               }
               // isItem becomes true once any Steuerwert entry in this range is valid, and then
               // stays true.
               isItem = isItem || tbl.IsValid;
               tblLst.Add(tbl);
               // Toggle cells carry their slot in the function type: EToggleVal1 to 5 for SteVkl
               // across rows 53 to 55, and EToggleVal1 to 4 for SteVee in row 57.
               switch (rec.Row) {
                  case 51 when rec.Col == 26:
                     tbl = new XTTblData(ETblZHN.SteVkl, 0, 0, ECol_ZHN_VKL.Date, rec.Value, XTValType.Date, XTFuncType.None, false); break;

                  case 53:
                     switch (rec.Col) {
                        case 8:
                           tbl = new XTTblData(ETblZHN.SteVkl, 0, 0, ECol_ZHN_VKL.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal1, false); break;
                        case 16:
                           tbl = new XTTblData(ETblZHN.SteVkl, 0, 0, ECol_ZHN_VKL.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal2, false); break;
                        default:
                           tbl = new XTTblData(); break;
                     }
                     break;

                  case 54:
                     switch (rec.Col) {
                        case 8:
                           tbl = new XTTblData(ETblZHN.SteVkl, 0, 0, ECol_ZHN_VKL.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal3, false); break;
                        case 16:
                           tbl = new XTTblData(ETblZHN.SteVkl, 0, 0, ECol_ZHN_VKL.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal4, false); break;
                        default:
                           tbl = new XTTblData(); break;
                     }
                     break;

                  case 55 when rec.Col == 8:
                     tbl = new XTTblData(ETblZHN.SteVkl, 0, 0, ECol_ZHN_VKL.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal5, false); break;

                  case 57:
                     switch (rec.Col) {
                        case 5:
                           tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal1, false); break;
                        case 10:
                           tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal2, false); break;
                        case 15:
                           tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal3, false); break;
                        case 20:
                           tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.ToggleVal, rec.Value, XTValType.Func, XTFuncType.EToggleVal4, false); break;
                        default:
                           tbl = new XTTblData(); break;
                     }
                     break;

                  case 58 when rec.Col == 16:
                     tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.Desc, rec.Value, XTValType.String, XTFuncType.None, false); break;

                  case 60:
                     switch (rec.Col) {
                        case 7:
                           // In rows 60 and 62, column 7 goes through the Date2019 function and
                           // column 16 is kept as plain text.
                           tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.Value, rec.Value, XTValType.Func, XTFuncType.Date2019, false); break;
                        case 16:
                           tbl = new XTTblData(ETblZHN.SteVee, 0, 0, ECol_ZHN_VEE.ValueText, rec.Value, XTValType.String, XTFuncType.None, false); break;
                        default:
                           tbl = new XTTblData(); break;
                     }
                     break;

                  case 62:
                     switch (rec.Col) {
                        case 7:
                           tbl = new XTTblData(ETblZHN.SteVea, 0, 0, ECol_ZHN_VEA.Value, rec.Value, XTValType.Func, XTFuncType.Date2019, false); break;
                        case 16:
                           tbl = new XTTblData(ETblZHN.SteVea, 0, 0, ECol_ZHN_VEA.ValueText, rec.Value, XTValType.String, XTFuncType.None, false); break;
                        default:
                           tbl = new XTTblData(); break;
                     }
                     break;

                  default:
                     tbl = new XTTblData(); break;
               }
               tblLst.Add(tbl);
            }

            // FRM
            switch (rec.Row, rec.Col) {
               case (3, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.ValKanton, EFrmCol.ValDbl, rec.Value, XTValType.Integer, XTFuncType.None);
                  break;

               case (5, 15):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.TxtDauer, EFrmCol.ValDbl, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (17, 15):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.TxtPensions, EFrmCol.ValDbl, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (19, 25):
                  // At column 25, rows 19 and 21 do not read the cell; they take the pre-scan
                  // results directly. So under isRepOverride SteSchGLand1 receives 0 and
                  // SteSchGLand2 receives the moved amount.
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand1, EFrmCol.ValDbl, sWertIst, XTValType.Direct, XTFuncType.None);
                  break;

               case (21, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2, EFrmCol.ValDbl, sWertSoll, XTValType.Direct, XTFuncType.None);
                  break;

               case (23, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2Ist, EFrmCol.ValDbl, rec.Value, XTValType.Integer, XTFuncType.None);
                  break;

               case (25, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2IstS, EFrmCol.ValDbl, rec.Value, XTValType.Integer, XTFuncType.None);
                  break;

               case (32, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2Soll, EFrmCol.ValDbl, rec.Value, XTValType.Integer, XTFuncType.None);
                  break;

               case (41, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand3, EFrmCol.ValDbl, rec.Value, XTValType.Integer, XTFuncType.None);
                  break;

               case (45, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand3STW, EFrmCol.ValDbl, rec.Value, XTValType.Integer, XTFuncType.None);
                  break;

               case (47, 25):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand3STW2, EFrmCol.ValDbl, rec.Value, XTValType.Integer, XTFuncType.None);
                  break;

               case (74, 2):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand4, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (75, 2):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand6, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (76, 2):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand7, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (74, 12):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand4B, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (75, 12):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand6B, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (76, 12):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand8, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (73, 12):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand8B, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (74, 17):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand5, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (77, 2):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand8, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (76, 13):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand8S, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               case (77, 13):
                  frm = new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLand9S, EFrmCol.ValTxt, rec.Value, XTValType.String, XTFuncType.None);
                  break;

               default:
                  frm = new XTFrmData(); break;
            }
            frmLst.Add(frm);

            // Columns 29, 30 and 31 add a further form field for the same row, in ValDbl1,
            // ValDblLast2 or ValDblLast3. This field comes on top of the one from the switch
            // above.
            if (rec.Col.IsWithin(29, 31)) {
               var eCol = rec.Col switch {
                  29 => EFrmCol.ValDbl1,
                  30 => EFrmCol.ValDblLast2,
                  31 => EFrmCol.ValDblLast3,
                  _ => EFrmCol.None
               };
               if (eCol != EFrmCol.None) {
                  // Under isRepOverride, row 19 switches to SteSchGLand2 and row 21 gets "0",
                  // mirroring the pre-scan move for column 25. Rows not listed yield an empty
                  // XTFrmData, which is still added.
                  frm = rec.Row switch {
                     3 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.ValKanton, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     5 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.ValDauer, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     13 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.ValBeschaeft, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     15 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.ValMobiliar, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     17 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.ValPensions, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     19 => new XTFrmData(edat, 0, isRepOverride ? EFrm_ZHN_HFV.SteSchGLand2 : EFrm_ZHN_HFV.SteSchGLand1, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     21 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2, eCol, isRepOverride ? "0" : rec.Value, XTValType.Integer, XTFuncType.None),
                     23 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2Ist, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     25 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2IstS, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     32 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand2Soll, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     41 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand3, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     45 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand3STW, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     47 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchGLand3STW2, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     55 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteVzlLand, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     60 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteVzlLandE2, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     62 => new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteVzlLandEAT, eCol, rec.Value, XTValType.Integer, XTFuncType.None),
                     _ => new XTFrmData()
                  };
                  frmLst.Add(frm);
               }
            }

            // Nicht übernommene Infos
            switch (rec.Row, rec.Col) {
               // These cells are not mapped to any field. Their text is only reported, prefixed
               // "(gelöscht)" and labelled with its form position.
               case (3, 12):
                  str = $"- (gelöscht) Pos 30.1. Wertschrift/Guthaben, Text > {rec.Value}"; break;
               case (39, 14):
                  str = $"- (gelöscht) Pos 33. Total Vermögenswerte, Text > {rec.Value}"; break;
               case (41, 9):
                  str = $"- (gelöscht) Pos 34. Schulden, Text > {rec.Value}"; break;
               case (43, 15):
                  str = $"- (gelöscht) Pos 35. Steuerbares Vermögen, Text > {rec.Value}"; break;
               case (45, 17):
                  str = $"- (gelöscht) Pos 36.1. Vermögen andere Kt, Text > {rec.Value}"; break;
               case (47, 17):
                  str = $"- (gelöscht) Pos 36.2. Vermögen Ausland, Text > {rec.Value}"; break;
               case (49, 17):
                  str = $"- (gelöscht) Pos 37. Vermögen Kanton ZH, Text > {rec.Value}"; break;
               default:
                  str = null; break;
            }
            // AddMsgValue is called for every record under the heading in msg, with str set to
            // null at all other positions.
            AddMsgValue(msg, str);
         }

         // Runs only when at least one cell from rows 64 to 70 was kept in the main loop.
         if (addDict.Count > 0) {
            var txt = new List<string>();
            var iLst = addDict.KeyList;
            // KeyList is sorted so the remark lines follow rows 64 to 70 from top to bottom,
            // whatever order the cells arrived in.
            iLst.Sort();
            string t = null;
            List<string> lst1 = new List<string>();
            List<string> lst2 = new List<string>();
            for (int i = 0; i < iLst.Count; i++) {
               arrAdd = addDict.GetValue(iLst[i]);
               // Each row becomes "left \tright", trimmed, so a row with only one side shows just
               // that text. lst1 and lst2 collect the non-empty left and right texts separately.
               txt.Add(($"{arrAdd[0]?.Trim()} \t{arrAdd[1]?.Trim()}").Trim());
               if (arrAdd[0]?.Trim()?.IsUsed() == true) { lst1.Add(arrAdd[0]?.Trim()); }
               if (arrAdd[1]?.Trim()?.IsUsed() == true) { lst2.Add(arrAdd[1]?.Trim()); }
            }
            t = string.Join(Environment.NewLine, txt);
            // Tabs become spaces, then two passes of replacing double spaces shrink any run of up
            // to four spaces to one. Example: "A \tB" becomes "A  B" and then "A B"; a run of five
            // spaces would become three, then two.
            t = t.Replace('\t', ' ');
            for (int i = 0; i < 2; i++) {
               t = t.Replace("  ", " ");
            }
            // The joined text is stored with XTValType.Direct, so it goes in without further
            // conversion.
            frmLst.Add(new XTFrmData(edat, 0, EFrm_ZHN_HFV.SteSchgLandBem, EFrmCol.ValTxt, t, XTValType.Direct, XTFuncType.None));
            // The left texts are copied to the CopyBez1/CopyVal1 fields of EDatZHN.Exe only when
            // there are more than two of them and at least one right text. The next block mirrors
            // this for the right column.
            if (lst1.Count > 2 & lst2.Count > 0) {
               frmLst.Add(new XTFrmData(EDatZHN.Exe, 0, EFrm_CHN_INF.CopyBez1, EFrmCol.ValTxt, "Konvert - Bemerkungen Links", XTValType.Direct, XTFuncType.None));
               frmLst.Add(new XTFrmData(EDatZHN.Exe, 0, EFrm_CHN_INF.CopyVal1, EFrmCol.ValTxt, string.Join(Environment.NewLine, lst1), XTValType.Direct, XTFuncType.None));
            }
            if (lst2.Count > 2 & lst1.Count > 0) {
               frmLst.Add(new XTFrmData(EDatZHN.Exe, 0, EFrm_CHN_INF.CopyBez2, EFrmCol.ValTxt, "Konvert - Bemerkungen Rechts", XTValType.Direct, XTFuncType.None));
               frmLst.Add(new XTFrmData(EDatZHN.Exe, 0, EFrm_CHN_INF.CopyVal2, EFrmCol.ValTxt, string.Join(Environment.NewLine, lst2), XTValType.Direct, XTFuncType.None));
            }
         }

         // The collected lists are handed over only here, after every record is processed, with
         // the table entries before the form fields.
         AddTblList(tblLst);
         AddFrmList(frmLst);
      }
   }

}
