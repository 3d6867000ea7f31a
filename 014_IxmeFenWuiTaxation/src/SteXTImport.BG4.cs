/*
 * Turns one page of cell records into form entries and messages, using each record's row and
 * column to decide where its value goes. Cells in paired columns (8 with 10 and 11 with 12 in rows
 * 3 to 11, and 5 with 6 in rows 15 to 25) are gathered by field number into a two-slot integer
 * array. After the loop, each pair is merged into one decimal value. Other mapped cells become
 * XTFrmData entries directly, typed as string, integer or boolean. Records that reach the direct
 * lookup also pass through a message step under a fixed page label. All collected entries go out
 * in one AddFrmList call at the end.
 */
using System.Collections.Generic;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation;

public partial class SteXTImport
{
   /// <summary>
   /// Walks the records once and tries three lookups on each in turn. The first two fill the halves
   /// of paired fields, and the third creates entries directly. Only a cell missed by both pair
   /// lookups gets an entry and a message call.
   /// </summary>
   void GroupXTNat_BG4( List<XTRecord> xtItems )
   {
      // Every entry built in this method, including the merged pairs after the loop, uses this
      // same first argument together with 0 and EFrmCol._01.
      var caV = EDatZHN.B;
      XTRecord rec = null;
      // Entries from the direct lookup and from the merged pairs both collect here. Nothing is
      // handed over record by record, only in the single AddFrmList call after the loop.
      var frms = new List<XTFrmData>();
      var fMd = default( XTFrmData );

      // Fixed label passed with every message; only the second part changes per record.
      var msg1 = "Hilfsblatt G Seite 4";
      string msg2;
      // Keyed by field number. Slot 0 takes the value from the first column of a pair and slot 1
      // from the second, so both cells of one field meet here whatever order the records arrive
      // in.
      var dH = new DictIntOf<int[]>();
      // Zero means no match, which works because every field number used below is positive.
      int nF1 = 0, nF2 = 0;
      for ( int r = 0; r<xtItems.Count; r++ )
      {
         rec = xtItems[r];
         // Reset on each pass so a match from the previous record cannot carry over and send this
         // value to the wrong field.
         nF1 = 0;
         // First lookup, filling slot 0. It covers columns 8 and 11 in rows 3, 4, 5, 7, 8 and 11,
         // and column 5 in rows 15 to 21 and 25; for example, row 3 column 8 gives field 149.
         switch ( rec.Row ) {
            case 3: switch ( rec.Col ) {
               case 8: nF1 = 149; break;
               case 11: nF1 = 150; break;
               }
               break;
            case 4: switch ( rec.Col ) {
               case 8: nF1 = 153; break;
               case 11: nF1 = 154; break;
               }
               break;
            case 5: switch ( rec.Col ) {
               case 8: nF1 = 157; break;
               case 11: nF1 = 158; break;
               }
               break;
            case 7: switch ( rec.Col ) {
               case 8: nF1 = 161; break;
               case 11: nF1 = 162; break;
               }
               break;
            case 8: switch ( rec.Col ) {
               case 8: nF1 = 165; break;
               case 11: nF1 = 166; break;
               }
               break;
            case 11: switch ( rec.Col ) {
               case 8: nF1 = 169; break;
               case 11: nF1 = 170; break;
               }
               break;
            // From row 15 on, only one column pair is used, 5 with 6. Row 21 gives 182 and row 25
            // gives 184, so the field numbers are not a running count of rows.
            case 15: switch ( rec.Col ) {
               case 5: nF1 = 175; break;
               }
               break;
            case 16: switch ( rec.Col ) {
               case 5: nF1 = 176; break;
               }
               break;
            case 17: switch ( rec.Col ) {
               case 5: nF1 = 177; break;
               }
               break;
            case 18: switch ( rec.Col ) {
               case 5: nF1 = 178; break;
               }
               break;
            case 19: switch ( rec.Col ) {
               case 5: nF1 = 179; break;
               }
               break;
            case 20: switch ( rec.Col ) {
               case 5: nF1 = 180; break;
               }
               break;
            case 21: switch ( rec.Col ) {
               case 5: nF1 = 182; break;
               }
               break;
            case 25: switch ( rec.Col ) {
               case 5: nF1 = 184; break;
               }
               break;
            }
         // A cell matched here never reaches the second or third lookup or the message step.
         if ( nF1 > 0 ) {
            // The lambda supplies the field's two-slot array, and the value, rounded to an int, is
            // written into slot 0.
            dH.GetValue( nF1, () => new int[2] )[0] = rec.Value.ToRndInt();
            }

         else {
            // Reset before the second lookup for the same reason as nF1, so an earlier match
            // cannot leak into this record.
            nF2 = 0;
            // Second lookup, with the same rows and field numbers but the partner columns: 10 and
            // 12 instead of 8 and 11, and 6 instead of 5. Row 3 column 10 therefore also gives 149
            // and fills slot 1 beside the value from row 3 column 8.
            switch ( rec.Row ) {
               case 3: switch ( rec.Col ) {
                  case 10: nF2 = 149; break;
                  case 12: nF2 = 150; break;
                  }
                  break;
               case 4: switch ( rec.Col ) {
                  case 10: nF2 = 153; break;
                  case 12: nF2 = 154; break;
                  }
                  break;
               case 5: switch ( rec.Col ) {
                  case 10: nF2 = 157; break;
                  case 12: nF2 = 158; break;
                  }
                  break;
               case 7: switch ( rec.Col ) {
                  case 10: nF2 = 161; break;
                  case 12: nF2 = 162; break;
                  }
                  break;
               case 8: switch ( rec.Col ) {
                  case 10: nF2 = 165; break;
                  case 12: nF2 = 166; break;
                  }
                  break;
               case 11: switch ( rec.Col ) {
                  case 10: nF2 = 169; break;
                  case 12: nF2 = 170; break;
                  }
                  break;
               case 15: switch ( rec.Col ) {
                  case 6: nF2 = 175; break;
                  }
                  break;
               case 16: switch ( rec.Col ) {
                  case 6: nF2 = 176; break;
                  }
                  break;
               case 17: switch ( rec.Col ) {
                  case 6: nF2 = 177; break;
                  }
                  break;
               case 18: switch ( rec.Col ) {
                  case 6: nF2 = 178; break;
                  }
                  break;
               case 19: switch ( rec.Col ) {
                  case 6: nF2 = 179; break;
                  }
                  break;
               case 20: switch ( rec.Col ) {
                  case 6: nF2 = 180; break;
                  }
                  break;
               case 21: switch ( rec.Col ) {
                  case 6: nF2 = 182; break;
                  }
                  break;
               case 25: switch ( rec.Col ) {
                  case 6: nF2 = 184; break;
                  }
                  break;
               }
            if ( nF2 > 0 ) {
               // Same array as the first lookup for this field number; this half goes into slot 1.
               dH.GetValue( nF2, () => new int[2] )[1] = rec.Value.ToRndInt();
               }

            else {
               // Cleared for each record that reaches this lookup, so an entry built for an
               // earlier record is not reused.
               fMd = default;
               // Third lookup, mapping cells straight to named fields. The neighbouring cells of
               // each pair get the adjacent fields: in row 3, column 4 is the string field _148
               // and column 13 is the integer field _151, on either side of the paired fields 149
               // and 150.
               switch ( rec.Row ) {
                  case 3: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._148, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._151, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 4: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._152, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._155, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 5: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._156, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._159, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 7: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._160, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._163, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 8: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._164, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._167, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 11: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._168, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._171, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  // Row 27 appears before row 15 in this switch; the order of case labels has no
                  // effect on matching.
                  case 27: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._185, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._198, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  // Column 13 of rows 15 to 22 gives the integer fields _186 to _193 in order.
                  // Column 11 of these rows has no field and is only reported in the message step
                  // below.
                  case 15: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._186, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 16: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._187, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 17: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._188, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 18: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._189, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 19: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._190, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 20: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._191, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 21: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._192, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 22: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._193, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  // Rows 23 and 24 each pair a string cell (column 11 or 9) with an integer cell
                  // in column 13.
                  case 23: switch ( rec.Col ) {
                     case 11: fMd = new( caV, 0, EFrm_ZHN_HBG._194, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._195, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 24: switch ( rec.Col ) {
                     case 9: fMd = new( caV, 0, EFrm_ZHN_HBG._196, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._197, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 31: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._199, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     // In rows 29 to 33, columns 13 and 15 feed the same field, one as BoolTrue
                     // and one as BoolFalse, so the cell that carries the value decides the
                     // boolean reading.
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._208, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     case 15: fMd = new( caV, 0, EFrm_ZHN_HBG._208, EFrmCol._01, rec.Value, XTValType.BoolFalse ); break;
                     }
                     break;
                  case 32: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._200, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._209, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     case 15: fMd = new( caV, 0, EFrm_ZHN_HBG._209, EFrmCol._01, rec.Value, XTValType.BoolFalse ); break;
                     }
                     break;
                  case 36: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._201, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 37: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._202, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     // In rows 37 to 41, column 8 is a BoolTrue field with no BoolFalse partner,
                     // while column 5 holds integers; row 40 has only column 8 here.
                     case 8: fMd = new( caV, 0, EFrm_ZHN_HBG._212, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     }
                     break;
                  case 38: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._203, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     case 8: fMd = new( caV, 0, EFrm_ZHN_HBG._213, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     }
                     break;
                  case 39: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._204, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     case 8: fMd = new( caV, 0, EFrm_ZHN_HBG._214, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     }
                     break;
                  case 40: switch ( rec.Col ) {
                     case 8: fMd = new( caV, 0, EFrm_ZHN_HBG._215, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     }
                     break;
                  case 41: switch ( rec.Col ) {
                     case 5: fMd = new( caV, 0, EFrm_ZHN_HBG._205, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     case 8: fMd = new( caV, 0, EFrm_ZHN_HBG._216, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     }
                     break;
                  case 29: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._206, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     case 15: fMd = new( caV, 0, EFrm_ZHN_HBG._206, EFrmCol._01, rec.Value, XTValType.BoolFalse ); break;
                     }
                     break;
                  case 30: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._207, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     case 15: fMd = new( caV, 0, EFrm_ZHN_HBG._207, EFrmCol._01, rec.Value, XTValType.BoolFalse ); break;
                     }
                     break;
                  case 33: switch ( rec.Col ) {
                     case 13: fMd = new( caV, 0, EFrm_ZHN_HBG._210, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     case 15: fMd = new( caV, 0, EFrm_ZHN_HBG._210, EFrmCol._01, rec.Value, XTValType.BoolFalse ); break;
                     }
                     break;
                  // Rows 43 and 44 put a string in column 4 and an integer in column 14; from row
                  // 47 on, the text fields move to column 3.
                  case 43: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._217, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 14: fMd = new( caV, 0, EFrm_ZHN_HBG._218, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 44: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._219, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 14: fMd = new( caV, 0, EFrm_ZHN_HBG._220, EFrmCol._01, rec.Value, XTValType.Integer ); break;
                     }
                     break;
                  case 47: switch ( rec.Col ) {
                     case 4: fMd = new( caV, 0, EFrm_ZHN_HBG._221, EFrmCol._01, rec.Value, XTValType.String ); break;
                     // Row 47 column 8 targets its own field, between row 47 column 4 and row 48
                     // column 3.
                     case 8: fMd = new( caV, 0, EFrm_ZHN_HBG._222, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     }
                     break;
                  case 48: switch ( rec.Col ) {
                     case 3: fMd = new( caV, 0, EFrm_ZHN_HBG._223, EFrmCol._01, rec.Value, XTValType.String ); break;
                     case 8: fMd = new( caV, 0, EFrm_ZHN_HBG._224, EFrmCol._01, rec.Value, XTValType.BoolTrue ); break;
                     }
                     break;
                  case 51: switch ( rec.Col ) {
                     case 3: fMd = new( caV, 0, EFrm_ZHN_HBG._225, EFrmCol._01, rec.Value, XTValType.String ); break;
                     }
                     break;
                  case 52: switch ( rec.Col ) {
                     case 3: fMd = new( caV, 0, EFrm_ZHN_HBG._226, EFrmCol._01, rec.Value, XTValType.String ); break;
                     }
                     break;
                  }
               // Entries are added in record order; the merged pairs are appended after all of
               // them.
               frms.Add( fMd );

               // Message step. Column 11 of rows 15 to 22 and column 5 of row 40 get a text with
               // the cell value appended. Row 40 column 5 reaches this step because the first
               // lookup claims column 5 only in rows 15 to 21 and 25. Every other cell sets msg2
               // to null.
               switch ( rec.Row ) {

                  case 15: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Kühe/Stiere, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 16: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Aufzuchtrindvieh, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 17: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Mastrindvieh, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 18: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Mutterschweine, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 19: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Mastschweine, Jager, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 20: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Pferde, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 21: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Ziegen, Schafe, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 22: switch ( rec.Col ) {
                     case 11: msg2 = "- (gelöscht) Pos 3.3. Geflügel, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  case 40: switch ( rec.Col ) {
                     case 5: msg2 = "- (gelöscht) Pos 3.4. Tierhaltung, Text > " + rec.Value; break;
                     default: msg2 = null; break;
                     }

                     break;

                  // Also covers rows with no text at all, so msg2 is always assigned before the
                  // call below.
                  default:
                     msg2 = null;
                     break;
                  }
               // Called for every record that reaches the third lookup, paired with the fixed page
               // label.
               AddMsgValue( msg1, msg2 );
               }
            }
         }
      // Pairs are merged only after all records are read, so both halves are in place whatever
      // order the cells came in.
      if ( dH.Count > 0 ) {
         foreach ( var kvp in dH ) {
            // Slot 0 is the whole part and slot 1 the hundredths: slots 12 and 5 give 12 + 5 ×
            // 0.01 = 12.05. A missing partner stays 0 from the new array, so with only slot 1 = 5
            // the result is 0.05.
            var dbl = kvp.Value[0] + kvp.Value[1].ToDouble() * 0.01;
            // The field number from the key takes the place of a named field, with the merged
            // double as the value and type Direct.
            frms.Add( new( caV, 0, kvp.Key, EFrmCol._01, dbl, XTValType.Direct ) );
            }
         }
      // One hand-off of everything collected: direct entries first, merged pairs after.
      AddFrmList( frms );
      }
}
