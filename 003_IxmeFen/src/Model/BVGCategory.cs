/*
 * Category with an Index, a Code and an Info text that is written as "Index|Code|Info" and parsed
 * back from the same form. Of the three properties, only Code goes through SetPropChanged, so it
 * is the one that raises a change notification.
 */
namespace IxmeFen.Model
{
    using IxmeFen.Mvvm;
    using System;

    public class BVGCategory : PropNotify, ISalCategory
    {
        private string m_code;

        public BVGCategory()
        {
        }

        public BVGCategory(int initIndex)
        {
            this.InitIndex(initIndex);
        }

        public BVGCategory(string initParts)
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
            // With any count other than three parts nothing is assigned, so the object keeps its
            // prior values.
            if (strArray.Length == 3)
            {
                this.Index = strArray[0].ToInteger();
                this.Code = strArray[1];
                this.Info = strArray[2];
            }
        }

        public override string ToString() => 
            $"{this.Index}|{this.Code}|{this.Info}";

        public string Code
        {
            get => 
                this.m_code;
            set
            {
                string text = value;
                // A code longer than eight characters is shortened with Left rather than rejected.
                if (text.Length > 8)
                {
                    text = text.Left(8);
                }
                base.SetPropChanged<string>(ref this.m_code, text, null, "Code");
            }
        }

        public int Index { get; set; }

        public string Info { get; set; }
    }
}
