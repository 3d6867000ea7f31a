namespace IxmeFen.WpfControls
{
    /// <summary>An enum value with its number and its text, as lists of choices hold it (the core's
    /// lists, such as the municipalities of TaxRateStorage, hand it to the controls of 010).</summary>
    public interface IEnumItem
    {
        object ItemVal { get; set; }
        int ItemKey { get; set; }
        string ItemName { get; set; }
    }
}
