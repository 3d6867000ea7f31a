/*
 * Models one category row that travels as a nine-part, pipe-separated string. InitParts splits
 * such a string into the properties, and ToString joins them back in the same order: index, code,
 * info, min, max, then the four rates. Only Code raises change notification, through
 * SetPropChanged, after normalising its input.
 */
using IxmeFen.Mvvm;

namespace IxmeFen.Model;

public class UVZCategory : PropNotify, ISalCategory
{
    private string m_code = null!;

    public UVZCategory()
    {
    }

    public UVZCategory(int initIndex)
    {
        InitIndex(initIndex);
    }

    public UVZCategory(string initParts)
    {
        InitParts(initParts);
    }

    #region interface ISalCategory
    public int Index { get; set; }
    public string Info { get; set; }
    public decimal MinVal { get; set; }
    public decimal MaxVal { get; set; }
    public decimal RateANm { get; set; }
    public decimal RateANf { get; set; }
    public decimal RateAGm { get; set; }
    public decimal RateAGf { get; set; }
    #endregion

    public void InitIndex(int initIndex)
    {
        Index = initIndex;
    }

    /// <summary>
    /// A string that does not split into exactly nine parts, such as one whose Info contains '|',
    /// is ignored and leaves every property unchanged. initParts must not be null.
    /// </summary>
    public void InitParts(string initParts)
    {
        string[] aTypeParts = initParts.Split('|');

        if (aTypeParts.Length == 9)
        {
            Index = aTypeParts[0].ToInteger();
            Code = aTypeParts[1];
            Info = aTypeParts[2];
            MinVal = aTypeParts[3].ToDecimal();
            MaxVal = aTypeParts[4].ToDecimal();
            RateANm = aTypeParts[5].ToDecimal();
            RateANf = aTypeParts[6].ToDecimal();
            RateAGm = aTypeParts[7].ToDecimal();
            RateAGf = aTypeParts[8].ToDecimal();
        }
    }

    public string Code
    {
        get => m_code;
        // Keeps at most two characters: "abc" becomes "AB", "a-" becomes "A", and both "-x" and
        // "0A" become empty. The value must not be null, since Length is read at once.
        set
        {
            string newVal = value;

            if (newVal.Length > 2)
            {
                newVal = newVal.Left(2);
            }

            if (newVal.Length > 1 && !Char.IsLetterOrDigit(newVal, 1))
            {
                newVal = newVal.Left(1);
            }

            if (newVal.Length > 0 && !Char.IsLetterOrDigit(newVal, 0))
            {
                newVal = string.Empty;
            }

            if (newVal.Length > 0 && newVal[0] == '0')
            {
                newVal = string.Empty;
            }

            SetPropChanged(ref m_code, newVal.ToUpper());
        }
    }

    public override string ToString()
    {
        return $"{Index}|{Code}|{Info}|{MinVal}|{MaxVal}|{RateANm}|{RateANf}|{RateAGm}|{RateAGf}";
    }
}
