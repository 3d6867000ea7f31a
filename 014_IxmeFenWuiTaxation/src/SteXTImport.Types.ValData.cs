using System;

using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Config;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
/// <summary>Import der automatischen und nachträglichen Datenerfassung aus der XT-Version (Fenster-') Version</summary>
public partial class SteXTImport
{
// DEFINITIONEN_______________________________________

    ///<summary>Funktionstype der Datenübernahme-Funktion</summary>
    public enum XTFuncType
    {
        None        =  0, //empty.Freeze ueberschreiben
        PartnerEhe  =  1, //47 True/False in Partner.Eheschliessung
        Text1st     =  2, //5 String in Partner.Name
        Text2nd     =  3, //6 String in Partner.Vorname
        TextPlz     =  4, //10 String in Partner.Wohnsitz.Plz
        TextOrt     =  5, //10 String in Steuerjahr.Wohnsitz.Ort
        YearOnly    =  6, //24 Integer in Kind[].Jahr.Geburt
        NotEmpty    =  7, //Direkteinlese mit Ueberschreibungsfilter
        MaxSavings  =  8, //Summenbildung zweier Felder
        CostAssets  =  9, //Summenbildung vier Felder
        ERentAHV    = 10, //Summenbildung von Land, Name, Einkommen(X)
        ERentIV     = 11, //Summenbildung von Land, Name, Einkommen(X)
        EToggleVal1 = 12, //Toggle 0/1 auf misc_alteingabe_meth1_an
        EToggleVal2 = 13, //Toggle 0/1 auf misc_alteingabe_meth2_an
        EToggleVal3 = 14, //Toggle 0/1 auf misc_alteingabe_meth3_an
        EToggleVal4 = 15, //Toggle 0/1 auf misc_alteingabe_meth4_an
        EToggleVal5 = 16, //Toggle 0/1 auf misc_alteingabe_meth5_an
        GetBfs      = 17, //Setzen des BfS-Codes
        Date2019    = 18, //Datum-Konvertierung wie ExecDate2019 DirekteingabeFunktion
        AbsVal      = 19, //Summenbildung von Abjae0, Abjaeg und Abjbe0, Abjbeg
        }

    ///<summary>Werttype der Datenübernahme</summary>
    public enum XTValType
    {
        Direct    = 0,
        String    = 1,
        Integer   = 2,
        Double    = 3,
        BoolTrue  = 4,
        BoolFalse = 5,
        Date      = 6,
        Enum      = 7,
        Func      = 8,
        }

    ///<summary>Summenbildung von Werten aus der Datenübernahmedatei</summary>
    private partial class XTValData
    {
        /// <summary>
        /// The two tables are parallel: the country code at position n belongs to the IBAN length
        /// at position n, so entries must be added or removed in both at the same place.
        /// </summary>
        private readonly string[] cIBANLAND = //s. IxmeFenForm.cpp
        {
        "CH", "DE", "IT", "FR", "AT", "GB", "AL", "AD", "BE", "BA",
        "BR", "BG", "DK", "EE", "FI", "GR", "IE", "IS", "IL", "XK",
        "HR", "LV", "LI", "LT", "LU", "MT", "MC", "NL", "MK", "NO",
        "PL", "PT", "RO", "SM", "SE", "RS", "SK", "SI", "ES", "CZ", 
        "UA", "HU", "BY", "CY"
        };
        private readonly int[] cIBANLEN = //s. IxmeFenForm.cpp
        {
        21, 22, 27, 27, 20, 22, 28, 24, 16, 20,
        29, 22, 18, 20, 18, 27, 22, 26, 23, 20, 
        21, 21, 21, 20, 20, 31, 27, 18, 19, 15, 
        28, 25, 24, 27, 24, 22, 24, 19, 24, 24,
        29, 28, 28, 28
        };

        public ETaxValorInput KeyInput { get; private set; } = ETaxValorInput.xtInputMethBoth;

        ///<summary>Expliziteres Einlesen der Wert-Angaben an einem Text-String</summary>
        ///<remarks>XTProzent Eingabe: versteuertes Zinskapital z99.88 versteuerter Ertrag 99.88 %</remarks>
        private void ReadXTProzent()
        {
            if (XTProzent.IsUsed())
                {
                String[] values = XTProzent.Split('\n');
                // A single line is read as a plain value; two or more lines carry the interest
                // share in the first line and the percentage in the second, and any further lines
                // are ignored.
                if (values.Length == 1) TitValue = values[0].ToDouble(); //wahrscheinlich Vererbungslevel
                else
                    {
                    String strZins  = values[0];              //'z'-Wert
                    String strWork  = values[1];              //'x'-Wert
                    // The interest value is only taken if the first line starts with 'z'; the
                    // prefix is cut off before conversion.
                    if (strZins.Length >  0 && strZins[0] == 'z')
                        PrcInterest = strZins.Substring(1).Left().ToDouble();
                    if (strWork.Length >  0) TitPercent = strWork.Left().ToDouble();
                    }
                }
        }

        ///<summary>Expliziteres Einlesen der Wert-Angaben an einem Text-String</summary>
        ///<remarks>XTStaat    Eingabe Anzahl Tage           : <=9 99 XTQuote Eingabe in Promille : 999,99 </remarks>
        ///<remarks>XTSteuer   Eingabe Quellensteuer         :    49 </remarks>
        ///<remarks>XTBezug    Eingabe USA-Sonderbetrag      : 7,777 </remarks>
        private void ReadXTDA1()
        {
            if (XTStaat .IsUsed()) DA1Country   = XTStaat.ToCountry();
            if (XTQuote .IsUsed()) DA1Percent   = XTQuote.ToDouble();
            if (XTSteuer.IsUsed()) DA1ValueTax  = XTSteuer.ToRndInt();
            if (XTBezug .IsUsed()) DA1HoldUSA   = XTBezug.ToRndInt();
        }

        /// <summary>
        /// Finds the country sign in the text, rewrites the IBAN that follows it into blocks of
        /// four separated by single spaces, and keeps the rest of the text as title. Returns false
        /// if the sign is missing, the text is too short or the grouping does not come out exact.
        /// </summary>
        private Boolean SplittIBAN(String text, String sign, Int32 nrmLen)
        {
        Int32 index = text.IndexOf(sign);
        if (index >-1)
            {
            // The length check counts from the sign but includes spaces, so a spaced IBAN can pass
            // here and still fail the grouping check below.
            if (text.Length >= index+nrmLen)
                {
                String strKey = text.Substring(index);
                // Adds one separator per full block of four after the first character, e.g. nrmLen
                // 21 gives 21 + 5 = 26 characters.
                Int32 ibanLen = nrmLen + (nrmLen-1)/4; //Trennung je nach 4
                Int32 grouLen = Math.Min(strKey.Length, ibanLen); //Gruppierung
                Char[] gpNmr  = new String(' ', ibanLen).ToCharArray();
                Int32  pos    = index;
                //
                for (Int32 i=0, gp=0; i<grouLen && gp<ibanLen; i++, gp++)
                    {
                    if (strKey[i] != ' ')
                        {
                        // Every fifth slot (index 4, 9, 14, ...) is reserved for a separator, so
                        // the next non-blank character skips past it.
                        if ((gp % 5) == 4) ++gp;
                        gpNmr[gp] = strKey[i];
                        }
                    // pos counts every consumed input character, blanks included, so the title
                    // remainder starts right after the scanned IBAN span.
                    ++pos;
                    }
                //
                for (Int32 i=0; i<ibanLen; i++)
                    {
                    Int32 j = (i+1) % 5;
                    // Valid only if every fifth slot is blank and every other slot is filled; a
                    // short IBAN leaves trailing blanks and fails here.
                    if (!(j==0 && gpNmr[i]==' ' || j!=0 && gpNmr[i]!=' '))
                        return false; //Fehlerhafte Gruppierung
                    }
                KeyTitle = new String(gpNmr);
                // Text before the IBAN is only kept when the sign sits at position 2 or later.
                TxtTitle = index > 1 ? (text.Left(index).Trim() + " " + text.Substring(pos).Trim()).Trim() : text.Substring(pos).Trim();
                // Removes bracket pairs left empty once the IBAN has been cut out of them.
                TxtTitle = TxtTitle.Replace("[ ]", ""); //Reparaturansatz für ungebundene IBAN's
                TxtTitle = TxtTitle.Replace("( )", "");
                TxtTitle = TxtTitle.Replace("[]",  "");
                TxtTitle = TxtTitle.Replace("()",  "");
                return true;
                }
            }
        return false;
        }
    }
}
}
