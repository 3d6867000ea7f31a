/*
 * Pairs an Index with a Group and a Number string, convertible to and from "Index|Group|Number".
 * Group and Number raise change notifications through PropNotify, while Index does not.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Mvvm;
    using System;

    public class SubNumber : PropNotify
    {
        private string m_group;
        private string m_number;

        public SubNumber(int index)
        {
            this.Index = index;
        }

        public SubNumber(string subNumber)
        {
            string[] strArray = subNumber.Split('|', StringSplitOptions.None);
            // With anything other than exactly three parts, Index stays 0 and Group and Number
            // stay null.
            if (strArray.Length == 3)
            {
                this.Index = strArray[0].ToInteger();
                this.Group = strArray[1];
                this.Number = strArray[2];
            }
        }

        public int Index { get; set; }

        public string Group
        {
            get => 
                this.m_group;
            set => 
                base.SetPropChanged<string>(ref this.m_group, value, null, "Group");
        }

        public string Number
        {
            get => 
                this.m_number;
            set => 
                base.SetPropChanged<string>(ref this.m_number, value, null, "Number");
        }

        /// <summary>
        /// Writes the fields in the order the string constructor reads them, so the output parses
        /// back to the same values.
        /// </summary>
        public override string ToString() => 
            $"{this.Index}|{this.Group}|{this.Number}";
    }
}
