namespace IxmeFen.Defines;
/// <summary>
/// Default = 0 marks input that cannot be converted, and every member above it marks a convertible
/// form.
/// </summary>
public enum ETxtFmtResult
{
    // not suitable for converting input value
    Default = 0,
    // the tax controls' name (011) for the text shown as it is
    Free = Default,

    // suitable for converting input value
    Word1st,
    Left1,
    Left2,
    Left3,
    ValEnum,
    ValUsed
}
