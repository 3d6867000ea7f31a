namespace IxmeFen.Defines;
/// <summary>
///    'A': '1.Salaries salaries',
///    'B': '21. Salaries to beneficiaries of voluntary contributions and voluntary ancillary payments to special authority',
///    'C': '22. Remuneration to beneficiaries of certain allowances, for claims by third parties and for the benefit of third parties',
///    'D': '23.Payments in addition to receivables of beneficiaries within the meaning of AHVG Art. 7 para. 2(1)c LOA GSAC Art. 8 para. 2(1)c LPGA',
///    'E': '3. Pension payments and occupational disability allowances or transitional allowances',
///    'F': '4.Lump sum compensation',
///    'G': '7. Capital payments from employee benefit schemes (except code 9)',
///    'H': '9.Capital payments in the event of death or disability',
///    'I': '101.Tax-exempt income from the satellite company for public guarantees',
///    'J': '102.Tax-free income for other underlying capital expenses (from January 1, 2009)',
///    'K': '12. Tax-exempt director's fee',
///    'L': '1311.Participation or purchase rights less than 10% of the capital (also if margin call)',
///    'M': '1312.Participation or purchase rights less than 10% of the capital (can not be converted into money, from 01.01.2007)',
///    'N': '1321.Full or partial participation (Mitarbeilung) of the employee of at least 10 percent of the capital, with immediate transfer of the right of collaboration and with the retention of shares for at least 1 year (from 01.01.2007 ), taxation after 3 years (transitional arrangements).',
///    'O': '1322.The employee is granted from his company immediately and in full an option to purchase shares in the form of shares or participatory contributions (share option), with 5 years (from 1.1.2012)',
///    'P': '1323.Public offer within the meaning of art. 652a or art. 1156 in conjunction with art. 652a Code of Obligations (OR) (from 1.1.2012)',
///    'Q': '13.Directors fee (normal)',
///    'R': 'Tax 9: Option to purchase shares in the income year, a tax payment for the remaining three years was granted',
///    'S': 'New contribution of 1.15% for each CHF'
/// </summary>
public enum ESalNLACode : byte
{
    None,
    Code_1 = 10,
    Code_21 = 21,
    Code_22 = 22,
    Code_23 = 23,
    Code_3 = 30,
    Code_4 = 40,
    Code_7 = 70,
    Code_9 = 90,
    /// <summary>
    /// Codes 101 and 102 keep their own numbers and sit between 90 and 120.
    /// </summary>
    Code_101 = 101,
    Code_102 = 102,
    Code_12 = 120,
    /// <summary>
    /// The four-digit codes are packed into 130, 131 and 140 to 142 so that they fit in a byte.
    /// </summary>
    Code_1311 = 130,
    Code_1312 = 131,
    Code_1321 = 140,
    Code_1322 = 141,
    Code_1323 = 142,
    Code_133 = 150,

    // additional rows missing in final tax-cation 2021
    Vehicle = 201,
    MemoSum = 202
}
