namespace IxmeFen.WpfFunc
{
    /// <summary>Size limit of an image file picked in a file dialog (012's image browser).</summary>
    public enum EImageSize
    {
        None,
        Size100K,
    }

    /// <summary>Access to the path of a file picked in a file dialog (013's salary messaging).</summary>
    public enum EDlgFilePathAccess
    {
        None,
        PathProtected,
    }
}
