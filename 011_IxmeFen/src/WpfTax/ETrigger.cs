namespace IxmeFen.WpfTax
{
    /// <summary>
    /// The delays (ms) a table's recalculation trigger waits after a change (TblCalc.AddTrigger):
    /// the step VM_ZHN_DBT names (the other forms give theirs as numbers).
    /// </summary>
    public enum ETrigger
    {
        User3 = 1500
    }
}
