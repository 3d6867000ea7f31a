/*
 * Maps a canton and form type to the four enum types of a tax form, keeping the third one in a
 * static field.
 */
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using System;
using System.Security;

namespace IxmeFen.WpfTax
{
    public class TaxTypes
    {
        /// <summary>
        /// Set from the last non-null result; when no types match it is left unchanged.
        /// </summary>
        private static Type s_taxKeyValType;


        public static Type[] GetTaxTypes(EAdm1CH taxCanton, ETaxFormType taxFormType,
            ETaxFormYear taxFormYear)
        {
            // Only ZH with NAT or LEG yields types; every other combination returns null.
            Type[] ret = null;
            if (taxCanton == EAdm1CH.ZH)
            {
                switch (taxFormType)
                {
                    case ETaxFormType.NAT:
                        ret = new Type[] { typeof(EDatZHN), typeof(EFrmZHN), typeof(EPrsZHN), typeof(ETblZHN) };
                        break;

                    case ETaxFormType.LEG:
                        ret = new Type[] { typeof(EDatZHL), typeof(EFrmZHL), typeof(EPrsZHL), typeof(ETblZHL) };
                        break;

                    default:
                        break;
                }
            }

            if (ret != null)
            {
                s_taxKeyValType = ret[2];
            }
            return ret;
        }
    }
}
