namespace IxmeFen.WpfFunc
{
    /// <summary>
    /// Suffix lengths for DlgFileOpen.RestrictExt when picking images (012's image browser: ".jpg", ".png").
    /// </summary>
    public static class EImageSize
    {
        public const int Size100K = 4;
    }

    /// <summary>
    /// Suffix lengths for DlgFileOpen.RestrictExt when picking a declaration file (013's salary messaging: ".xml").
    /// </summary>
    public static class EDlgFilePathAccess
    {
        public const int PathProtected = 4;
    }
}
