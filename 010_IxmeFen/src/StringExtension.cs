/*
 * Converts text into WPF colours and brushes, and spaces out characters into two fixed-width
 * formats. One puts three blanks between characters; the other puts single blanks between them
 * plus an extra blank before each group of three counted from the right. Text that IsUsed rejects
 * is returned unchanged, or becomes a default colour or a transparent brush.
 */
using System;
using System.Windows.Media;

public static class StringExtension
{
   /// <summary>ToColor. </summary>
   public static Color ToColor(this string colorValue)
   {  
      if(colorValue.IsUsed())
		{
         // ColorConverter accepts named colours and hex forms such as "#FF0000" and throws on text
         // it cannot parse; unused text gives default(Color), which is transparent black.
         return (Color)ColorConverter.ConvertFromString(colorValue);
		}
		return new Color();
   }
   /// <summary>ToBrush. </summary>
   public static Brush ToBrush(this string colorValue)
   {  
      if(colorValue.IsUsed())
		{
         return new SolidColorBrush((Color)ColorConverter.ConvertFromString(colorValue));
		}
		return Brushes.Transparent;
   }

   //-------------------------------------------------------------------
   /// <summary>ToTaxBoxed. </summary>
   // Boxed-Format (ohne Trennzeichen) für BMD
   public static string ToTaxBoxed(this string txtVal)
   {
      string txtOut = txtVal;
      if(txtVal.IsUsed())
      { 
         int maxpos = txtVal.Length; 
         // Each character takes a slot of four cells except the last, which takes one, so a length
         // of n needs 4n − 3 cells. Example: "AB" gives 5 cells: 'A', three blanks, then 'B'.
         char[] charsIn = new char[(maxpos * 4) - 3];
         int upos = 0;
         int ubox = 0;
         while (upos < maxpos)
         {  
            charsIn[ubox] = txtVal[upos];
            if (upos < (maxpos - 1))
            {
               charsIn[ubox + 1] = ' ';
               charsIn[ubox + 2] = ' ';
               charsIn[ubox + 3] = ' ';
            }
            upos++;
            ubox += 4;
         }
         txtOut = new string(charsIn);
      }
      return txtOut; 
   }
   //-------------------------------------------------------------------
   /// <summary>ToTaxSpaced. </summary>
   // Space-Format (enthält Blank, Punktzeichen 3er-Blöcke vom rechten Ende) für BMD
   public static string ToTaxSpaced(this string txtVal)
   {
      string txtOut = txtVal;
      if(txtVal.IsUsed())
      { 
         int maxpos = txtVal.Length; 
         // Fills the array from the right, adding one extra blank per full group of three
         // characters after the first character, and none if the text contains a period. Example:
         // "12345" gets one extra blank, so it needs 2·5 − 1 + 1 = 10 cells and gives "1 2  3 4
         // 5".
         int ctSpace = (maxpos - 1)/3;
         if(txtVal.Contains(".")) ctSpace = 0;
         int maxbox = (maxpos * 2) - 1 + ctSpace;
         char[] charsIn = new char[maxbox];
         int upos = maxpos - 1;
         int ubox = maxbox -1;
         int inno = 1;
         while (upos >= 0)
         {  
            charsIn[ubox] = txtVal[upos];
            ubox --; // zuerst den Buchstaben
            if(upos > 0) // kein Space für den letzen Buchstaben
            {
               charsIn[ubox] = ' '; 
               ubox --; // dann den Space 
               if (ctSpace > 0 && (inno % 3) == 0) // nur für Punktzahlen innerhalb von 3er Blöcken
               { 
                  charsIn[ubox] = ' ';
                  ubox --;
               }
            }
            upos --;
            inno ++;
         }
         txtOut = new string(charsIn);
      }
      return txtOut; 
   }
}
