/*
 * Work unit named by a single Part character, with an IsUsed flag, a Name and the rates RateBUV
 * and RateNBU, held as a five-field pipe string.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Mvvm;
    using System;

    public class UVGWorkUnit : PropNotify
    {
        public UVGWorkUnit(char part)
        {
            this.Part = part;
        }

        public UVGWorkUnit(string initParts)
        {
            string[] strArray = initParts.Split('|', StringSplitOptions.None);
            if (strArray.Length == 5)
            {
                // Only the first character of the first field is kept, so that field must not be
                // empty. IsUsed is written by ToString as an integer and read back here with
                // ToBool.
                this.Part = strArray[0][0];
                this.IsUsed = strArray[1].ToBool();
                this.Name = strArray[2];
                this.RateBUV = strArray[3].ToDecimal();
                this.RateNBU = strArray[4].ToDecimal();
            }
        }

        public override string ToString() => 
            $"{this.Part}|{this.IsUsed.ToInteger()}|{this.Name}|{this.RateBUV}|{this.RateNBU}";

        public bool IsUsed { get; set; }

        public char Part { get; set; }

        public string Name { get; set; }

        public decimal RateBUV { get; set; }

        public decimal RateNBU { get; set; }
    }
}
