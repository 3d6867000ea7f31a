namespace IxmeFen.Defines
{
    /// <summary>
    /// Row categories of a valor listing.
    /// </summary>
    public enum EPdfValorType
    {
        None = 0,
        BankCHF = 1,
        BankFCY = 2,
        ValorVA = 3,
        ValorDA = 4,
        Buillon = 5,
        Skipped = 6,
        Liabilities = 7,
        Expenses = 8,
        Total = 9,
        // the row kinds of an e-tax statement read from its PDF (ICT/ValorPdfItem, ValorPdfResult)
        WVPosition, DAPosition, SBPosition, DLReceipt, VeDisclosure, LLAccount, LVFonds, Reference
    }
}
