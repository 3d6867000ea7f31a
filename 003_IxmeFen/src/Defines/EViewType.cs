namespace IxmeFen.Defines;

/// <summary>
/// Starts at 1, so a zero value is not a valid view type.
/// </summary>
public enum EViewType
{
    Text = 1,
    Integer,
    Decimal,
    Currency,
    Date,
    Boolean,
    CheckBox,
    Image,
    Progress,
    GroupTree,		// for hierarchy representation
    TextRun,
    Duration,       // hours only like '8 1/4'
    Time,           // hours and minutes like '8:15'
    Space,          // in Flex-syd gridline '_O_' empty table cell
    TextCulture,    // language specific text
}
