/*
 * Category whose nine-field pipe form holds Index, Code and Info, a MinVal–MaxVal range and four
 * rates: RateANm, RateANf, RateAGm and RateAGf. ToString writes the fields in the order InitParts
 * reads them.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Mvvm;
    using System;

    public class KVGCategory : PropNotify, ISalCategory
    {
        private string m_code;

        public KVGCategory()
        {
        }

        public KVGCategory(int initIndex)
        {
            this.InitIndex(initIndex);
        }

        public KVGCategory(string initParts)
        {
            this.InitParts(initParts);
        }

        public void InitIndex(int initIndex)
        {
            this.Index = initIndex;
        }

        public void InitParts(string initParts)
        {
            string[] strArray = initParts.Split('|', StringSplitOptions.None);
            // Only an exact nine-part string is applied; otherwise the object keeps its current
            // values.
            if (strArray.Length == 9)
            {
                this.Index = strArray[0].ToInteger();
                this.Code = strArray[1];
                this.Info = strArray[2];
                this.MinVal = strArray[3].ToDecimal();
                this.MaxVal = strArray[4].ToDecimal();
                this.RateANm = strArray[5].ToDecimal();
                this.RateANf = strArray[6].ToDecimal();
                this.RateAGm = strArray[7].ToDecimal();
                this.RateAGf = strArray[8].ToDecimal();
            }
        }

        public override string ToString() => 
            $"{this.Index}|{this.Code}|{this.Info}|{this.MinVal}|{this.MaxVal}|{this.RateANm}|{this.RateANf}|{this.RateAGm}|{this.RateAGf}";

        public string Code
        {
            get => 
                this.m_code;
            // Reduces the input to at most two characters in steps. The second character is
            // dropped if it is not a letter or digit. The whole code is cleared if the first
            // character is not a letter or digit, or if it is '0'. What remains is upper-cased.
            // For example, "a-x" is cut to "a-", then "a", then "A", and "07" becomes empty. Only
            // this setter uses SetPropChanged, so Code is the one property that raises a change
            // notification.
            set
            {
                string text = value;
                if (text.Length > 2)
                {
                    text = text.Left(2);
                }
                if ((text.Length > 1) && !char.IsLetterOrDigit(text[1]))
                {
                    text = text.Left(1);
                }
                if ((text.Length > 0) && !char.IsLetterOrDigit(text[0]))
                {
                    text = string.Empty;
                }
                if ((text.Length > 0) && (text[0] == '0'))
                {
                    text = string.Empty;
                }
                base.SetPropChanged<string>(ref this.m_code, text.ToUpper(), null, "Code");
            }
        }

        public int Index { get; set; }

        public string Info { get; set; }

        public decimal MaxVal { get; set; }

        public decimal MinVal { get; set; }

        public decimal RateAGf { get; set; }

        public decimal RateAGm { get; set; }

        public decimal RateANf { get; set; }

        public decimal RateANm { get; set; }
    }
}
