/*
 * Holds one row of a BVG age table, made of a sex, an Age1–Age2 range and a decimal Val, and
 * converts it to and from a five-field pipe-separated string, with ToString writing the fields in
 * the order the string constructor reads them.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Defines;
    using IxmeFen.Mvvm;
    using System;

    public class BVGAgeTable
    {
        public int Age1 { get; set; }

        public int Age2 { get; set; }

        public int Index { get; set; }

        public EPrsSex Sex { get; set; }

        public decimal Val { get; set; }

        public BVGAgeTable(int index)
        {
            this.Index = index;
        }

        public BVGAgeTable(string ageTable)
        {
            string[] strArray = ageTable.Split('|', StringSplitOptions.None);
            // With any other field count nothing is assigned, so a malformed string yields a row
            // with Index 0 and Val 0.
            if (strArray.Length == 5)
            {
                this.Index = strArray[0].ToInteger();
                this.Sex = strArray[1].ToEnum<EPrsSex>();
                this.Age1 = strArray[2].ToInteger();
                this.Age2 = strArray[3].ToInteger();
                this.Val = strArray[4].ToDecimal();
            }
        }

        public override string ToString() => 
            $"{this.Index}|{(byte) this.Sex}|{this.Age1}|{this.Age2}|{this.Val}";
    }
}
