/*
 * One person's amounts for one pay type, identified by the key "prsId|larKey". The constructor
 * reads 17 amount columns (months and sub-totals) from a FieldLbl record. perValid maps each
 * column to a period slot or to 0 for skip, and the columns are added into an 18-slot array as
 * whole hundredths. GetVal later adds an inclusive range of slots and converts the integer total
 * back to a decimal amount. Because the sums are kept in integers, repeated additions do not
 * collect floating-point drift.
 */
using System;
using LohnXTDataLib;

namespace PersonData
{
    internal class AlrinorXlsVal
    {
        /// <summary>
        /// Period slots 0 to 17 holding amounts in hundredths. Slot 0 is never written, because
        /// perValid entries of 0 mean skip the column.
        /// </summary>
        private int[] m_values;

        internal string Key { get; private set; }

        internal AlrinorXlsVal(string prsId, int[] perValid, FieldLbl fields)
        {
            object objKey = fields[alrinor_FldLbl.LblLARKEY];
            // prsId is trimmed before formatting and a null prsId throws. A null LARKEY formats as
            // empty, giving "prsId|", and the final Trim removes trailing spaces that come from
            // the key.
            Key = string.Format("{0}|{1}", prsId.Trim(), objKey).Trim();
            // 18 slots so that any perValid target from 1 to 17 is a valid index. A target below 0
            // or above 17 throws IndexOutOfRangeException.
            int[] perVal = new int[18];
            int iPerValid = 0; double amount = 0.0;
            // perValid must have at least 17 entries, one per amount column in the order months
            // and sub-totals appear in alrinor_FldLbl.
            for (int m = 0; m < 17; m++)
            {
                iPerValid = perValid[m];
                // Several columns may map to the same slot and are then added together. For
                // example, with perValid[0] = 1 and perValid[3] = 1, the LblJAN_BETRAG and
                // LblSQ1_BETRAG amounts both go into slot 1.
                if (iPerValid != 0)
                {
                    switch (m)
                    {
                        case 0:
                            amount = fields[alrinor_FldLbl.LblJAN_BETRAG]; break;
                        case 1:
                            amount = fields[alrinor_FldLbl.LblFEB_BETRAG]; break;
                        case 2:
                            amount = fields[alrinor_FldLbl.LblMAR_BETRAG]; break;
                        case 3:
                            amount = fields[alrinor_FldLbl.LblSQ1_BETRAG]; break;
                        case 4:
                            amount = fields[alrinor_FldLbl.LblAPR_BETRAG]; break;
                        case 5:
                            amount = fields[alrinor_FldLbl.LblMAI_BETRAG]; break;
                        case 6:
                            amount = fields[alrinor_FldLbl.LblJUN_BETRAG]; break;
                        case 7:
                            amount = fields[alrinor_FldLbl.LblSQ2_BETRAG]; break;
                        case 8:
                            amount = fields[alrinor_FldLbl.LblJUL_BETRAG]; break;
                        case 9:
                            amount = fields[alrinor_FldLbl.LblAUG_BETRAG]; break;
                        case 10:
                            amount = fields[alrinor_FldLbl.LblSEP_BETRAG]; break;
                        case 11:
                            amount = fields[alrinor_FldLbl.LblSQ3_BETRAG]; break;
                        case 12:
                            amount = fields[alrinor_FldLbl.LblOKT_BETRAG]; break;
                        case 13:
                            amount = fields[alrinor_FldLbl.LblNOV_BETRAG]; break;
                        case 14:
                            amount = fields[alrinor_FldLbl.LblDEZ_BETRAG]; break;
                        case 15:
                            amount = fields[alrinor_FldLbl.LblSQ4_BETRAG]; break;
                        case 16:
                            amount = fields[alrinor_FldLbl.LblSQJ_BETRAG]; break;
                    }
                    // Amounts are converted to whole hundredths by Math.Round, which rounds half
                    // to even by default. For example, 1234.56 becomes 123456.
                    perVal[iPerValid] += (int)Math.Round((amount * 100), 0);
                }
            }
            m_values = perVal;
        }

        /// <summary>
        /// Adds slots perFrom to perTo inclusive, so GetVal(1, 3) adds slots 1, 2 and 3. A range
        /// with perFrom greater than perTo returns 0.0, and a bound outside 0 to 17 throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal double GetVal(int perFrom, int perTo)
        {
            int iVal = 0;
            for (int m = perFrom; m <= perTo; m++)
            {
                iVal += m_values[m];
            }
            // Converts hundredths back to units and rounds to 2 decimals to remove binary noise.
            // For example, 100000 becomes 1000.00, and a zero sum returns 0.0 directly.
            if (iVal != 0) { return Math.Round((iVal * 0.01), 2, MidpointRounding.ToEven); };
            return 0.0;
        }

    }
}
