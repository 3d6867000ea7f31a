namespace IxmeFen.Defines;
/// <summary>
///  language version of the tax documents
///  based on international language codes
///  RFC 1766
/// </summary>
public enum ETaxDocNat : byte
{
    None,               // -1 german
    DocsMissing1 = 1,   // 1 german
    DocsMissing2,       // 2 italian
    DocsMissing3,       // 3 french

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
    // the document view's names (eED* in its group order) and the document item's (Doc* by the form fields they fill)
    NoDocNat = None, eED1 = DocsMissing1, eED2 = DocsMissing2, eED3 = DocsMissing3, DocCoverS7_E1 = DocsMissing1, DocCoverS7_E2 = DocsMissing2, DocCoverS7_E3 = DocsMissing3,
    eED20 = MailLetter1, eED20A = MailLetter2, eED30 = MailLetter3, eED36 = MailLetter4, eED37 = MailLetter5, eED37A = MailLetter6, eED41 = MailLetter7, eED41A = MailLetter8, eED200 = MailLetter9,
    DocLetterS17_AA = MailLetter1, DocLetterS17_AB = MailLetter2, DocLetterS17_AC = MailLetter3, DocLetterS17_AD = MailLetter4, DocLetterS37_AA = MailLetter5, DocLetterS37_AB = MailLetter6, DocLetterS37_AC = MailLetter7, DocLetterS37_AD = MailLetter8, DocLetterS37_AE = MailLetter9,
    eED30cc = InvoiceExcl1, eED37cc = InvoiceExcl2, eED200cc = InvoiceExcl3, eED200Merkblatt = InvoiceIncl1, eED21AP = InvoiceIncl2, eED23AP = InvoiceIncl3, eED31AP = Reminder1, eED37AP = Reminder2, eED39AP = Reminder3,
    DocInvoiceS17_1_AA = InvoiceExcl1, DocInvoiceS17_1_AB = InvoiceExcl2, DocInvoiceS17_1_AC = InvoiceExcl3, DocInvoiceS17_2_AA = InvoiceIncl1, DocInvoiceS17_2_AB = InvoiceIncl2, DocInvoiceS17_2_AC = InvoiceIncl3,
    DocReminderS97_AA = Reminder1, DocReminderS97_1_AA = Reminder2, DocReminderS97_MAN = Reminder3
}
