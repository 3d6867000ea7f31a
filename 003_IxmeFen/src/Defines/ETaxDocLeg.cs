namespace IxmeFen.Defines;
/// <summary>
///  language version of the tax documents
///  based on international language codes
///  RFC 1766
/// </summary>
public enum ETaxDocLeg : byte
{
    None,               // -1 german
    DocsMissing1 = 1,   // 1 german
    DocsMissing2,       // 2 italian
    DocsMissing3,       // 3 french

    /// <summary>
    /// The mail letters take nine values, 6 to 14, so 15 is left free before the invoice block.
    /// </summary>
    MailLetter1 = 6,    // 6 german
    MailLetter2,        // 7 italian
    MailLetter3,        // 8 french
    MailLetter4,        // 9 german
    MailLetter5,        // 10 italian
    MailLetter6,        // 11 french
    MailLetter7,        // 12 german
    MailLetter8,        // 13 italian
    MailLetter9,        // 14 french

    InvoiceExcl1 = 16,  // 16 german
    InvoiceExcl2,       // 17 italian
    InvoiceExcl3,       // 18 french

    InvoiceIncl1 = 21,  // 21 german
    InvoiceIncl2,       // 22 italian
    InvoiceIncl3,       // 23 french

    Reminder1 = 26,     // 26 german
    Reminder2,          // 27 italian
    Reminder3,          // 28 french
}
