/*
 * Short-sized enum giving each currency code a fixed number. Unsupported and Undefined share None
 * = 0, so a stored 0 cannot tell the three names apart.
 */
namespace IxmeFen.Defines
{
    public enum ECurrency : short
    {
        None = 0,
        Unsupported = None,
        ALL = 8,
        AUD = 036,
        BGN = 975,
        BRL = 986,
        CAD = 124,
        CHE = 947,
        CHF = 756,
        CHW = 948,
        CNY = 156,
        CZK = 203,
        DKK = 208,
        EUR = 978,
        GBP = 826,
        HKD = 344,
        HRK = 191,
        HUF = 348,
        ILS = 376,
        INR = 356,
        ISK = 352,
        JPY = 392,
        KRW = 410,
        LKR = 144,
        NOK = 578,
        NZD = 554,
        PHP = 608,
        PLN = 985,
        RON = 946,
        RSD = 941,
        RUB = 643,
        SEK = 752,
        SGD = 702,
        THB = 764,
        TRY = 949,
        TWD = 901,
        USD = 840,
        VND = 704,
        ZAR = 710,
        /// <summary>
        /// Entries from 1001 up lie above every three-digit value used before them, so the two
        /// groups never overlap within the short range.
        /// </summary>
        ADA = 1001,
        BCH = 1002,
        BTC = 1003,
        ETH = 1004,
        IOT = 1005,
        LTC = 1006,
        TRX = 1007,
        XEM = 1008,
        XLM = 1009,
        XRP = 1010,
        Undefined = None
    }
}
