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
    NoDocLeg = None, DocCoverLB80 = DocsMissing1, DocCoverLB82 = DocsMissing3,
    eED20 = MailLetter1, eED20A = MailLetter2, eED30 = MailLetter3, eED36 = MailLetter4, eED37 = MailLetter5, eED37A = MailLetter6, eED41 = MailLetter7, eED41A = MailLetter8, eED200 = MailLetter9,
    DocLetterS17_AA = MailLetter1, DocLetterS17_AB = MailLetter2, DocLetterS17_AC = MailLetter3, DocLetterS17_AD = MailLetter4, DocLetterS37_AA = MailLetter5, DocLetterS37_AB = MailLetter6, DocLetterS37_AC = MailLetter7, DocLetterS37_AD = MailLetter8, DocLetterS37_AE = MailLetter9
}
