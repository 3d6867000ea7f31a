namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// The previous-year (XT) forms the import groups by name (GroupXTLeg compares nameof).
    /// </summary>
    public enum EXtFm
    {
        DAT, ABA, ABR, CDS, DZ3, DZ4, FA1, FA2, FA3, FA4, FB1, FB2, FBT, FHI, FV1, FV2, FV3,
        H03, H11, H19, H25, HKZ, HSE, HSF, HSK, HSR, HVL, HWA, HZR
    }

    /// <summary>
    /// Slots of the HFE person texts: the person's, the child's and the common column.
    /// </summary>
    public enum EPerson_HFE
    {
        Person, Child, Common
    }

    /// <summary>
    /// Suffix lengths for DlgFileOpen.RestrictExt: the return file (".dcxtax") and a PDF (".pdf").
    /// </summary>
    public static class EFileRestr
    {
        public const int All = 7;
        public const int OpenFile = 4;
    }
}
