/*
 * Byte enum of two-letter codes in alphabetical order, AG = 1 through ZH = 26, with None = 0 and
 * Ausland = 27 after the last code.
 */
namespace IxmeFen.Defines
{
    public enum EAdm1CH : byte
    {
        None = 0,
        AG,
        AI,
        AR,
        BE,
        BL,
        BS,
        FR,
        GE,
        GL,
        GR,
        JU,
        LU,
        NE,
        NW,
        OW,
        SG,
        SH,
        SO,
        SZ,
        TG,
        TI,
        UR,
        VD,
        VS,
        ZG,
        ZH,
        Unknown = None, Undefined = None, NIL = None, Zurich = ZH, EAdmFiscalZH = ZH, _26 = ZH,
        Ausland = 27
    }
}
