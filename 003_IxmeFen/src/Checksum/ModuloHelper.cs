/*
 * Validates check-digit strings by rebuilding the last character from the ones before it and
 * comparing the rebuilt string with the input using ordinal string equality. EAN-13 weights the
 * digits 1 and 3 in turn. The modulo 10 check carries a running value through a fixed ten-entry
 * table. The modulo 11 check uses weights supplied by the caller.
 */
using System;

namespace IxmeFen.Checksum
{
    public class ModuloHelper
    {
        public static bool CheckEan13(string checkString)
        {
            bool ruleOk = false;
            int evenSum = 0;
            int checkDigit;

            // Strings that are null, unused or two characters or shorter return false with no
            // computation; a non-digit in the body makes Convert.ToInt32 throw instead.
            if (StringExt.IsUsed(checkString) && checkString.Length > 2)
            {
                string strResult = checkString.Left(-1);
                // sum even digits
                for (int i = strResult.Length; i >= 1; i--)
                {
                    int number = Convert.ToInt32(strResult.Substring(i - 1, 1));
                    // Parity counts from the left, starting at 1. For body "12", i=2 adds 2*3=6
                    // and i=1 adds 1, for a sum of 7. The check digit is (10-7)%10=3, so "123"
                    // passes; the outer %10 turns a result of 10 into 0.
                    if (i % 2 == 0)
                    { // even
                        evenSum = evenSum + (number * 3);
                    }
                    else
                    { // not even
                        evenSum = evenSum + number;
                    }
                }
                // Find the check digit
                checkDigit = (10 - (evenSum % 10)) % 10;
                strResult = strResult + ((char)(checkDigit + '0')).ToString();
                ruleOk = checkString == strResult;
            }
            return ruleOk;
        }

        public static bool CheckModulo10(string checkString)
        {
            bool ruleOk = false;

            if (StringExt.IsUsed(checkString) && checkString.Length > 2)
            {
                string strResult = checkString.Left(-1);
                ApplyModulo10(ref strResult, new int[] {  0, 9, 4, 6, 8, 2, 7, 1, 3, 5 } );
                ruleOk = checkString == strResult;
            }

            return ruleOk;
        }
        static void ApplyModulo10(ref string checkCode, Int32[] checkArray)
        {
            Int32 check = 0;
            foreach (char cVal in checkCode)
            {
                // The running value plus the digit, taken mod 10, indexes the table to give the
                // next value. For body "12": 0 goes to table[1]=9, then (9+2)%10=1 gives 9 again.
                // The check digit is then (10-9)%10=1, so "121" passes.
                check = checkArray[(check + (cVal - '0')) % 10];
            }
            Int32 checkDigit = (10 - check) % 10;
            checkCode = checkCode + ((char)(checkDigit + '0')).ToString();
        }

        public static bool CheckModulo11(string checkString, int[] checkArray)
        {
            bool ruleOk = false;

            if (StringExt.IsUsed(checkString) && checkString.Length > 2)
            {
                string strResult = checkString.Left(-1);
                // The weights must match the body one for one; any other length fails the check
                // without computing anything.
                if (checkArray.Length == strResult.Length)
                {
                    ApplyModulo11(ref strResult, checkArray);
                    ruleOk = checkString == strResult;
                }
            }
            return ruleOk;
        }
        static void ApplyModulo11(ref string checkCode, Int32[] checkArray)
        {
            Int32 length = checkArray.Length;
            Int32 sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum += ((int)Char.GetNumericValue(checkCode[i]) * checkArray[i]);
            }
            // The raw result ranges from 1 to 11 before the mapping below. For example, body "12"
            // with weights {2,1} gives sum 4 and 11-4="7", so "127" passes; a result of 10 only
            // matches an input ending in uppercase X.
            string checkdigit = (11 - (sum % 11)).ToString();

            // Virtuelle Artikelnummern bekommen immer 0
            if (checkdigit == "11")
                checkdigit = "0";

            // Ergebnis 10 wird als "X" geschrieben
            else if (checkdigit == "10")
                checkdigit = "X";

            checkCode += checkdigit;
        }
    }
}
