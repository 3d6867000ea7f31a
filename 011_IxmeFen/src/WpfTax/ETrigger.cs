namespace IxmeFen.WpfTax
{
    /// <summary>
    /// The delays (ms) a table's recalculation trigger waits after a change (TblCalc.AddTrigger):
    /// the steps the forms use, shortest first.
    /// </summary>
    public enum ETrigger
    {
        User1 = 250, User2 = 750, User3 = 1500
    }
}
