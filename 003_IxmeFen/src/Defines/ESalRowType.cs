namespace IxmeFen.Defines;
/// <summary>
/// "None", "Income", "Deduct", "TaxTax", "Company", "Account", "MemoData", "Total", "Summary"
/// </summary>
public enum ESalRowType : byte
{
    None,
    Income,
    Deduct,
    Expense,
    Tax,
    Company,
    Account,
    Time,
    /// <summary>
    /// Total and Summary are aggregates placed after all the source row types.
    /// </summary>
    Total,              // without tax, account, time-idle, unpaid
    Summary,            // without account, time-idle, unpaid
}
