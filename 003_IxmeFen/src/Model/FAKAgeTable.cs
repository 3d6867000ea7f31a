/*
 * Describes rows of amounts banded by age and by a Count range, and supplies built-in sets of such
 * rows per canton. GetAgeTables picks one fixed list by EAdm1CH value and numbers its rows from 0.
 * ToString writes the eight-field pipe string that the string constructor reads back, with Type
 * written as its byte value.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Defines;
    using System;
    using System.Collections.Generic;

    public class FAKAgeTable
    {
        public int Age1 { get; set; }

        public int Age2 { get; set; }

        public decimal Amount { get; set; }

        public FAKAgeTable(int index, ESalFAKType fakType, int age1, int age2, int count1, int count2, decimal amount)
        {
            this.Index = index;
            this.Type = fakType;
            this.Age1 = age1;
            this.Age2 = age2;
            this.Count1 = count1;
            this.Count2 = count2;
            this.Amount = amount;
            // For the built-in rows MinAmount starts equal to Amount; only the string constructor
            // can set the two independently.
            this.MinAmount = amount;
        }

        public FAKAgeTable(string ageTable)
        {
            string[] strArray = ageTable.Split('|', StringSplitOptions.None);
            // A string with any other number of fields leaves every property at its default.
            if (strArray.Length == 8)
            {
                this.Index = strArray[0].ToInteger();
                this.Type = strArray[1].ToEnum<ESalFAKType>();
                this.Age1 = strArray[2].ToInteger();
                this.Age2 = strArray[3].ToInteger();
                this.Count1 = strArray[4].ToInteger();
                this.Count2 = strArray[5].ToInteger();
                this.Amount = strArray[6].ToDecimal();
                this.MinAmount = strArray[7].ToDecimal();
            }
        }

        public override string ToString() => 
            $"{this.Index}|{(byte) this.Type}|{this.Age1}|{this.Age2}|{this.Count1}|{this.Count2}|{this.Amount}|{this.MinAmount}";

        /// <summary>
        /// Chooses rows only by canton, and each branch is a literal list; every canton not matched
        /// falls to the last branch. The hex literals are plain numbers: 0x10 is 16, 0x12 is 18,
        /// 0x19 is 25 and 0x63 is 99. The int amounts 0xc8 (200) and 0xfa (250) convert to decimal.
        /// </summary>
        public static FAKAgeTable[] GetAgeTables(int salaryYear, EAdm1CH canton)
        {
            List<FAKAgeTable> list = new List<FAKAgeTable>();
            if (canton == EAdm1CH.FR)
            {
                // FR, GE, NE, VD and VS share one shape. Fts covers ages 1 to 16 and Apprentice
                // covers 16 to 25, and each is split into a Count range of 1–2 and one of 3–99,
                // each with its own amount. For GE, the Apprentice row for Count 3 to 99 is row 3
                // at 500.
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x10, 1, 2, 245M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Fts, 1, 0x10, 3, 0x63, 265M));
                list.Add(new FAKAgeTable(2, ESalFAKType.Apprentice, 0x10, 0x19, 1, 2, 305M));
                list.Add(new FAKAgeTable(3, ESalFAKType.Apprentice, 0x10, 0x19, 3, 0x63, 325M));
            }
            else if (canton == EAdm1CH.GE)
            {
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x10, 1, 2, 300M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Fts, 1, 0x10, 3, 0x63, 400M));
                list.Add(new FAKAgeTable(2, ESalFAKType.Apprentice, 0x10, 0x19, 1, 2, 400M));
                list.Add(new FAKAgeTable(3, ESalFAKType.Apprentice, 0x10, 0x19, 3, 0x63, 500M));
            }
            else if (canton == EAdm1CH.LU)
            {
                // LU and ZH split Fts at age 12 instead of by count. This gives three rows, each
                // covering Count 1 to 99.
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 12, 1, 0x63, 0xc8));
                list.Add(new FAKAgeTable(1, ESalFAKType.Fts, 12, 0x10, 1, 0x63, 210M));
                list.Add(new FAKAgeTable(2, ESalFAKType.Apprentice, 0x10, 0x19, 1, 0x63, 0xfa));
            }
            else if (canton == EAdm1CH.NE)
            {
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x10, 1, 2, 200M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Fts, 1, 0x10, 3, 0x63, 250M));
                list.Add(new FAKAgeTable(2, ESalFAKType.Apprentice, 0x10, 0x19, 1, 2, 280M));
                list.Add(new FAKAgeTable(3, ESalFAKType.Apprentice, 0x10, 0x19, 3, 0x63, 330M));
            }
            else if (canton == EAdm1CH.NW)
            {
                // NW and ZG have one Fts row and one Apprentice row each. ZG moves the age
                // boundary between them from 16 to 18.
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x10, 1, 0x63, 240M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Apprentice, 0x10, 0x19, 1, 0x63, 270M));
            }
            else if (canton == EAdm1CH.VD)
            {
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x10, 1, 2, 200M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Fts, 1, 0x10, 3, 0x63, 370M));
                list.Add(new FAKAgeTable(2, ESalFAKType.Apprentice, 0x10, 0x19, 1, 2, 300M));
                list.Add(new FAKAgeTable(3, ESalFAKType.Apprentice, 0x10, 0x19, 3, 0x63, 470M));
            }
            else if (canton == EAdm1CH.VS)
            {
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x10, 1, 2, 275M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Fts, 1, 0x10, 3, 0x63, 375M));
                list.Add(new FAKAgeTable(2, ESalFAKType.Apprentice, 0x10, 0x19, 1, 2, 425M));
                list.Add(new FAKAgeTable(3, ESalFAKType.Apprentice, 0x10, 0x19, 3, 0x63, 525M));
            }
            else if (canton == EAdm1CH.ZG)
            {
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x12, 1, 0x63, 300M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Apprentice, 0x12, 0x19, 1, 0x63, 350M));
            }
            else if (canton == EAdm1CH.ZH)
            {
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 12, 1, 0x63, 0xc8));
                list.Add(new FAKAgeTable(1, ESalFAKType.Fts, 12, 0x10, 1, 0x63, 250M));
                list.Add(new FAKAgeTable(2, ESalFAKType.Apprentice, 0x10, 0x19, 1, 0x63, 250M));
            }
            else
            {
                // Fallback for every canton not listed above: Fts for ages 1–16 at 200 and
                // Apprentice for 16–25 at 250, both for Count 1 to 99.
                list.Add(new FAKAgeTable(0, ESalFAKType.Fts, 1, 0x10, 1, 0x63, 200M));
                list.Add(new FAKAgeTable(1, ESalFAKType.Apprentice, 0x10, 0x19, 1, 0x63, 250M));
            }
            return list.ToArray();
        }

        public decimal MinAmount { get; set; }

        public int Count1 { get; set; }

        public int Count2 { get; set; }

        public int Index { get; set; }

        public ESalFAKType Type { get; set; }
    }
}
