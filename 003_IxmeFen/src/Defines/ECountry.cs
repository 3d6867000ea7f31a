namespace IxmeFen.Defines
{
    /// <summary>
    /// Country codes stored as short; the values are sparse numbers, not ISO numeric codes, so
    /// never derive them from ISO lists.
    /// </summary>
    public enum ECountry : short
    {
        None = 0,
        AF = 3,    // Afghanistan
        DZ = 4,    // Algeria
        AZ = 5,    // Azerbaijan
        AL = 6,    // Albania
        AM = 7,    // Armenia
        /// <summary>
        /// AR here means Argentina, while EAdm1CH.AR is a canton; compare enum types, not names.
        /// </summary>
        AR = 11,   // Argentina
        AU = 12,   // Australia
        AT = 14,   // Austria
        BH = 17,   // Bahrain
        BE = 21,   // Belgium
        BD = 23,   // Bangladesh
        BZ = 24,   // Belize
        BA = 25,   // Bosnia and Herzegowina
        BO = 26,   // Bolivia
        BY = 29,   // Belarus
        BR = 32,   // Brazil
        BG = 35,   // Bulgaria
        BN = 37,   // Brunei Darussalam
        CA = 39,   // Canada
        KH = 40,   // Cambodia
        LK = 42,   // Sri Lanka
        CN = 45,   // China
        CL = 46,   // Chile
        CO = 51,   // Colombia
        CR = 54,   // Costa Rica
        DK = 61,   // Denmark
        DO = 65,   // Dominican Republic
        EC = 66,   // Ecuador
        EG = 67,   // Egypt
        IE = 68,   // Ireland
        EE = 70,   // Estonia
        SV = 72,   // El Salvador
        ET = 73,   // Ethiopia
        CZ = 75,   // Czech Republic
        FI = 77,   // Finland
        FO = 81,   // Faroe Islands
        /// <summary>
        /// Short names such as FR, GE, GL and GR also exist as canton names in EAdm1CH.
        /// </summary>
        FR = 84,   // France
        GE = 88,   // Georgia
        GL = 93,   // Greenland
        DE = 94,   // Germany
        GR = 98,   // Greece
        GT = 99,   // Guatemala
        HK = 104,  // Hong Kong
        HN = 106,  // Honduras
        HR = 108,  // Croatia
        HU = 109,  // Hungary
        IS = 110,  // Iceland
        ID = 111,  // Indonesia
        IN = 113,  // India
        IR = 116,  // Iran
        IL = 117,  // Israel
        IT = 118,  // Italy
        IQ = 121,  // Iraq
        JP = 122,  // Japan
        JM = 124,  // Jamaica
        JO = 126,  // Jordan
        KE = 129,  // Kenya
        KG = 130,  // Kyrgyzstan
        KR = 134,  // Korea, Republic of
        KW = 136,  // Kuwait
        KZ = 137,  // Kazakhstan
        LA = 138,  // Lao People's Democratic Republic
        LB = 139,  // Lebanon
        LV = 140,  // Latvia
        LT = 141,  // Lithuania
        SK = 143,  // Slovakia
        LI = 145,  // Liechtenstein
        LU = 147,  // Luxembourg
        LY = 148,  // Libyan Arab Jamahiriya
        MO = 151,  // Macau
        MN = 154,  // Mongolia
        MC = 158,  // Monaco
        MA = 159,  // Morocco
        MT = 163,  // Malta
        OM = 164,  // Oman
        MV = 165,  // Maldives
        MX = 166,  // Mexico
        MY = 167,  // Malaysia
        NG = 175,  // Nigeria
        NL = 176,  // Netherlands
        NO = 177,  // Norway
        NP = 178,  // Nepal
        NI = 182,  // Nicaragua
        NZ = 183,  // New Zealand
        PY = 185,  // Paraguay
        PE = 187,  // Peru
        PK = 190,  // Pakistan
        PL = 191,  // Poland
        PA = 192,  // Panama
        PT = 193,  // Portugal
        CY = 196,  // Cyprus
        QA = 197,  // Qatar
        RO = 200,  // Romania
        PH = 201,  // Philippines
        PR = 202,  // Puerto Rico
        RU = 203,  // Russian Federation
        RW = 204,  // Rwanda
        SA = 205,  // Saudi Arabia
        ZA = 209,  // South Africa
        SN = 210,  // Senegal
        SI = 212,  // Slovenia
        SG = 215,  // Singapore
        ES = 217,  // Spain
        SE = 221,  // Sweden
        SY = 222,  // Syrian Arab Republic
        /// <summary>
        /// Switzerland is 223.
        /// </summary>
        CH = 223,  // Switzerland
        // the tax forms' (German) names
        Schweiz = CH, none = None, Any = None, Deutschland = DE, Frankreich = FR, Italien = IT, Oesterreich = AT, Spanien = ES,
        Belgien = BE, Niederlande = NL, Tschechische_Republik = CZ, Vereinigtes_Koenigreich = GB,
        AE = 224,  // United Arab Emirates
        TT = 225,  // Trinidad and Tobago
        TH = 227,  // Thailand
        TJ = 228,  // Tajikistan
        TN = 234,  // Tunisia
        TR = 235,  // Turkey
        TW = 237,  // Taiwan, Province of China
        TM = 238,  // Turkmenistan
        UA = 241,  // Ukraine
        GB = 242,  // United Kingdom
        US = 244,  // United States
        UY = 246,  // Uruguay
        UZ = 247,  // Uzbekistan
        VE = 249,  // Venezuela
        VN = 251,  // Viet Nam
        YE = 261,  // Yemen
        ZW = 264,  // Zimbabwe
        /// <summary>
        /// CS stays alongside the separate ME and RS entries.
        /// </summary>
        CS = 269,  // Serbia and Montenegro
        ME = 270,  // Montenegro
        RS = 271,  // Serbia
        AD = 333,  // Andorra
        MZ = 444,  // Mozambique
        XK = 555,  // Kosovo
        SC = 690,  // Seychelles
        /// <summary>
        /// Outside the otherwise rising sequence; the value must still fit in a short.
        /// </summary>
        MK = 19618, // North Macedonia République de Macédoine AV
        /// <summary>
        /// Catch-all entries near the short maximum of 32767.
        /// </summary>
        ZX = 32765, // Misc. & Duty Free
        ZY = 32766, // Overseas Territorie
        NOTUSED = None, Undefined = None, Unknown = None, _0_ErrValue = None, _223_Switzerland = CH
    }
}
